/*
 * Drives the device's serial terminal, starts long background jobs, prints a battery report and
 * edits custom overlays. Typed keys go straight to the serial port, and incoming bytes are shown
 * in the terminal box only while the terminal tab is selected; both paths also write to the
 * capture file that the capture menu opens. The CSV log download and pressure calibration share
 * one start-up pattern: check and set CommandBeingSent, move off the terminal tab and remove it,
 * stop WaitTimer, then run a BackgroundWorker. The overlay editor keeps the Overlays entries, the
 * working copies mySequenceDefinitions and myPacketDefinitions, and the selector, slot and list
 * controls in step. The UpdateByteCount overloads total the bits of the packet fields shown in a
 * list box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Diagnostics;
using System.Drawing;
using System.IO;

namespace MelriTec
{
    public partial class DipoleForm : Form
    {
        /// <summary>
        /// Does nothing while another command is running. Once the user confirms a file name, it
        /// starts the LSFileDownloader worker. CommandBeingSent is set and stays set here, so
        /// neither this menu item nor the pressure calibration callback can start a second job
        /// meanwhile.
        /// </summary>
        private void cSVFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CommandBeingSent)
            {
                LSFileDialog = new SaveFileDialog();
                // Both filter entries select *.csv. FilterIndex is 1-based, so 2 picks the second
                // entry, and AddExtension appends .csv when the user types a bare name.
                LSFileDialog.Filter = "csv files (*.csv)|*.csv|Comma Separated Value File (*.csv)|*.csv";
                LSFileDialog.FilterIndex = 2;
                LSFileDialog.RestoreDirectory = true;
                LSFileDialog.AddExtension = true;

                if (LSFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    CommandBeingSent = true;
                    StatusLabel1.Text = "Collecting logs to .csv file.  Please wait.";
                    ProgressBar1.Visible = true;

                    // make sure Terminal tab isn't selected
                    if (tabControl1.SelectedTab == tabTerminal) { tabControl1.SelectedTab = tabBasic; }

                    // serialPort1_DataReceived reads the port only while tabTerminal is the
                    // selected tab. The tab is moved off first and then removed, so that handler
                    // stops reading while the worker runs.
                    tabControl1.TabPages.Remove(tabTerminal);

                    WaitTimer.Enabled = false;
                    LSFileDownloader.RunWorkerAsync();// background worker to go through collecting dump logs
                }
            }
        }
        /// <summary>
        /// Sends each typed character to the port as soon as it is pressed, one char per key press.
        /// </summary>
        private void TerminalTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            char[] buffer = new char[1];
            buffer[0] = e.KeyChar;
            try
            {
                if (!serialPort1.IsOpen) { serialPort1.Open(); }
                serialPort1.Write(buffer, 0, 1);

                // 8 is the backspace code. For backspace, nothing is read back and nothing goes to
                // the capture file.
                if (buffer[0] != 8)
                {
                    // Takes one byte off the port so that serialPort1_DataReceived does not append
                    // it later. The byte read is not used: the capture file gets the typed key
                    // instead. The call blocks until a byte arrives or the port's read timeout
                    // throws, and the catch below reports that timeout.
                    serialPort1.Read(buffer, 0, 1);
                    captureStreamWriter.Write(e.KeyChar);
                    captureStreamWriter.Flush();
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Error(ex);
                MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");
            }
        }
        /// <summary>
        /// SerialPort raises DataReceived on a worker thread, so the first call re-invokes this
        /// same method on the UI thread through Invoke and returns. Only that second call touches
        /// the controls.
        /// </summary>
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // marshal to the UI thread
                    DipoleForm.UpdateTerminalTextBoxDelegate Callback = new DipoleForm.UpdateTerminalTextBoxDelegate(serialPort1_DataReceived);
                    // Invoke is synchronous, so the serial thread waits here until the UI-thread
                    // pass has drained the port.
                    this.Invoke(Callback, new object[] { sender, e }); // threadsafe invocation of form
                    return;
                }
                // Restarted on every event, so serialTimer measures the time since data last
                // arrived.
                serialTimer = Stopwatch.StartNew();

                if (tabControl1.SelectedTab == tabTerminal)
                {
                    while (serialPort1.BytesToRead > 0)
                    {
                        // The 50 ms pause lets more bytes gather before each ReadExisting, so
                        // chunks are larger. It runs on the UI thread, so the form does not
                        // respond during each pause.
                        Thread.Sleep(50);
                        string AllTerminal = serialPort1.ReadExisting();

                        // A chunk containing a backspace is neither buffered nor shown. It still
                        // reaches the capture file, because the write below sits outside this if.
                        if (!AllTerminal.Contains("\b")) // safe read
                        {
                            // While the terminal is paused, chunks build up in receivedData. The
                            // first chunk after unpausing flushes the whole backlog in one
                            // AppendText and then empties the buffer.
                            receivedData += AllTerminal;		// collect received chars
                            
                            if (!pauseTerminalCheckBox.Checked)
                            {
                                TerminalTextBox.AppendText(receivedData);
                                TerminalTextBox.ScrollToCaret();
                                receivedData = "";				// receivedData is a buffer
                            }

                            if (Mode == ComMode.Pulser
                                || Mode == ComMode.RotaryPulser)
                            {                                
                                // Looks only at the terminal box's last line, so it sees new text
                                // only when that text has just been appended. The matching line is
                                // appended to flowStatusTextBox without a line break.
                                if (TerminalTextBox.Lines.Last().Contains("FLOW")
                                    || TerminalTextBox.Lines.Last().Contains("Flow")
                                    || TerminalTextBox.Lines.Last().Contains("flow"))
                                {
                                    flowStatusTextBox.AppendText(TerminalTextBox.Lines.Last());
                                }
                            }
                        }
                        // Every chunk read is written raw to the capture file, whether or not it
                        // was shown or paused.
                        captureStreamWriter.Write(AllTerminal);
                        captureStreamWriter.Flush();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Error(ex);
                MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");
            }
        }

        private void CalibratePressureButton_Click(object sender, EventArgs e)
        {
            PressureCalibrationForm pressureCalForm = new PressureCalibrationForm();

            // The calibration form reports back through this delegate. The string it passes starts
            // the calibration job in InterFormCommunicationCallbackFn while the modal dialog is
            // still open.
            pressureCalForm.InterFormCommunicationCallback = new InterFormCommunicationDelegate(InterFormCommunicationCallbackFn);

            pressureCalForm.ShowDialog();
        }
        /// <summary>
        /// Uses the same guard and start-up order as the CSV download. If a command is already
        /// running, the message is dropped with no feedback. SyncInternalDataStructure(true) runs
        /// before the message is stored in PressureCalibrationMessage, the field from which the
        /// PressureCalibrator worker is started.
        /// </summary>
        private void InterFormCommunicationCallbackFn(string myMessage)
        {
            if (!CommandBeingSent)
            {
                CommandBeingSent = true;
                SyncInternalDataStructure(true);
                PressureCalibrationMessage = myMessage;
                StatusLabel1.Text = "Calibrating Pressure.  Please wait.";
                ProgressBar1.Visible = true;

                // make sure Terminal tab isn't selected
                if (tabControl1.SelectedTab == tabTerminal) { tabControl1.SelectedTab = tabBasic; }
                tabControl1.TabPages.Remove(tabTerminal);

                WaitTimer.Enabled = false;
                PressureCalibrator.RunWorkerAsync(); // background worker to run the pressure calibration
            }
        }

        private void toolStripTerminalFontSizeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (toolStripTerminalFontSizeComboBox.Text.Contains("Font") == false)
            {
                float newFontSize = (float)Convert.ToDouble(toolStripTerminalFontSizeComboBox.Text);

                if (TerminalTextBox.Font != null)
                {
                    float myFontSize = TerminalTextBox.Font.Size;

                    if (myFontSize != newFontSize)
                    {
                        // Font is immutable, so a new instance is built. It copies name, style,
                        // unit, GDI charset and vertical flag from the current font and changes
                        // only the size.
                        Font newFont = new Font(TerminalTextBox.Font.Name, newFontSize, TerminalTextBox.Font.Style, TerminalTextBox.Font.Unit, TerminalTextBox.Font.GdiCharSet, TerminalTextBox.Font.GdiVerticalFont);
                        TerminalTextBox.Font = newFont;
                    }
                }
            }
        }
        private void HighPowerDelayOffCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (HighPowerDelayOffCheckBox.Checked)
            {
                // Checking the box zeroes the delay and locks the field. Unchecking re-enables it
                // but leaves the zero in place.
                HighPowerDelayDateTime.Text = "00:00:00";
                HighPowerDelayDateTime.Enabled = false;
            }
            else
            {
                HighPowerDelayDateTime.Enabled = true;
            }
        }
        private void StartupDelayOffCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (StartupDelayOffCheckBox.Checked)
            {
                // Works like the high-power delay box: checked forces "00:00:00" and disables the
                // field, unchecked only re-enables it.
                StartupDelayDateTime.Text = "00:00:00";
                StartupDelayDateTime.Enabled = false;
            }
            else
            {
                StartupDelayDateTime.Enabled = true;
            }

        }

        private void monitorWindowToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (monitorWindowToolStripMenuItem.Checked)
            {
                // A new MonitorWindow is made on each check. Unchecking closes the one referenced
                // by MonitorWindowDlg.
                MonitorWindowDlg = new MonitorWindow();
                MonitorWindowDlg.Show();
            }
            else
            {
                MonitorWindowDlg.Close();
            }
        }

        private void captureToFileToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // setup time stamp
            DateTime date = DateTime.Now;
            string sTimestamp;

            // setup dialog save box
            m_CaptureFileDialog = new SaveFileDialog();
            m_CaptureFileDialog.Filter = "txt files (*.txt)|*.txt|Text files (*.txt)|*.txt";
            m_CaptureFileDialog.FilterIndex = 2;
            m_CaptureFileDialog.RestoreDirectory = true;
            m_CaptureFileDialog.AddExtension = true;

            if (m_CaptureFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (captureStreamWriter != null)
                {
                    // Closes any earlier capture file before the writer is replaced, so only one
                    // capture file is open at a time.
                    captureStreamWriter.Close();
                }
                // The second constructor argument is append=true, so an existing file keeps its
                // contents and the new header is written after them.
                if ((captureStreamWriter = new System.IO.StreamWriter(m_CaptureFileDialog.FileName, true ) ) != null)
                {
                    // In the format, hh is a 12-hour hour and no AM/PM designator is written.
                    sTimestamp = String.Format("EM Dipole Capture Started {0:dddd, MMMM d, yyyy} at {0:hh:mm:ss}\r\n\r\n", date);

                    captureStreamWriter.Write(sTimestamp);
                    captureStreamWriter.Flush();
                }
            }
        }

        private void ActivateToolTipsButton_Click(object sender, EventArgs e)
        {
            this.DipoleToolTip.Active = !this.DipoleToolTip.Active;
        }

        /// <summary>
        /// The tooltip text is chosen from the state before the toggle below, so it names the next
        /// click's action. For example, if tips are active now, the text becomes "Activate Tool
        /// Tips" and the toggle turns them off.
        /// </summary>
        private void ActivateToolTipsButton_Click_1(object sender, EventArgs e)
        {
            if (this.DipoleToolTip.Active)
            {
                ActivateToolTipsButton.ToolTipText = "Activate Tool Tips";
            }
            else
            {
                ActivateToolTipsButton.ToolTipText = "Deactivate Tool Tips";
            }

            this.DipoleToolTip.Active = !this.DipoleToolTip.Active;
        }

        private void BatteryPrintStatsButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (printDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Print raises batteryPrintDoc's PrintPage event for the page. Only
                    // InvalidPrinterException is caught here.
                    batteryPrintDoc.Print();
                }
            }
            catch (System.Drawing.Printing.InvalidPrinterException exc)
            {
                Logger.Log.Error(exc);
                MessageBox.Show(exc.Message, "Printer error.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Lays out a single page top-down at x = 0 with no wrapping. Before each line, yPos
        /// advances by twice the line height of the font that line uses. The title and timestamp
        /// use 14 pt, each battery heading 12 pt and each field 10 pt. The trailing \r\n in each
        /// string does not move later lines, because every position comes from yPos. HasMorePages
        /// is never set, so the report is one page.
        /// </summary>
        public void batteryPrintDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            string strToPrint = "EM Dipole Battery Report\r\n\r\n";
            float lineHeight = 0;
            float yPos = 0;

            Font lsFont = new Font("Courier New", 14);
            lineHeight = lsFont.GetHeight();
            e.Graphics.DrawString(strToPrint, lsFont, System.Drawing.Brushes.Black, 0, yPos);

            strToPrint = String.Format("Generated: {0:MM/dd/yyyy} {0:hh:mm:ss}\r\n", DateTime.Now);
            // This gap uses the 14 pt height, so the timestamp sits 2 × h14 below the title.
            yPos = yPos + lineHeight * 2.0f;
            e.Graphics.DrawString(strToPrint, lsFont, System.Drawing.Brushes.Black, 0, yPos);

            // Section 1: SerialNumber, Starting Joules, Used Joules, End Joules
            strToPrint = "Battery 1\r\n";

            lsFont = new Font("Courier New", 12);
            lineHeight = lsFont.GetHeight();
            // lineHeight is taken from the new 12 pt font before advancing, so the gap above
            // "Battery 1" is 2 × h12, not the title's spacing.
            yPos = yPos + lineHeight * 2.0f;

            e.Graphics.DrawString(strToPrint, lsFont, System.Drawing.Brushes.Black, 0, yPos);


            strToPrint = String.Format("Serial Number: {0}\r\n", Bat1SerialNumberTextBox.Text);

            lsFont = new Font("Courier New", 10);
            lineHeight = lsFont.GetHeight();
            // From here the battery fields are 10 pt lines, each 2 × h10 below the previous one.
            // For example, with h10 = 16 units, the four field lines after the serial number land
            // 32, 64, 96 and 128 units below it.
            yPos = yPos + lineHeight * 2.0f;
            e.Graphics.DrawString(strToPrint, lsFont, System.Drawing.Brushes.Black, 0, yPos);


            strToPrint = String.Format("Starting Joules: {0}\r\n", Bat1StartingJoulesTextBox.Text);
            yPos = yPos + lineHeight * 2.0f;
            e.Graphics.DrawString(strToPrint, lsFont, System.Drawing.Brushes.Black, 0, yPos);

            strToPrint = String.Format("Used Joules: {0}\r\n", Bat1JoulesUsedTextBox.Text);
            yPos = yPos + lineHeight * 2.0f;
            e.Graphics.DrawString(strToPrint, lsFont, System.Drawing.Brushes.Black, 0, yPos);

            strToPrint = String.Format("End Joules: {0}\r\n\r\n", Bat1EndJoulesTextBox.Text);
            yPos = yPos + lineHeight * 2.0f;
            e.Graphics.DrawString(strToPrint, lsFont, System.Drawing.Brushes.Black, 0, yPos);


            // Section 2
            strToPrint = "Battery 2\r\n";

            // The second section repeats the first's layout and continues from the yPos where "End
            // Joules" for battery 1 was drawn.
            lsFont = new Font("Courier New", 12);
            lineHeight = lsFont.GetHeight();
            yPos = yPos + lineHeight * 2.0f;
            e.Graphics.DrawString(strToPrint, lsFont, System.Drawing.Brushes.Black, 0, yPos);


            strToPrint = String.Format("Serial Number: {0}\r\n", Bat2SerialNumberTextBox.Text);

            lsFont = new Font("Courier New", 10);
            lineHeight = lsFont.GetHeight();
            yPos = yPos + lineHeight * 2.0f;
            e.Graphics.DrawString(strToPrint, lsFont, System.Drawing.Brushes.Black, 0, yPos);


            strToPrint = String.Format("Starting Joules: {0}\r\n", Bat2StartingJoulesTextBox.Text);
            yPos = yPos + lineHeight * 2.0f;
            e.Graphics.DrawString(strToPrint, lsFont, System.Drawing.Brushes.Black, 0, yPos);

            strToPrint = String.Format("Used Joules: {0}\r\n", Bat2JoulesUsedTextBox.Text);
            yPos = yPos + lineHeight * 2.0f;
            e.Graphics.DrawString(strToPrint, lsFont, System.Drawing.Brushes.Black, 0, yPos);

            strToPrint = String.Format("End Joules: {0}\r\n\r\n", Bat2EndJoulesTextBox.Text);
            yPos = yPos + lineHeight * 2.0f;
            e.Graphics.DrawString(strToPrint, lsFont, System.Drawing.Brushes.Black, 0, yPos);
        }

        private void ResetDefaultSequenceFields_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stores the current editor selection into the overlay chosen in overlayComboBox. When
        /// "Unassigned" is checked, neither branch runs and nothing is stored here.
        /// </summary>
        private void CustomOverlaySave()
        {
            // prepare overlay to be entered in choice
            if (sequenceRadioButton.Checked)
            {
                // overlayChoiceComboBox holds "No Selection" followed by "1".."15", so the index
                // equals the sequence number; choosing "3" stores 3. The base sequence is stored
                // 1-based, as selector index + 1.
                Overlays[overlayComboBox.SelectedIndex].SetOverlay(Overlay.OverlayType.Sequence, overlayChoiceComboBox.SelectedIndex, 
                    CustomSequenceSelectorComboBox.SelectedIndex + 1, mySequenceDefinitions.Sequences[CustomSequenceSelectorComboBox.SelectedIndex]);
                
                // Resets every working sequence to the defaults. Each entry becomes a new array
                // filled by a shallow element copy. The entry is replaced rather than edited in
                // place, so the array just passed to SetOverlay is no longer the one the slot
                // editors change.
                int i = 0;
                foreach (object[] a in DefaultSequenceDefinitions.Sequences)
                {
                    mySequenceDefinitions.Sequences[i] = new object[a.Count()];
                    DefaultSequenceDefinitions.Sequences[i].CopyTo(mySequenceDefinitions.Sequences[i], 0);
                    ++i;
                }
            }
            else if (packetRadioButton.Checked)
            {
                // For packets the choice list is "No Selection" followed by "0".."15", so the
                // packet number is index − 1; choosing "5" (index 6) stores 5. The base packet is
                // stored as the 0-based selector index.
                Overlays[overlayComboBox.SelectedIndex].SetOverlay(Overlay.OverlayType.Packet, overlayChoiceComboBox.SelectedIndex - 1,
                    CustomPacketSelectorComboBox.SelectedIndex, myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex]);

                // Resets the working packets to the defaults in the same way as the sequence
                // branch.
                int i = 0;
                foreach (object[] a in DefaultPacketDefinitions.Packets)
                {
                    myPacketDefinitions.Packets[i] = new object[a.Count()];
                    DefaultPacketDefinitions.Packets[i].CopyTo(myPacketDefinitions.Packets[i], 0);
                    ++i;
                }
            }
        }
    
        private void CustomSequenceSelectorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Invalidates the tab so it repaints for the new selection; DrawDiagram reads this
            // same selector index.
            tabCustomPackets.Invalidate();
            // sNumber is 1-based. With no selection (index −1), sNumber is 0, no branch matches,
            // and the controls are left as they were.
            int sNumber = CustomSequenceSelectorComboBox.SelectedIndex + 1;

            // Sequences 1–4, 9, 10 and 15 take survey and slide packets, and some also take a
            // rotate packet. Setting the combo indices here raises their SelectedIndexChanged
            // handlers when the index changes, and those handlers write the same values back for
            // this sequence.
            if (sNumber == 1 || sNumber == 2 || sNumber == 3 || sNumber == 4 || sNumber == 9 || sNumber == 10 || sNumber == 15)
            {
                altSurveyComboBox.Visible = false;
                altSurveyLabel.Visible = false;
                // Rotate is hidden for sequences 1 and 2 unless Mode is Dipole. For example,
                // sequence 2 shows a rotate slot only in Dipole mode. DrawDiagram uses the same
                // condition to leave out its lower branch.
                rotateComboBox.Visible = ((sNumber == 1 || sNumber == 2) && Mode != ComMode.Dipole ? false : true);
                slideComboBox.Visible = true;
                slideLabel.Visible = true;

                if (rotateComboBox.Visible)
                {
                    rotateLabel.Visible = true;
                    // The rotate combo sits one place above the stored value, so a stored −1 shows
                    // as item 0 and packet 3 as item 4. rotateComboBox_SelectedIndexChanged
                    // subtracts the 1 again.
                    rotateComboBox.SelectedIndex = mySequenceDefinitions.GetRotatePacket(sNumber - 1) + 1;
                }
                else{ rotateLabel.Visible = false; }

                slideComboBox.SelectedIndex = mySequenceDefinitions.GetSlidePacket(sNumber - 1);
                surveyComboBox.SelectedIndex = mySequenceDefinitions.GetSurveyPacket(sNumber - 1);
            }
            else if (sNumber == 5 || sNumber == 6 || sNumber == 11 || sNumber == 12 || sNumber == 13 || sNumber == 14)
            {
                altSurveyComboBox.Visible = false;
                altSurveyLabel.Visible = false;
                rotateComboBox.Visible = false;
                slideComboBox.Visible = false;
                slideLabel.Visible = false;
                rotateLabel.Visible = false;

                surveyComboBox.SelectedIndex = mySequenceDefinitions.GetSurveyPacket(sNumber - 1);
            }
            else if (sNumber == 7 || sNumber == 8)
            {
                // Sequences 7 and 8 show a second survey slot. Its packet is kept in the
                // sequence's slide slot, which is why it is read with GetSlidePacket.
                altSurveyComboBox.Visible = true;
                altSurveyLabel.Visible = true;
                rotateComboBox.Visible = false;
                slideComboBox.Visible = false;
                slideLabel.Visible = false;
                rotateLabel.Visible = false;

                surveyComboBox.SelectedIndex = mySequenceDefinitions.GetSurveyPacket(sNumber - 1);
                altSurveyComboBox.SelectedIndex = mySequenceDefinitions.GetSlidePacket(sNumber - 1);
            }
        }

        private void unassignedRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (unassignedRadioButton.Checked)
            {
                sequenceGroupBox.Enabled = false;
                packetGroupBox.Enabled = false;
                overlayChoiceComboBox.Enabled = false;
                // Choosing Unassigned clears the selected overlay at once, without waiting for
                // Assign.
                Overlays[overlayComboBox.SelectedIndex].Type = Overlay.OverlayType.Unassigned;
                Overlays[overlayComboBox.SelectedIndex].ClearOverlay();
            }
        }
        private void sequenceRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (sequenceRadioButton.Checked)
            {
                sequenceGroupBox.Enabled = true;
                sequenceGroupBox.Visible = true;
                // Refresh repaints synchronously, so the diagram is drawn before the lists are
                // rebuilt.
                tabCustomPackets.Refresh();
                overlayChoiceComboBox.Enabled = true;
                overlayChoiceComboBox.Items.Clear();
                overlayChoiceComboBox.Items.Add("No Selection");
                overlayChoiceLabel.Text = "Choose Sequence to Overlay";
                // Items "1".."15" after "No Selection" make the index equal to the sequence
                // number, as CustomOverlaySave expects.
                for (int i = 1; i <= 15; ++i)
                {
                    overlayChoiceComboBox.Items.Add(i.ToString());
                }
                overlayChoiceComboBox.SelectedIndex = 0;

                packetGroupBox.Enabled = false;
                packetGroupBox.Visible = false;
                // Raises CustomSequenceSelectorComboBox_SelectedIndexChanged if the index changes,
                // which reloads the slot combos for sequence 1.
                CustomSequenceSelectorComboBox.SelectedIndex = 0;
            }
        }
        private void packetRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (packetRadioButton.Checked)
            {
                packetGroupBox.Enabled = true;
                packetGroupBox.Visible = true;
                overlayChoiceComboBox.Enabled = true;
                overlayChoiceComboBox.Items.Clear();
                overlayChoiceComboBox.Items.Add("No Selection");
                overlayChoiceLabel.Text = "Choose Packet to Overlay";
                // Items "0".."15" after "No Selection" make the index equal to packet number + 1,
                // which CustomOverlaySave and overlayComboBox_SelectedIndexChanged undo with −1
                // and +1.
                for (int i = 0; i <= 15; ++i)
                {
                    overlayChoiceComboBox.Items.Add(i.ToString());
                }
                overlayChoiceComboBox.SelectedIndex = 0;

                sequenceGroupBox.Enabled = false;
                sequenceGroupBox.Visible = false;
                CustomPacketSelectorComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Loads the chosen overlay back into the editor. Setting a radio button's Checked raises
        /// its handler, which rebuilds overlayChoiceComboBox and resets the selector to 0. The
        /// selector and choice indices must therefore be set after the radio button, or the reset
        /// would undo them.
        /// </summary>
        private void overlayComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Overlays[overlayComboBox.SelectedIndex].Type == Overlay.OverlayType.Unassigned)
            {
                unassignedRadioButton.Checked = true;
                packetGroupBox.Enabled = false;
                sequenceGroupBox.Enabled = false;
                overlayChoiceComboBox.SelectedIndex = 0;
                overlayChoiceComboBox.Enabled = false;
            }
            else if (Overlays[overlayComboBox.SelectedIndex].Type == Overlay.OverlayType.Sequence)
            {
                sequenceRadioButton.Checked = true;
                // BasedOffNumber is 1-based here. An unset value of 0 gives −1, which clears the
                // selection, and the next line clamps it back to sequence 1.
                CustomSequenceSelectorComboBox.SelectedIndex = Overlays[overlayComboBox.SelectedIndex].BasedOffNumber - 1;
                if (CustomSequenceSelectorComboBox.SelectedIndex < 0) { CustomSequenceSelectorComboBox.SelectedIndex = 0; }
                
                overlayChoiceComboBox.Enabled = true;
                overlayChoiceComboBox.SelectedIndex = Overlays[overlayComboBox.SelectedIndex].OverlayNumber;

                // The saved definition is copied into a new working array for its base sequence.
                // This happens after the selector was set, so the slot combos loaded by the
                // selector's handler may be stale; populateListBoxes below reloads them from the
                // copied definition.
                if (Overlays[overlayComboBox.SelectedIndex].NewDefinition != null)
                {
                    mySequenceDefinitions.Sequences[Overlays[overlayComboBox.SelectedIndex].BasedOffNumber - 1] = new object[Overlays[overlayComboBox.SelectedIndex].NewDefinition.Length];

                    Overlays[overlayComboBox.SelectedIndex].NewDefinition.CopyTo(mySequenceDefinitions.Sequences[Overlays[overlayComboBox.SelectedIndex].BasedOffNumber - 1], 0);
                }

                packetGroupBox.Enabled = false;
                sequenceGroupBox.Enabled = true;

                populateListBoxes(Overlay.OverlayType.Sequence);
            }
            else if (Overlays[overlayComboBox.SelectedIndex].Type == Overlay.OverlayType.Packet)
            {
                packetRadioButton.Checked = true;

                // Any exception from an out-of-range BasedOffNumber is swallowed, leaving the
                // selector at 0 as set by the radio handler.
                try
                { CustomPacketSelectorComboBox.SelectedIndex = Overlays[overlayComboBox.SelectedIndex].BasedOffNumber; }
                catch { }

                overlayChoiceComboBox.Enabled = true;
                // Packet overlays are shown one place up, because of the "No Selection" item
                // before "0".
                overlayChoiceComboBox.SelectedIndex = Overlays[overlayComboBox.SelectedIndex].OverlayNumber + 1;

                if (Overlays[overlayComboBox.SelectedIndex].NewDefinition != null)
                {
                    myPacketDefinitions.Packets[Overlays[overlayComboBox.SelectedIndex].BasedOffNumber] = new object[Overlays[overlayComboBox.SelectedIndex].NewDefinition.Length];
                    Overlays[overlayComboBox.SelectedIndex].NewDefinition.CopyTo(myPacketDefinitions.Packets[Overlays[overlayComboBox.SelectedIndex].BasedOffNumber], 0);
                }

                packetGroupBox.Enabled = true;
                sequenceGroupBox.Enabled = false;

                populateListBoxes(Overlay.OverlayType.Packet);
            }
        }

        /// <summary>
        /// Calls overlayComboBox_SelectedIndexChanged with null arguments, which that method never
        /// reads. This refreshes the overlay editor each time the custom packets tab is entered.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabCustomPackets)
            {
                overlayComboBox_SelectedIndexChanged(null, null);
            }
            else
            {
                toolStripStatusLabel1.Text = "";
            }

            if (tabControl1.SelectedTab == tabTerminal)
            {
                TerminalTextBox.Focus();
                pauseTerminalCheckBox.Visible = true;
            }
            else
            {
                pauseTerminalCheckBox.Visible = false;
            }

            // Gives the second custom-packets tab a sequence selection the first time it is shown.
            if ((tabControl1.SelectedTab == tabCustomPackets2) && (SequenceSelectorComboBox.SelectedIndex < 0))
            {
                SequenceSelectorComboBox.SelectedIndex = 0;
            }
        }  

        private void overlayAssignButton_Click(object sender, EventArgs e)
        {
            // set transfer of info upon 'Assign' button 

            if (overlayChoiceComboBox.SelectedIndex == 0)
            {
                // Index 0 is "No Selection". That is rejected for sequence and packet overlays but
                // accepted for Unassigned.
                if (sequenceRadioButton.Checked)
                {
                    MessageBox.Show("You must select a sequence to overlay.", "Make an overlay choice");
                }
                else if (packetRadioButton.Checked)
                {
                    MessageBox.Show("You must select a packet to overlay.", "Make an overlay choice");
                }
                else if (unassignedRadioButton.Checked)
                {
                    // For Unassigned, CustomOverlaySave stores nothing, because the overlay was
                    // already cleared when the radio button was checked. Only the write to the
                    // device follows.
                    CustomOverlaySave();
                    WriteAllOverlays_Click(null, null);   // sync immediately
                }
            }
            else
            {
                if (packetRadioButton.Checked)
                {
                    CustomOverlaySave();
                    // The packet branch passes its own sender and arguments to
                    // WriteAllOverlays_Click; the other branches pass null.
                    WriteAllOverlays_Click(sender, e);  // sync immediately
                }
                else
                {
                    CustomOverlaySave();
                    WriteAllOverlays_Click(null, null);  // sync immediately
                }
            }
        }

        private void populateListBoxes(Overlay.OverlayType type)
        {
            // Fill the listbox with the default values associated with the chosen index
            if (type == Overlay.OverlayType.Sequence)
            {
                // Slide and alt-survey both read the slide slot, matching
                // CustomSequenceSelectorComboBox_SelectedIndexChanged and
                // altSurveyComboBox_SelectedIndexChanged.
                slideComboBox.SelectedIndex = mySequenceDefinitions.GetSlidePacket(CustomSequenceSelectorComboBox.SelectedIndex);
                altSurveyComboBox.SelectedIndex = mySequenceDefinitions.GetSlidePacket(CustomSequenceSelectorComboBox.SelectedIndex);
                surveyComboBox.SelectedIndex = mySequenceDefinitions.GetSurveyPacket(CustomSequenceSelectorComboBox.SelectedIndex);
                try
                {
                    // Uses the same +1 rotate offset. Any exception, such as a stored value
                    // outside the combo's range, is ignored and the rotate combo keeps its
                    // previous index.
                    rotateComboBox.SelectedIndex = mySequenceDefinitions.GetRotatePacket(CustomSequenceSelectorComboBox.SelectedIndex) + 1;
                }
                catch (Exception) { }
            }
            else if (type == Overlay.OverlayType.Packet)
            {
                CustomPacketListBox.Items.Clear();
                try
                {
                    // Lists the selected working packet's field names, one item per array element.
                    // If the array can't be added, the box stays empty and only the message is
                    // shown.
                    CustomPacketListBox.Items.AddRange(myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex]);
                }
                catch (Exception)
                {
                    MessageBox.Show("Error displaying custom packet", "Error!");
                }

                // Guesses the packet type from the names of the first two fields. It is skipped
                // when the list has fewer than two items.
                if (CustomPacketListBox.Items.Count >= 2)
                {
                    // The first match wins, in the order Survey, Slide, Rotate, Quiet. If none
                    // match, packetTypeComboBox keeps its previous selection.
                    if (CustomPacketListBox.Items[0].ToString().Contains("Survey") || CustomPacketListBox.Items[1].ToString().Contains("Survey"))
                    { packetTypeComboBox.SelectedIndex = 0; }
                    else if (CustomPacketListBox.Items[0].ToString().Contains("Slide") || CustomPacketListBox.Items[1].ToString().Contains("Slide"))
                    { packetTypeComboBox.SelectedIndex = 1; }
                    else if (CustomPacketListBox.Items[0].ToString().Contains("Rotate") || CustomPacketListBox.Items[1].ToString().Contains("Rotate"))
                    { packetTypeComboBox.SelectedIndex = 2; }
                    else if (CustomPacketListBox.Items[0].ToString().Contains("Quiet") || CustomPacketListBox.Items[1].ToString().Contains("Quiet"))
                    { packetTypeComboBox.SelectedIndex = 3; }
                }
            }
        }

        /// <summary>
        /// Draws the sequence diagram at fixed pixel positions. Each arrowhead is two short
        /// segments meeting at the tip. cSequence is 0-based, so its upper-branch set {0–3, 8, 9,
        /// 14} is the same as sNumber {1–4, 9, 10, 15} in the selector handler.
        /// </summary>
        public void DrawDiagram(object sender, PaintEventArgs e)
        {
            Graphics graph = e.Graphics;
            int cSequence = CustomSequenceSelectorComboBox.SelectedIndex;

            if (cSequence == 0 || cSequence == 1 || cSequence == 2 || cSequence == 3 || cSequence == 8 || cSequence == 9 || cSequence == 14)
            {
                graph.DrawLine(Pens.Black, 77, 142, 77, 194);
                graph.DrawLine(Pens.Black, 78, 142, 100, 142);
                graph.DrawLine(Pens.Black, 90, 139, 100, 142);
                graph.DrawLine(Pens.Black, 100, 142, 90, 145);
                graph.DrawLine(Pens.Black, 189, 142, 258, 142);
                graph.DrawLine(Pens.Black, 258, 142, 258, 197);

                // Indices 0 and 1 outside Dipole mode get only the upper branch, matching the
                // hidden rotate slot for those sequences.
                if ((cSequence == 0 || cSequence == 1) && Mode != ComMode.Dipole)
                {
                    // 2-way does not have the bottom line
                }
                else
                {
                    graph.DrawLine(Pens.Black, 77, 190, 77, 253);
                    graph.DrawLine(Pens.Black, 77, 253, 99, 253);
                    graph.DrawLine(Pens.Black, 92, 250, 102, 253);
                    graph.DrawLine(Pens.Black, 102, 253, 92, 256);
                    graph.DrawLine(Pens.Black, 187, 253, 786, 253);
                    graph.DrawLine(Pens.Black, 786, 213, 786, 252);
                    graph.DrawLine(Pens.Black, 783, 221, 786, 211);
                    graph.DrawLine(Pens.Black, 789, 221, 786, 211);
                }
            }
            // Drawn for every selection, including none: the main horizontal path with its
            // arrowheads, ending at the two red circles below.
            graph.DrawLine(Pens.Black, 36, 195, 77, 195);
            graph.DrawLine(Pens.Black, 78, 195, 100, 195);
            graph.DrawLine(Pens.Black, 90, 192, 100, 195);
            graph.DrawLine(Pens.Black, 100, 195, 90, 198);
            graph.DrawLine(Pens.Black, 189, 197, 770, 197);
            graph.DrawLine(Pens.Black, 518, 194, 528, 197);
            graph.DrawLine(Pens.Black, 528, 197, 518, 200);
            graph.DrawLine(Pens.Black, 761, 194, 771, 197);
            graph.DrawLine(Pens.Black, 771, 197, 761, 200);

            SolidBrush redBrush = new SolidBrush(Color.Red);
            graph.FillEllipse(redBrush, 16, 185, 19, 18);
            graph.FillEllipse(redBrush, 774, 188, 19, 18);
            graph.DrawEllipse(Pens.Black, 16, 185, 19, 18);
            graph.DrawEllipse(Pens.Black, 774, 188, 19, 18);
        }

        private void slideComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes to the sequence currently shown in CustomSequenceSelectorComboBox. This also
            // runs when the code sets the index while loading, in which case the value written is
            // the one just read.
            mySequenceDefinitions.SetSlidePacket(CustomSequenceSelectorComboBox.SelectedIndex, slideComboBox.SelectedIndex);
        }
        private void surveyComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            mySequenceDefinitions.SetSurveyPacket(CustomSequenceSelectorComboBox.SelectedIndex, surveyComboBox.SelectedIndex);
        }
        private void altSurveyComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The alt-survey slot shares storage with the slide slot, so changing either combo
            // changes the same stored value.
            mySequenceDefinitions.SetSlidePacket(CustomSequenceSelectorComboBox.SelectedIndex, altSurveyComboBox.SelectedIndex);
        }
        private void rotateComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Removes the one-place display offset, so item 0 stores −1.
            mySequenceDefinitions.SetRotatePacket(CustomSequenceSelectorComboBox.SelectedIndex, rotateComboBox.SelectedIndex - 1);
        }
        /// <summary>
        /// Adds SizeInBits for every token whose FriendlyName equals a list item's text. Every
        /// non-zero-size token other than "CRC (8-bit)" also adds 2 bits. For example, fields of 4
        /// and 6 bits give 4+2+6+2 = 14. Items with no matching token still count as fields but add
        /// no bits. If several tokens share a name, each one adds.
        /// </summary>
        private int UpdateByteCount()
        {
            int BitCount = 0;
            CurrentFieldCount = 0;
            
            foreach (object packet in CustomPacketListBox.Items) // go through the packet fields in the listbox
            {
                foreach(DipolePacketDefinitions.individualToken dpDef in DipolePacketDefinitions.TokenAssociations)
                {
                    if(dpDef.FriendlyName == packet.ToString())
                    {
                        BitCount += dpDef.SizeInBits;
                        if (dpDef.SizeInBits > 0 && dpDef.FriendlyName != "CRC (8-bit)") { BitCount += 2; }
                    }
                }
                ++CurrentFieldCount; // increment the field for each packet
            }

            FieldCountNumber.Text = CurrentFieldCount.ToString(); // report field count
            BitCountNumber.Text = BitCount.ToString(); // report bit count
            // Stored in CurrentPacketSize alongside the returned field count.
            CurrentPacketSize = BitCount; // maintained for EncodingState
            return CurrentFieldCount; // return for DipoleFunctions, which uses this function
        }
        /// <summary>
        /// Runs the same count as the parameterless overload, on SurveyPacketBox, SlidePacketBox or
        /// RotatePacketBox according to pType. Any other value leaves both counts at 0. The result
        /// is shown in the second set of labels.
        /// </summary>
        private int UpdateByteCount(PacketType pType)
        {
            int BitCount = 0;
            CurrentFieldCount = 0;

            switch (pType)
            {
                case PacketType.SurveyType:
                    foreach (object packet in SurveyPacketBox.Items) // go through the packet fields in the listbox
                    {
                        foreach (DipolePacketDefinitions.individualToken dpDef in DipolePacketDefinitions.TokenAssociations)
                        {
                            if (dpDef.FriendlyName == packet.ToString())
                            {
                                BitCount += dpDef.SizeInBits;
                                if (dpDef.SizeInBits > 0 && dpDef.FriendlyName != "CRC (8-bit)") { BitCount += 2; }
                            }
                        }
                        ++CurrentFieldCount; // increment the field for each packet
                    }
                    break;
                case PacketType.SlideType:
                    foreach (object packet in SlidePacketBox.Items) // go through the packet fields in the listbox
                    {
                        foreach (DipolePacketDefinitions.individualToken dpDef in DipolePacketDefinitions.TokenAssociations)
                        {
                            if (dpDef.FriendlyName == packet.ToString())
                            {
                                BitCount += dpDef.SizeInBits;
                                if (dpDef.SizeInBits > 0 && dpDef.FriendlyName != "CRC (8-bit)") { BitCount += 2; }
                            }
                        }
                        ++CurrentFieldCount; // increment the field for each packet
                    }
                    break;
                case PacketType.RotateType:
                    foreach (object packet in RotatePacketBox.Items) // go through the packet fields in the listbox
                    {
                        foreach (DipolePacketDefinitions.individualToken dpDef in DipolePacketDefinitions.TokenAssociations)
                        {
                            if (dpDef.FriendlyName == packet.ToString())
                            {
                                BitCount += dpDef.SizeInBits;
                                if (dpDef.SizeInBits > 0 && dpDef.FriendlyName != "CRC (8-bit)") { BitCount += 2; }
                            }
                        }
                        ++CurrentFieldCount; // increment the field for each packet
                    }
                    break;
            }
            FieldCount2.Text = CurrentFieldCount.ToString(); // report field count
            BitCount2.Text = BitCount.ToString();
            #region attempt to show times
                        try
                        {
                            // Time = bits / (frequency / 2), multiplied by 2.17 under "Error
                            // Correction". For example, 100 bits at 10 Hz gives 100 / 5 = 20.00,
                            // or 43.40 with error correction. If FreqComboBox.Text is not a
                            // number, the exception is swallowed and the time labels keep their
                            // old text.
                            int testcount = Convert.ToInt32(BitCount2.Text);
                            double freqDivisor = Convert.ToDouble(FreqComboBox.Text) / 2;
                            double time = (double)testcount / freqDivisor;
                            if (EncodingStateComboBox.Text == "Error Correction") { time *= 2.17; }
                            TimeCount2.Text = time.ToString("F2");
                            unitLabel2.Text = "at " + FreqComboBox.Text + "Hz";
                        }
                        catch { }
                        // end time
#endregion
            CurrentPacketSize = BitCount; // maintained for EncodingState
            return CurrentFieldCount; // return for DipoleFunctions, which uses this function
        }
    }
}
