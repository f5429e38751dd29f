using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;

namespace MelriTec
{
    public partial class DipoleForm : Form
    {
        /// <summary>
        /// Runs on the UI thread once the read worker ends. Only a successful read changes the UI;
        /// an error just shows its message and a cancel returns with nothing touched.
        /// </summary>
        private void DipoleReader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {
                // Next, handle the case where the user canceled the 
                // operation.
                return;
            }
            else
            {
                CommandBeingSent = false;
                // Finally, handle the case where the operation 
                // succeeded.
                StatusLabel1.Text = "Current configuration displayed.";
                ProgressBar1.Visible = false;
                // Guard so repeated successful reads never add the terminal tab twice.
                if (!(tabControl1.TabPages.Contains(tabTerminal)))
                {
                    tabControl1.TabPages.Add(tabTerminal);
                }
                WaitTimer.Enabled = true;
                SyncInternalDataStructure(false);
                // Passes this handler's own arguments so the clock sync runs as if the menu item
                // were clicked.
                syncTimeToolStripMenuItem_Click(this, e);
            }
        }

        /// <summary>
        /// ProgressPercentage must stay within the progress bar's range, or setting Value throws.
        /// </summary>
        private void DipoleReader_ProgressChanged(object sender,
        ProgressChangedEventArgs e)
        {
            // This function fires on the UI thread so it's safe to edit
            // the UI control directly, no funny business with Control.Invoke :)
            ProgressBar1.Value = e.ProgressPercentage;
        }

    }
}
