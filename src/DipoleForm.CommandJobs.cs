/*
 * Runs the form's serial-port command sequences on BackgroundWorker threads and handles the menu
 * and button clicks that start configuration reads and writes. Each DoWork method opens
 * serialPort1 if it is closed, writes a command, sleeps, reads whatever the device has sent into a
 * cleared buffer, splits it at delimiter characters and scans the pieces for an expected word,
 * retrying a fixed number of times. Commands, and most replies, are echoed to captureStreamWriter.
 * Progress goes to the matching ProgressChanged handler, which updates ProgressBar1 and
 * StatusLabel1. On success the RunWorkerCompleted handler clears CommandBeingSent and re-enables
 * WaitTimer, and the save and load handlers refuse to start while that flag is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using System.IO.Ports;
using System.Threading;

namespace MelriTec
{
    public partial class DipoleForm : Form
    {
        //Mode is deprecated. only using this to keep same logic flow to not break any valid configs
        //Mode will be always be Dipole, and ShortHop will be separate mode

        #region "New Commands: For Dipole LE, Long antennas, and mini Dipoles controller functionalities"

        #region "SendAsterisk"

        private void SendAsterisk_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Exceptions thrown in DoWork arrive here as e.Error. In that case, and on
            // cancellation, the branch below is skipped, so CommandBeingSent stays set and
            // WaitTimer keeps whatever state it had.
            if (e.Error != null)
            {
                System.Windows.Forms.MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {
            }
            else
            {
                string TEXT = string.Format("Device is now paused.");
                StatusLabel1.Text = TEXT;

                // Clearing the flag lets the save and load handlers start another exchange.
                // WaitTimer is turned back on because the dipole save and load paths switch it off
                // before starting their workers.
                CommandBeingSent = false;
                WaitTimer.Enabled = true;
                // The save and load handlers remove the terminal tab while a command runs. It is
                // added back only when absent, so a second copy is never inserted.
                if (!tabControl1.TabPages.Contains(tabTerminal))
                {
                    tabControl1.TabPages.Add(tabTerminal);
                }
                ProgressBar1.Visible = false;
            }
        }

        private void SendAsterisk_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // BackgroundWorker raises this through the context captured when the worker was
            // started, so the controls can be set here. The status text is rewritten on every
            // report.
            ProgressBar1.Value = e.ProgressPercentage;
            String TEXT = string.Format("Pausing the Device. Please Wait.");
            StatusLabel1.Text = TEXT;
        }

        #endregion

        #region "LowPowerMode"

        /// <summary>
        /// Runs three phases in order, each tried up to three times. It sends "*" until a reply
        /// piece contains "Pause" or "Reset", then "TT OFF" until a piece contains "OFF", then
        /// "#P0" until a piece contains "OFF". A phase that never sees its word still falls through
        /// to the next, and the method ends by reporting 100 either way.
        /// </summary>
        public void LowPowerMode_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            string COMMAND;
            // The receive buffer holds 256*5 = 1280 characters, the most any single Read here can
            // return.
            int maxChars = 256;
            char[] readBuffer = new char[maxChars * 5];
            string data;
            string[] fields;
            // Replies are cut at these characters. A reply like "A:B>C\r\n" splits into "A", "B",
            // "C", an empty piece between \r and \n, and a final piece holding the unused buffer
            // tail.
            char[] delimiterChars = { ':', '/', '>', '\r', '\n' };
            int j = 0;
            int k = 0;
            int percentComplete = 0;
            int ProgressCounter = 0;
            // TimeoutCounter only scales the progress bar: percent = ProgressCounter / (30*2) *
            // 100. Each step adds about 1.67, so two steps give (int)3.33 = 3.
            int TimeoutCounter = 30;
            bool sendingDone = false;


            // The port may already be open from the connect or reconnect handlers, and opening an
            // open SerialPort throws, so it is opened only when closed.
            if (!serialPort1.IsOpen)
            {
                serialPort1.Open();
            }

            while (!sendingDone && k < 3)
            {
                COMMAND = "*" + "\r\n";
                // WriteLine appends the port's NewLine after the "\r\n" already in COMMAND.
                serialPort1.WriteLine(COMMAND);
                captureStreamWriter.WriteLine(COMMAND);
                captureStreamWriter.Flush();
                // The two SleepTime waits give the device time to answer before the single Read
                // below, and each wait advances the progress counter by one.
                Thread.Sleep(SleepTime);
                ProgressCounter++;
                percentComplete = (int)(((float)ProgressCounter / (float)(TimeoutCounter * 2)) * 100);
                worker.ReportProgress(percentComplete);
                Thread.Sleep(SleepTime);
                ProgressCounter++;
                percentComplete = (int)(((float)ProgressCounter / (float)(TimeoutCounter * 2)) * 100);
                worker.ReportProgress(percentComplete);
                //reset write buffer
                try
                {
                    // Clearing first keeps characters left over from a longer earlier reply out of
                    // this one. The unread tail stays as '\0' characters.
                    Array.Clear(readBuffer, 0, maxChars * 5);
                    // Read returns whatever is already waiting, up to 1280 characters, so part of
                    // a reply that arrives later is picked up by the next Read. With nothing
                    // waiting it blocks until the port's read timeout and throws.
                    serialPort1.Read(readBuffer, 0, maxChars * 5); //kill possible
                }
                catch (Exception ex)
                {
                    // A read failure logs, shows a message from the worker thread and returns
                    // normally. RunWorkerCompleted then sees no Error and runs its success branch.
                    Logger.Log.Error(ex);
                    System.Windows.Forms.MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                // The string spans the whole buffer, including the '\0' tail after the received
                // text. The full buffer is also written to the capture file.
                data = new string(readBuffer);
                captureStreamWriter.Write(readBuffer);
                captureStreamWriter.Flush();
                //now parse data looking for ID
                fields = data.Split(delimiterChars);
                j = 0;
                // Mode is reset to Dipole on every parsed reply. Nothing in this method sets it to
                // another value.
                Mode = ComMode.Dipole; //assume dipole unless proven otherwise
                // The scan stops three pieces short of the end, so the last three pieces are never
                // examined. With fewer than four pieces, no piece is checked at all.
                while (j < fields.Length - 3)
                {
                    if (fields[j].Contains("Pause") || fields[j].Contains("Reset"))
                    {
                        sendingDone = true;
                        // Setting j to the array length is how the scan exits after the first
                        // match.
                        j = fields.Length;
                    }
                    else
                    {
                        j++;
                    }
                }
                // k counts attempts, so the loop ends after three sends even without a match.
                k++;


            }
            // The flags are reset so the next phase gets its own three attempts, however the first
            // one ended.
            sendingDone = false;
            k = 0;

            while (!sendingDone && k < 3)
            {
                // Waits five SleepTime periods before each "TT OFF" send, on top of the single
                // SleepTime after it.
                Thread.Sleep(SleepTime * 5);
                COMMAND = "TT OFF" + "\r\n";
                serialPort1.WriteLine(COMMAND);
                captureStreamWriter.WriteLine(COMMAND);
                captureStreamWriter.Flush();
                Thread.Sleep(SleepTime);
                // This phase does not advance ProgressCounter, so the bar keeps repeating the last
                // value from the first phase.
                worker.ReportProgress(percentComplete);
                //reset write buffer
                try
                {
                    Array.Clear(readBuffer, 0, maxChars * 5);
                    serialPort1.Read(readBuffer, 0, maxChars * 5); //kill possible
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    System.Windows.Forms.MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                data = new string(readBuffer);
                captureStreamWriter.Write(readBuffer);
                captureStreamWriter.Flush();
                //now parse data looking for ID
                fields = data.Split(delimiterChars);
                j = 0;
                Mode = ComMode.Dipole; //assume dipole unless proven otherwise
                while (j < fields.Length - 3)
                {
                    if (fields[j].Contains("OFF"))
                    {
                        sendingDone = true;
                        j = fields.Length;
                    }
                    else
                    {
                        j++;
                    }
                }
                k++;


            }
            sendingDone = false;
            k = 0;

            while (!sendingDone && k < 3)
            {
                //clear bluetooth mode for getting operating mode
                COMMAND = "#P0" + "\r\n";
                serialPort1.WriteLine(COMMAND);
                captureStreamWriter.WriteLine(COMMAND);
                captureStreamWriter.Flush();
                // This phase waits only one SleepTime and reports no progress. The bar jumps
                // straight to 100 at the end.
                Thread.Sleep(SleepTime);

                //reset write buffer
                try
                {
                    Array.Clear(readBuffer, 0, maxChars * 5);
                    serialPort1.Read(readBuffer, 0, maxChars * 5); //kill possible
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    System.Windows.Forms.MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                data = new string(readBuffer);
                captureStreamWriter.Write(readBuffer);
                captureStreamWriter.Flush();
                //now parse data looking for ID
                fields = data.Split(delimiterChars);
                j = 0;
                Mode = ComMode.Dipole; //assume dipole unless proven otherwise
                // As in the previous phase, success is any examined piece containing "OFF".
                while (j < fields.Length - 3)
                {
                    if (fields[j].Contains("OFF"))
                    {
                        sendingDone = true;
                        j = fields.Length;
                    }
                    else
                    {
                        j++;
                    }
                }
                k++;


            }
            // 100 is reported even when a phase ran out of attempts.
            percentComplete = 100;
            worker.ReportProgress(percentComplete);
        }

        /// <summary>
        /// Unlike the asterisk and WSR handlers, this one does not add the terminal tab back.
        /// </summary>
        private void LowPowerMode_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                System.Windows.Forms.MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {
            }
            else
            {
                string TEXT = string.Format("Device is now in a low power state.");
                StatusLabel1.Text = TEXT;

                CommandBeingSent = false;
                WaitTimer.Enabled = true;
                ProgressBar1.Visible = false;
            }
        }

        private void LowPowerMode_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressBar1.Value = e.ProgressPercentage;
            String TEXT = string.Format("Setting the device to a low power state. Please Wait.");
            StatusLabel1.Text = TEXT;
        }

        #endregion

        #region "WSRCommand"

        /// <summary>
        /// Sends "WSR=ON" or "WSR=OFF" according to StartupOnRotation and discards the immediate
        /// reply. It then queries "WSR?" and checks that the state in the answer matches what was
        /// sent. The pair is repeated up to three times until it matches, and the method reports
        /// 100 either way.
        /// </summary>
        public void WSRCommand_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            string COMMAND;
            int maxChars = 256;
            char[] readBuffer = new char[maxChars * 5];
            string data;
            string[] fields;
            char[] delimiterChars = { ':', '/', '>', '\r', '\n' };
            int j = 0;
            int k = 0;
            int percentComplete = 0;
            int ProgressCounter = 0;
            int TimeoutCounter = 30;
            bool sendingDone = false;
            string STARTUPWSR;
            // The requested state is fixed once, before the loop. The progress and completed
            // handlers read StartupOnRotation again each time they run.
            if (StartupOnRotation)
            {
                STARTUPWSR = "ON";
            }
            else
            {
                STARTUPWSR = "OFF";
            }

            if (!serialPort1.IsOpen)
            {
                serialPort1.Open();
            }

            while (!sendingDone && k < 3)
            {
                // A format item on a string inserts it unchanged, giving "WSR=ON\r\n" or
                // "WSR=OFF\r\n".
                COMMAND = string.Format("WSR={0:s}\r\n", STARTUPWSR);
                serialPort1.WriteLine(COMMAND);
                captureStreamWriter.WriteLine(COMMAND);
                captureStreamWriter.Flush();
                Thread.Sleep(SleepTime);
                ProgressCounter++;
                percentComplete = (int)(((float)ProgressCounter / (float)(TimeoutCounter * 2)) * 100);
                worker.ReportProgress(percentComplete);
                Thread.Sleep(SleepTime);
                ProgressCounter++;
                percentComplete = (int)(((float)ProgressCounter / (float)(TimeoutCounter * 2)) * 100);
                worker.ReportProgress(percentComplete);
                //reset write buffer
                try
                {
                    Array.Clear(readBuffer, 0, maxChars * 5);
                    // This read only empties the input, so the answer to "WSR=" is not parsed as
                    // the answer to "WSR?". Its contents are neither checked nor captured.
                    serialPort1.Read(readBuffer, 0, maxChars * 5); //kill possible
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    System.Windows.Forms.MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                COMMAND = string.Format("WSR?\r\n");
                serialPort1.WriteLine(COMMAND);
                captureStreamWriter.WriteLine(COMMAND);
                captureStreamWriter.Flush();
                Thread.Sleep(SleepTime);
                ProgressCounter++;
                percentComplete = (int)(((float)ProgressCounter / (float)(TimeoutCounter * 2)) * 100);
                worker.ReportProgress(percentComplete);
                Thread.Sleep(SleepTime);
                ProgressCounter++;
                percentComplete = (int)(((float)ProgressCounter / (float)(TimeoutCounter * 2)) * 100);
                worker.ReportProgress(percentComplete);
                //reset write buffer
                try
                {
                    Array.Clear(readBuffer, 0, maxChars * 5);
                    serialPort1.Read(readBuffer, 0, maxChars * 5); //kill possible
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    System.Windows.Forms.MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                // Replies in this method are not written to the capture file; only the commands
                // are.
                data = new string(readBuffer);
                //now parse data looking for expected result
                fields = data.Split(delimiterChars);
                j = 0;
                // The scan stops two pieces short of the end.
                while (j < fields.Length - 2)
                {
                    // The first piece that names the setting ends the scan whether or not it
                    // matches. Uppercase "ON" succeeds only when ON was requested; "OFF", "omplet"
                    // or "OMPLET" succeeds only when OFF was requested. For example, "Startup
                    // after rotation ON" with ON requested completes the loop.
                    if (fields[j].Contains("Startup after rotation") || fields[j].Contains("Wake from Sleep"))
                    {
                        if (fields[j].Contains("ON"))
                        {
                            if (STARTUPWSR == "ON")
                            {
                                sendingDone = true;
                            }
                        }
                        else if (fields[j].Contains("OFF") || fields[j].Contains("omplet") || fields[j].Contains("OMPLET"))
                        {
                            if (STARTUPWSR == "OFF")
                            {
                                sendingDone = true;
                            }
                        }
                        j = fields.Length;
                    }
                    else
                    {
                        j++;
                    }
                }
                // After the second and third attempts one step is taken back, so three attempts
                // leave the counter at 4, 7 and 10 (10/60*100 = 16%) before the final 100.
                k++;
                if (k > 1)
                {
                    ProgressCounter--;
                }
            }
            percentComplete = 100;
            worker.ReportProgress(percentComplete);
        }

        private void WSRCommand_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                System.Windows.Forms.MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {
            }
            else
            {
                // The text comes from StartupOnRotation as it is now, not from the device's
                // answer, and is shown even when no attempt matched.
                string TEXT = string.Format("WSR is now " + (StartupOnRotation ? "on" : "off") + ".");
                StatusLabel1.Text = TEXT;
                CommandBeingSent = false;
                WaitTimer.Enabled = true;
                if (!tabControl1.TabPages.Contains(tabTerminal))
                {
                    tabControl1.TabPages.Add(tabTerminal);
                }
                ProgressBar1.Visible = false;
            }
        }

        private void WSRCommand_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressBar1.Value = e.ProgressPercentage;
            String TEXT = string.Format("Turning WSR " + (StartupOnRotation ? "on" : "off") + ". Please Wait.");
            StatusLabel1.Text = TEXT;
        }

        #endregion

        #region "Homing"

        /// <summary>
        /// If goHome is set, first sends CommandToSend. It then sends "MMODE M" until a reply piece
        /// contains "magnet", then "MOPEN" and finally "MPOS", each until a piece contains
        /// "Position". The piece after "Position" is stored in LogicalPosition for the completed
        /// handler to display.
        /// </summary>
        public void Homing_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            string COMMAND;
            int maxChars = 256;
            char[] readBuffer = new char[maxChars * 5];
            string data;
            string[] fields;
            // '=' and ',' are added so that a value after "Position" becomes its own piece.
            // delimiterChars2 then trims spaces and line ends from that value.
            char[] delimiterChars = { ':', '/', '>', '\r', '\n', '=', ',' };
            char[] delimiterChars2 = { ' ', '\r', '\n' };
            int j = 0;
            int k = 0;
            int percentComplete = 0;
            int ProgressCounter = 0;
            int TimeoutCounter = 30;
            bool sendingDone = false;
            // positionTries counts failed position reads. It is reset before each of the MOPEN and
            // MPOS phases.
            int positionTries = 0;

            if (!serialPort1.IsOpen)
            {
                serialPort1.Open();
            }

            while (!sendingDone && k < 3)
            {
                // When goHome is set, CommandToSend is sent before every "MMODE M" attempt, not
                // once. Its reply is read and dropped.
                if (goHome)
                {
                    COMMAND = CommandToSend;
                    serialPort1.WriteLine(COMMAND);
                    captureStreamWriter.WriteLine(COMMAND);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    ProgressCounter++;
                    percentComplete = (int)(((float)ProgressCounter / (float)(TimeoutCounter * 2)) * 100);
                    worker.ReportProgress(percentComplete);
                    Thread.Sleep(SleepTime);
                    ProgressCounter++;
                    percentComplete = (int)(((float)ProgressCounter / (float)(TimeoutCounter * 2)) * 100);
                    worker.ReportProgress(percentComplete);
                    //reset write buffer
                    try
                    {
                        Array.Clear(readBuffer, 0, maxChars * 5);
                        serialPort1.Read(readBuffer, 0, maxChars * 5); //kill possible
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        System.Windows.Forms.MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }
                }

                COMMAND = string.Format("MMODE M\r\n");
                serialPort1.WriteLine(COMMAND);
                captureStreamWriter.WriteLine(COMMAND);
                captureStreamWriter.Flush();
                // MMODE waits three SleepTime periods, twice, which is longer than the other
                // commands here.
                Thread.Sleep((int)(SleepTime * 3));
                ProgressCounter++;
                percentComplete = (int)(((float)ProgressCounter / (float)(TimeoutCounter * 2)) * 100);
                worker.ReportProgress(percentComplete);
                Thread.Sleep((int)(SleepTime * 3));
                ProgressCounter++;
                percentComplete = (int)(((float)ProgressCounter / (float)(TimeoutCounter * 2)) * 100);
                worker.ReportProgress(percentComplete);
                //reset write buffer
                try
                {
                    Array.Clear(readBuffer, 0, maxChars * 5);
                    serialPort1.Read(readBuffer, 0, maxChars * 5); //kill possible
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    System.Windows.Forms.MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                data = new string(readBuffer);
                //now parse data looking for expected result
                fields = data.Split(delimiterChars);
                j = 0;
                while (j < fields.Length - 2)
                {
                    // Any examined piece containing "magnet" counts as success. This reply is not
                    // written to the capture file.
                    if (fields[j].Contains("magnet"))
                    {
                        sendingDone = true;
                        j = fields.Length;
                    }
                    else
                    {
                        j++;
                    }
                }
                k++;
                if (k > 1)
                {
                    ProgressCounter--;
                }
            }
            sendingDone = false;
            positionTries = 0;
            // positionTries runs from 0 to 5, allowing six MOPEN attempts. A try is counted only
            // when no "Position" piece was found.
            while (!sendingDone && positionTries <= 5)
            {
                COMMAND = string.Format("MOPEN\r\n");
                serialPort1.WriteLine(COMMAND);
                captureStreamWriter.WriteLine(COMMAND);
                captureStreamWriter.Flush();
                // Only one sleep here; the counter is then advanced twice without waiting.
                Thread.Sleep(SleepTime);
                ProgressCounter++;
                percentComplete = (int)(((float)ProgressCounter / (float)(TimeoutCounter * 2)) * 100);
                worker.ReportProgress(percentComplete);
                ProgressCounter++;
                percentComplete = (int)(((float)ProgressCounter / (float)(TimeoutCounter * 2)) * 100);
                worker.ReportProgress(percentComplete);
                //reset write buffer
                try
                {
                    Array.Clear(readBuffer, 0, maxChars * 5);
                    serialPort1.Read(readBuffer, 0, maxChars * 5); //kill possible
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    System.Windows.Forms.MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                data = new string(readBuffer);
                captureStreamWriter.Write(readBuffer);
                captureStreamWriter.Flush();
                //now parse data looking for expected result
                fields = data.Split(delimiterChars);
                j = 0;
                // Stopping three short of the end keeps fields[j + 1] in range.
                while (j < fields.Length - 3)
                {
                    if (fields[j].Contains("Position"))
                    {
                        // For example, a reply "Position= 120 \r\n" splits into "Position" and "
                        // 120 ", and the trim leaves "120".
                        fields[j + 1] = fields[j + 1].Trim(delimiterChars2);
                        // The MPOS phase below overwrites this value when it finds one; otherwise
                        // the MOPEN value remains.
                        LogicalPosition = fields[j + 1];
                        j = fields.Length;
                        sendingDone = true;
                    }
                    else
                    {
                        j++;
                    }
                }
                if (!sendingDone)
                {
                    positionTries++;
                }
            }
            sendingDone = false;
            positionTries = 0;
            while (!sendingDone && positionTries <= 5)
            {
                // Runs after MOPEN and reads the position again with the same parsing rules.
                COMMAND = string.Format("MPOS\r\n");
                serialPort1.WriteLine(COMMAND);
                captureStreamWriter.WriteLine(COMMAND);
                captureStreamWriter.Flush();
                Thread.Sleep(SleepTime);
                ProgressCounter++;
                percentComplete = (int)(((float)ProgressCounter / (float)(TimeoutCounter * 2)) * 100);
                worker.ReportProgress(percentComplete);
                ProgressCounter++;
                percentComplete = (int)(((float)ProgressCounter / (float)(TimeoutCounter * 2)) * 100);
                worker.ReportProgress(percentComplete);
                //reset write buffer
                try
                {
                    Array.Clear(readBuffer, 0, maxChars * 5);
                    serialPort1.Read(readBuffer, 0, maxChars * 5); //kill possible
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    System.Windows.Forms.MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                data = new string(readBuffer);
                captureStreamWriter.Write(readBuffer);
                captureStreamWriter.Flush();
                //now parse data looking for expected result
                fields = data.Split(delimiterChars);
                j = 0;
                while (j < fields.Length - 3)
                {
                    if (fields[j].Contains("Position"))
                    {
                        fields[j + 1] = fields[j + 1].Trim(delimiterChars2);
                        // MPOS also strips double quotes, so a quoted "120" is stored as 120.
                        fields[j + 1] = fields[j + 1].Replace("\"", "");
                        LogicalPosition = fields[j + 1];
                        j = fields.Length;
                        sendingDone = true;
                    }
                    else
                    {
                        j++;
                    }
                }
                if (!sendingDone)
                {
                    positionTries++;
                }
            }
            // Reports 100 with no error even when no position was found. LogicalPosition then
            // keeps whatever value it had before.
            percentComplete = 100;
            worker.ReportProgress(percentComplete);
        }

        private void Homing_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                System.Windows.Forms.MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {
            }
            else
            {
                string TEXT = string.Format("Movement to Magnet Position Completed");
                StatusLabel1.Text = TEXT;

                currentStepLabel.Text = "Moved to magnet position, then open position.  Use adjust arrows to find correct open position, then press NEXT button.";
                // Shows the position text exactly as taken from the device reply.
                motorPosition.Text = LogicalPosition;


                CommandBeingSent = false;
                WaitTimer.Enabled = true;
                ProgressBar1.Visible = false;
            }
        }

        private void Homing_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressBar1.Value = e.ProgressPercentage;
            String TEXT = string.Format("Moving to Magnet Position");
            StatusLabel1.Text = TEXT;
        }

        #endregion

        #region GENERIC METHODS FOR ROUTINE COMMAND/RESPONSES

        #region "SendTextCommand"

        /// <summary>
        /// Generic sender: writes a command, then scans the reply for a piece containing KEY that
        /// is immediately followed by a piece containing TXT. It tries up to three times. The
        /// command and the expected pair come from CommandToSend, ValidationKey and ValidationText
        /// unless the worker argument supplies them.
        /// </summary>
        public void SendTextCommandThread_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            string COMMAND, KEY, TXT;
            int maxChars = 256;
            char[] readBuffer = new char[maxChars * 5];
            string data;
            string[] fields;
            char[] delimiterChars = { ':', '/', '>', '\r', '\n', '=', ',' };
            int j = 0;
            int k = 0;
            int percentComplete = 0;
            int ProgressCounter = 0;
            int TimeoutCounter = 30;
            bool sendingDone = false;

            if (!serialPort1.IsOpen)
            {
                serialPort1.Open();
            }

            while (!sendingDone && k < 3)
            {

                // These are re-read on every attempt, so the field or argument values apply to
                // each retry.
                COMMAND = CommandToSend;
                KEY = ValidationKey;
                TXT = ValidationText;

                // A non-null argument is expected to be a List<object>. Only a list of exactly
                // three strings replaces command, key and text, in that order; any other count
                // keeps the field values.
                if (e.Argument != null)
                {
                    List<object> TheVars = e.Argument as List<object>;
                    if (TheVars.Count == 3)
                    {
                        COMMAND = (string)TheVars[0];
                        KEY = (string)TheVars[1];
                        TXT = (string)TheVars[2];
                    }
                }

                serialPort1.WriteLine(COMMAND);
                captureStreamWriter.WriteLine(COMMAND);
                captureStreamWriter.Flush();
                // One SleepTime before the read, then two progress steps with no wait between
                // them.
                Thread.Sleep(SleepTime);
                ProgressCounter++;
                percentComplete = (int)(((float)ProgressCounter / (float)(TimeoutCounter * 2)) * 100);
                worker.ReportProgress(percentComplete);
                ProgressCounter++;
                percentComplete = (int)(((float)ProgressCounter / (float)(TimeoutCounter * 2)) * 100);
                worker.ReportProgress(percentComplete);
                //reset write buffer
                try
                {
                    Array.Clear(readBuffer, 0, maxChars * 5);
                    serialPort1.Read(readBuffer, 0, maxChars * 5); //kill possible
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    System.Windows.Forms.MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                data = new string(readBuffer);
                //now parse data looking for expected result
                fields = data.Split(delimiterChars);
                j = 0;


                // The bound of Length - 1 keeps fields[j + 1] valid. For example, "Mode=Dipole"
                // splits into "Mode" and "Dipole", so KEY "Mode" with TXT "Dipole" matches at j =
                // 0.
                while (j < fields.Length - 1)
                {
                    if (fields[j].Contains(KEY) && fields[j + 1].Contains(TXT))
                    {
                        sendingDone = true;
                        // 100 is reported on a match. sendingDone then ends the outer retry loop
                        // too.
                        percentComplete = 100;
                        worker.ReportProgress(percentComplete);
                        j = fields.Length;
                    }
                    else
                    {
                        j++;
                    }
                }
                k++;
                if (k > 1)
                {
                    ProgressCounter--;
                }
            }
            // This final 100 is sent whether or not any attempt matched.
            percentComplete = 100;
            worker.ReportProgress(percentComplete);
        }

        private void SendTextCommandThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                System.Windows.Forms.MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {
            }
            else
            {
                // The status returns to "Ready" whether or not the reply matched. This handler
                // does not restore the terminal tab.
                CommandBeingSent = false;
                WaitTimer.Enabled = true;
                ProgressBar1.Visible = false;
                string TEXT = string.Format("Ready");
                StatusLabel1.Text = TEXT;
            }
        }

        private void SendTextCommandThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressBar1.Value = e.ProgressPercentage;
            String TEXT = string.Format("Sending command");
            StatusLabel1.Text = TEXT;
        }

        #endregion

        #endregion      

        #endregion

        #region "Legacy Commands: Event Handlers for button click events"

        private void GetConfigButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Closing first turns this into a reset of an already open port, because Open on an open
        /// port throws.
        /// </summary>
        private void ConnectButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (serialPort1.IsOpen)
                {
                    serialPort1.Close();
                }
                serialPort1.Open();
            }
            catch (Exception ex)
            {
                Logger.Log.Error(ex);
                Logger.Log.Error(ex);
                System.Windows.Forms.MessageBox.Show("Error opening/writing to serial port :: " + ex.Message, "Error!");
            }
        }

        private void SetConfigButton_Click(object sender, EventArgs e)
        {
        }

        private void DoUpdate(Object s, EventArgs e)
        {
            StatusLabel1.Text = "Receiving Data";
        }

        private void reconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (serialPort1.IsOpen)
                {
                    serialPort1.Close();
                }
                serialPort1.Open();
                // DetectDipoleType runs inside the same try, so a failure there is reported with
                // the same serial-port message.
                DetectDipoleType();//must operate in deprecated mode to detect Dipole or ShortHop
            }
            catch (Exception ex)
            {
                Logger.Log.Error(ex);
                System.Windows.Forms.MessageBox.Show("Error opening/writing to serial port :: " + ex.Message, "Error!");
            }

        }

        /// <summary>
        /// Compares each of packets 0 to 15 of myPacketDefinitions with DefaultPacketDefinitions. A
        /// packet that differs gets a Packet overlay at its own index, and an identical one has its
        /// overlay cleared. Both definition sets and Overlays must hold at least 16 entries.
        /// </summary>
        private void SetOverlaysFromMyPacketDefinitions()
        {
            bool foundDifferent = false;
            //if default packet is different than set of values will create an overlay
            for (int i = 0; i <= 15; i++)
            {
                foundDifferent = false;
                // A length difference alone marks the packet as different, and it also keeps the
                // element loop from indexing past the shorter array.
                if (myPacketDefinitions.Packets[i].Length != DefaultPacketDefinitions.Packets[i].Length)
                {
                    foundDifferent = true;
                }
                else
                {
                    for (int j = 0; j < myPacketDefinitions.Packets[i].Length; j++)
                    {
                        // Elements are compared by their string form. For example, if packet 3 has
                        // the default length but its second element prints differently, overlay 3
                        // is set with packet 3's contents.
                        if (myPacketDefinitions.Packets[i][j].ToString() != DefaultPacketDefinitions.Packets[i][j].ToString())
                        {
                            foundDifferent = true;
                        }
                    }
                }
                if (foundDifferent)
                {
                    Overlays[i].SetOverlay(Overlay.OverlayType.Packet, i, 0, myPacketDefinitions.Packets[i]);
                }
                else
                {
                    Overlays[i].ClearOverlay();
                }
            }
        }

        /// <summary>
        /// In the two ShortHop modes this starts ShortHopWriter. Otherwise it validates the form,
        /// prepares overlays and starts DipoleWriter. Both paths set CommandBeingSent, which must
        /// be cleared before another save or load can start.
        /// </summary>
        private void saveConfigToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (Mode == ComMode.ShortHopStandard || Mode == ComMode.ShortHop485)
            {
                // In ShortHop mode a click while busy does nothing and shows no message.
                if (!CommandBeingSent)
                {

                    CommandBeingSent = true;
                    // The selection is moved off the terminal tab before that tab is removed.
                    if (tabControl1.SelectedTab == tabTerminal)
                    {
                        tabControl1.SelectedTab = tabShortHopConfig;
                    }
                    tabControl1.Focus();
                    tabControl1.TabPages.Remove(tabTerminal);
                    // Passing true to the sync call happens before the writer starts, so the
                    // writer works from the synced structure.
                    SHSyncInternalDataStructure(true);
                    StatusLabel1.Text = "Writing Configuration to Short Hop.  Please wait.";
                    ProgressBar1.Visible = true;
                    ShortHopWriter.RunWorkerAsync(null);
                }
            }
            else
            {
                if (!CommandBeingSent)
                {

                    tabControl1.Focus();
                    // Form validation is skipped when OnlyOverlays is set. On failure the tooltip
                    // is activated and nothing is sent.
                    if (!OnlyOverlays && !ValidateFormData())
                    {
                        DipoleToolTip.Active = true;
                        return;
                    }
                    //if custom packet tab exists, use it, otherwise we are using normal tab
                    if (tabControl1.Contains(tabCustomPackets))
                    {
                        // Overlay choice index 0 blocks saving when the sequence or packet radio
                        // is checked and saves the custom overlay when unassigned is checked. With
                        // none checked it goes on to write without calling CustomOverlaySave.
                        if (overlayChoiceComboBox.SelectedIndex == 0)
                        {
                            if (sequenceRadioButton.Checked)
                            {
                                System.Windows.Forms.MessageBox.Show("You must select a sequence to overlay.", "Make an overlay choice");
                                return;
                            }
                            else if (packetRadioButton.Checked)
                            {
                                System.Windows.Forms.MessageBox.Show("You must select a packet to overlay.", "Make an overlay choice");
                                return;
                            }
                            else if (unassignedRadioButton.Checked)
                            {
                                CustomOverlaySave();
                            }
                        }
                        else
                        {
                            CustomOverlaySave();
                        }
                    }
                    else
                    {
                        // Without the custom packet tab, overlays are derived by comparing the
                        // packets with the defaults.
                        SetOverlaysFromMyPacketDefinitions();
                    }

                    DipoleToolTip.Active = false;
                    // The busy flag is set only after all checks pass, so a rejected save leaves
                    // it clear.
                    CommandBeingSent = true;
                    if (tabControl1.SelectedTab == tabTerminal)
                    {
                        tabControl1.SelectedTab = tabBasic;
                    }
                    tabControl1.TabPages.Remove(tabTerminal);
                    SyncInternalDataStructure(true);
                    StatusLabel1.Text = "Writing Configuration to Device.  Please wait.";
                    ProgressBar1.Visible = true;
                    // WaitTimer stays off during the write; the completed handlers in this form
                    // switch it back on.
                    WaitTimer.Enabled = false;
                    DipoleWriter.RunWorkerAsync(null);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Communication with Device already in progress.  Please wait, or restart application if error continues.");
                }
            }
            
        }

        /// <summary>
        /// Works like the save handler, but with no validation or overlay step. It starts
        /// ShortHopReader in the ShortHop modes and DipoleReader otherwise.
        /// </summary>
        private void loadConfigToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (Mode == ComMode.ShortHopStandard || Mode == ComMode.ShortHop485)
            {
                if (!CommandBeingSent)
                {

                    CommandBeingSent = true;
                    if (tabControl1.SelectedTab == tabTerminal)
                    {
                        tabControl1.SelectedTab = tabShortHopConfig;
                    }
                    tabControl1.TabPages.Remove(tabTerminal);
                    SHSyncInternalDataStructure(true);
                    StatusLabel1.Text = "Collecting current Short Hop configuration.  Please wait.";
                    ProgressBar1.Visible = true;
                    ShortHopReader.RunWorkerAsync(null);
                }
            }
            else
            {
                {
                    // A click while busy is ignored here with no message, unlike the dipole save
                    // path.
                    if (!CommandBeingSent)
                    {

                        CommandBeingSent = true;
                        if (tabControl1.SelectedTab == tabTerminal)
                        {
                            tabControl1.SelectedTab = tabBasic;
                        }
                        tabControl1.TabPages.Remove(tabTerminal);
                        SyncInternalDataStructure(true);
                        StatusLabel1.Text = "Collecting current configuration.  Please wait.";
                        ProgressBar1.Visible = true;
                        // As on save, WaitTimer is stopped for the duration of the dipole read.
                        WaitTimer.Enabled = false;
                        DipoleReader.RunWorkerAsync(null);
                    }
                }
            }
        }
        #endregion

        private void PressureGroupBox_Enter(object sender, EventArgs e)
        {
        }

    }
}
