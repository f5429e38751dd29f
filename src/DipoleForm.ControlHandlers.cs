/*
 * Event handlers for the main window's controls: buttons that start device commands on background
 * workers, checks on typed numbers, and handlers that enable, disable or refill related controls
 * when a choice changes. The command buttons share one busy flag, CommandBeingSent. Each checks
 * it, turns off WaitTimer, sets the flag and only then starts a worker, so two commands never
 * overlap from these handlers. Text commands also set CommandToSend, ValidationKey and
 * ValidationText before SendTextCommandThread starts. Other handlers rebuild combo box lists, edit
 * the stored packet definitions, or pass work on to load, save and byte-count methods of the form.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.IO.Ports;
using System.Windows.Forms;

using System.Drawing;

namespace MelriTec
{
    /// <summary>
    /// The class for the main application window and all of the window's members.
    /// </summary>
    public partial class DipoleForm : Form
    {
        #region Helper methods

        /// <summary>
        /// This routine pads a string with zero's for times.  Intended to take 
        /// something like 2:0:3 and make it 02:00:03, for width purposes and storing
        /// in the registry.
        /// </summary>
        /// <param name="s">A reference to a string, where the string is a time.</param>
        private void PadString(ref string s)
        {
            // if there aren't exactly two delimiters, this function can't work properly.
            if (s.Split(new char[] { ':', '/', '>', '\r', '\n' }).Length - 1 < 2) // if no colons, :s
            {
                // Fewer than two delimiters means no hours part, so "00:" is put in front; for
                // example "2:3" has one delimiter and becomes "00:2:3". Only one part is added, so
                // the input needs at least one delimiter to yield the three parts read below.
                s = "00:" + s;
            }
            // Any of the five characters splits the parts, so "2/0>3" is read like "2:0:3", and
            // the result always uses colons.
            string[] split = s.Split(new char[] { ':', '/', '>', '\r', '\n' });
            // Only one-digit parts are padded. Longer parts are kept as they are, and an empty
            // part stays empty.
            if (split[0].Length == 1) // if hours < 10
            {
                split[0] = "0" + split[0]; // then add a zero
            }
            if (split[1].Length == 1) // if minutes < 10
            {
                split[1] = "0" + split[1]; // then add a zero
            }
            if (split[2].Length == 1) // if seconds < 10
            {
                split[2] = "0" + split[2]; // then add a zero
            }
            // Parts after the third are dropped; "00:02:03" is the form produced from "2:3".
            s = split[0] + ":" + split[1] + ":" + split[2];
        }
        #endregion

        private void eraseLogButton_Click(object sender, System.EventArgs e)
        {
            // The user is asked to confirm before the busy flag is checked, so a busy device is
            // reported only after answering Yes.
            DialogResult choice = MessageBox.Show("Really delete?", "Confirm Log Erase.  This cannot be undone.", MessageBoxButtons.YesNo);
            if(choice == DialogResult.Yes)
            {
                // CommandBeingSent is the shared busy flag. It is set before the worker starts so
                // that no other handler in this form can start a second command meanwhile.
                if (!CommandBeingSent)
                {
                    CommandBeingSent = true;
                    // WaitTimer is turned off before the worker runs. Every command path in this
                    // form does this except the homing buttons.
                    WaitTimer.Enabled = false;
                    LogEraser.RunWorkerAsync();
                }
                else
                {
                    MessageBox.Show("Please wait a few seconds and try again.", "Device is Busy", MessageBoxButtons.OK);
                }
            }
        }

        private void startTransmissionButton_Click_1(object sender, EventArgs e)
        {
            if (!CommandBeingSent)
            {
                // The terminal tab is taken off the tab control before transmission starts. The
                // Sciencehead start button below does the same command without removing it.
                tabControl1.TabPages.Remove(tabTerminal);
                WaitTimer.Enabled = false;
                CommandBeingSent = true;
                StartTransmission.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("Please wait a few seconds and try again.", "Device is Busy", MessageBoxButtons.OK);
            }
        }

        private void startTimersButton_Click(object sender, EventArgs e)
        {
            if (!CommandBeingSent)
            {
                // The timers are started only when the delay is not switched off and its text is
                // not exactly "00:00:00". Any other text, even another way of writing zero, passes
                // this check.
                if (!StartupDelayOffCheckBox.Checked && StartupDelayDateTime.Text != "00:00:00")
                {
                    WaitTimer.Enabled = false;
                    CommandBeingSent = true;
                    tabControl1.TabPages.Remove(tabTerminal);
                    StartTimers.RunWorkerAsync();
                }
                else
                {
                    MessageBox.Show("No Startup Delay Time has been set.  No action will be taken.", "Warning", MessageBoxButtons.OK);
                }
            }
            else
            {
                MessageBox.Show("Please wait a few seconds and try again.", "Device is Busy", MessageBoxButtons.OK);
            }
        }

        private void stopTimersButton_Click(object sender, EventArgs e)
        {
            if (!CommandBeingSent)
            {
                WaitTimer.Enabled = false;
                CommandBeingSent = true;
                StopTimers.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("Please wait a few seconds and try again.", "Device is Busy", MessageBoxButtons.OK);
            }
        }

        private void Bat1StartingAmpHrsTextBox_Leave(object sender, EventArgs e)
        {
            #region paranoia
            try
            {
                // The converted value is discarded; the call only checks that the text parses as a
                // double in the current culture. Empty text throws and is reported. The text is
                // left as typed, so focus still moves on after the message.
                Convert.ToDouble(Bat1StartingAmpHrsTextBox.Text);
            }
            catch (Exception ex)
            {
                Logger.Log.Error(ex);
                MessageBox.Show("Bat 1 Amp Hours not a valid number:: " + ex.Message, "Error!");
            }
            #endregion // paranoia
        }

        private void Bat2StartingAmpHrsTextBox_Leave(object sender, EventArgs e)
        {
            #region paranoia
            try
            {
                // Same check as for battery 1: only parsing is tested, the result is not kept, and
                // bad text stays in the box after the message.
                Convert.ToDouble(Bat2StartingAmpHrsTextBox.Text);
            }
            catch (Exception ex)
            {
                Logger.Log.Error(ex);
                MessageBox.Show("Bat 2 Amp Hours not a valid number:: " + ex.Message, "Error!");
            }
            #endregion // paranoia
        }

        #region Slide Packet Selectors

        /// <summary>
        /// Takes a keypress in the Custom Packet List Box, and converts plus keys into adding the
        /// selected item.
        /// </summary>
        /// <param name="sender">The Custom Packet List Box.</param>
        /// <param name="e">The KeyPress event.</param>
        private void CustomPacketListBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '=' is the unshifted plus key, so either key adds. Minus, underscore and Backspace
            // remove a field from the custom packet.
            if (e.KeyChar == '=' || e.KeyChar == '+')
            {
                // The form itself is passed as sender, so the button handler cannot tell which
                // list the key came from.
                AddToCustomPacketButton_Click(this, e);
            }
            else if (e.KeyChar == '-' || e.KeyChar == '_' || e.KeyChar == '\b')
            {
                RemoveFieldFromPacketButton_Click(this, e);
            }
        }

        /// <summary>
        /// Takes a keypress in the Available Packet Fields List Box, and converts plus keys into adding the
        /// selected item.
        /// </summary>
        /// <param name="sender">The Available Packet Fields List Box.</param>
        /// <param name="e">The KeyPress event.</param>
        private void AvailablePacketFieldsListBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same mapping as the custom list, except Backspace is not treated as remove here.
            if (e.KeyChar == '=' || e.KeyChar == '+')
            {
                AddToCustomPacketButton_Click(this, e);
            }
            else if (e.KeyChar == '-' || e.KeyChar == '_')
            {
                RemoveFieldFromPacketButton_Click(this, e);
            }
        }
        #endregion Slide Packet Selectors


        private void CustomPacketListBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (sender is ListBox)
            {
                ListBox senderObject = (ListBox)sender;
                Point mousePos = new Point(e.X, e.Y);
                // IndexFromPoint returns ListBox.NoMatches (-1) when the pointer is over empty
                // space. The range check below then skips the update, so the status bar keeps the
                // last tooltip text.
                int itemIndex = senderObject.IndexFromPoint(mousePos);
                if (itemIndex >= 0 && itemIndex < senderObject.Items.Count)
                {
                    // The item's display text is the key used to look up the status bar help text.
                    toolStripStatusLabel1.Text = DipolePacketDefinitions.GetToolTip(senderObject.Items[itemIndex].ToString());
                }
            }
        }


        #region Sciencehead Tab Handlers

        private void SHLogEraseButton_Click(object sender, System.EventArgs e)
        {
            // As with the main log erase, confirmation comes first and the busy check only after
            // Yes. This path starts a separate worker, SHLogEraser.
            DialogResult choice = MessageBox.Show("Really delete?", "Confirm Log Erase.  This cannot be undone.", MessageBoxButtons.YesNo);
            if (choice == DialogResult.Yes)
            {
                if (!CommandBeingSent)
                {
                    CommandBeingSent = true;
                    WaitTimer.Enabled = false;
                    SHLogEraser.RunWorkerAsync();
                }
                else
                {
                    MessageBox.Show("Please wait a few seconds and try again.", "Device is Busy", MessageBoxButtons.OK);
                }
            }
        }

        private void SHStartTransmissionButton_Click(object sender, EventArgs e)
        {
            if (!CommandBeingSent)
            {
                WaitTimer.Enabled = false;
                CommandBeingSent = true;
                // Uses the same StartTransmission worker as the main tab's button, but the
                // terminal tab is not removed here.
                StartTransmission.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("Please wait a few seconds and try again.", "Device is Busy", MessageBoxButtons.OK);
            }
        }

        private void SHPauseTransmissionButton_Click(object sender, System.EventArgs e)
        {
            if (!CommandBeingSent)
            {
                WaitTimer.Enabled = false;
                CommandBeingSent = true;
                // Pausing uses the SendAsterisk worker, the same one the Stop Transmission button
                // starts.
                SendAsterisk.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("Please wait a few seconds and try again.", "Device is Busy", MessageBoxButtons.OK);
            }
        }

        private void SHSetBothPressureScalesRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // This only enables both scaling boxes when the option is chosen. Nothing is disabled
            // here when it is cleared.
            if (SHSetBothPressureScalesRadioButton.Checked)
            {
                SHP2ScalingTextBox.Enabled = true;
                SHP1ScalingTextBox.Enabled = true;
            }
        }
        
        private void CustomDL0_Leave(object sender, System.EventArgs e)
        {
            // The index is saved first because clearing the items resets the selection. It is
            // restored by position, so the same slot stays chosen with its new text. If nothing
            // was selected, -1 is restored and nothing stays selected.
            int origSelIndex = DownlinkDelayComboBox.SelectedIndex;
            DownlinkDelayComboBox.Items.Clear();
            // The combo box is rebuilt from all four custom delay boxes, in order 0 to 3, so any
            // one of them changing is picked up.
            DownlinkDelayComboBox.Items.Add(CustomDL0.Text);
            DownlinkDelayComboBox.Items.Add(CustomDL1.Text);
            DownlinkDelayComboBox.Items.Add(CustomDL2.Text);
            DownlinkDelayComboBox.Items.Add(CustomDL3.Text);
            DownlinkDelayComboBox.SelectedIndex = origSelIndex;
        }

        private void SurveyPacketInsertCountOffCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (SurveyPacketInsertCountOffCheckBox.Checked)
            {
                // With the count switched off, the value is forced to "0" and the box is locked.
                SurveyPacketInsertCountTextBox.Text = "0";
                SurveyPacketInsertCountTextBox.Enabled = false;
            }
            else
            {
                SurveyPacketInsertCountTextBox.Enabled = true;
            }
        }

        private void EncodingStateComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The current frequency text is saved before the list is cleared, because clearing the
            // items can lose it.
            string saveItem = FreqComboBox.Text;
            if (VersionTextBox.Text.Contains("2.07m") || VersionTextBox.Text.Contains("2.07n") || VersionTextBox.Text.Contains("2.07p"))
            {
                if (EncodingStateComboBox.SelectedIndex == 0)
                {
                    // These firmware versions do not allow index 0. Setting SelectedIndex to 2
                    // raises this handler again, which builds the list for index 2. The outer call
                    // then returns without running the rest.
                    EncodingStateComboBox.SelectedIndex = 2;
                    MessageBox.Show("Old Encoding Mode Not Available for this firmware.", "Warning", MessageBoxButtons.OK);
                    return;
                }
            }

            // Indexes 1 and 2 share one frequency list; any other index, including 0, uses the
            // integer list below.
            if (EncodingStateComboBox.SelectedIndex == 2 || EncodingStateComboBox.SelectedIndex == 1)
            {
                FreqComboBox.Items.Clear();
                FreqComboBox.Items.Add("1.5");
                FreqComboBox.Items.Add("2.5");
                FreqComboBox.Items.Add("4");
                FreqComboBox.Items.Add("5");
                FreqComboBox.Items.Add("6");
                FreqComboBox.Items.Add("7.5");
                FreqComboBox.Items.Add("9");

                // The old choice is kept only if it is in the new list. Otherwise "5" is used, so
                // "3" from the integer list becomes "5", while "4" is kept.
                if (saveItem == "1.5" || saveItem == "2.5" || saveItem == "4" || saveItem == "5" || saveItem == "6" || saveItem == "7.5" || saveItem == "9")
                {
                    FreqComboBox.Text = saveItem;
                }
                else
                {
                    FreqComboBox.Text = "5";
                }
            }
            else // encoding type 'old'
            {
                FreqComboBox.Items.Clear();
                FreqComboBox.Items.Add("2");
                FreqComboBox.Items.Add("3");
                FreqComboBox.Items.Add("4");
                FreqComboBox.Items.Add("5");
                FreqComboBox.Items.Add("6");
                FreqComboBox.Items.Add("7");
                FreqComboBox.Items.Add("8");
                FreqComboBox.Items.Add("9");
                // The saved text is put back without checking it, so a value such as "7.5" can
                // remain shown even though the integer list does not contain it.
                FreqComboBox.Text = saveItem;
            }

            // The packet type handler is called to re-enable the matching packet box and recount
            // bytes after the frequency list changes.
            this.RotateButton_CheckedChanged(sender, e);
        }

        private void StopTransmissionButton_Click(object sender, EventArgs e)
        {
            if (!CommandBeingSent)
            {
                WaitTimer.Enabled = false;
                CommandBeingSent = true;
                // Like the main start button, this removes the terminal tab before sending. It
                // uses the same SendAsterisk worker as the Sciencehead pause button.
                tabControl1.TabPages.Remove(tabTerminal);
                SendAsterisk.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("Please wait a few seconds and try again.", "Device is Busy", MessageBoxButtons.OK);
            }
        }

        private void RotationSensingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The same eight rotation and survey controls are enabled or disabled together.
            if (RotationSensingCheckBox.Checked)
            {
                StartRotationTimeDateTime.Enabled = true;
                StopRotationTimeDateTime.Enabled = true;
                PowerIncreaseRotationTextBox.Enabled = true;
                MinimumRotationRateTextBox.Enabled = true;
                RotationSenseModeComboBox.Enabled = true;
                SurveyPacketInsertCountOffCheckBox.Enabled = true;
                SurveyPacketInsertCountTextBox.Enabled = true;
                SurveyPacketRepeatCountComboBox.Enabled = true;
            }
            else
            {
                StartRotationTimeDateTime.Enabled = false;
                StopRotationTimeDateTime.Enabled = false;
                PowerIncreaseRotationTextBox.Enabled = false;
                MinimumRotationRateTextBox.Enabled = false;
                RotationSenseModeComboBox.Enabled = false;
                SurveyPacketInsertCountOffCheckBox.Enabled = false;
                SurveyPacketInsertCountTextBox.Enabled = false;
                SurveyPacketRepeatCountComboBox.Enabled = false;
            }
            // Sequence definitions are rebuilt after each toggle, so they follow the rotation
            // sensing state.
            this.GetSequenceDefs();
        }

        private void RotationSenseModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Modes 1 and 2 stop transmission during rotation, so the user is warned. The choice
            // is still kept.
            if (RotationSenseModeComboBox.SelectedIndex == 1 || RotationSenseModeComboBox.SelectedIndex == 2)
            {
                MessageBox.Show("Warning:  The selected Rotation Sense Mode setting will cause the Device not to transmit up to the surface during rotation.","Warning!");
            }
            // Sequence definitions are refreshed whether or not the warning was shown.
            this.GetSequenceDefs();
        }

        private void turnOffWSRButton_Click(object sender, EventArgs e)
        {
            if (!CommandBeingSent)
            {
                WaitTimer.Enabled = false;
                CommandBeingSent = true;
                // This flag is set before the WSRCommand worker starts. The on and off buttons
                // share that worker and differ only in this value and in the off button removing
                // the terminal tab.
                StartupOnRotation = false;
                tabControl1.TabPages.Remove(tabTerminal);
                WSRCommand.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("Please wait a few seconds and try again.", "Device is Busy", MessageBoxButtons.OK);
            }
        }

        private void turnOnWSRButton_Click(object sender, EventArgs e)
        {
            if (!CommandBeingSent)
            {
                WaitTimer.Enabled = false;
                CommandBeingSent = true;
                // Same worker as the off button, with the flag true. The terminal tab is left in
                // place here.
                StartupOnRotation = true;
                WSRCommand.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("Please wait a few seconds and try again.", "Device is Busy", MessageBoxButtons.OK);
            }
        }

        #endregion Sciencehead Tab

        /// <summary>
        /// Reads a time such as "DELAY=01:02:03" and returns its total seconds divided by 20. Here
        /// that is 3723 seconds, and integer division gives 186. When the second part is exactly
        /// "OFF" the result is 0. A parse failure keeps the default 20 and returns 1. Text with
        /// exactly two parts throws when the third is read and returns 20 without dividing. Text
        /// with one part skips the loop and returns 1.
        /// </summary>
        private int TimeToCount(string s)
        {
            char[] char1 = new char[] { ':', '/', '>', '\r', '\n' };
            char[] char2 = new char[] { ' ', '\r', '\n' };

            int i = 20;
            try
            {
                string[] split = s.Split(char1);
                // Every branch sets ii to split.Length, so the body runs at most once and reads
                // only the first three parts.
                for (int ii = 0; ii < split.Length - 1; )
                {
                    split[ii] = split[ii].Trim(char2);
                    split[ii + 1] = split[ii + 1].Trim(char2);
                    split[ii + 2] = split[ii + 2].Trim(char2);

                    int index = split[ii].IndexOf('=');
                    // A name before '=' is removed from the hours part. An '=' at position 0 is
                    // not removed, and that part then fails to parse.
                    if (index > 0)
                    {
                        split[ii] = split[ii].Substring(index + 1, split[ii].Length - (index + 1));
                    }

                    if (split[ii + 1] == "OFF")
                    {
                        i = 0;
                        ii = split.Length;
                    }
                    else
                    {
                        try
                        {
                            int hr = Convert.ToInt32(split[ii]);
                            int min = Convert.ToInt32(split[ii + 1]);
                            int sec = Convert.ToInt32(split[ii + 2]);

                            // For example 0:02:00 gives 0*3600 + 2*60 + 0 = 120 seconds, which is
                            // 6 after the division by 20.
                            int time = hr * 3600 + min * 60 + sec;
                            i = time;
                            ii = split.Length;
                        }
                        catch (Exception)
                        {
                            ii = split.Length;
                        }
                    }
                }
            }
            catch
            {
                return 20;
            }
            // Integer division drops any remainder, so 39 seconds gives 1 and 19 seconds gives 0.
            i /= 20;
            return i;
        }

        private void BatteryTypeRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 lists 16.0 to 27.0 in steps of 0.5 (23 items). Any other index lists 22.0 to
            // 27.0 (11 items). A step of 0.5 is exact in binary, so the 27.0 end value is reached
            // without drift.
            if (BatteryTypeRadioGroup.SelectedIndex == 1)
            {
                BatterySwitchingTextBox.Properties.Items.Clear();
                for (double i = 16.0; i <= 27.0; i += 0.5)
                {
                    // ToString uses the current culture, so the decimal separator in these items
                    // follows the system settings.
                    BatterySwitchingTextBox.Properties.Items.Add(i.ToString());
                }
            }
            else
            {
                BatterySwitchingTextBox.Properties.Items.Clear();
                for (double i = 22.0; i <= 27; i += 0.5)
                {
                    BatterySwitchingTextBox.Properties.Items.Add(i.ToString());
                }
            }
            // The first item is always selected after a switch, so the previous switching voltage
            // is not kept.
            BatterySwitchingTextBox.SelectedIndex = 0;
        }

        #region Optional Fields

        private void TransmitTimeoutOffCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (TransmitTimeoutOffCheckBox.Checked)
            {
                // Switching the timeout off stores "00:00:00" and locks the picker.
                TransmitTimeoutPicker.Text = "00:00:00";
                TransmitTimeoutPicker.Enabled = false;
            }
            else
            {
                TransmitTimeoutPicker.Enabled = true;
                // Turning the timeout back on always sets "00:02:00"; the value before it was
                // switched off is not restored.
                TransmitTimeoutPicker.Text = "00:02:00";
            }
        }

        private void IgnoreDIErrorsCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.IgnoreDIErrorsCheckBox.Checked)
            {
                // Ignoring DI errors sets the time to zero and the count to 255 and locks both
                // boxes. Unchecking restores 00:02:00 and 1, not the earlier values.
                DIErrorCountTextBox.Text = "00:00:00";
                DIErrorCountBox.Text = "255";
                DIErrorCountTextBox.Enabled = false;
                DIErrorCountBox.Enabled = false;
            }
            else
            {
                DIErrorCountTextBox.Text = "00:02:00";
                DIErrorCountBox.Text = "1";
                DIErrorCountTextBox.Enabled = true;
                DIErrorCountBox.Enabled = true;
            }
        }

        private void IgnoreGammaErrorsCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.IgnoreGammaErrorsCheckBox.Checked)
            {
                // Same pattern as the DI error boxes: zero time and count 255 when ignored,
                // 00:02:00 and 1 when not.
                GammaErrorCountTextBox.Text = "00:00:00";
                GammaErrorCountBox.Text = "255";
                GammaErrorCountTextBox.Enabled = false;
                GammaErrorCountBox.Enabled = false;
            }
            else
            {
                GammaErrorCountTextBox.Text = "00:02:00";
                GammaErrorCountBox.Text = "1";
                GammaErrorCountTextBox.Enabled = true;
                GammaErrorCountBox.Enabled = true;
            }
        }

        private void CustomPacketListBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Delete removes a field, the same as minus in the KeyPress handler. The form is
                // passed as sender here too.
                RemoveFieldFromPacketButton_Click(this, e);
            }
        }


        #endregion // optional fields 
        private void StandardPowerTextBox_TextChanged(object sender, EventArgs e)
        {
            // High power follows standard power on every edit, so any high power typed earlier is
            // overwritten.
            HighPowerTextBox.Text = StandardPowerTextBox.Text;
        }

        private void DownlinkWhenRotationStops_CheckStateChanged(object sender, EventArgs e)
        {
            // The note is shown on each state change while either downlink-after-rotation option
            // is checked. Nothing is changed or undone here.
            if (this.DAR1Button.Checked || this.DAR2Button.Checked)
            {
                MessageBox.Show("This setting will cause Downlink times to be stored, but not active.  Downlinking will ONLY be available when rotation stops with this setting.", "Downlink After Rotation");
            }
        }

        private void packetTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The packet-type entry is found by the text "acket" at list position 0, or else
            // position 1. The list must have at least one item, and at least two if position 0
            // does not match; if neither matches, nothing changes.
            if (CustomPacketListBox.Items[0].ToString().Contains("acket"))
            { // packet type is in PLB0
                CustomPacketListBox.Items.RemoveAt(0);
                // The stored definition for the packet chosen in the selector is replaced with a
                // new array sized to the list and filled from it. This is done once after removing
                // the old type and again after inserting the new one.
                myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex] = new object[CustomPacketListBox.Items.Count];
                CustomPacketListBox.Items.CopyTo(myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex], 0);
                switch (this.packetTypeComboBox.SelectedIndex) // Insert correct packet type into PLB0
                {
                    case 0:
                        // Packet types 0 to 3 map to items 6 to 9 of the available fields list, so
                        // that list's order must keep those four type entries there. Any other
                        // index leaves the entry removed, with the definition saved without a
                        // type.
                        CustomPacketListBox.Items.Insert(0, AvailablePacketFieldsListBox.Items[6]);
                        myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex] = new object[CustomPacketListBox.Items.Count];
                        CustomPacketListBox.Items.CopyTo(myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex], 0);
                        break;
                    case 1:
                        CustomPacketListBox.Items.Insert(0, AvailablePacketFieldsListBox.Items[7]);
                        myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex] = new object[CustomPacketListBox.Items.Count];
                        CustomPacketListBox.Items.CopyTo(myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex], 0);
                        break;
                    case 2:
                        CustomPacketListBox.Items.Insert(0, AvailablePacketFieldsListBox.Items[8]);
                        myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex] = new object[CustomPacketListBox.Items.Count];
                        CustomPacketListBox.Items.CopyTo(myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex], 0);
                        break;
                    case 3:
                        CustomPacketListBox.Items.Insert(0, AvailablePacketFieldsListBox.Items[9]);
                        myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex] = new object[CustomPacketListBox.Items.Count];
                        CustomPacketListBox.Items.CopyTo(myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex], 0);
                        break;
                }
            }
            else if(CustomPacketListBox.Items[1].ToString().Contains("acket"))
            { // packet type is in PLB1
                // Same steps as for position 0, working at position 1 instead.
                CustomPacketListBox.Items.RemoveAt(1);
                myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex] = new object[CustomPacketListBox.Items.Count];
                CustomPacketListBox.Items.CopyTo(myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex], 0);
                switch (this.packetTypeComboBox.SelectedIndex) // Insert correct packet type into PLB1
                {
                    case 0:
                        CustomPacketListBox.Items.Insert(1, AvailablePacketFieldsListBox.Items[6]);
                        myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex] = new object[CustomPacketListBox.Items.Count];
                        CustomPacketListBox.Items.CopyTo(myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex], 0);
                        break;
                    case 1:
                        CustomPacketListBox.Items.Insert(1, AvailablePacketFieldsListBox.Items[7]);
                        myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex] = new object[CustomPacketListBox.Items.Count];
                        CustomPacketListBox.Items.CopyTo(myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex], 0);
                        break;
                    case 2:
                        CustomPacketListBox.Items.Insert(1, AvailablePacketFieldsListBox.Items[8]);
                        myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex] = new object[CustomPacketListBox.Items.Count];
                        CustomPacketListBox.Items.CopyTo(myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex], 0);
                        break;
                    case 3:
                        CustomPacketListBox.Items.Insert(1, AvailablePacketFieldsListBox.Items[9]);
                        myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex] = new object[CustomPacketListBox.Items.Count];
                        CustomPacketListBox.Items.CopyTo(myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex], 0);
                        break;
                }
            }
        }

        private void ReadOverlaysButton_Click(object sender, EventArgs e)
        {
            // OnlyOverlays is set before the load handler runs, so that handler works on overlays
            // only.
            OnlyOverlays = true;
            this.loadConfigToolStripMenuItem_Click(sender, e);
        }

        private void CollectOverlaysButton_Click(object sender, EventArgs e)
        {
            // Same flag as Read Overlays, but the second load menu handler is called.
            OnlyOverlays = true;
            this.loadConfigToolStripMenuItem1_Click(sender, e);
        }

        private void WriteAllOverlays_Click(object sender, EventArgs e)
        {
            bool saveConfig = true;
            // With index 0, the radio buttons decide. Sequence or packet shows a message and stops
            // the save. Unassigned saves the custom overlay. If none is checked, no overlay is
            // stored but the config save below still runs.
            if (overlayChoiceComboBox.SelectedIndex == 0) // get current assigned overlay
            {
                if (sequenceRadioButton.Checked)
                {
                    MessageBox.Show("You must select a sequence to overlay.", "Make an overlay choice");
                    saveConfig = false;
                }
                else if (packetRadioButton.Checked)
                {
                    MessageBox.Show("You must select a packet to overlay.", "Make an overlay choice");
                    saveConfig = false;
                }
                else if (unassignedRadioButton.Checked)
                {
                    this.CustomOverlaySave();
                }
            }
            else
            {
                // With any other index, both branches save the custom overlay the same way.
                if (packetRadioButton.Checked)
                {
                    this.CustomOverlaySave();
                }
                else // Assume Sequence
                {
                    this.CustomOverlaySave();
                }
            }
            if (saveConfig)
            {
                // The flag is set before the save handler, so only overlays are written.
                this.OnlyOverlays = true;
                saveConfigToolStripMenuItem1_Click(sender, e);
            }
        }

        private void motorLeftButton_Click(object sender, EventArgs e)
        {
            string motorCommand = "";
            int t = 0;
            // If the busy flag is set, the click is ignored with no message, unlike most handlers
            // here.
            if (!CommandBeingSent)
            {
                // Nothing is sent if the position text is not an integer. The text box is
                // updated before the device replies. Coarse steps are 100 and fine steps are 10.
                if (!int.TryParse(this.motorPosition.Text, out t))
                    return;
                // For example, a position of 500 becomes 400 and the command is "MOPEN 400\r\n".
                // Below zero the text is negative, such as "MOPEN -100".
                t -= 100;
                motorCommand = String.Format("MOPEN {0:d}\r\n", t);
                // ValidationKey and ValidationText are set before the worker starts, with the new
                // position as the expected text.
                this.ValidationKey = "Motor Open Position";
                this.motorPosition.Text = t.ToString();
                this.ValidationText = t.ToString();
                WaitTimer.Enabled = false;
                CommandBeingSent = true;
                CommandToSend = motorCommand;
                SendTextCommandThread.RunWorkerAsync();
            }
        }

        private void motorRightButton_Click(object sender, EventArgs e)
        {
            string motorCommand = "";
            int t = 0;
            if (!CommandBeingSent)
            {
                if (!int.TryParse(this.motorPosition.Text, out t))
                    return;
                // Same as the coarse left step, but 100 is added, so 500 becomes 600.
                t += 100;
                motorCommand = String.Format("MOPEN {0:d}\r\n", t);
                this.ValidationKey = "Motor Open Position";
                this.motorPosition.Text = t.ToString();
                this.ValidationText = t.ToString();
                WaitTimer.Enabled = false;
                CommandBeingSent = true;
                CommandToSend = motorCommand;
                SendTextCommandThread.RunWorkerAsync();
            }
        }

        private void MotorSlowLeftButton_Click(object sender, EventArgs e)
        {
            string motorCommand = "";
            int t = 0;
            if (!CommandBeingSent)
            {
                if (!int.TryParse(this.motorPosition.Text, out t))
                    return;
                // Fine step: 500 becomes 490, with the same command and validation setup as the
                // coarse steps.
                t -= 10;
                motorCommand = String.Format("MOPEN {0:d}\r\n", t);
                this.ValidationKey = "Motor Open Position";
                this.motorPosition.Text = t.ToString();
                this.ValidationText = t.ToString();
                WaitTimer.Enabled = false;
                CommandBeingSent = true;
                CommandToSend = motorCommand;
                SendTextCommandThread.RunWorkerAsync();
            }
        }

        private void MotorSlowRightButton_Click(object sender, EventArgs e)
        {
            string motorCommand = "";
            int t = 0;
            if (!CommandBeingSent)
            {
                if (!int.TryParse(this.motorPosition.Text, out t))
                    return;
                // Fine step to the right: 500 becomes 510.
                t += 10;
                motorCommand = String.Format("MOPEN {0:d}\r\n", t);
                this.ValidationKey = "Motor Open Position";
                this.motorPosition.Text = t.ToString();
                this.ValidationText = t.ToString();
                WaitTimer.Enabled = false;
                CommandBeingSent = true;
                CommandToSend = motorCommand;
                SendTextCommandThread.RunWorkerAsync();
            }
        }

        private void motorModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MotorMode is stored even when the device is busy and no command is sent.
            MotorMode = motorModeComboBox.Text;
            // The ":s" format has no effect because the argument is a string. The command is
            // "MMODE=" followed by the combo box text.
            string command = string.Format("MMODE={0:s}\r\n", MotorMode);
            if (!CommandBeingSent)
            {
                // While FirstTime is set, the first change only clears the flag and sends nothing.
                // Later changes send the mode.
                if (!FirstTime)
                {
                    WaitTimer.Enabled = false;
                    CommandBeingSent = true;
                    CommandToSend = command;
                    // The key and text are cleared, so this command has no reply value to check.
                    this.ValidationKey = "";
                    this.ValidationText = "";
                    SendTextCommandThread.RunWorkerAsync();
                }
                else
                {
                    FirstTime = false;
                }
            }
            else
            {
                MessageBox.Show("Please wait a few seconds and try again.", "Pulser is Busy", MessageBoxButtons.OK);
            }
        }

        private void OpenRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            string command = "";
            if (!CommandBeingSent)
            {
                    // CheckedChanged is raised when the button is checked and when it is
                    // unchecked, and both send this same command.
                    command = string.Format("MMODE=O\r\n");
                    WaitTimer.Enabled = false;
                    CommandBeingSent = true;
                    CommandToSend = command;
                    this.ValidationKey = "";
                    this.ValidationText = "";
                    SendTextCommandThread.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("Please wait a few seconds and try again.", "Pulser is Busy", MessageBoxButtons.OK);
            }
        }

        private void configHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help file is named without a folder path.
            Help.ShowHelp(this, "ConfigurationUtility.chm");
        }

        private void startHomingButton_Click(object sender, EventArgs e)
        {
            if (CommandBeingSent)
            {
                MessageBox.Show("Please wait a few seconds and try again.", "Device is Busy", MessageBoxButtons.OK);
                return;
            }
            // The start button is hidden and Next is shown, so the two buttons take turns.
            this.nextHomingButton.Visible = true;
            this.startHomingButton.Visible = false;
            // Homing checks the busy flag, then sets it straight away.
            CommandBeingSent = true;
            this.goHome = true;
            // negateHoming chooses the drive sign: 250 when set, -250 otherwise. The Next handler
            // flips it, so each start drives the other way from the one before.
            if(this.negateHoming)
	            this.CommandToSend = "MDUTY 250\r\n";
            else
                this.CommandToSend = "MDUTY -250\r\n";

            // goHome and CommandToSend are set before the Homing worker starts.
            this.Homing.RunWorkerAsync();
        }

        private void nextHomingButton_Click(object sender, EventArgs e)
        {
            this.nextHomingButton.Visible = false;
            this.startHomingButton.Visible = true;
            // Flipping negateHoming here makes the next Start drive in the opposite direction.
            this.negateHoming = !this.negateHoming;
            // The busy flag is set without a check and WaitTimer is left as it is, before "MMODE
            // H" is sent through the text command worker.
            CommandBeingSent = true;
            this.CommandToSend = "MMODE H\r\n";
            this.ValidationKey = "";
            this.ValidationText = "";
            currentStepLabel.Text = "Open Position Set, now homing.  If the motor did not pass through closed position, you are done.  If it did, press start.";
            this.SendTextCommandThread.RunWorkerAsync();
        }

        private void DataSequenceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the data sequence only rebuilds the sequence definitions.
            GetSequenceDefs();
        }

        private void RotateButton_CheckedChanged(object sender, EventArgs e)
        {
            // The radio buttons are checked in the order Rotate, Slide, Survey. Only the matching
            // packet box is enabled, the byte count is redone for that type, and SelectedPacket is
            // recorded. If none is checked, nothing changes.
            if (this.RotateButton.Checked)
            {
                this.RotatePacketBox.Enabled = true;
                this.SlidePacketBox.Enabled = false;
                this.SurveyPacketBox.Enabled = false;
                this.UpdateByteCount(PacketType.RotateType);
                SelectedPacket = PacketType.RotateType;
            }
            else if (this.SlideButton.Checked)
            {
                this.SlidePacketBox.Enabled = true;
                this.RotatePacketBox.Enabled = false;
                this.SurveyPacketBox.Enabled = false;
                this.UpdateByteCount(PacketType.SlideType);
                SelectedPacket = PacketType.SlideType;
            }
            else if (this.SurveyButton.Checked)
            {
                this.SurveyPacketBox.Enabled = true;
                this.RotatePacketBox.Enabled = false;
                this.SlidePacketBox.Enabled = false;
                this.UpdateByteCount(PacketType.SurveyType);
                SelectedPacket = PacketType.SurveyType;
            }
        }
    }
}
