/*
 * Runs a frmMain window's message loop on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace SalesManagementSystem.UI
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmMain());
        }
    }
}
