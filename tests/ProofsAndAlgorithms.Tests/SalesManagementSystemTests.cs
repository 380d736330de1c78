/*
 * Checks that the SalesManagementSystem bootstrappers resolve ICustomer, and drives the real
 * frmMain window on a private Xvfb display. Constructing a bootstrapper sets the static
 * CommonBootStrapper.Locator, and both tests read it afterwards. The UI test runs the form on its
 * own STA thread, clicks the send button once per container, and records which locator type is
 * active each time a second form opens.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CommonServiceLocator;
using SalesManagementSystem.BusinessLogic;
using SalesManagementSystem.Infrastructure.Interfaces;
using SalesManagementSystem.UI;
using SalesManagementSystem.UI.BootStrappers;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    /// <summary>
    /// Tests in one collection never run in parallel, which protects the global Console.Out swapped
    /// by Capture and the static Locator.
    /// </summary>
    [Collection("Console")]
    public class SalesManagementSystemTests
    {
        [Theory]
        [InlineData(typeof(SpringNetBootStrapper), true)]
        [InlineData(typeof(UnityBootStrapper), false)]
        public void BootStrapperResolvesGoldenCustomerByTheFormsKey(Type bootStrapper, bool sameInstance)
        {
            // The instance is discarded; only the constructor's side effect on
            // CommonBootStrapper.Locator is used.
            Activator.CreateInstance(bootStrapper);
            var locator = CommonBootStrapper.Locator;
            var first = locator.GetInstance<ICustomer>(typeof(ICustomer).FullName);
            var second = locator.GetInstance<ICustomer>(typeof(ICustomer).FullName);
            Assert.IsType<GoldenCustomer>(first);
            Assert.Equal(sameInstance, ReferenceEquals(first, second));
            // Only the interface's full name is a registered key, so the short class name fails.
            Assert.Throws<ActivationException>(() => locator.GetInstance<ICustomer>("GoldenCustomer"));
        }

        [Fact]
        public void ButtonSendsTheMessageThroughTheChosenContainer()
        {
            var xvfb = StartXvfb();
            // Filled on the UI thread and read only after Join, so no locking is needed.
            var boxes = new ArrayList();
            Exception error = null;
            string output;
            try
            {
                output = ProgramRunner.Capture(() =>
                {
                    var ui = new Thread(() =>
                    {
                        var form = new frmMain();
                        var timer = new System.Windows.Forms.Timer { Interval = 200 };
                        // A form opened by the button blocks the Shown handler until it closes,
                        // while timer ticks still run in its message loop. A copy of OpenForms is
                        // iterated because closing a form changes the collection.
                        timer.Tick += (s, e) =>
                        {
                            foreach (Form open in new ArrayList(Application.OpenForms))
                                if (open != form) { boxes.Add(CommonBootStrapper.Locator.GetType().Name); open.Close(); }
                        };
                        form.Shown += (s, e) =>
                        {
                            try
                            {
                                timer.Start();
                                var button = (Button)form.Controls["btnSendMessage"];
                                button.PerformClick();
                                ((ComboBox)form.Controls["cmbContainers"]).SelectedIndex = 1;
                                button.PerformClick();
                            }
                            catch (Exception ex) { error = ex; }
                            timer.Stop();
                            form.Close();
                        };
                        Application.Run(form);
                    });
                    // WinForms needs an STA thread for Application.Run.
                    ui.SetApartmentState(ApartmentState.STA);
                    ui.Start();
                    // The assertion runs inside the captured action, so a hang fails the test and
                    // the finally block still restores the console.
                    Assert.True(ui.Join(60000), "the window did not close");
                });
            }
            finally
            {
                // Xvfb is stopped even when the UI thread fails or hangs.
                xvfb.Kill();
                xvfb.WaitForExit();
            }
            Assert.Null(error);
            Assert.Equal(new[] { "UnityServiceLocator", "SpringServiceLocator" }, boxes.ToArray());
            Assert.Equal("GoldenCustomer received: This is me." + Environment.NewLine
                + "GoldenCustomer received: This is me." + Environment.NewLine, output);
        }

        /// <summary>Starts Xvfb on a free display and points this process's WinForms at it.</summary>
        static Process StartXvfb()
        {
            // Display numbers from 70 upward are tried, skipping any with an X lock or socket
            // file. Each candidate is polled for up to 100 × 100 ms = 10 s for its socket; if Xvfb
            // exits, the next number is tried. A server still running without a socket after 10 s
            // is returned anyway.
            for (int n = 70; ; n++)
            {
                if (File.Exists("/tmp/.X" + n + "-lock") || File.Exists("/tmp/.X11-unix/X" + n)) continue;
                var p = ProgramRunner.StartQuiet("Xvfb", ":" + n + " -nolisten tcp");
                for (int i = 0; i < 100 && !p.HasExited && !File.Exists("/tmp/.X11-unix/X" + n); i++) Thread.Sleep(100);
                if (p.HasExited) continue;
                // Set for the whole process, so every later WinForms window in this test process
                // connects to this display.
                Environment.SetEnvironmentVariable("DISPLAY", ":" + n);
                return p;
            }
        }
    }
}
