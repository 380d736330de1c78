/*
 * Choosing a container in the combo box builds the matching bootstrapper, which replaces the
 * shared static locator; the button then resolves an ICustomer from that locator and sends it a
 * message.
 */
using System;
using System.Windows.Forms;
using SalesManagementSystem.Infrastructure.Interfaces;
using SalesManagementSystem.UI.BootStrappers;

namespace SalesManagementSystem.UI
{
    public partial class frmMain : Form
    {
        public frmMain()
        {
            InitializeComponent();
        }

        private void btnSendMessage_Click(object sender, EventArgs e)
        {
            // Resolves by the same name key that both bootstrappers register, through whichever
            // locator was created last.
            ICustomer customer = CommonBootStrapper.Locator.GetInstance<ICustomer>(typeof(ICustomer).FullName);
            customer.SendMessage("This is me.");
            MessageBox.Show(string.Format("Message sent to the customer using Container {0}",CommonBootStrapper.Locator.ToString()));
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // Moving from no selection to index 0 raises SelectedIndexChanged, so the Unity
            // locator exists before the button can be clicked.
            cmbContainers.SelectedIndex = 0;
        }

        private void cmbContainers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is "Unity Container" and any other index is Spring.Net, matching the item
            // order set in the designer.
            if (cmbContainers.SelectedIndex == 0)
            {
                BootStrapperManager.Initialize(new UnityBootStrapper());
            }
            else
            {
                BootStrapperManager.Initialize(new SpringNetBootStrapper());
            }
        }

    }
}
