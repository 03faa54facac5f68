/*
 * Stops the USB FF HSE server from the default page and keeps the start/stop buttons on both pages
 * in step, and releases the form's components on disposal.
 */
using System;
using System.Windows.Forms;
using Velledex.FoundationFieldbus;

namespace Config770
{
    public partial class Form1 : Form {

        private void OnDefaultPageStopServer_Click(object sender, EventArgs e)
        {
            try
            {
                bool bIsServerStarted = Cfg770.Is770ServerRunning();
                // Stopping is only tried when the server reports running; otherwise a warning is
                // shown and no buttons change.
                if (bIsServerStarted)
                {
                    CmdResult Res = StopServer(true);

                    // A failure without a description falls through to the else branch, so the
                    // buttons flip as on success.
                    if (!Res.IsSuccess && Res.Description != null)
                    {
                        ProgresstoolStripStatusLabel.Text = Res.Description;
                    }
                    else
                    {
                        // Both pages' button pairs are updated, leaving only Start enabled on
                        // each.
                        btnDefaultPageStartServer.Enabled = true;
                        btnDefaultPageStopServer.Enabled = false;

                        btnLocalHostCfgStartServer.Enabled = true;
                        btnLocalHostCfgStopServer.Enabled = false;
                    }
                }
                else
                {
                    MessageBox.Show("USB FF HSE Server is not running.", "USB FF Interface", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception err)
            {
                // Exceptions from the running check or StopServer land here, leaving buttons
                // unchanged.
                MessageBox.Show("Error: " + err.Message, "Stop USB FF HSE Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void deviceTypeToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void changeDeviceTypeToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose (bool disposing)
        {
            // components is null-checked before disposal, and base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
