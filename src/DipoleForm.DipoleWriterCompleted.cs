/*
 * Finishes a background download: on success it clears the sending flag, pauses, resets the status
 * display, restarts the wait timer, restores the terminal tab and starts a time sync.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO.Ports;
using DevExpress.XtraEditors;
using MelriTec.Properties;
using System.Linq;
using System.Threading;
using System.ComponentModel;

namespace MelriTec
{
    public partial class DipoleForm : Form
    {
        private void DipoleWriter_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            // Error or cancellation returns early, leaving CommandBeingSent and the progress bar
            // unchanged.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            if (e.Cancelled)
            {
                return;
            }

            CommandBeingSent = false;

            // Blocks this thread for three times SleepTime before the display changes.
            Thread.Sleep(SleepTime * 3);
            StatusLabel1.Text = "Download complete.";
            ProgressBar1.Visible = false;
            WaitTimer.Enabled = true;
            OnlyOverlays = false;

            // The guard keeps the terminal tab from being added twice.
            if (!tabControl1.TabPages.Contains(tabTerminal))
            {
                tabControl1.TabPages.Add(tabTerminal);
            }

            syncTimeToolStripMenuItem_Click(this, e);
        }

        private void DipoleWriter_ProgressChanged(Object sender, ProgressChangedEventArgs e)
        {
            // ProgressPercentage must lie within the bar's Minimum and Maximum, or setting Value
            // throws.
            ProgressBar1.Value = e.ProgressPercentage;
        }
    }
}
