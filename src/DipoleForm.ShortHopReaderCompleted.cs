/*
 * Handles the progress and completion events of a background worker that reads the Short Hop
 * configuration, reporting its state through the form's status label and progress bar.
 */
#define DEBUG
using System;
using System.IO.Ports;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace MelriTec
{
    public partial class DipoleForm : System.Windows.Forms.Form
    {
        private void ShortHopReader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An error takes precedence; a cancelled run with no error shows no message and skips
            // the sync.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (!e.Cancelled)
            {
                string progressMessage;
                progressMessage = string.Format("Current Short Hop Configuration Displayed.");
                StatusLabel1.Text = progressMessage;
                SHSyncInternalDataStructure(false);
            }

            // On error or cancel too, CommandBeingSent, the terminal tab and the progress bar
            // leave their in-progress state.
            CommandBeingSent = false;
            // The Contains check keeps the terminal tab from being added twice.
            if (!tabControl1.TabPages.Contains(tabTerminal))
            {
                tabControl1.TabPages.Add(tabTerminal);
            }
            ProgressBar1.Visible = false;
        }

        private void ShortHopReader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressPercentage must lie within the bar's Minimum and Maximum, or this assignment
            // throws.
            ProgressBar1.Value = e.ProgressPercentage;
            string progressMessage;
            progressMessage = string.Format("Collecting Short Hop Configuration. Please Wait.");
            StatusLabel1.Text = progressMessage;
        }
    }
}
