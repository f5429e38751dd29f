/*
 * Runs the serial conversations with a connected downhole device and reacts to their results.
 * BackgroundWorker DoWork methods send text commands over serialPort1, copy the commands and raw
 * replies into the capture file, and split each reply into tokens to look for keywords. The
 * matching ProgressChanged and RunWorkerCompleted handlers update ProgressBar1, StatusLabel1 and
 * the tabs on the UI thread. InitializeCapture opens the capture file and the COM port.
 * DetectDipole_DoWork sets Mode and DipoleDetected, which DetectDipole_RunWorkerCompleted and
 * ChangeDisplay turn into a tab layout and a set of visible controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using MelriTec.Properties;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraScheduler;

namespace MelriTec
{
    public partial class DipoleForm :Form
    {
        /// <summary>
        /// This event is called when the Short Hop write finishes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShortHopWriter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown in DoWork arrives here as e.Error. Returning early, here or on
            // cancellation, leaves CommandBeingSent, the tabs and ProgressBar1 as they were. Every
            // completion handler in this class follows this same pattern.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }

            if (e.Cancelled)
            {
                return;
            }

            StatusLabel1.Text = string.Format("Configuration written to Short Hop.");

            // CommandBeingSent is cleared only on this success path, after the error and cancel
            // checks have passed.
            CommandBeingSent = false;

            // Puts the terminal tab back if a layout change removed it. The Contains check stops
            // it from being added twice.
            if (!this.tabControl1.TabPages.Contains(this.tabTerminal))
            {
                this.tabControl1.TabPages.Add(this.tabTerminal);
            }

            ProgressBar1.Visible = false;
        }

        /// <summary>
        /// This event is called for every progress indication
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShortHopWriter_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Setting Value outside ProgressBar1's Minimum..Maximum range throws, so the
            // percentages reported by DoWork must stay within that range.
            ProgressBar1.Value = e.ProgressPercentage;
            StatusLabel1.Text = string.Format("Writing configuration to Short Hop. Please Wait.");

        }

        public void GeneratorReader_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// This event is called when the generator read finishes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GeneratorReader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }

            if (e.Cancelled)
            {
                return;
            }

            StatusLabel1.Text = string.Format("Current Short Hop Configuration Displayed.");

            CommandBeingSent = false;
            // SHSyncInternalDataStructure(false) runs only after a successful read, and only after
            // CommandBeingSent has been cleared.
            SHSyncInternalDataStructure(false);

            if (!this.tabControl1.TabPages.Contains(this.tabTerminal))
            {
                this.tabControl1.TabPages.Add(this.tabTerminal);
            }

            ProgressBar1.Visible = false;
        }

        /// <summary>
        /// This event is called for every progress indication
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GeneratorReader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressBar1.Value = e.ProgressPercentage;
            // The status text is reassigned on every progress report, so it overwrites whatever
            // message was showing before.
            StatusLabel1.Text = string.Format("Collecting Short Hop Configuration. Please Wait.");

        }

        public void GeneratorWriter_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// This event is called when the Generator write finishes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GeneratorWriter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Same completion steps as the Short Hop write: report the error or stop on cancel,
            // otherwise clear the busy flag, restore the terminal tab and hide the bar.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }

            if (e.Cancelled)
            {
                return;
            }

            StatusLabel1.Text = string.Format("Configuration written to Generator.");

            CommandBeingSent = false;

            if (!this.tabControl1.TabPages.Contains(this.tabTerminal))
            {
                this.tabControl1.TabPages.Add(this.tabTerminal);
            }

            ProgressBar1.Visible = false;
        }

        /// <summary>
        /// This event is called for every progress indication
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GeneratorWriter_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressBar1.Value = e.ProgressPercentage;
            StatusLabel1.Text = string.Format("Writing configuration to Generator. Please Wait.");
        }

        /// <summary>
        /// Erases the Log via the serial port
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SHLogEraser_DoWork(object sender, DoWorkEventArgs e)
        {
            // ReportProgress throws unless the worker has WorkerReportsProgress enabled. sender is
            // the BackgroundWorker this handler is attached to.
            BackgroundWorker worker = sender as BackgroundWorker;
            string my_command;
            int nCount = 256;
            // The reply buffer holds 256 * 5 = 1280 chars. One Read fills at most this much, and
            // anything beyond it stays in the port's input buffer.
            char[] my_buf = new char[nCount * 5];
            string my_buffer;
            string[] my_strings;
            // Splitting on these separators breaks a reply into tokens, so a keyword is only found
            // when it lies inside a single token.
            char[] my_seperators = { ':', '/', '>', '\r', '\n' };
            int n = 0;
            int num_attempts = 0;
            int percent_complete = 0;
            int time_out_count = 0;
            int num_attempts_allowed = 30;
            bool my_log_erased = false;


            if (!serialPort1.IsOpen)
            {
                serialPort1.Open();
            }
            // Runs the whole wake, erase and confirm exchange up to 10 times and stops after the
            // first reply that contains "Log Erased".
            while ((!my_log_erased) && (num_attempts < 10))
            {
                // Clear out buffer
                my_command = string.Format("*" + "\r\n");
                // WriteLine appends serialPort1.NewLine after the string, which here already ends
                // in \r\n. The capture file gets the same text.
                serialPort1.WriteLine(my_command);
                captureStreamWriter.WriteLine(my_command);
                captureStreamWriter.Flush();

                // Two pauses of SleepTime * 3 come before DiscardInBuffer, so whatever arrives in
                // reply to '*' during that time is dropped.
                Thread.Sleep(SleepTime * 3);
                time_out_count++;
                // Progress counts two ticks per attempt on a 60-tick scale. Attempt 1 reports 1/60
                // → 1%, then 2/60 → 3%. The ten attempts the loop allows reach at most 20/60 → 33%
                // before the final 100%.
                percent_complete = (int)((time_out_count / ((float)num_attempts_allowed * 2)) * 100);
                worker.ReportProgress(percent_complete);

                Thread.Sleep(SleepTime * 3);
                time_out_count++;
                percent_complete = (int)((time_out_count / ((float)num_attempts_allowed * 2)) * 100);
                worker.ReportProgress(percent_complete);

                try
                {
                    // Emptying the buffer and the port input here means the later Read sees only
                    // what follows LE and y. A failure here returns without setting e.Result, so
                    // the completion handler shows "not erased".
                    Array.Clear(my_buf, 0, nCount * 5);
                    serialPort1.DiscardInBuffer();
                }
                catch (Exception error)
                {
                    Logger.Log.Error(error);
                    MessageBox.Show("Error reading from serial port. Check COM settings :: " + error.Message, "Error!");
                    return;
                }

                // Erase log
                my_command = string.Format("LE");
                // LE is followed by the confirming y, and each is followed by a SleepTime pause.
                // One more pause comes before the reply is read.
                serialPort1.WriteLine(my_command);
                captureStreamWriter.WriteLine(my_command);
                captureStreamWriter.Flush();
                Thread.Sleep(SleepTime);
                worker.ReportProgress(percent_complete);

                // Send confirm
                my_command = string.Format("y");
                serialPort1.WriteLine(my_command);
                captureStreamWriter.WriteLine(my_command);
                captureStreamWriter.Flush();
                Thread.Sleep(SleepTime);
                worker.ReportProgress(percent_complete);

                Thread.Sleep(SleepTime);
                worker.ReportProgress(percent_complete);

                // Get response
                try
                {
                    Array.Clear(my_buf, 0, nCount * 5);
                    // Read returns once some characters are available, so a long reply may arrive
                    // only in part. Slots left unfilled stay '\0' because of the Clear just above.
                    // A timeout or port error lands in the catch block.
                    serialPort1.Read(my_buf, 0, nCount * 5);
                }
                catch (Exception error)
                {
                    Logger.Log.Error(error);
                    MessageBox.Show("Error reading from serial port :: " + error.Message, "Error!");
                    return;
                }

                // The string keeps the trailing '\0' fill, which ends up inside the last token
                // after Split.
                my_buffer = new string(my_buf);
                captureStreamWriter.Write(my_buf);
                captureStreamWriter.Flush();
                my_strings = my_buffer.Split(my_seperators);
                n = 0;
                // The last token is never tested because n stops at Length - 1. A match sets n to
                // Length so that the loop ends.
                while (n < my_strings.Length - 1)
                {
                    if (my_strings[n].Contains("Log Erased"))
                    {
                        my_log_erased = true;
                        n = my_strings.Length;
                    }
                    else
                    {
                        n++;
                    }
                }
                num_attempts++;
            }

            // A failed erase is reported here, and progress still goes to 100%. RunWorkerCompleted
            // reads the result to decide whether to show the "erased" status.
            if (!my_log_erased)
            {
                MessageBox.Show("Device communication error.  Please try again.", "Error!");
            }

            // SHLogEraser_RunWorkerCompleted reads this value. The early returns in the catch
            // blocks leave Result null.
            e.Result = my_log_erased;

            percent_complete = 100;
            worker.ReportProgress(percent_complete);
        }

        /// <summary>
        /// This event is called when the Log erase finishes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SHLogEraser_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }

            if (e.Cancelled)
            {
                return;
            }

            // The "is bool" test sends a null Result, from a DoWork that returned through a catch
            // block, into the "not erased" branch.
            if (e.Result is bool && (bool)e.Result)
            {
                StatusLabel1.Text = string.Format("Device Log has been erased.");
                // The records-used box is refreshed from LogRecordsUsed only after a confirmed
                // erase.
                LogRecordsUsedBox.Text = LogRecordsUsed;
            }
            else
            {
                StatusLabel1.Text = string.Format("Device Log was not erased.");
            }

            CommandBeingSent = false;
            // WaitTimer is turned back on here and after detection, but not by the Short Hop or
            // generator completions.
            WaitTimer.Enabled = true;
            ProgressBar1.Visible = false;
        }

        /// <summary>
        /// This event is called for every progress indication
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SHLogEraser_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressBar1.Value = e.ProgressPercentage;
            StatusLabel1.Text = string.Format("Erasing the Log. Please Wait.");
        }

        /// <summary>
        /// Creates an empty capture file in the user's Personal folder and writes a start header to
        /// it. It then reopens serialPort1 with the saved port and baud rate and calls
        /// DetectDipoleType. Any exception from the file or the port is logged and reported as a
        /// COM settings warning, and the steps after the failing one do not run.
        /// </summary>
        private void InitializeCapture()
        {
            string capture_path;
            string com_port = "";
            int baud_rate;
            DateTime my_time = DateTime.Now;
            try
            {
                // Open log file
                capture_path = string.Format("{0}\\ConfigCapture{1:hh-mm-ss}.txt",
                     Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                     my_time);
                string confirmText = string.Format("Saving log file to: {0}", capture_path);
                StatusLabel1.Text = confirmText;
                // The file name uses hh-mm-ss, a 12-hour clock with no date. For example, 14:05:09
                // gives ConfigCapture02-05-09.txt. File.Create empties any existing file with that
                // name, and the handle is closed at once so the StreamWriter can open the file.
                FileStream captureFileStream = File.Create(capture_path);
                captureFileStream.Close();
                // The writer opens in append mode on the just-emptied file. It stays open in
                // captureStreamWriter for the DoWork methods to use.
                captureStreamWriter = new StreamWriter(capture_path, true);
                if (captureStreamWriter != null)
                {
                    // capture_path is reused to hold the header text. The same timestamp fills
                    // both format slots.
                    capture_path = string.Format("Config Capture Started {0:dddd, MMMM d, yyyy} at {0:hh:mm:ss}\r\n\r\n", my_time);
                    captureStreamWriter.Write(capture_path);
                    captureStreamWriter.Flush();
                }

                // Open COM port
                if (serialPort1.IsOpen)
                {
                    // The port is closed first because SerialPort does not allow PortName to
                    // change while it is open.
                    serialPort1.Close();
                }
                com_port = Settings.Default.ComPort;
                capture_path = "";
                // A setting of "3" becomes "COM3", while "COM3" is kept as it is.
                if (!com_port.Contains("COM"))
                {
                    capture_path = "COM";
                }
                capture_path += com_port;
                serialPort1.PortName = capture_path;
                baud_rate = Settings.Default.BaudRate;
                serialPort1.BaudRate = baud_rate;
                serialPort1.Open();

                // DetectDipoleType is reached only if both the file and the port opened without an
                // exception.
                DetectDipoleType();
            }
            catch (Exception error)
            {
                Logger.Log.Error(error);
                MessageBox.Show("You must configure the COM port and Baud rate settings for the Device under the Tools menu.", "Warning!");
            }
        }

        /// <summary>
        /// Read the dipole type via the serial port.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DetectDipole_DoWork(object sender, DoWorkEventArgs e)
        {
            // Identifies the device in two query phases: V? looks for ShortHop or Rotary, then
            // tsam? looks for Survey Sample. It leaves its findings in Mode and DipoleDetected for
            // DetectDipole_RunWorkerCompleted and sets no e.Result.
            BackgroundWorker worker = sender as BackgroundWorker;
            string my_command;
            int nCount = 256;
            char[] my_buf = new char[nCount * 5];
            string my_buffer;
            string[] my_strings;
            char[] my_seperators = { ':', '/', '>', '\r', '\n' };
            int n = 0;
            int num_attempts = 0;
            int percent_complete = 0;
            int time_out_count = 0;
            int num_attempts_allowed = 30;
            bool my_mode_confirmed = false;


            if (!serialPort1.IsOpen)
            {
                serialPort1.Open();
            }

            // Check if it is a Short Hop or Rotary Pulser
            while ((!my_mode_confirmed) && (num_attempts < 3))
            {
                // Send version command
                my_command = string.Format("V?" + "\r\n");
                // V? is written to the port before the null check below. If no capture writer
                // exists yet, InitializeCapture creates one, and it also reopens serialPort1 and
                // calls DetectDipoleType.
                serialPort1.WriteLine(my_command);
                if (captureStreamWriter == null)
                {
                    InitializeCapture();
                }

                captureStreamWriter.WriteLine(my_command);
                captureStreamWriter.Flush();
                // Each attempt waits only one SleepTime but still advances progress by two ticks.
                // Six attempts across both phases reach 12/60 → 20%.
                Thread.Sleep(SleepTime);
                time_out_count++;
                percent_complete = (int)((time_out_count / ((float)num_attempts_allowed * 2)) * 100);
                worker.ReportProgress(percent_complete);
                time_out_count++;
                percent_complete = (int)((time_out_count / ((float)num_attempts_allowed * 2)) * 100);
                worker.ReportProgress(percent_complete);

                // Get response
                try
                {
                    Array.Clear(my_buf, 0, nCount * 5);
                    serialPort1.Read(my_buf, 0, nCount * 5);
                }
                catch (Exception error)
                {
                    Logger.Log.Error(error);
                    MessageBox.Show("Error reading from serial port :: " + error.Message, "Error!");
                    // A read failure sets DipoleDetected to false, so the completion handler
                    // reports "No Dipole Detected". Mode keeps whatever it held before.
                    DipoleDetected = false;
                    return;
                }

                my_buffer = new string(my_buf);
                captureStreamWriter.Write(my_buf);
                captureStreamWriter.Flush();
                my_strings = my_buffer.Split(my_seperators);
                n = 0;
                // Any reply read without an exception counts as a detected device. Mode starts at
                // Dipole on every pass and stays there unless a token names ShortHop or Rotary.
                Mode = ComMode.Dipole;
                DipoleDetected = true;
                // Tokens in the last three positions are not examined. A token holding both
                // ShortHop and Dipole gives ShortHop485, ShortHop alone gives ShortHopStandard,
                // and Rotary gives RotaryPulser.
                while (n < my_strings.Length - 3)
                {
                    if (my_strings[n].Contains("ShortHop"))
                    {
                        if (my_strings[n].Contains("Dipole"))
                        {
                            Mode = ComMode.ShortHop485;
                        }
                        else
                        {
                            Mode = ComMode.ShortHopStandard;
                        }
                        my_mode_confirmed = true;
                        n = my_strings.Length;
                    }
                    else if (my_strings[n].Contains("Rotary"))
                    {
                            Mode = ComMode.RotaryPulser;
                            my_mode_confirmed = true;
                            n = my_strings.Length;
                    }
                    else
                    {
                        n++;
                    }
                }

                // Without a match the V? query repeats, up to three attempts in total.
                num_attempts++;
            }

            // Check if it is a Pulser
            my_mode_confirmed = false;
            // The pulser query always runs, even after a Short Hop or Rotary match, and it has its
            // own limit of three attempts.
            num_attempts = 0;
            while ((!my_mode_confirmed) && (num_attempts < 3))
            {
                // Send Pulser command
                my_command = string.Format("tsam?" + "\r\n");
                serialPort1.WriteLine(my_command);
                if (captureStreamWriter == null)
                {
                    InitializeCapture();
                }
                captureStreamWriter.WriteLine(my_command);
                captureStreamWriter.Flush();
                Thread.Sleep(SleepTime);
                time_out_count++;
                percent_complete = (int)((time_out_count / ((float)num_attempts_allowed * 2)) * 100);
                worker.ReportProgress(percent_complete);
                time_out_count++;
                percent_complete = (int)((time_out_count / ((float)num_attempts_allowed * 2)) * 100);
                worker.ReportProgress(percent_complete);

                // Get response
                try
                {
                    Array.Clear(my_buf, 0, nCount * 5);
                    serialPort1.Read(my_buf, 0, nCount * 5);
                }
                catch (Exception error)
                {
                    Logger.Log.Error(error);
                    MessageBox.Show("Error reading from serial port :: " + error.Message, "Error!");
                    DipoleDetected = false;
                    return;
                }

                my_buffer = new string(my_buf);
                captureStreamWriter.Write(my_buf);
                captureStreamWriter.Flush();
                my_strings = my_buffer.Split(my_seperators);
                n = 0;
                DipoleDetected = true;
                // Only the last token is skipped here, while the V? phase skips the last three.
                while (n < my_strings.Length - 1)
                {
                    if (my_strings[n].Contains("Survey Sample"))
                    {
                        // "Survey Sample" turns any mode except RotaryPulser into Pulser,
                        // including a Short Hop mode found in the first phase. RotaryPulser keeps
                        // its mode and still counts as confirmed.
                        if (Mode != ComMode.RotaryPulser)
                        {
                            Mode = ComMode.Pulser;
                        }
                        my_mode_confirmed = true;
                        n = my_strings.Length;
                    }
                    else
                    {
                        n++;
                    }
                }
                num_attempts++;
            }

            // ~CLOSE is sent without a copy in the capture file and without reading any reply.
            // WriteLine adds its NewLine after the explicit \r\n.
            serialPort1.WriteLine("~CLOSE\r\n");

            // Report 100%
            percent_complete = 100;
            // Progress jumps from at most 20% straight to 100%.
            worker.ReportProgress(percent_complete);
        }

        /// <summary>
        /// This event is called when the dipole type detection finishes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DetectDipole_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }

            if (e.Cancelled)
            {
                return;
            }

            string my_message;

            // Each branch empties tabControl1 and rebuilds it for the detected Mode, so no tab
            // from an earlier detection remains.
            if (DipoleDetected)
            {
                // Mono moves the focus from a field on a removed page to this TabControl, whose OnEnter then
                // reads a page that is gone; giving it the focus first keeps the window.
                tabControl1.Focus();
                if (Mode == ComMode.ShortHopStandard)
                {
                    my_message = string.Format("Standard Short Hop Dipole Detected.");
                    // After Clear, the Contains test below is always false, so the terminal tab is
                    // appended last in every layout.
                    tabControl1.TabPages.Clear();
                    tabControl1.TabPages.Add(tabShortHopConfig);
                    tabControl1.TabPages.Add(tabShortHopTimers);
                    if (!tabControl1.TabPages.Contains(tabTerminal))
                    {
                        tabControl1.TabPages.Add(tabTerminal);
                    }

                    // Standard units show the frequency/baud, transmit sequence and terminal time
                    // controls and hide the gamma, heading, serial number and pause time controls.
                    // The 485 branch sets the exact opposite for the same twelve controls.
                    SHFrequencyBaudLabel.Visible = true;
                    SHFreqBaudComboBox.Visible = true;
                    SHTransmitSequenceLabel.Visible = true;
                    SHTransmitSeqComboBox.Visible = true;
                    SHTerminalTimePicker.Visible = true; 
                    SHGammaScalingLabel.Visible = false;
                    SHGammaScalingTextBox.Visible = false;
                    SHHeadingDataComboBox.Visible = false;
                    SHHeadingDataLabel.Visible = false;
                    SHSerialNumberTextBox.Visible = false;
                    SHSerialNumberLabel.Visible = false;
                    SHPauseTimePicker.Visible = false;

                }
                else if (Mode == ComMode.ShortHop485)
                {
                    my_message = string.Format("Short Hop 485 Detected.");
                    // 485 units get only the config and terminal tabs, with no timers tab.
                    tabControl1.TabPages.Clear();
                    tabControl1.TabPages.Add(tabShortHopConfig);
                    if (!tabControl1.TabPages.Contains(tabTerminal))
                    {
                        tabControl1.TabPages.Add(tabTerminal);
                    }

                    SHFrequencyBaudLabel.Visible = false;
                    SHFreqBaudComboBox.Visible = false;
                    SHTransmitSequenceLabel.Visible = false;
                    SHTransmitSeqComboBox.Visible = false;
                    SHTerminalTimePicker.Visible = false; 
                    SHGammaScalingLabel.Visible = true;
                    SHGammaScalingTextBox.Visible = true;
                    SHHeadingDataComboBox.Visible = true;
                    SHHeadingDataLabel.Visible = true;
                    SHSerialNumberTextBox.Visible = true;
                    SHSerialNumberLabel.Visible = true;
                    SHPauseTimePicker.Visible = true;
                }
                else if ((Mode == ComMode.Pulser) || (Mode == ComMode.RotaryPulser))
                {
                    if (Mode == ComMode.Pulser)
                    {
                        my_message = string.Format("Pulser Detected.");
                    }
                    else
                    {
                        my_message = string.Format("Rotary Pulser Detected.");
                    }
                    tabControl1.TabPages.Clear();
                    // tabPulser must stay at index 1, because ChangeDisplay renames TabPages[1] to
                    // "Pulser" or "Rotary Pulser".
                    tabControl1.TabPages.Add(tabBasic);
                    tabControl1.TabPages.Add(tabPulser);
                    tabControl1.TabPages.Add(tabSensors);
                    tabControl1.TabPages.Add(tabAdvanced);
                    tabControl1.TabPages.Add(tabCustomPackets2);
                    if (!tabControl1.TabPages.Contains(tabTerminal))
                    {
                        tabControl1.TabPages.Add(tabTerminal);
                    }

                    // ChangeDisplay is called only after the pages are added, because the pulser
                    // path indexes TabPages[1].
                    ChangeDisplay();
                }
                else
                {
                    // This branch covers every other Mode, including the Dipole value DoWork keeps
                    // when no keyword matched. It uses tabControl in place of tabPulser.
                    my_message = string.Format("EM Dipole Detected.");
                    tabControl1.TabPages.Clear();
                    tabControl1.TabPages.Add(tabBasic);
                    tabControl1.TabPages.Add(tabSensors);
                    tabControl1.TabPages.Add(tabAdvanced);
                    tabControl1.TabPages.Add(tabCustomPackets2);
                    tabControl1.TabPages.Add(tabControl);
                    if (!tabControl1.TabPages.Contains(tabTerminal))
                    {
                        tabControl1.TabPages.Add(tabTerminal);
                    }

                    ChangeDisplay();
                }

            }
            else
            {
                // When detection fails, the current tabs are left as they are and only the status
                // message changes.
                my_message = string.Format("No Dipole Detected.  Please Check Connection Settings and Attempt Reconnect.");
            }

            StatusLabel1.Text = my_message;
            CommandBeingSent = false;
            // The busy flag, WaitTimer and progress bar are reset the same way whether detection
            // succeeded or not.
            WaitTimer.Enabled = true;
            ProgressBar1.Visible = false;
        }

        /// <summary>
        /// This event is called for every progress indication
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DetectDipole_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressBar1.Value = e.ProgressPercentage;
            StatusLabel1.Text = string.Format("Detecting the Device Type. Please Wait.");
        }

        /// <summary>
        /// Changes the user display based on Dipole and Pulser mode
        /// </summary>
        public void ChangeDisplay()
        {
            // Mode picks between two setups. Dipole fills the 15-entry EM lists and builds
            // definitions with true, while Pulser and RotaryPulser fill 8-entry lists and build
            // them with false. Short Hop modes match neither branch, so only the RotaryPulser
            // check at the end runs for them.
            if (Mode == ComMode.Dipole)
            {
                // Update software version
                this.Text = "Configuration Utility 4.4 - Released with Dipole Firmware Version 2.08c & Detect Software Version 6.6";

                // Update combo boxes with EM Dipole sequence descriptions
                DataSequenceComboBox.Items.Clear();
                // DataSequenceComboBox and CustomSequenceSelectorComboBox get identical lists.
                // SequenceSelectorComboBox is refilled only in the pulser branches.
                DataSequenceComboBox.Items.AddRange(new object[]
                {
                    "1 - Angle Survey + Toolface (CDS=1)",
                    "2 - Vectors + Toolface (CDS=2)",
                    "3 - Angles + Toolface + Gamma (CDS=3)",
                    "4 - Gamma Vector Survey + Toolface (CDS=4)",
                    "5 - Angles Survey Only (CDS=5)",
                    "6 - Gamma Angles Survey Only (CDS=6)",
                    "7 - Angle + Pressure (CDS=7)",
                    "8 - Vectors + Pressure (CDS=8)",
                    "9 - Angles + Pressure + Gamma (CDS=9)",
                    "10 - Vectors + Pressure + Gamma (CDS=10)",
                    "11 - Toolface Only (CDS=11)" ,
                    "12 - Toolface Only + Gamma (CDS=12)",
                    "13 - River Crossing (CDS=13)",
                    "14 - Angles + Precision Gamma (CDS=14)",
                    "15 - Near Bit/Short Angle Survey (CDS=15)"
                }); 
                CustomSequenceSelectorComboBox.Items.Clear(); 
                CustomSequenceSelectorComboBox.Items.AddRange(new object[]
                {
                    "1 - Angle Survey + Toolface (CDS=1)",
                    "2 - Vectors + Toolface (CDS=2)",
                    "3 - Angles + Toolface + Gamma (CDS=3)",
                    "4 - Gamma Vector Survey + Toolface (CDS=4)",
                    "5 - Angles Survey Only (CDS=5)",
                    "6 - Gamma Angles Survey Only (CDS=6)",
                    "7 - Angle + Pressure (CDS=7)",
                    "8 - Vectors + Pressure (CDS=8)",
                    "9 - Angles + Pressure + Gamma (CDS=9)",
                    "10 - Vectors + Pressure + Gamma (CDS=10)",
                    "11 - Toolface Only (CDS=11)" ,
                    "12 - Toolface Only + Gamma (CDS=12)",
                    "13 - River Crossing (CDS=13)",
                    "14 - Angles + Precision Gamma (CDS=14)",
                    "15 - Near Bit/Short Angle Survey (CDS=15)"
                });

                // Both the working and the default definitions are rebuilt, so any values held in
                // myPacketDefinitions or mySequenceDefinitions are replaced on each call in this
                // mode.
                myPacketDefinitions = new DipolePacketDefinitions(true);
                DefaultPacketDefinitions = new DipolePacketDefinitions(true);
                mySequenceDefinitions = new DipoleSequenceDefinitions(true);
                DefaultSequenceDefinitions = new DipoleSequenceDefinitions(true);

                // Set fields for EM Dipole mode
                DipoleInformationGroupControl.Text = "EM Dipole Information";

                // A control a branch does not touch, such as MudPulseLabel or RadioModemTextBox
                // here, keeps the visibility an earlier call or the designer gave it.
                DownlinkSettingsGroupBox.Visible = true;
                PulserGroupBox.Visible = false;
                motorControlGroupBox.Visible = false;
                EncodingLabel.Visible = true;
                EncodingStateComboBox.Visible = true;
                EncodingStateComboBox.Items.Clear();
                // The EM encoding choices are Old, Error Correction and Chirp. The pulser branch
                // replaces them with three baud settings.
                EncodingStateComboBox.Items.AddRange(new object[]
                {
                     "Old",
                     "Error Correction",
                     "Chirp"
                });
                FreqLabel.Visible = true;
                FreqComboBox.Visible = true;
                PowerIncreaseRotationLabel.Visible = true;
                PowerIncreaseRotationTextBox.Visible = true;
                RotationSenseModeLabel.Visible = true;
                RotationSenseModeComboBox.Visible = true;
                StandardPowerSettingLabel.Visible = true;
                StandardPowerTextBox.Visible = true;
                RigCodeComboBox.Visible = true;
                RigCodeLabel.Visible = true;
                startTimersButton.Visible = true;
                stopTimersButton.Visible = true;
                WakeOnRotationGroupBox.Visible = true;
                transmissionGroupBox.Visible = true;
                PowerGroupBox.Visible = true;
                quietPeriodBeforeSurveysLabel.Visible = true;
                QSSSettingTextBox.Visible = true;
                txCPUGroupBox.Text = "TX CPU Version";
                }
            else if ((Mode == ComMode.Pulser) || (Mode == ComMode.RotaryPulser))
            {
                // Pulser and RotaryPulser differ here only in the window title. Their three
                // sequence lists hold the same eight entries.
                if (Mode == ComMode.Pulser) 
                {
                this.Text = "Configuration Utility 4.4 - Use with Pulser";
                // Update combo boxes with Pulser sequence descriptions
                DataSequenceComboBox.Items.Clear();
                DataSequenceComboBox.Items.AddRange(new object[]
                {
                     "1 - Angle Survey + Toolface w/ROT(CDS=1)",
                     "2 - Vectors w/ROT(CDS=2)",
                     "3 - Angles + Gamma w/ROT(CDS=3)",
                     "4 - Gamma Vector Survey + Toolface w/ROT(CDS=4)",
                     "5 - Angle Survey + Toolface, no ROT(CDS=5)",
                     "6 - Vectors, no ROT(CDS=6)",
                     "7 - Angles + Gamma, no ROT(CDS=7)",
                     "8 - Gamma Vector Survey + Toolface, no ROT(CDS=8)"
                });
                CustomSequenceSelectorComboBox.Items.Clear();
                CustomSequenceSelectorComboBox.Items.AddRange(new object[]
                {
                     "1 - Angle Survey + Toolface w/ROT(CDS=1)",
                     "2 - Vectors w/ROT(CDS=2)",
                     "3 - Angles + Gamma w/ROT(CDS=3)",
                     "4 - Gamma Vector Survey + Toolface w/ROT(CDS=4)",
                     "5 - Angle Survey + Toolface, no ROT(CDS=5)",
                     "6 - Vectors, no ROT(CDS=6)",
                     "7 - Angles + Gamma, no ROT(CDS=7)",
                     "8 - Gamma Vector Survey + Toolface, no ROT(CDS=8)"
                });
                SequenceSelectorComboBox.Items.Clear();
                SequenceSelectorComboBox.Items.AddRange(new object[]
                {
                     "1 - Angle Survey + Toolface w/ROT(CDS=1)",
                     "2 - Vectors w/ROT(CDS=2)",
                     "3 - Angles + Gamma w/ROT(CDS=3)",
                     "4 - Gamma Vector Survey + Toolface w/ROT(CDS=4)",
                     "5 - Angle Survey + Toolface, no ROT(CDS=5)",
                     "6 - Vectors, no ROT(CDS=6)",
                     "7 - Angles + Gamma, no ROT(CDS=7)",
                     "8 - Gamma Vector Survey + Toolface, no ROT(CDS=8)"
                });
                }
                else 
                {
                this.Text = "Configuration Utility 4.4 - Use with Rotary Pulser Firmware v0.9 and above";
                 // Update combo boxes with Pulser sequence descriptions
                DataSequenceComboBox.Items.Clear();
                DataSequenceComboBox.Items.AddRange(new object[]
                {
                     "1 - Angle Survey + Toolface w/ROT(CDS=1)",
                     "2 - Vectors w/ROT(CDS=2)",
                     "3 - Angles + Gamma w/ROT(CDS=3)",
                     "4 - Gamma Vector Survey + Toolface w/ROT(CDS=4)",
                     "5 - Angle Survey + Toolface, no ROT(CDS=5)",
                     "6 - Vectors, no ROT(CDS=6)",
                     "7 - Angles + Gamma, no ROT(CDS=7)",
                     "8 - Gamma Vector Survey + Toolface, no ROT(CDS=8)"
                });
                CustomSequenceSelectorComboBox.Items.Clear();
                CustomSequenceSelectorComboBox.Items.AddRange(new object[]
                {
                     "1 - Angle Survey + Toolface w/ROT(CDS=1)",
                     "2 - Vectors w/ROT(CDS=2)",
                     "3 - Angles + Gamma w/ROT(CDS=3)",
                     "4 - Gamma Vector Survey + Toolface w/ROT(CDS=4)",
                     "5 - Angle Survey + Toolface, no ROT(CDS=5)",
                     "6 - Vectors, no ROT(CDS=6)",
                     "7 - Angles + Gamma, no ROT(CDS=7)",
                     "8 - Gamma Vector Survey + Toolface, no ROT(CDS=8)"
                });
                SequenceSelectorComboBox.Items.Clear();
                SequenceSelectorComboBox.Items.AddRange(new object[]
                {
                     "1 - Angle Survey + Toolface w/ROT(CDS=1)",
                     "2 - Vectors w/ROT(CDS=2)",
                     "3 - Angles + Gamma w/ROT(CDS=3)",
                     "4 - Gamma Vector Survey + Toolface w/ROT(CDS=4)",
                     "5 - Angle Survey + Toolface, no ROT(CDS=5)",
                     "6 - Vectors, no ROT(CDS=6)",
                     "7 - Angles + Gamma, no ROT(CDS=7)",
                     "8 - Gamma Vector Survey + Toolface, no ROT(CDS=8)"
                });
                }
                // The pulser modes reuse the TX CPU group box to show the motor version and hide
                // the quiet period setting.
                txCPUGroupBox.Text = "Motor Version";
                quietPeriodBeforeSurveysLabel.Visible = false;
                QSSSettingTextBox.Visible = false;
                EncodingLabel.Visible = true;
                EncodingStateComboBox.Visible = true;
                EncodingStateComboBox.Items.Clear();
                EncodingStateComboBox.Items.AddRange(new object[]
                {
                    "1: 0.75 Baud",
                    "2: 0.625 Baud",
                    "3: 1.5 Baud"
                });

                // Built with false in place of the true used by the Dipole branch. Both working
                // and default sets are replaced here as well.
                myPacketDefinitions = new DipolePacketDefinitions(false);
                DefaultPacketDefinitions = new DipolePacketDefinitions(false);
                mySequenceDefinitions = new DipoleSequenceDefinitions(false);
                DefaultSequenceDefinitions = new DipoleSequenceDefinitions(false);

                // Set fields for Pulser mode
                DipoleInformationGroupControl.Text = "Pulser Information";

                DownlinkSettingsGroupBox.Visible = false;
                PulserGroupBox.Visible = true;
                if (Mode == ComMode.Pulser)
                {
                    // Needs at least two tab pages, or the index throws.
                    // DetectDipole_RunWorkerCompleted puts tabPulser at index 1 before calling
                    // here.
                    tabControl1.TabPages[1].Text = "Pulser";
                }
                else
                {
                    tabControl1.TabPages[1].Text = "Rotary Pulser";
                }
                // motorControlGroupBox is hidden here and shown again below when the mode is
                // RotaryPulser.
                motorControlGroupBox.Visible = false;
                FreqLabel.Visible = false;
                FreqComboBox.Visible = false; 
                PowerIncreaseRotationLabel.Visible = false;
                PowerIncreaseRotationTextBox.Visible = false;
                RotationSenseModeComboBox.Items.Clear(); 
                // The rotation sense list holds only entries 0 and 2. The Dipole branch shows this
                // combo box but does not refill it.
                RotationSenseModeComboBox.Items.AddRange(new object[]
                {
                     "0 - Send during Rotation",
                     "2 - Do not Send during Rotation"
                });
                StandardPowerSettingLabel.Visible = false;
                StandardPowerTextBox.Visible = false;
                RigCodeComboBox.Visible = false;
                RigCodeLabel.Visible = false;
                MudPulseLabel.Visible = true;
                MudPulseCPUTextBox.Visible = true;
                RadioModemLabel.Visible = true;
                RadioModemTextBox.Visible = true;
                startTimersButton.Visible = false;
                stopTimersButton.Visible = false;
                WakeOnRotationGroupBox.Visible = false;
                transmissionGroupBox.Visible = false; 
                PowerGroupBox.Visible = false;

            }
            // This check sits outside the if/else, so it runs after either branch and after both
            // have hidden the motor box.
            if (Mode == ComMode.RotaryPulser)
            {
                motorControlGroupBox.Visible = true;
            }

        }

        /// <summary>
        /// Send the '*' character via the serial port
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SendAsterisk_DoWork(object sender, DoWorkEventArgs e)
        {
            // Sends '*' up to three times until a reply token contains Pause or Reset. No e.Result
            // is set, so whether that happened is not passed on.
            BackgroundWorker worker = sender as BackgroundWorker;
            string my_command;
            int nCount = 256;
            char[] my_buf = new char[nCount * 5];
            string my_buffer;
            string[] my_strings;
            char[] my_seperators = { ':', '/', '>', '\r', '\n' };
            int n = 0;
            int num_attempts = 0;
            int percent_complete = 0;
            int time_out_count = 0;
            int num_attempts_allowed = 30;
            bool my_mode_confirmed = false;

            if (!serialPort1.IsOpen)
            {
                serialPort1.Open();
            }

            // Send a *
            while ((!my_mode_confirmed) && (num_attempts < 3))
            {
                // Clear out buffer
                my_command = string.Format("*" + "\r\n");
                serialPort1.WriteLine(my_command);
                // captureStreamWriter is used without a null check here, so InitializeCapture or
                // DetectDipole_DoWork must already have created it.
                captureStreamWriter.WriteLine(my_command);
                captureStreamWriter.Flush();

                // Two SleepTime waits give two progress ticks per attempt, reaching at most 6/60 →
                // 10% before the final 100%.
                Thread.Sleep(SleepTime);
                time_out_count++;
                percent_complete = (int)((time_out_count / ((float)num_attempts_allowed * 2)) * 100);
                worker.ReportProgress(percent_complete);

                Thread.Sleep(SleepTime);
                time_out_count++;
                percent_complete = (int)((time_out_count / ((float)num_attempts_allowed * 2)) * 100);
                worker.ReportProgress(percent_complete);

                // Get response
                try
                {
                    Array.Clear(my_buf, 0, nCount * 5);
                    serialPort1.Read(my_buf, 0, nCount * 5);
                }
                catch (Exception error)
                {
                    Logger.Log.Error(error);
                    MessageBox.Show("Error reading from serial port :: " + error.Message, "Error!");
                    // A failed read returns without changing Mode or DipoleDetected.
                    return;
                }

                my_buffer = new string(my_buf);
                captureStreamWriter.Write(my_buf);
                captureStreamWriter.Flush();
                my_strings = my_buffer.Split(my_seperators);
                n = 0;
                // Mode falls back to Dipole only when no device has been detected before.
                if (!DipoleDetected)
                {
                    Mode = ComMode.Dipole;
                }
                // As in the V? phase of detection, tokens in the last three positions are not
                // examined.
                while (n < my_strings.Length - 3)
                {
                    if ((my_strings[n].Contains("Pause")) || (my_strings[n].Contains("Reset")))
                    {
                        my_mode_confirmed = true;
                        n = my_strings.Length;
                    }
                    else
                    {
                        n++;
                    }
                }
                num_attempts++;
            }

            // Report 100%
            percent_complete = 100;
            // Completion is reported even when no Pause or Reset token was found.
            worker.ReportProgress(percent_complete);
        }

    }
}
