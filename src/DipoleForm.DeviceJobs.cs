/*
 * Runs the device jobs behind the form's menu commands, each as a BackgroundWorker trio. DoWork
 * talks to the instrument over serialPort1 on a worker thread, ProgressChanged moves ProgressBar1
 * and StatusLabel1, and RunWorkerCompleted updates the form on the UI thread. The serial jobs open
 * the port if it is closed and send a short text command with WriteLine. They copy both what they
 * send and what they read into captureStreamWriter, then split each reply on ':', '/', '>', CR and
 * LF and search the tokens for a marker word to judge success or to pick out values. Results reach
 * the UI thread either through form fields such as Pressure1Offset and LogRecordsUsed or through
 * e.Result. The completion handlers are where CommandBeingSent is cleared and WaitTimer is
 * re-enabled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Timers;

namespace MelriTec
{
    public partial class DipoleForm : Form
    {
        /// <summary>
        /// Log download worker. No file holds the tool's log-dump command or its record layout,
        /// and the Log Download menu that starts this is hidden, so it sends nothing and gathers
        /// nothing.
        /// </summary>
        void LSFileDownloader_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// Runs on the UI thread after the download worker ends. On success it shows where the logs
        /// were saved, restores the terminal tab and fills the battery energy boxes from the
        /// starting amp-hours, the starting and ending voltages and the Joules used. On error it
        /// only shows the message, and on cancel it does nothing, so in those two cases
        /// CommandBeingSent, WaitTimer and the progress bar are left as they were.
        /// </summary>
        void LSFileDownloader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {

            }
            else
            {
                string s = string.Format("Device logs saved to: {0}", LSFileDialog.FileName);
                StatusLabel1.Text = s;
                ProgressBar1.Visible = false;
                WaitTimer.Enabled = true;

                // Adds the terminal tab back only when the tab control lacks it, so repeated
                // completions never add it twice.
                if (!tabControl1.TabPages.Contains(tabTerminal))
                {
                    tabControl1.TabPages.Add(tabTerminal);
                }

                try
                {
                    double x, y;

                    // Scale starting Ah by the starting voltage to get starting Joules
                    x = System.Convert.ToDouble(Bat1StartingAmpHrsTextBox.Text) * 3600 * lsStartingVoltageBat1;
                    Bat1StartingJoulesTextBox.Text = x.ToString();
                    x = System.Convert.ToDouble(Bat2StartingAmpHrsTextBox.Text) * 3600 * lsStartingVoltageBat2;
                    Bat2StartingJoulesTextBox.Text = x.ToString();

                    Bat1JoulesUsedTextBox.Text = joulesUsedBat1.ToString();
                    Bat2JoulesUsedTextBox.Text = joulesUsedBat2.ToString();

                    // Convert data stored in text boxes to double. Subtract to get final Joules left
                    x = System.Convert.ToDouble(Bat1StartingJoulesTextBox.Text);// Starting Begin 1
                    y = System.Convert.ToDouble(Bat2StartingJoulesTextBox.Text); // Starting Begin 2

                    // Subtract the Joules used (gathered from logs)
                    x -= joulesUsedBat1; // Used 1
                    // Continuing the example, 100000 J used leaves 432000 − 100000 = 332000 J for
                    // that battery.
                    y -= joulesUsedBat2; // Used 2

                    // Store final Joules values into textboxes
                    Bat1EndJoulesTextBox.Text = x.ToString(); // Ending Joules
                    Bat2EndJoulesTextBox.Text = y.ToString(); //  Ending Joules

                    //Set final Ah
                    x /= 3600 * lsEndingVoltageBat1;
                    Bat1EndAmpHrsTextBox.Text = x.ToString();

                    // Each compound division divides by the whole product, because the right side
                    // of /= is evaluated first. So 332000 J at an ending 11 V gives 332000 / 39600
                    // ≈ 8.38 Ah. Since x and y are doubles, an ending voltage of zero puts
                    // Infinity or NaN in the box instead of throwing.
                    y /= 3600 * lsEndingVoltageBat2;
                    Bat2EndAmpHrsTextBox.Text = y.ToString();
                }
                catch (Exception error2)
                {

                    Logger.Log.Error(error2);
                    Bat1EndJoulesTextBox.Text = "Error";
                    Bat2EndJoulesTextBox.Text = "Error";
                }
                // Only this success path clears the flag. It happens after the boxes are filled,
                // whether or not the arithmetic failed.
                CommandBeingSent = false;
            }
        }

        /// <summary>
        /// Runs on the UI thread for each ReportProgress call of the download worker. UserState is
        /// cast to string, so it must be a string or null. A null record label formats as an empty
        /// string after "Downloading Record: ".
        /// </summary>
        void LSFileDownloader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int progress = e.ProgressPercentage;
            string recordNo = (string)e.UserState;
            ProgressBar1.Value = progress;
            string s = String.Format("Downloading Record: {0}", recordNo);
            StatusLabel1.Text = s;
        }

        /// <summary>
        /// Sends PressureCalibrationMessage and collects pressure offsets or scalings from the
        /// reply. The branch is chosen by substring in the order "PO", "PS1", "PS2", so a message
        /// holding both "PO" and "PS1" takes the offset branch. A message with none of them sends
        /// nothing; after opening the port the job only reports 100. Values are left in the
        /// Pressure*Offset or Pressure*Scaling fields for the completion handler to sync.
        /// </summary>
        public void PressureCalibrator_DoWork(object sender, DoWorkEventArgs e)
        {

            BackgroundWorker worker = sender as BackgroundWorker;
            string communication;
            // The buffer holds 5 × 256 chars. One Read fills at most that, so a longer reply is
            // gathered over several passes of the read loop.
            int chunkSize = 256;
            char[] readArray = new char[chunkSize * 5];    //1280
            string split1;
            string[] split;
            // Tokens fall between these characters. For example, "Name: a/b" splits into "Name", "
            // a" and "b", and the leading space is removed later with splitCharsTrim.
            char[] splitChars = { ':', '/', '>', '\r', '\n' };
            char[] splitCharsTrim = { ' ', '\r', '\n' };
            int counter1 = 0;   // Used as a counter when going thru splitString items
            int indexFinder;    // Used to find location of a character in given string
            // Counts failed reads only. The read loop stops after 20 of them.
            int breakCounter = 0;
            int progress = 0;
            int counter = 0;
            // numTries only sizes the progress scale: progress = counter / (30 × 2) × 100,
            // truncated. So counter 1 gives 1.67, shown as 1, and counter 22 gives 36.
            int numTries = 30;
            // Stays true until a reply token holding the branch's marker word is seen.
            bool scanning = true;

            // Opening here runs on the worker thread. An open failure propagates out of DoWork and
            // reaches the completion handler as e.Error.
            if (serialPort1.IsOpen != true)
                serialPort1.Open();

            if (PressureCalibrationMessage.Contains("PO"))
            {
                communication = PressureCalibrationMessage;
                // WriteLine appends the port's NewLine after the message. The same text is copied
                // to the capture log and flushed, so the log keeps pace with the exchange.
                serialPort1.WriteLine(communication);
                captureStreamWriter.WriteLine(communication);
                captureStreamWriter.Flush();
                Thread.Sleep(SleepTime);
                progress = (int)((((float)counter) / (((float)numTries) * 2)) * 100);
                worker.ReportProgress(progress);
                counter++;

                progress = (int)((((float)counter) / (((float)numTries) * 2)) * 100);
                worker.ReportProgress(progress);
                counter++;

                // Gives split a value before the loop, so the parse below always has an array to
                // scan. If no read succeeds, it scans the tokens of the command itself.
                split = communication.Split(splitChars);
                // Keeps reading while bytes are waiting or the marker is still unseen, and gives
                // up after 20 failed reads. A successful pass without the marker does not count
                // toward the 20, so leaving the loop without the marker depends on Read throwing,
                // for example when the port's ReadTimeout expires.
                while (((serialPort1.BytesToRead > 0) || (scanning == true)) && (breakCounter < 20))
                {
                    try
                    {
                        // The count returned by Read is ignored and the whole array becomes the
                        // string. Zeroing first keeps chars from a longer earlier read from being
                        // parsed a second time.
                        Array.Clear(readArray, 0, chunkSize * 5);
                        serialPort1.Read(readArray, 0, chunkSize * 5);
                        split1 = new String(readArray);
                        captureStreamWriter.Write(readArray);
                        captureStreamWriter.Flush();
                        // split is replaced on every pass, so the parse after the loop sees only
                        // the tokens of the last successful read.
                        split = split1.Split(splitChars);
                        for (counter1 = 0; counter1 < split.Length; counter1++)
                        {
                            // Any token containing "Off" stops scanning, including the "Pl Off"
                            // label parsed below.
                            if (split[counter1].Contains("Off"))
                            {
                                // Setting counter1 to the length ends the for loop at the first
                                // match.
                                counter1 = split.Length;
                                scanning = false;
                            }
                        }
                        Thread.Sleep(SleepTime * 10);
                    }
                    catch (Exception ex)
                    {
                        // A failed read is logged, counted toward the 20-try limit and still
                        // advances the progress bar. This means a silent device keeps the bar
                        // moving while the loop runs out.
                        Logger.Log.Error(ex);
                        breakCounter++;
                        Thread.Sleep(SleepTime * 10);
                        progress = (int)((((float)counter) / (((float)numTries) * 2)) * 100);
                        worker.ReportProgress(progress);
                        counter++;
                    }
                }

                counter1 = 0;
                // The bound split.Length - 2 keeps counter1 + 2 inside the array, because the two
                // tokens after the label are read.
                while (counter1 < split.Length - 2)
                {
                    if (split[counter1].Contains("Pl Off"))
                    {
                        // Example: tokens "Pl Off", " 123 mb", " 456" trim to "123 mb" and "456".
                        // The first is cut at its first space to "123", giving Pressure1Offset
                        // "123" and Pressure2Offset "456". indexFinder > 0 keeps the whole token
                        // when it has no space, since IndexOf then returns -1.
                        split[counter1 + 1] = split[counter1 + 1].Trim(splitCharsTrim);
                        split[counter1 + 2] = split[counter1 + 2].Trim(splitCharsTrim);
                        indexFinder = split[counter1 + 1].IndexOf(' ');
                        if (indexFinder > 0)
                            split[counter1 + 1] = split[counter1 + 1].Substring(0, indexFinder);
                        Pressure1Offset = split[counter1 + 1];
                        Pressure2Offset = split[counter1 + 2];
                        // Jumping to the length stops the search at the first "Pl Off" label.
                        counter1 = split.Length;
                    }
                    else
                        counter1++;
                }
            }
            else if (PressureCalibrationMessage.Contains("PS1"))
            {
                // Same send, progress and read loop as the "PO" branch. Here the scan waits for a
                // token containing "Using", and the parse picks scale factors instead of offsets.
                communication = PressureCalibrationMessage;
                serialPort1.WriteLine(communication);
                captureStreamWriter.WriteLine(communication);
                captureStreamWriter.Flush();
                Thread.Sleep(SleepTime);
                progress = (int)((((float)counter) / (((float)numTries) * 2)) * 100);
                worker.ReportProgress(progress);
                counter++;

                progress = (int)((((float)counter) / (((float)numTries) * 2)) * 100);
                worker.ReportProgress(progress);
                counter++;

                split = communication.Split(splitChars);
                scanning = true;
                while (((serialPort1.BytesToRead > 0) || (scanning == true)) && (breakCounter < 20))
                {
                    try
                    {
                        Array.Clear(readArray, 0, chunkSize * 5);
                        serialPort1.Read(readArray, 0, chunkSize * 5);
                        split1 = new String(readArray);
                        captureStreamWriter.Write(readArray);
                        captureStreamWriter.Flush();
                        split = split1.Split(splitChars);
                        for (counter1 = 0; counter1 < split.Length; counter1++)
                        {
                            // Sys set command returns: Using New Settings
                            if (split[counter1].Contains("Using"))
                            {
                                counter1 = split.Length;
                                scanning = false;
                            }
                            Thread.Sleep(SleepTime * 10);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        breakCounter++;
                        Thread.Sleep(SleepTime * 10);
                        progress = (int)((((float)counter) / (((float)numTries) * 2)) * 100);
                        worker.ReportProgress(progress);
                        counter++;
                    }
                }

                counter1 = 0;
                while (counter1 < split.Length - 2)
                {
                    // The label searched is "Scale1". The token after it is cut at its first
                    // comma, and the one after that is kept whole after trimming. For tokens
                    // "Scale1", " 1.02, x", "0.98" the result is Pressure1Scaling "1.02" and
                    // Pressure2Scaling "0.98".
                    if (split[counter1].Contains("Scale1"))
                    {
                        split[counter1 + 1] = split[counter1 + 1].Trim(splitCharsTrim);
                        split[counter1 + 2] = split[counter1 + 2].Trim(splitCharsTrim);
                        indexFinder = split[counter1 + 1].IndexOf(',');
                        if (indexFinder > 0)
                            split[counter1 + 1] = split[counter1 + 1].Substring(0, indexFinder);
                        Pressure1Scaling = split[counter1 + 1];
                        Pressure2Scaling = split[counter1 + 2];
                        counter1 = split.Length;
                    }
                    else
                        counter1++;
                }
            }
            else if (PressureCalibrationMessage.Contains("PS2"))
            {
                // Matches the PS1 branch apart from an extra SleepTime wait before the second
                // progress report. It also searches for "Scale1" and writes the same two
                // Pressure*Scaling fields.
                communication = PressureCalibrationMessage;
                serialPort1.WriteLine(communication);
                captureStreamWriter.WriteLine(communication);
                captureStreamWriter.Flush();
                Thread.Sleep(SleepTime);
                progress = (int)((((float)counter) / (((float)numTries) * 2)) * 100);
                worker.ReportProgress(progress);
                counter++;

                Thread.Sleep(SleepTime);
                progress = (int)((((float)counter) / (((float)numTries) * 2)) * 100);
                worker.ReportProgress(progress);
                counter++;

                split = communication.Split(splitChars);
                scanning = true;
                while (((serialPort1.BytesToRead > 0) || (scanning == true)) && (breakCounter < 20))
                {
                    try
                    {
                        Array.Clear(readArray, 0, chunkSize * 5);
                        serialPort1.Read(readArray, 0, chunkSize * 5);
                        split1 = new String(readArray);
                        captureStreamWriter.Write(readArray);
                        captureStreamWriter.Flush();
                        split = split1.Split(splitChars);
                        for (counter1 = 0; counter1 < split.Length; counter1++)
                        {
                            // Sys set command returns: Using New Settings
                            if (split[counter1].Contains("Using"))
                            {
                                counter1 = split.Length;
                                scanning = false;
                            }
                            Thread.Sleep(SleepTime * 10);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        breakCounter++;
                        Thread.Sleep(SleepTime * 10);
                        progress = (int)((((float)counter) / (((float)numTries) * 2)) * 100);
                        worker.ReportProgress(progress);
                        counter++;
                    }
                }

                counter1 = 0;
                while (counter1 < split.Length - 2)
                {
                    if (split[counter1].Contains("Scale1"))
                    {
                        split[counter1 + 1] = split[counter1 + 1].Trim(splitCharsTrim);
                        split[counter1 + 2] = split[counter1 + 2].Trim(splitCharsTrim);
                        indexFinder = split[counter1 + 1].IndexOf(',');
                        if (indexFinder > 0)
                            split[counter1 + 1] = split[counter1 + 1].Substring(0, indexFinder);
                        Pressure1Scaling = split[counter1 + 1];
                        Pressure2Scaling = split[counter1 + 2];
                        counter1 = split.Length;
                    }
                    else
                        counter1++;
                }
            }
            // Reported on every path that finishes normally, so the bar ends full even when no
            // branch matched or no label was found.
            progress = 100;
            worker.ReportProgress(progress);
        }

        /// <summary>
        /// On success it reports which calibration ran, restores the terminal tab and restarts
        /// WaitTimer. It then calls SyncInternalDataStructure(false) once the worker has finished
        /// storing the pressure fields.
        /// </summary>
        void PressureCalibrator_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {

            }
            else
            {
                string communication;
                char[] splitCharsTrim = { ' ', '\r', '\n' };
                // The message is trimmed of spaces, CR and LF for display, so "PS1\r\n" shows as
                // "Pressure Calibration PS1 Complete.".
                communication = PressureCalibrationMessage.Trim(splitCharsTrim);
                string s = String.Format("Pressure Calibration {0} Complete.", communication);
                StatusLabel1.Text = s;
                CommandBeingSent = false;

                ProgressBar1.Visible = false;

                if (!tabControl1.TabPages.Contains(tabTerminal))
                {
                    tabControl1.TabPages.Add(tabTerminal);
                }

                WaitTimer.Enabled = true;

                // Sync data struct to filled text boxes
                SyncInternalDataStructure(false);
            }
        }

        /// <summary>
        /// Each report shows the same fixed status text, and only the bar value changes.
        /// </summary>
        void PressureCalibrator_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int progress = e.ProgressPercentage;
            ProgressBar1.Value = progress;
            string s = String.Format("Calibrating Pressure. Please Wait.");
            StatusLabel1.Text = s;
        }

        /// <summary>
        /// Offset-only form of the "PO" branch of PressureCalibrator_DoWork. It always sends
        /// "PO\r\n" whatever PressureCalibrationMessage holds, and fills Pressure1Offset and
        /// Pressure2Offset with the same read loop and parse.
        /// </summary>
        public void PressureCalibratorLight_DoWork(object sender, DoWorkEventArgs e)
        {

            BackgroundWorker worker = sender as BackgroundWorker;
            string communication;
            int chunkSize = 256;
            char[] readArray = new char[chunkSize * 5];    //1280
            string split1;
            string[] split;
            char[] splitChars = { ':', '/', '>', '\r', '\n' };
            char[] splitCharsTrim = { ' ', '\r', '\n' };
            int counter1 = 0;   // Used as a counter when going thru splitString items
            int indexFinder;    // Used to find location of a character in given string
            int breakCounter = 0;
            int progress = 0;
            int counter = 0;
            int numTries = 30;
            bool scanning = true;

            if (serialPort1.IsOpen != true)
                serialPort1.Open();

            communication = "PO\r\n";

            // WriteLine adds the port's NewLine after the CR LF already in the string.
            serialPort1.WriteLine(communication);
            captureStreamWriter.WriteLine(communication);
            captureStreamWriter.Flush();
            Thread.Sleep(SleepTime);
            progress = (int)((((float)counter) / (((float)numTries) * 2)) * 100);
            worker.ReportProgress(progress);
            counter++;

            progress = (int)((((float)counter) / (((float)numTries) * 2)) * 100);
            worker.ReportProgress(progress);
            counter++;

            split = communication.Split(splitChars);
            // Same exit rule as the full calibrator: leave once "Off" is seen and nothing is
            // waiting, or after 20 failed reads.
            while (((serialPort1.BytesToRead > 0) || (scanning == true)) && (breakCounter < 20))
            {
                try
                {
                    Array.Clear(readArray, 0, chunkSize * 5);
                    serialPort1.Read(readArray, 0, chunkSize * 5);
                    split1 = new String(readArray);
                    captureStreamWriter.Write(readArray);
                    captureStreamWriter.Flush();
                    split = split1.Split(splitChars);
                    for (counter1 = 0; counter1 < split.Length; counter1++)
                    {
                        if (split[counter1].Contains("Off"))
                        {
                            counter1 = split.Length;
                            scanning = false;
                        }
                    }
                    Thread.Sleep(SleepTime * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    breakCounter++;
                    Thread.Sleep(SleepTime * 10);
                    progress = (int)((((float)counter) / (((float)numTries) * 2)) * 100);
                    worker.ReportProgress(progress);
                    counter++;
                }
            }

            counter1 = 0;
            // Parse as in the calibrator: find the "Pl Off" label, cut the first value at its
            // first space and keep the second whole.
            while (counter1 < split.Length - 2)
            {
                if (split[counter1].Contains("Pl Off"))
                {
                    split[counter1 + 1] = split[counter1 + 1].Trim(splitCharsTrim);
                    split[counter1 + 2] = split[counter1 + 2].Trim(splitCharsTrim);
                    indexFinder = split[counter1 + 1].IndexOf(' ');
                    if (indexFinder > 0)
                        split[counter1 + 1] = split[counter1 + 1].Substring(0, indexFinder);
                    Pressure1Offset = split[counter1 + 1];
                    Pressure2Offset = split[counter1 + 2];
                    counter1 = split.Length;
                }
                else
                    counter1++;
            }
        progress = 100;
        worker.ReportProgress(progress);

        }

        /// <summary>
        /// Apart from its fixed status text, this follows the full calibrator's handler: on success
        /// it clears the flag, restores the terminal tab, restarts WaitTimer and syncs the data
        /// structure.
        /// </summary>
        void PressureCalibratorLight_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {

            }
            else
            {
                string s = String.Format("Pressures Zeroed. Complete.");
                StatusLabel1.Text = s;
                CommandBeingSent = false;

                ProgressBar1.Visible = false;

                if (!tabControl1.TabPages.Contains(tabTerminal))
                {
                    tabControl1.TabPages.Add(tabTerminal);
                }

                WaitTimer.Enabled = true;

                // Sync data struct to filled text boxes
                SyncInternalDataStructure(false);
            }
        }

        void PressureCalibratorLight_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int progress = e.ProgressPercentage;
            ProgressBar1.Value = progress;
            string s = String.Format("Zeroing Pressures. Please Wait.");
            StatusLabel1.Text = s;
        }

        /// <summary>
        /// Erases the device log and confirms it by re-reading the record count, repeating the
        /// whole sequence up to 10 times. Each attempt sends "*", waits SleepTime × 15 and discards
        /// pending input. It then sends "LE" and "y", reading and dropping each reply, and finally
        /// sends "L?" and looks for a "Records Used" count below 10. A read failure shows a message
        /// box from the worker thread and returns with e.Result unset, which the completion handler
        /// treats as not erased.
        /// </summary>
        public void LogEraser_DoWork(object sender, DoWorkEventArgs e)
        {

            BackgroundWorker worker = sender as BackgroundWorker;
            string communication;
            int chunkSize = 256;
            char[] readArray = new char[chunkSize * 5];    //1280
            string split1;
            string[] split;
            char[] splitChars = { ':', '/', '>', '\r', '\n' };
            char[] splitCharsTrim = { ' ', '\r', '\n' };
            int counter1 = 0;   // Used as a counter when going thru splitString items
            int breakCounter = 0;
            int progress = 0;
            bool working = false;

            if (serialPort1.IsOpen != true)
                serialPort1.Open();

            // working turns true only on a count under 10. A higher count, a missing label or a
            // reply with no count token leads to another attempt.
            while (((working != true) && (breakCounter < 10)))
            {
                    communication = String.Format("*\r\n");
                    serialPort1.WriteLine(communication);
                    captureStreamWriter.WriteLine(communication);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime * 15);

                    // Get any responses and clear serial buffer
                    try
                    {
                        // DiscardInBuffer throws if the port is not open; that is the failure this
                        // catch reports.
                        Array.Clear(readArray, 0, chunkSize * 5);
                        serialPort1.DiscardInBuffer();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        System.Windows.Forms.MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");
                        return;
                    }

                    communication = String.Format("LE\r\n");
                    serialPort1.WriteLine(communication);
                    captureStreamWriter.WriteLine(communication);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime * 2);

                    // Get any responses and clear serial buffer
                    try
                    {
                        Array.Clear(readArray, 0, chunkSize * 5);
                        // This reply is read only to empty the input, and its content is not
                        // checked.
                        serialPort1.Read(readArray, 0, chunkSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        System.Windows.Forms.MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    communication = String.Format("y\r\n");
                    serialPort1.WriteLine(communication);
                    captureStreamWriter.WriteLine(communication);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime * 2);

                    // Get any responses and clear serial buffer
                    try
                    {
                        Array.Clear(readArray, 0, chunkSize * 5);
                        serialPort1.Read(readArray, 0, chunkSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        System.Windows.Forms.MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    Thread.Sleep(SleepTime * 10);
                    communication = String.Format("L?\r\n");
                    serialPort1.WriteLine(communication);
                    captureStreamWriter.WriteLine(communication);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    Thread.Sleep(SleepTime);

                    // Get any responses to see if it worked
                    try
                    {
                        Array.Clear(readArray, 0, chunkSize * 5);
                        serialPort1.Read(readArray, 0, chunkSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        System.Windows.Forms.MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }
                    split1 = new String(readArray);
                    captureStreamWriter.Write(readArray);
                    captureStreamWriter.Flush();
                    split = split1.Split(splitChars);
                    counter1 = 0;
                    // The bound split.Length - 1 keeps counter1 + 1 in range for the count token.
                    while (counter1 < split.Length - 1)
                    {
                        if (split[counter1].Contains("Records Used"))
                        {
                            split[counter1 + 1] = split[counter1 + 1].Trim(splitCharsTrim);
                            // Only the part of the count before its first space is kept, so
                            // "12" stays "12" and fails the check. An empty or non-numeric
                            // token makes ToInt32 throw, which ends the worker with e.Error set.
                            split[counter1 + 1] = split[counter1 + 1].Split(' ')[0];
                            // Example: tokens "Records Used", " 3 of 500" become "3 of 500" after
                            // trimming and "3" after the space split. Since 3 < 10, the erase
                            // counts as done and LogRecordsUsed becomes "3".
                            if (System.Convert.ToInt32(split[counter1 + 1]) < 10)
                            {
                                working = true;
                                LogRecordsUsed = split[counter1 + 1];
                                counter1 = split.Length;
                            }
                            else
                            {
                                // A count of 10 or more keeps scanning later tokens for another
                                // "Records Used" label.
                                counter1++;
                            }
                        }
                        else
                        {
                            counter1++;
                        }
                    }
                    // Counts every attempt, including the one that succeeds.
                    breakCounter++;
            }
            // This box appears from the worker thread, before the completion handler runs.
            if (breakCounter >= 10)
            {
                System.Windows.Forms.MessageBox.Show("Device communication error.  Please try again.", "Error!");
            }
            // The boxed bool lets the completion handler tell this path from the early returns,
            // which leave Result null.
            e.Result = working;
            progress = 100;
            worker.ReportProgress(progress);
            return;
        }

        void LogEraser_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {

            }
            else
            {
                // The type check turns a null Result from an early return into the not-erased
                // branch instead of an invalid cast.
                if (e.Result is bool && (bool)e.Result)
                {
                    string s = String.Format("Device Log has been erased.");
                    StatusLabel1.Text = s;
                    // LogRecordsUsed was written by the worker and is read here on the UI thread
                    // after the worker has finished.
                    LogRecordsUsedBox.Text = LogRecordsUsed;
                }
                else
                {
                    StatusLabel1.Text = "Device Log was not erased.";
                }
                CommandBeingSent = false;
                WaitTimer.Enabled = true;
                ProgressBar1.Visible = false;
            }
        }

        /// <summary>
        /// Each report shows the same fixed status text, and only the bar value changes.
        /// </summary>
        void LogEraser_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int progress = e.ProgressPercentage;
            ProgressBar1.Value = progress;
            string s = String.Format("Erasing the Log. Please Wait.");
            StatusLabel1.Text = s;
        }

        /// <summary>
        /// Starts device transmission by sending "#D" and reading the reply straight away. It makes
        /// up to 10 attempts, until a reply token contains "Sending", "sending", "#D" or "SURVEY".
        /// A read failure is logged and rethrown, so it reaches the completion handler as e.Error.
        /// No result is passed back: the success branch there runs whenever this method returns
        /// without throwing.
        /// </summary>
        public void StartTransmission_DoWork(object sender, DoWorkEventArgs e)
        {

            BackgroundWorker worker = sender as BackgroundWorker;
            string communication;
            int chunkSize = 256;
            char[] readArray = new char[chunkSize * 5];    //1280
            string split1;
            string[] split;
            char[] splitChars = { ':', '/', '>', '\r', '\n' };
            int counter1 = 0;   // Used as a counter when going thru splitString items
            int breakCounter = 0;
            int progressCounter = 0;
            int numTries = 30;
            int progress = 0;
            bool working = false;

            if (serialPort1.IsOpen != true)
                serialPort1.Open();

            while (((working != true) && (breakCounter < 10)))
            {
                communication = String.Format("#D\r\n");
                serialPort1.WriteLine(communication);
                captureStreamWriter.WriteLine(communication);
                captureStreamWriter.Flush();
                // progressCounter rises before the report, so the first attempt shows 1/60 × 100 =
                // 1.67, truncated to 1, and the tenth shows 16.
                progressCounter++;
                progress = (int)((((float)progressCounter) / (((float)numTries) * 2)) * 100);
                worker.ReportProgress(progress);

                // Get any responses and clear serial buffer
                try
                {
                    Array.Clear(readArray, 0, chunkSize * 5);
                    // No pause comes before this read; the SleepTime × 5 wait follows it.
                    serialPort1.Read(readArray, 0, chunkSize * 5);
                }
                catch (Exception ex)
                {
                    // A failed read is logged and ends the worker with e.Error set.
                    Logger.Log.Error(ex);
                    throw;
                }
                split1 = new String(readArray);
                captureStreamWriter.Write(readArray);
                captureStreamWriter.Flush();
                split = split1.Split(splitChars);
                Thread.Sleep(SleepTime * 5);

                counter1 = 0;
                while (counter1 < split.Length - 1)
                {
                    // Normal command returns: Sending Data...
                    // When there is no data to send: SURVEY complete!
                    if (split[counter1].Contains("Sending") || split[counter1].Contains("sending") || split[counter1].Contains("#D") || split[counter1].Contains("SURVEY"))
                    {
                        // A token holding "#D" also counts, so a reply that repeats the command
                        // text is enough to end the loop.
                        working = true;
                        counter1 = split.Length;
                    }
                    else
                    {
                        counter1++;
                    }
                }

                breakCounter++;
            }
            if (breakCounter >= 10)
            {
                System.Windows.Forms.MessageBox.Show("Device communication error.  Please try again.", "Error!");
            }
            progress = 100;
            worker.ReportProgress(progress);
            return;
        }

        /// <summary>
        /// The error branch here does the same clean-up as success, which matters because failed
        /// reads reach this handler as e.Error. It clears CommandBeingSent, restarts WaitTimer,
        /// restores the terminal tab and hides the bar. On success it also triggers the time-sync
        /// menu handler before hiding the bar.
        /// </summary>
        void StartTransmission_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                CommandBeingSent = false;
                WaitTimer.Enabled = true;
                if (!tabControl1.TabPages.Contains(tabTerminal))
                {
                    tabControl1.TabPages.Add(tabTerminal);
                }
                ProgressBar1.Visible = false;
            }
            else if (e.Cancelled)
            {

            }
            else
            {
                string s = String.Format("Device Transmission has started.");
                StatusLabel1.Text = s;
                CommandBeingSent = false;
                WaitTimer.Enabled = true;

                if (!tabControl1.TabPages.Contains(tabTerminal))
                {
                    tabControl1.TabPages.Add(tabTerminal);
                }

                // Sync the device time as transmission starts
                syncTimeToolStripMenuItem_Click(this, e);

                ProgressBar1.Visible = false;
            }
        }

        /// <summary>
        /// Each report shows the same fixed status text, and only the bar value changes.
        /// </summary>
        void StartTransmission_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int progress = e.ProgressPercentage;
            ProgressBar1.Value = progress;
            string s = String.Format("Starting Transmissions. Please Wait.");
            StatusLabel1.Text = s;
        }

        /// <summary>
        /// Starts the device timers by sending "WG", waiting SleepTime × 10 twice and then reading
        /// once. It makes up to 10 attempts, until a token contains "Starting" or "while sending".
        /// With numChecks 30 and two steps per attempt, the bar reads 2/60 → 3 after the first
        /// attempt and 20/60 → 33 after ten. A read failure shows a message box from the worker
        /// thread and returns early, skipping the final 100 report.
        /// </summary>
        public void StartTimers_DoWork(object sender, DoWorkEventArgs e)
        {

            BackgroundWorker worker = sender as BackgroundWorker;
            string communication;
            int chunkSize = 256;
            char[] readArray = new char[chunkSize * 5];    //1280
            string split1;
            string[] split;
            char[] splitChars = { ':', '/', '>', '\r', '\n' };
            int counter1 = 0;   // Used as a counter when going thru splitString items
            int breakCounter = 0;
            int progressCounter = 0;
            int numChecks = 30;
            int progress = 0;
            bool working = false;

            if (serialPort1.IsOpen != true)
                serialPort1.Open();
            while (((working != true) && (breakCounter < 10)))
            {
                communication = String.Format("WG\r\n");
                serialPort1.WriteLine(communication);
                captureStreamWriter.WriteLine(communication);
                captureStreamWriter.Flush();
                Thread.Sleep(SleepTime * 10);

                progressCounter++;
                progress = (int)((((float)progressCounter) / (((float)numChecks) * 2)) * 100);
                worker.ReportProgress(progress);

                Thread.Sleep(SleepTime * 10);
                progressCounter++;
                progress = (int)((((float)progressCounter) / (((float)numChecks) * 2)) * 100);
                worker.ReportProgress(progress);

                // Read responses and clear buffer
                try
                {
                    Array.Clear(readArray, 0, chunkSize * 5);
                    serialPort1.Read(readArray, 0, chunkSize * 5);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    System.Windows.Forms.MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");
                    return;
                }

                split1 = new String(readArray);
                captureStreamWriter.Write(readArray);
                captureStreamWriter.Flush();
                split = split1.Split(splitChars);

                counter1 = 0;
                while (counter1 < split.Length - 1)
                {
                    if (split[counter1].Contains("Starting") || split[counter1].Contains("while sending"))
                    {
                        working = true;
                        counter1 = split.Length;
                    }
                    else
                    {
                        counter1++;
                    }
                }

                breakCounter++;
            }
            if (breakCounter >= 10)
            {
                System.Windows.Forms.MessageBox.Show("Device communication error.  Please try again.", "Error!");
            }

            progress = 100;
            worker.ReportProgress(progress);
            return;
        }

        /// <summary>
        /// DoWork passes back no result, so this success text also follows a run where all attempts
        /// missed the marker or a read failure returned early.
        /// </summary>
        void StartTimers_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {
            }
            else
            {
                string s = String.Format("Device Timers Started. If you reset the device, collect all configuration, or write all configuration, timers will stop.");
                StatusLabel1.Text = s;
                CommandBeingSent = false;
                WaitTimer.Enabled = true;

                if (!tabControl1.TabPages.Contains(tabTerminal))
                {
                    tabControl1.TabPages.Add(tabTerminal);
                }

                ProgressBar1.Visible = false;
            }
        }

        /// <summary>
        /// Each report shows the same fixed status text, and only the bar value changes.
        /// </summary>
        void StartTimers_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int progress = e.ProgressPercentage;
            ProgressBar1.Value = progress;
            string s = String.Format("Starting Timers. Please Wait.");
            StatusLabel1.Text = s;
        }

        /// <summary>
        /// Stops the device timers with "WX", using the same loop as StartTimers_DoWork but with
        /// the marker "Stopping" and a single SleepTime × 10 wait before reading. numChecks 20
        /// makes each step worth 2.5, so the bar reads 5 after one attempt and 50 after ten before
        /// the final 100.
        /// </summary>
        public void StopTimers_DoWork(object sender, DoWorkEventArgs e)
        {

            BackgroundWorker worker = sender as BackgroundWorker;
            string communication;
            int chunkSize = 256;
            char[] readArray = new char[chunkSize * 5];    //1280
            string split1;
            string[] split;
            char[] splitChars = { ':', '/', '>', '\r', '\n' };
            int counter1 = 0;   // Used as a counter when going thru splitString items
            int breakCounter = 0;
            int progressCounter = 0;
            int numChecks = 20;
            int progress = 0;
            bool working = false;

            if (serialPort1.IsOpen != true)
                serialPort1.Open();
            while (((working != true) && (breakCounter < 10)))
            {
                communication = String.Format("WX\r\n");
                serialPort1.WriteLine(communication);
                captureStreamWriter.WriteLine(communication);
                captureStreamWriter.Flush();
                Thread.Sleep(SleepTime * 10);

                progressCounter++;
                progress = (int)((((float)progressCounter) / (((float)numChecks) * 2)) * 100);
                worker.ReportProgress(progress);

                progressCounter++;
                progress = (int)((((float)progressCounter) / (((float)numChecks) * 2)) * 100);
                worker.ReportProgress(progress);

                // Get any responses and clear serial buffer
                try
                {
                    Array.Clear(readArray, 0, chunkSize * 5);
                    serialPort1.Read(readArray, 0, chunkSize * 5);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    System.Windows.Forms.MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");
                    return;
                }
                split1 = new String(readArray);
                captureStreamWriter.Write(readArray);
                captureStreamWriter.Flush();
                split = split1.Split(splitChars);

                counter1 = 0;
                while (counter1 < split.Length - 1)
                {
                    if (split[counter1].Contains("Stopping"))
                    {
                        working = true;
                        counter1 = split.Length;
                    }
                    else
                    {
                        counter1++;
                    }
                }

                breakCounter++;
            }
            if (breakCounter >= 10)
            {
                System.Windows.Forms.MessageBox.Show("Device communication error.  Please try again.", "Error!");
            }

            progress = 100;
            worker.ReportProgress(progress);
            return;
        }

        /// <summary>
        /// As with starting the timers, no result comes back from DoWork. The success text
        /// therefore follows any run that returned normally.
        /// </summary>
        void StopTimers_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {

            }
            else
            {
                string s = String.Format("Timers have been stopped.");
                StatusLabel1.Text = s;
                CommandBeingSent = false;
                WaitTimer.Enabled = true;
                ProgressBar1.Visible = false;
            }
        }

        /// <summary>
        /// Each report shows the same fixed status text, and only the bar value changes.
        /// </summary>
        void StopTimers_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int progress = e.ProgressPercentage;
            ProgressBar1.Value = progress;
            string s = String.Format("Stopping Timers. Please Wait.");
            StatusLabel1.Text = s;
        }

        /// <summary>
        /// Resets the device configuration, with up to 6 attempts until a reply token contains
        /// "Reset". The command depends on Mode and CompleteReset: ShortHopStandard and ShortHop485
        /// get "CONFIG" or "CONFIG FULL", and any other mode gets the same text with a "* " prefix.
        /// Each attempt waits SleepTime × 10 three times before its single read.
        /// </summary>
        public void ResetToDefaults_DoWork(object sender, DoWorkEventArgs e)
        {

            BackgroundWorker worker = sender as BackgroundWorker;
            string communication;
            int chunkSize = 256;
            char[] readArray = new char[chunkSize * 5];    //1280
            string split1;
            string[] split;
            char[] splitChars = { ':', '/', '>', '\r', '\n', };
            int counter1 = 0;   // Used as a counter when going thru splitString items
            int breakCounter = 0;
            int progressCounter = 0;
            int numTries = 30;
            int progress = 0;
            bool working = false;

            if (serialPort1.IsOpen != true)
                serialPort1.Open();
            while (((working != true) && (breakCounter < 6)))
            {
                if (Mode == ComMode.ShortHopStandard || Mode == ComMode.ShortHop485) //SHH
                {
                    if(CompleteReset)
                        communication = String.Format("CONFIG FULL\r\n");
                    else
                        communication = String.Format("CONFIG\r\n");
                }
                else //SYS 485
                {
                    if (CompleteReset)
                        communication = String.Format("* CONFIG FULL\r\n");
                    else
                        communication = String.Format("* CONFIG\r\n");
                }
                serialPort1.WriteLine(communication);
                captureStreamWriter.WriteLine(communication);
                captureStreamWriter.Flush();
                Thread.Sleep(SleepTime * 10);

                progressCounter++;
                // Two steps per attempt on a 60-step scale, so one attempt shows 3 and six
                // attempts show 20 before the final 100.
                progress = (int)((((float)progressCounter) / (((float)numTries) * 2)) * 100);
                worker.ReportProgress(progress);
                Thread.Sleep(SleepTime * 10);
                progressCounter++;
                progress = (int)((((float)progressCounter) / (((float)numTries) * 2)) * 100);
                worker.ReportProgress(progress);

                // Clear the read buffer
                try
                {
                    Array.Clear(readArray, 0, chunkSize * 5);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    System.Windows.Forms.MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");
                    return;
                }
                Thread.Sleep(SleepTime * 10);
                try
                {
                    Array.Clear(readArray, 0, chunkSize * 5);
                    serialPort1.Read(readArray, 0, chunkSize * 5);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex); 
                    System.Windows.Forms.MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                split1 = new String(readArray);
                captureStreamWriter.Write(readArray);
                captureStreamWriter.Flush();
                split = split1.Split(splitChars);

                counter1 = 0;
                while (counter1 < split.Length - 1)
                {
                    if (split[counter1].Contains("Reset"))
                    {
                        working = true;
                        counter1 = split.Length;
                    }
                    else
                    {
                        counter1++;
                    }
                }

                breakCounter++;
            }
            // The limit here is 6 attempts, matching the loop condition above, rather than the 10
            // used by the other jobs.
            if (breakCounter >= 6)
            {
                System.Windows.Forms.MessageBox.Show("Device communication error.  Please try again.", "Error!");
            }
            else
            {
                working = false;
                breakCounter = 0;
            }

            progress = 100;
            worker.ReportProgress(progress);
            return;
        }

        /// <summary>
        /// On success it clears the flag, restarts WaitTimer and hides the bar. Only then does it
        /// call loadConfigToolStripMenuItem1_Click with the worker's sender and event args to
        /// reload the configuration.
        /// </summary>
        void ResetToDefaults_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {

            }
            else
            {
                string s = String.Format("Device has Been Reset to factory default config.");
                StatusLabel1.Text = s;
                CommandBeingSent = false;
                WaitTimer.Enabled = true;
                ProgressBar1.Visible = false;
                loadConfigToolStripMenuItem1_Click(sender, e);
            }
        }

        /// <summary>
        /// Each report shows the same fixed status text, and only the bar value changes.
        /// </summary>
        void ResetToDefaults_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int progress = e.ProgressPercentage;
            ProgressBar1.Value = progress;
            string s = String.Format("Resetting to factory Defaults. Please wait.");
            StatusLabel1.Text = s;
        }

    }
}
