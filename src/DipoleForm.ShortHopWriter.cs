/*
 * Sends a fixed sequence of text commands over serialPort1 to set the stored configuration values
 * in SHSettings on the connected device, as the DoWork handler of a BackgroundWorker. Each setting
 * goes through the same cycle: write the command, copy it to captureStreamWriter, sleep, report
 * progress, read the reply, log it raw, split it and look for an expected or an error phrase. A
 * loop retries each setting up to six times. A recognised error phrase shows a message box and
 * ends only that setting. Later commands depend on two form controls and SHSettings.Type, and the
 * log delay is sent last.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;

using DevExpress.XtraEditors;



namespace MelriTec
{
    public partial class DipoleForm : System.Windows.Forms.Form
    {
        #region Short Hop Writer
        //-----------------------------------------------------------------------------------------------------
        public void ShortHopWriter_DoWork(object sender, DoWorkEventArgs e)
        {
            // The cast yields null if the sender is not a BackgroundWorker. ReportProgress also
            // throws InvalidOperationException unless WorkerReportsProgress is set. Either failure
            // surfaces at the first progress report and lands in the outer catch, so the caller
            // must start this through a worker configured to report progress.
            BackgroundWorker worker = sender as BackgroundWorker;
            // Only used as a scale: every percent below divides changedValue by totalIterations *
            // 2.0, which is 600. So each step of changedValue is worth one sixth of a percent
            // before truncation.
            int totalIterations = 300;
            // Running progress count shared by every stage. It rises by 2 on each attempt and
            // falls back by 1 on each retry, so it is never reset between stages.
            int changedValue = 0;
            int percent;
            string thestrA;
            string compareString;
            string[] splitArray;
            // Reply separators: colon, slash, the prompt character and line breaks. With these, a
            // reply such as "Label: value" becomes the pieces "Label" and " value", and a time
            // such as 12:30:00 falls apart into three pieces.
            char[] newLineSplitChar = { ':', '/', '>', '\r', '\n' };
            // Same separators plus '='. It is used only by the stages whose replies read like
            // "name = hh:mm:ss", so the value lands in the piece right after the label.
            char[] dateStringSplitChar = { ':', '/', '>', '\r', '\n', '=' };
            // Characters stripped from both ends of the hour piece before it is padded and
            // compared in the quiet time, terminal time and startup delay stages.
            char[] removeSpaceChar = { ' ', '\r', '\n' };
            // The read buffer holds five times this count, 1280 chars. That is the upper bound on
            // how much of one reply any stage can inspect; text past it stays in the port's input
            // buffer.
            int serialBufferRead = 256;
            char[] serialBuffer = new char[serialBufferRead * 5];
            // Shared by every stage: checkingDone ends a stage's loop once the expected reply is
            // seen. errorCounter caps attempts at six, and an error reply jumps it to 20. Both
            // must be reset before each new loop, as the code does between stages.
            Boolean checkingDone = false;
            int errorCounter = 0;

            try
            {
                // Open is skipped when the port is already open, since opening an open SerialPort
                // throws InvalidOperationException. Open failures fall to the outer catch.
                if (!serialPort1.IsOpen)
                {
                    serialPort1.Open();
                }

                // Date stage. The loop condition allows at most six attempts (errorCounter 0
                // through 5). It ends early on success, or after an error reply pushes
                // errorCounter past the limit.
                while ((!checkingDone) && (errorCounter < 6))
                {
                    //Write the command to thestrA
                    thestrA = String.Format("*\r\n");
                    // SerialPort.WriteLine appends the port's NewLine after the CR LF already in
                    // the string. The capture log gets the same text through its own WriteLine.
                    serialPort1.WriteLine(thestrA);
                    // The capture log is flushed after every write and read, so its contents up to
                    // the last completed step survive even if a later step throws.
                    captureStreamWriter.WriteLine(thestrA);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    // Drops whatever arrived in response to the "*" line. The read further down
                    // then starts with output produced after the date command. Only the date stage
                    // does this; the other stages read whatever has accumulated since the previous
                    // read.
                    serialPort1.DiscardInBuffer();

                    thestrA = SHSettings.Date.Insert(SHSettings.Date.LastIndexOf('/') + 2, "20");
                    // The date is formatted from SHSettings.Date unchanged. The same string is
                    // sent on every retry, preceded again by the "*" line.
                    thestrA = String.Format("date {0}\r\n", SHSettings.Date);
                    serialPort1.WriteLine(thestrA);
                    captureStreamWriter.WriteLine(thestrA);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    ////////
                    changedValue = changedValue + 1;
                    // Truncating cast: after the first report, changedValue is 1, giving 1 / 600 *
                    // 100 ≈ 0.17, reported as 0. Only at changedValue 6 does the bar reach 1
                    // percent.
                    percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                    // The worker raises ProgressChanged through the synchronization context it was
                    // started on, so handlers for it run there and not on this thread.
                    worker.ReportProgress(percent);
                    ////////
                    Thread.Sleep(SleepTime);
                    ////////
                    changedValue = changedValue + 1;
                    percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                    worker.ReportProgress(percent);
                    ////////
                    //Read the reply
                    try
                    {
                        //Clear the array first
                        Array.Clear(serialBuffer, 0, serialBufferRead * 5);

                        // The buffer is zeroed first so that positions this read does not fill
                        // hold '\0' and not text from an earlier reply. Read returns as soon as
                        // any characters are available, up to 1280, and throws TimeoutException if
                        // none arrive within the port's ReadTimeout; its count is not used.
                        serialPort1.Read(serialBuffer, 0, serialBufferRead * 5);

                        //Print reply to log file
                        captureStreamWriter.Write(serialBuffer);
                        // The whole 1280-char buffer goes to the log, including any trailing '\0'
                        // characters left by a short reply.
                        captureStreamWriter.Flush();
                    }
                    catch (Exception ex)
                    {
                        // A read failure ends the entire method at the return below. No later
                        // setting is sent, progress is not set to 100 and the port is not closed
                        // by this method.
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");

                        captureStreamWriter.Write(ex.Message);
                        return;
                    }

                    // Built from the full buffer, so any unfilled tail of '\0' characters becomes
                    // part of the last piece after the split.
                    compareString = new string(serialBuffer);
                    splitArray = compareString.Split(newLineSplitChar);
                    // The bound Length - 1 leaves out the final piece, which holds any '\0'
                    // padding from the buffer. A phrase that falls only in that piece is not seen.
                    for (int i = 0; i < splitArray.Length - 1; i++)
                    {
                        // Success is a substring match on one piece, so the phrase must not
                        // straddle a separator character. A colon inside it would split it across
                        // two pieces.
                        if (splitArray[i].Contains("Loading Real Time Clock with Date"))
                        {
                            checkingDone = true;
                            // Setting i to Length ends the for loop after this piece, acting as a
                            // break.
                            i = splitArray.Length;
                        }
                        else if (splitArray[i].Contains("Bad Date Format"))
                        {
                            // The counter is set past the limit so the while condition fails after
                            // this pass and no second message box is raised for the same setting.
                            // The following stages still run.
                            checkingDone = false;
                            errorCounter = 20; //we can't have 2 messagebox errors at same time, so throw it past counter
                            MessageBox.Show("Bad Date Format.  Could not write Date to Short Hop Dipole.", "Error");
                            i = splitArray.Length;
                        }
                    }
                    // Counts this attempt. On success the loop exits through checkingDone, so this
                    // value matters only for the next retry.
                    errorCounter = errorCounter + 1;
                    // Undo half of a retry's progress: the first attempt adds 2, and each later
                    // attempt adds 2 then subtracts 1. For example, success on the third try
                    // leaves the stage contributing 2 + 1 + 1 = 4 steps.
                    if (errorCounter > 1)
                    {
                        changedValue = changedValue - 1;
                    }
                }

                // Reset the shared flags so the time stage starts with a fresh six-attempt budget,
                // whatever ended the date stage.
                checkingDone = false;
                errorCounter = 0;

                // Time stage: it sends only the time command, with no "*" line and no input
                // discard, and retries until the clock-loaded-with-time phrase or the bad-format
                // phrase appears.
                while ((!checkingDone) && (errorCounter < 6))
                {
                    //Write the command to thestrA
                    thestrA = String.Format("time {0}\r\n", SHSettings.Time);
                    // The value is taken from SHSettings.Time as stored; its format is whatever
                    // the device accepts, and a rejection shows up as "Bad Time Format".
                    serialPort1.WriteLine(thestrA);
                    captureStreamWriter.WriteLine(thestrA);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    ////////
                    changedValue = changedValue + 1;
                    percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                    worker.ReportProgress(percent);
                    ////////
                    Thread.Sleep(SleepTime);
                    ////////
                    changedValue = changedValue + 1;
                    percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                    worker.ReportProgress(percent);
                    ////////
                    //Read the reply
                    try
                    {
                        //Clear the array first
                        Array.Clear(serialBuffer, 0, serialBufferRead * 5);

                        serialPort1.Read(serialBuffer, 0, serialBufferRead * 5);

                        //Print reply to log file
                        captureStreamWriter.Write(serialBuffer);
                        captureStreamWriter.Flush();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");

                        captureStreamWriter.Write(ex.Message);
                        return;
                    }

                    compareString = new string(serialBuffer);
                    splitArray = compareString.Split(newLineSplitChar);
                    for (int i = 0; i < splitArray.Length - 1; i++)
                    {
                        // The reply is matched on the phrase alone. The echoed time itself is not
                        // compared with SHSettings.Time.
                        if (splitArray[i].Contains("Loading Real Time Clock with Time"))
                        {
                            checkingDone = true;
                            i = splitArray.Length;
                        }
                        else if (splitArray[i].Contains("Bad Time Format"))
                        {
                            checkingDone = false;
                            errorCounter = 20; //we can't have 2 messagebox errors at same time, so throw it past counter
                            MessageBox.Show("Bad Time Format.  Could not write Time to Short Hop Dipole.", "Error");
                            i = splitArray.Length;
                        }

                    }
                    // Same counting as in the date stage: up to six attempts, each retry netting
                    // one progress step.
                    errorCounter = errorCounter + 1;
                    if (errorCounter > 1)
                    {
                        changedValue = changedValue - 1;
                    }
                } //while not checking done

                checkingDone = false;
                errorCounter = 0;
                //Battery in use
                string tempBat = SHSettings.BatteryInUse;
                // A setting containing "Both" is sent as the numeric code 3. Any other value of
                // BatteryInUse goes to the device exactly as stored.
                if (tempBat.Contains("Both"))
                {
                    tempBat = "3";
                }

                // Battery selection stage.
                while ((!checkingDone) && (errorCounter < 6))
                {
                    // Presetting checkingDone to true means the pass counts as done unless an
                    // error phrase is found. Both error branches also set errorCounter to 20, so
                    // this loop makes exactly one pass whatever the reply.
                    checkingDone = true;
                    //Write the command to thestrA
                    thestrA = String.Format("bat {0}\r\n", tempBat); //ADDED CR LF to be like the shell terminal.
                    // Sent as "bat" followed by the code computed above, for example "bat 3" when
                    // BatteryInUse contains "Both".
                    serialPort1.WriteLine(thestrA);
                    captureStreamWriter.WriteLine(thestrA);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    ////////
                    changedValue = changedValue + 1;
                    percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                    worker.ReportProgress(percent);
                    ////////
                    Thread.Sleep(SleepTime);
                    ////////
                    changedValue = changedValue + 1;
                    percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                    worker.ReportProgress(percent);
                    ////////
                    //Read the reply
                    try
                    {
                        //Clear the array first
                        Array.Clear(serialBuffer, 0, serialBufferRead * 5);

                        serialPort1.Read(serialBuffer, 0, serialBufferRead * 5);

                        //Print reply to log file
                        captureStreamWriter.Write(serialBuffer);
                        captureStreamWriter.Flush();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");

                        captureStreamWriter.Write(ex.Message);
                        return;
                    }

                    compareString = new string(serialBuffer);
                    splitArray = compareString.Split(newLineSplitChar);
                    for (int i = 0; i < splitArray.Length - 1; i++)
                    {
                        // Checked before the error phrases, so a piece containing the success text
                        // is taken as success even if it also contains one of them.
                        if (splitArray[i].Contains("Both batteries in use."))
                        {
                            checkingDone = true;
                            i = splitArray.Length;
                        }
                        else if (splitArray[i].Contains("switching to both"))
                        {
                            // This reply means the device refused the requested battery choice and
                            // fell back to using both batteries; the message box reports that
                            // state.
                            checkingDone = false;
                            errorCounter = 20; //we can't have 2 messagebox errors at same time, so throw it past counter
                            MessageBox.Show("Setting 'Battery In Use' Failed. Battery is too low.  Dipole is now configured for both batteries.", "Error");
                            i = splitArray.Length;
                        }
                        else if (splitArray[i].Contains("out of bounds"))
                        {
                            // Range rejection from the device. Like the other error replies, it is
                            // reported once and the next stage continues.
                            checkingDone = false;
                            errorCounter = 20; //we can't have 2 messagebox errors at same time, so throw it past counter
                            MessageBox.Show("Battery in Use parameter out of bounds.  Could not write to Short Hop Dipole.", "Error");
                            i = splitArray.Length;
                        }

                    }
                    errorCounter = errorCounter + 1;
                    if (errorCounter > 1)
                    {
                        changedValue = changedValue - 1;
                    }
                } //end while !checkingDone

                checkingDone = false;
                errorCounter = 0;

                // Battery switching threshold stage; like the battery stage it presets
                // checkingDone, so it runs a single pass.
                while ((!checkingDone) && (errorCounter < 6))
                {
                    checkingDone = true;
                    //Write the command to thestrA
                    thestrA = String.Format("BATTH {0}\r\n", SHSettings.BatteryThreshold);
                    // The threshold is sent as stored in SHSettings.BatteryThreshold; the same
                    // string is looked for in the reply below.
                    serialPort1.WriteLine(thestrA);
                    captureStreamWriter.WriteLine(thestrA);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    ////////
                    changedValue = changedValue + 1;
                    percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                    worker.ReportProgress(percent);
                    ////////
                    Thread.Sleep(SleepTime);
                    ////////
                    changedValue = changedValue + 1;
                    percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                    worker.ReportProgress(percent);
                    ////////
                    //Read the reply
                    try
                    {
                        //Clear the array first
                        Array.Clear(serialBuffer, 0, serialBufferRead * 5);

                        serialPort1.Read(serialBuffer, 0, serialBufferRead * 5);

                        //Print reply to log file
                        captureStreamWriter.Write(serialBuffer);
                        captureStreamWriter.Flush();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");

                        captureStreamWriter.Write(ex.Message);
                        return;
                    }

                    compareString = new string(serialBuffer);
                    splitArray = compareString.Split(newLineSplitChar);

                    // The bound is Length - 2 here because the match reads the piece after i.
                    // Stopping one earlier keeps i + 1 inside the array and still skips the padded
                    // last piece.
                    for (int i = 0; i < (splitArray.Length - 2); i++)
                    {
                        if (splitArray[i].Contains("Battery Switching"))
                        {
                            // Success needs the label in one piece and the threshold text in the
                            // next. That is, the value must follow a separator such as ':' after
                            // "Battery Switching".
                            if (splitArray[i + 1].Contains(SHSettings.BatteryThreshold))
                            {
                                checkingDone = true;
                                i = splitArray.Length;
                            }
                        }
                        else if (splitArray[i].Contains("is too low switching to both"))
                        {
                            // Low-battery reply: the device has switched to both batteries. The
                            // message box reports this and the threshold is not retried.
                            checkingDone = false;
                            errorCounter = 20; //we can't have 2 messagebox errors at same time, so throw it past counter
                            MessageBox.Show("Battery is too low.  Dipole is now configured for both batteries.", "Error");
                            i = splitArray.Length;
                        }
                    }
                    errorCounter = errorCounter + 1;
                    if (errorCounter > 1)
                    {
                        changedValue = changedValue - 1;
                    }
                } //end while !checkingDone

                checkingDone = false;
                errorCounter = 0;

                // Network baud rate stage, again preset to done and so a single pass.
                while ((!checkingDone) && (errorCounter < 6))
                {
                    checkingDone = true;
                    //Write the command to thestrA
                    thestrA = String.Format("NB {0}\r\n", SHSettings.NetBaudRate);
                    // The rate is sent as "NB" plus SHSettings.NetBaudRate as stored.
                    serialPort1.WriteLine(thestrA);
                    captureStreamWriter.WriteLine(thestrA);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    ////////
                    changedValue = changedValue + 1;
                    percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                    worker.ReportProgress(percent);
                    ////////
                    Thread.Sleep(SleepTime);
                    ////////
                    changedValue = changedValue + 1;
                    percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                    worker.ReportProgress(percent);
                    ////////
                    //Read the reply
                    try
                    {
                        //Clear the array first
                        Array.Clear(serialBuffer, 0, serialBufferRead * 5);

                        serialPort1.Read(serialBuffer, 0, serialBufferRead * 5);

                        //Print reply to log file
                        captureStreamWriter.Write(serialBuffer);
                        captureStreamWriter.Flush();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");

                        captureStreamWriter.Write(ex.Message);
                        return;
                    }

                    compareString = new string(serialBuffer);
                    splitArray = compareString.Split(newLineSplitChar);

                    for (int i = 0; i < splitArray.Length - 1; i++)
                    {
                        // Both the phrase and the rate text must appear in the same piece to set
                        // checkingDone. Because the flag starts true, a reply without them still
                        // ends the stage.
                        if (splitArray[i].Contains("Changing net") && splitArray[i].Contains(SHSettings.NetBaudRate))
                        {
                            checkingDone = true;
                            i = splitArray.Length;
                        }
                    }
                    errorCounter = errorCounter + 1;
                    if (errorCounter > 1)
                    {
                        changedValue = changedValue - 1;
                    }
                } //end while !checkingDone

                // The pressure offset command is sent only when this checkbox is ticked; otherwise
                // the stage is skipped entirely and progress gets no steps for it.
                if (SHSetPressureOffsetsCheckbox.Checked)
                {
                    checkingDone = false;
                    errorCounter = 0;

                    // Offset stage: this loop does not preset checkingDone, so it retries up to
                    // six times until a piece contains "Pressure Offset".
                    while ((!checkingDone) && (errorCounter < 6))
                    {
                        //Write the command to thestrA
                        thestrA = String.Format("PO\r\n");
                        serialPort1.WriteLine(thestrA);
                        captureStreamWriter.WriteLine(thestrA);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        //Read the reply
                        try
                        {
                            //Clear the array first
                            Array.Clear(serialBuffer, 0, serialBufferRead * 5);

                            serialPort1.Read(serialBuffer, 0, serialBufferRead * 5);

                            //Print reply to log file
                            captureStreamWriter.Write(serialBuffer);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception ex)
                        {
                            // This handler and the two pressure scale handlers below log and show
                            // the error but do not write the message to the capture log before
                            // returning.
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        compareString = new string(serialBuffer);
                        splitArray = compareString.Split(newLineSplitChar);

                        for (int i = 0; i < splitArray.Length - 1; i++)
                        {
                            if (splitArray[i].Contains("Pressure Offset"))
                            {
                                checkingDone = true;
                                i = splitArray.Length;
                            }
                        }

                        errorCounter = errorCounter + 1;
                        if (errorCounter > 1)
                        {
                            changedValue = changedValue - 1;
                        }
                    }
                }

                checkingDone = false;
                errorCounter = 0;

                // Each scale option is tested separately: "ps" with Pressure1Scale when this
                // button is checked, "psm" with both scales when the other is. If neither is
                // checked, no scale command is sent.
                if (SHSetBothPressureScalesRadioButton.Checked)
                {
                    //Set them the same
                    while ((!checkingDone) && (errorCounter < 6))
                    {
                        //Write the command to thestrA
                        thestrA = String.Format("ps {0}\r\n", SHSettings.Pressure1Scale);
                        // Only Pressure1Scale is sent in this mode; Pressure2Scale is not used
                        // here.
                        serialPort1.WriteLine(thestrA);
                        captureStreamWriter.WriteLine(thestrA);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        //Read the reply
                        try
                        {
                            //Clear the array first
                            Array.Clear(serialBuffer, 0, serialBufferRead * 5);

                            serialPort1.Read(serialBuffer, 0, serialBufferRead * 5);

                            //Print reply to log file
                            captureStreamWriter.Write(serialBuffer);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        compareString = new string(serialBuffer);
                        splitArray = compareString.Split(newLineSplitChar);

                        for (int i = 0; i < splitArray.Length - 1; i++)
                        {
                            // The success phrase and the "Bad Pressure Value" rejection are the
                            // only replies acted on; anything else leads to a retry.
                            if (splitArray[i].Contains("Pressure to Scale to"))
                            {
                                checkingDone = true;
                                i = splitArray.Length;
                            }
                            else if (splitArray[i].Contains("Bad Pressure Value"))
                            {
                                checkingDone = false;
                                errorCounter = 20; //we can't have 2 messagebox errors at same time, so throw it past counter
                                // Ending the for loop before the message box is shown has the same
                                // effect as the order used in other stages.
                                i = splitArray.Length;
                                MessageBox.Show("Bad Pressure Value.  Could not write to Short Hop Dipole.", "Error");
                            }
                        }

                        errorCounter = errorCounter + 1;
                        if (errorCounter > 1)
                        {
                            changedValue = changedValue - 1;
                        }
                    }
                }

                // The reset runs whether or not the scale block above executed, so the next stage
                // always starts clean.
                checkingDone = false;
                errorCounter = 0;

                // Per-sensor mode sends both scale values in one command.
                if (SHSetPressureScalesIndividuallyRadioButton.Checked)
                {
                    while ((!checkingDone) && (errorCounter < 6))
                    {
                        //Write the command to thestrA
                        thestrA = String.Format("psm {0} {1}\r\n", SHSettings.Pressure1Scale, SHSettings.Pressure2Scale);
                        // Format is "psm" followed by Pressure1Scale then Pressure2Scale,
                        // separated by one space.
                        serialPort1.WriteLine(thestrA);
                        captureStreamWriter.WriteLine(thestrA);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        //Read the reply
                        try
                        {
                            //Clear the array first
                            Array.Clear(serialBuffer, 0, serialBufferRead * 5);

                            serialPort1.Read(serialBuffer, 0, serialBufferRead * 5);

                            //Print reply to log file
                            captureStreamWriter.Write(serialBuffer);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        compareString = new string(serialBuffer);
                        splitArray = compareString.Split(newLineSplitChar);

                        for (int i = 0; i < splitArray.Length - 1; i++)
                        {
                            // No error phrase is checked here, so a rejected value uses up all six
                            // attempts before the stage ends.
                            if (splitArray[i].Contains("Pressure Scales Set."))
                            {
                                checkingDone = true;
                                i = splitArray.Length;
                            }
                        }

                        errorCounter = errorCounter + 1;
                        if (errorCounter > 1)
                        {
                            changedValue = changedValue - 1;
                        }
                    }
                }


                checkingDone = false;
                errorCounter = 0;

                // Type 0 selects the block of baud, sequence, quiet time, terminal time, startup
                // delay and rotation commands. Any other value sends the pause, head, scaling and
                // rotation commands in the else branch.
                if (SHSettings.Type == 0) //SH only commands.
                {
                    checkingDone = false;
                    errorCounter = 0;

                    while ((!checkingDone) && (errorCounter < 6))
                    {
                        //Write the command to thestrA
                        thestrA = String.Format("BAUD {0}\r\n", SHSettings.ShortHopBaud);
                        // The short hop baud value is sent as stored in SHSettings.ShortHopBaud.
                        serialPort1.WriteLine(thestrA);
                        captureStreamWriter.WriteLine(thestrA);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        //Read the reply
                        try
                        {
                            //Clear the array first
                            Array.Clear(serialBuffer, 0, serialBufferRead * 5);

                            serialPort1.Read(serialBuffer, 0, serialBufferRead * 5);

                            //Print reply to log file
                            captureStreamWriter.Write(serialBuffer);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");

                            captureStreamWriter.Write(ex.Message);
                            return;
                        }

                        compareString = new string(serialBuffer);
                        splitArray = compareString.Split(newLineSplitChar);

                        for (int i = 0; i < splitArray.Length - 1; i++)
                        {
                            // The reply must contain "Using" and the baud value wrapped in
                            // parentheses within the same piece. For example, a ShortHopBaud of
                            // "9600" is matched as "(9600)".
                            if (splitArray[i].Contains("Using") && splitArray[i].Contains("(" + SHSettings.ShortHopBaud + ")"))
                            {
                                checkingDone = true;
                                i = splitArray.Length;
                            }
                            else if (splitArray[i].Contains("out of range"))
                            {
                                checkingDone = false;
                                errorCounter = 20; //we can't have 2 messagebox errors at same time, so throw it past counter
                                MessageBox.Show("Logging delay must be between 1 and 600 seconds.  Could not write to Short Hop Dipole.", "Error");
                                i = splitArray.Length;
                            }
                        }
                        errorCounter = errorCounter + 1;
                        if (errorCounter > 1)
                        {
                            changedValue = changedValue - 1;
                        }
                    }

                    checkingDone = false;
                    errorCounter = 0;

                    while ((!checkingDone) && (errorCounter < 6))
                    {
                        //Write the command to thestrA
                        thestrA = String.Format("seq {0}\r\n", SHSettings.Sequence);
                        // Sequence command; SHSettings.Sequence is inserted as stored.
                        serialPort1.WriteLine(thestrA);
                        captureStreamWriter.WriteLine(thestrA);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        //Read the reply
                        try
                        {
                            //Clear the array first
                            Array.Clear(serialBuffer, 0, serialBufferRead * 5);

                            serialPort1.Read(serialBuffer, 0, serialBufferRead * 5);

                            //Print reply to log file
                            captureStreamWriter.Write(serialBuffer);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");

                            captureStreamWriter.Write(ex.Message);
                            return;
                        }

                        compareString = new string(serialBuffer);
                        splitArray = compareString.Split(newLineSplitChar);

                        for (int i = 0; i < splitArray.Length - 1; i++)
                        {
                            // Matches "Sequence" followed by one space and the stored value within
                            // one piece. A reply with a different spacing or value causes a retry.
                            if (splitArray[i].Contains("Sequence " + SHSettings.Sequence))
                            {
                                checkingDone = true;
                                i = splitArray.Length;
                            }
                        }


                        errorCounter = errorCounter + 1;
                        if (errorCounter > 1)
                        {
                            changedValue = changedValue - 1;
                        }
                    }

                    checkingDone = false;
                    errorCounter = 0;

                    while ((!checkingDone) && (errorCounter < 6))
                    {
                        //Write the command to thestrA
                        thestrA = String.Format("qt = {0}\r\n", SHSettings.QuietTime);
                        // Quiet time is sent in "qt = value" form, and the reply is expected to
                        // echo the value after an '='.
                        serialPort1.WriteLine(thestrA);
                        captureStreamWriter.WriteLine(thestrA);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        //Read the reply
                        try
                        {
                            //Clear the array first
                            Array.Clear(serialBuffer, 0, serialBufferRead * 5);

                            serialPort1.Read(serialBuffer, 0, serialBufferRead * 5);

                            //Print reply to log file
                            captureStreamWriter.Write(serialBuffer);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");

                            captureStreamWriter.Write(ex.Message);
                            return;
                        }

                        compareString = new string(serialBuffer);
                        // The '=' separator makes the hour the first piece after the label. The
                        // minutes and seconds follow as separate pieces because ':' is a separator
                        // too.
                        splitArray = compareString.Split(dateStringSplitChar);

                        for (int i = 0; i < splitArray.Length - 1; i++)
                        {
                            // Once the label piece is found, the next three pieces are read as
                            // hour, minute and second.
                            if (splitArray[i].Contains("Quiet Time"))
                            {
                                // Trimming removes spaces and line-break characters from both ends
                                // of the hour piece only; the minute and second pieces are used as
                                // split.
                                splitArray[i + 1] = splitArray[i + 1].Trim(removeSpaceChar); //since dipole gives it space offset
                                // The trim removes the space that follows '=', so a two-digit hour
                                // is kept whole. An empty piece here would throw
                                // IndexOutOfRangeException.
                                if (splitArray[i + 1][0] == ' ')
                                {
                                    splitArray[i + 1] = "" + splitArray[i + 1][1];
                                }
                                // Pads a one-digit hour to two digits, so "5" becomes "05",
                                // matching a zero-padded stored value.
                                if (splitArray[i + 1].Length == 1)
                                {
                                    splitArray[i + 1] = "0" + splitArray[i + 1];
                                }
                                // Rebuilds the time. For example, pieces " 5", "30" and "00" give
                                // "05:30:00". Any trailing characters in the seconds piece stay in
                                // the string, which is why Contains is used below.
                                compareString = splitArray[i + 1] + ":" + splitArray[i + 2] + ":" + splitArray[i + 3];
                                // Contains means the stored QuietTime must appear somewhere in the
                                // rebuilt string. A mismatch leaves checkingDone false and leads
                                // to a retry.
                                if (compareString.Contains(SHSettings.QuietTime))
                                {
                                    checkingDone = true;
                                }
                                else
                                {
                                    checkingDone = false;
                                }
                                // The first "Quiet Time" piece ends the scan whether or not the
                                // value matched.
                                i = splitArray.Length;
                            }
                            else if (splitArray[i].Contains("out of range"))
                            {
                                checkingDone = false;
                                errorCounter = 20; //we can't have 2 messagebox errors at same time, so throw it past counter
                                MessageBox.Show("Quiet Time error.  Could not write to Short Hop Dipole.", "Error");
                                i = splitArray.Length;
                            }
                        }

                        errorCounter = errorCounter + 1;
                        if (errorCounter > 1)
                        {
                            changedValue = changedValue - 1;
                        }
                    }

                    checkingDone = false;
                    errorCounter = 0;

                    while ((!checkingDone) && (errorCounter < 6))
                    {
                        //Write the command to thestrA
                        thestrA = String.Format("tt = {0}\r\n", SHSettings.TerminalTime);
                        // Terminal timeout uses the same "name = value" form and hour parsing as
                        // the quiet time stage.
                        serialPort1.WriteLine(thestrA);
                        captureStreamWriter.WriteLine(thestrA);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        //Read the reply
                        try
                        {
                            //Clear the array first
                            Array.Clear(serialBuffer, 0, serialBufferRead * 5);

                            serialPort1.Read(serialBuffer, 0, serialBufferRead * 5);

                            //Print reply to log file
                            captureStreamWriter.Write(serialBuffer);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");

                            captureStreamWriter.Write(ex.Message);
                            return;
                        }

                        compareString = new string(serialBuffer);
                        // Split on the '=' set so the hour follows the label piece directly.
                        splitArray = compareString.Split(dateStringSplitChar);

                        for (int i = 0; i < splitArray.Length - 1; i++)
                        {
                            // The label is the device's "User Terminal Timeout" text; the three
                            // following pieces are read as hour, minute and second.
                            if (splitArray[i].Contains("User Terminal Timeout"))
                            {
                                splitArray[i + 1] = splitArray[i + 1].Trim(removeSpaceChar); //since dipole gives it space offset
                                // Same hour handling as in the quiet time parse.
                                if (splitArray[i + 1][0] == ' ')
                                {
                                    splitArray[i + 1] = "" + splitArray[i + 1][1];
                                }
                                if (splitArray[i + 1].Length == 1)
                                {
                                    splitArray[i + 1] = "0" + splitArray[i + 1];
                                }
                                // Rebuilt as hh:mm:ss and compared by containment with
                                // SHSettings.TerminalTime, so a matching echo ends the stage.
                                compareString = splitArray[i + 1] + ":" + splitArray[i + 2] + ":" + splitArray[i + 3];
                                if (compareString.Contains(SHSettings.TerminalTime))
                                {
                                    checkingDone = true;
                                }
                                else
                                {
                                    checkingDone = false;
                                }
                                i = splitArray.Length;
                            }
                            else if (splitArray[i].Contains("out of range"))
                            {
                                checkingDone = false;
                                errorCounter = 20; //we can't have 2 messagebox errors at same time, so throw it past counter
                                MessageBox.Show("Logging delay must be between 1 and 600 seconds.  Could not write to Short Hop Dipole.", "Error");
                                i = splitArray.Length;
                            }
                        }
                        errorCounter = errorCounter + 1;
                        if (errorCounter > 1)
                        {
                            changedValue = changedValue - 1;
                        }
                    }

                    checkingDone = false;
                    errorCounter = 0;

                    while ((!checkingDone) && (errorCounter < 6))
                    {
                        //Write the command to thestrA
                        thestrA = String.Format("ws = {0}\r\n", SHSettings.StartupDelayTime);
                        // Startup delay uses the same "name = value" form and parsing as the two
                        // stages above.
                        serialPort1.WriteLine(thestrA);
                        captureStreamWriter.WriteLine(thestrA);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        //Read the reply
                        try
                        {
                            //Clear the array first
                            Array.Clear(serialBuffer, 0, serialBufferRead * 5);

                            serialPort1.Read(serialBuffer, 0, serialBufferRead * 5);

                            //Print reply to log file
                            captureStreamWriter.Write(serialBuffer);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");

                            captureStreamWriter.Write(ex.Message);
                            return;
                        }

                        //Startup Delay 20:00:00 
                        compareString = new string(serialBuffer);
                        splitArray = compareString.Split(dateStringSplitChar);

                        for (int i = 0; i < splitArray.Length - 1; i++)
                        {
                            // When the label piece is found, the hour piece is trimmed, padded to
                            // two digits and joined with the next two pieces.
                            if (splitArray[i].Contains("Startup Delay"))
                            {
                                splitArray[i + 1] = splitArray[i + 1].Trim(removeSpaceChar); //since dipole gives it space offset
                                if (splitArray[i + 1][0] == ' ')
                                {
                                    splitArray[i + 1] = "" + splitArray[i + 1][1];
                                }
                                if (splitArray[i + 1].Length == 1)
                                {
                                    splitArray[i + 1] = "0" + splitArray[i + 1];
                                }
                                // For example, pieces "20", "00" and "00" give "20:00:00", which
                                // matches a stored StartupDelayTime of "20:00:00".
                                compareString = splitArray[i + 1] + ":" + splitArray[i + 2] + ":" + splitArray[i + 3];
                                if (compareString.Contains(SHSettings.StartupDelayTime))
                                {
                                    checkingDone = true;
                                }
                                else
                                {
                                    checkingDone = false;
                                }
                                i = splitArray.Length;
                            }
                            else if (splitArray[i].Contains("out of range"))
                            {
                                checkingDone = false;
                                errorCounter = 20; //we can't have 2 messagebox errors at same time, so throw it past counter
                                MessageBox.Show("Logging delay must be between 1 and 600 seconds.  Could not write to Short Hop Dipole.", "Error");
                                i = splitArray.Length;
                            }

                        }

                        errorCounter = errorCounter + 1;
                        if (errorCounter > 1)
                        {
                            changedValue = changedValue - 1;
                        }
                    }

                    checkingDone = false;
                    errorCounter = 0;

                    while ((!checkingDone) && (errorCounter < 6))
                    {
                        // Rotation threshold for Type 0, preset to done: only the low-battery
                        // reply changes checkingDone, and it also sets errorCounter to 20, so one
                        // pass is always made.
                        checkingDone = true;
                        //Write the command to thestrA
                        thestrA = String.Format("RPM {0}\r\n", SHSettings.RotationThreshold);

                        // The value comes from SHSettings.RotationThreshold, which the else branch
                        // also sends with its "RM" command.
                        serialPort1.WriteLine(thestrA);
                        captureStreamWriter.WriteLine(thestrA);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        //Read the reply
                        try
                        {
                            //Clear the array first
                            Array.Clear(serialBuffer, 0, serialBufferRead * 5);

                            serialPort1.Read(serialBuffer, 0, serialBufferRead * 5);

                            //Print reply to log file
                            captureStreamWriter.Write(serialBuffer);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");

                            captureStreamWriter.Write(ex.Message);
                            return;
                        }

                        compareString = new string(serialBuffer);
                        // Split on the '=' set, though only the low-battery phrase is searched for
                        // in this stage.
                        splitArray = compareString.Split(dateStringSplitChar);

                        for (int i = 0; i < splitArray.Length - 1; i++)
                        {
                            // The low-battery reply shows the same message as in the threshold
                            // stage and does not stop the remaining commands.
                            if (splitArray[i].Contains("is too low switching to both"))
                            {
                                checkingDone = false;
                                errorCounter = 20; //we can't have 2 messagebox errors at same time, so throw it past counter
                                MessageBox.Show("Battery is too low.  Dipole is now configured for both batteries.", "Error");
                                i = splitArray.Length;
                            }
                        }
                        errorCounter = errorCounter + 1;
                        if (errorCounter > 1)
                        {
                            changedValue = changedValue - 1;
                        }
                    } //while not checking done
                }
                else //cf commands.
                {
                    checkingDone = false;
                    errorCounter = 0;

                    // Pause time stage for non-zero Type. It retries until "Setting Pause Time" or
                    // "Bad Time Format" appears.
                    while ((!checkingDone) && (errorCounter < 6))
                    {
                        //Write the command to thestrA 
                        thestrA = String.Format("SP {0}\r\n", SHSettings.PauseTime);

                        // Sent as "SP" plus SHSettings.PauseTime as stored.
                        serialPort1.WriteLine(thestrA);
                        captureStreamWriter.WriteLine(thestrA);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        //Read the reply
                        try
                        {
                            //Clear the array first
                            Array.Clear(serialBuffer, 0, serialBufferRead * 5);

                            serialPort1.Read(serialBuffer, 0, serialBufferRead * 5);

                            //Print reply to log file
                            captureStreamWriter.Write(serialBuffer);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");

                            captureStreamWriter.Write(ex.Message);
                            return;
                        }

                        compareString = new string(serialBuffer);
                        splitArray = compareString.Split(newLineSplitChar);

                        for (int i = 0; i < splitArray.Length - 1; i++)
                        {
                            if (splitArray[i].Contains("Setting Pause Time"))
                            {
                                checkingDone = true;
                                i = splitArray.Length;
                            }
                            else if (splitArray[i].Contains("Bad Time Format"))
                            {
                                checkingDone = false;
                                errorCounter = 20; //we can't have 2 messagebox errors at same time, so throw it past counter
                                MessageBox.Show("Bad Time Format.  Could not write Time to Short Hop Dipole.", "Error");
                                i = splitArray.Length;
                            }
                        }
                        errorCounter = errorCounter + 1;
                        if (errorCounter > 1)
                        {
                            changedValue = changedValue - 1;
                        }
                    }

                    checkingDone = false;
                    errorCounter = 0;

                    while ((!checkingDone) && (errorCounter < 6))
                    {
                        //Write the command to thestrA
                        thestrA = String.Format("HEAD {0}\r\n", SHSettings.Head);
                        // Head command, formatted from SHSettings.Head as stored.
                        serialPort1.WriteLine(thestrA);
                        captureStreamWriter.WriteLine(thestrA);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        //Read the reply
                        try
                        {
                            //Clear the array first
                            Array.Clear(serialBuffer, 0, serialBufferRead * 5);

                            serialPort1.Read(serialBuffer, 0, serialBufferRead * 5);

                            //Print reply to log file
                            captureStreamWriter.Write(serialBuffer);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");

                            captureStreamWriter.Write(ex.Message);
                            return;
                        }

                        compareString = new string(serialBuffer);
                        splitArray = compareString.Split(newLineSplitChar);

                        for (int i = 0; i < splitArray.Length - 1; i++)
                        {
                            if (splitArray[i].Contains("Setting Pause Time"))
                            {
                                checkingDone = true;
                                i = splitArray.Length;
                            }
                            else if (splitArray[i].Contains("Bad Time Format"))
                            {
                                checkingDone = false;
                                errorCounter = 20; //we can't have 2 messagebox errors at same time, so throw it past counter
                                MessageBox.Show("Bad Time Format.  Could not write Time to Short Hop Dipole.", "Error");
                                i = splitArray.Length;
                            }
                        }
                        errorCounter = errorCounter + 1;
                        if (errorCounter > 1)
                        {
                            changedValue = changedValue - 1;
                        }
                    }

                    checkingDone = false;
                    errorCounter = 0;

                    while ((!checkingDone) && (errorCounter < 6))
                    {
                        //Write the command to thestrA
                        thestrA = String.Format("GS = {0}\r\n", SHSettings.GammScalingFactor);
                        // Scaling command in "GS = value" form with SHSettings.GammScalingFactor
                        // as stored.
                        serialPort1.WriteLine(thestrA);
                        captureStreamWriter.WriteLine(thestrA);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        //Read the reply
                        try
                        {
                            //Clear the array first
                            Array.Clear(serialBuffer, 0, serialBufferRead * 5);

                            serialPort1.Read(serialBuffer, 0, serialBufferRead * 5);

                            //Print reply to log file
                            captureStreamWriter.Write(serialBuffer);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");

                            captureStreamWriter.Write(ex.Message);
                            return;
                        }

                        compareString = new string(serialBuffer);
                        splitArray = compareString.Split(newLineSplitChar);

                        for (int i = 0; i < splitArray.Length - 1; i++)
                        {
                            if (splitArray[i].Contains("Setting Pause Time"))
                            {
                                checkingDone = true;
                                i = splitArray.Length;
                            }
                            else if (splitArray[i].Contains("Bad Time Format"))
                            {
                                checkingDone = false;
                                errorCounter = 20; //we can't have 2 messagebox errors at same time, so throw it past counter
                                MessageBox.Show("Bad Time Format.  Could not write Time to Short Hop Dipole.", "Error");
                                i = splitArray.Length;
                            }
                        }
                        errorCounter = errorCounter + 1;
                        if (errorCounter > 1)
                        {
                            changedValue = changedValue - 1;
                        }
                    }

                    checkingDone = false;
                    errorCounter = 0;

                    while ((!checkingDone) && (errorCounter < 6))
                    {
                        // Preset to done, so as with the Type 0 rotation command this loop makes a
                        // single pass.
                        checkingDone = true;
                        //Write the command to thestrA
                        thestrA = String.Format("RM {0}\r\n", SHSettings.RotationThreshold);

                        // Sends the same SHSettings.RotationThreshold value used by "RPM" in the
                        // Type 0 branch, under the command "RM".
                        serialPort1.WriteLine(thestrA);
                        captureStreamWriter.WriteLine(thestrA);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        Thread.Sleep(SleepTime);
                        ////////
                        changedValue = changedValue + 1;
                        percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                        worker.ReportProgress(percent);
                        ////////
                        //Read the reply
                        try
                        {
                            //Clear the array first
                            Array.Clear(serialBuffer, 0, serialBufferRead * 5);

                            serialPort1.Read(serialBuffer, 0, serialBufferRead * 5);

                            //Print reply to log file
                            captureStreamWriter.Write(serialBuffer);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");

                            captureStreamWriter.Write(ex.Message);
                            return;
                        }

                        compareString = new string(serialBuffer);
                        splitArray = compareString.Split(newLineSplitChar);

                        for (int i = 0; i < splitArray.Length - 1; i++)
                        {
                            // The only reply acted on is the low-battery switch, shown as a
                            // message without ending the remaining commands.
                            if (splitArray[i].Contains("is too low switching to both"))
                            {
                                checkingDone = false;
                                errorCounter = 20; //we can't have 2 messagebox errors at same time, so throw it past counter
                                MessageBox.Show("Battery is too low.  Dipole is now configured for both batteries.", "Error");
                                i = splitArray.Length;
                            }
                        }
                        errorCounter = errorCounter + 1;
                        if (errorCounter > 1)
                        {
                            changedValue = changedValue - 1;
                        }
                    }
                }
                checkingDone = false;
                errorCounter = 0;

                // Log delay stage, run for both device types after the type-specific block, with a
                // fresh six-attempt budget.
                while ((!checkingDone) && (errorCounter < 6))
                {
                    //Write the command to thestrA
                    thestrA = String.Format("ld {0}\r\n", SHSettings.LogDelay);

                    // Sent as "ld" followed by SHSettings.LogDelay as stored.
                    serialPort1.WriteLine(thestrA);
                    captureStreamWriter.WriteLine(thestrA);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    ////////
                    changedValue = changedValue + 1;
                    percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                    worker.ReportProgress(percent);
                    ////////
                    Thread.Sleep(SleepTime);
                    ////////
                    changedValue = changedValue + 1;
                    percent = (int)(((float)changedValue / ((float)totalIterations * 2.0)) * 100);
                    worker.ReportProgress(percent);
                    ////////
                    //Read the reply
                    try
                    {
                        //Clear the array first
                        Array.Clear(serialBuffer, 0, serialBufferRead * 5);

                        serialPort1.Read(serialBuffer, 0, serialBufferRead * 5);

                        //Print reply to log file
                        captureStreamWriter.Write(serialBuffer);
                        captureStreamWriter.Flush();

                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");

                        captureStreamWriter.Write(ex.Message);
                        return;
                    }

                    compareString = new string(serialBuffer);
                    splitArray = compareString.Split(newLineSplitChar);

                    for (int i = 0; i < splitArray.Length - 1; i++)
                    {
                        // Success phrase for the log interval. "out of range" below is the
                        // device's rejection of the value.
                        if (splitArray[i].Contains("Logging Interval Set"))
                        {
                            checkingDone = true;
                            i = splitArray.Length;
                        }
                        else if (splitArray[i].Contains("out of range"))
                        {
                            checkingDone = false;
                            errorCounter = 20; //we can't have 2 messagebox errors at same time, so throw it past counter
                            MessageBox.Show("Logging delay must be between 1 and 600 seconds.  Could not write to Short Hop Dipole.", "Error");
                            i = splitArray.Length;
                        }
                    }
                    errorCounter = errorCounter + 1;
                    if (errorCounter > 1)
                    {
                        changedValue = changedValue - 1;
                    }
                } //end while !checkingDone
                // Progress jumps to 100 only here. The running count stays small: for example, 14
                // commands that each succeed first time leave changedValue at 28, reported as 28 /
                // 600 * 100 ≈ 4.67, truncated to 4.
                worker.ReportProgress(100);
                // Reached only when every stage has run. The read handlers' returns and the outer
                // catch exit without passing this line.
                serialPort1.Close();
            }//end try
            catch (Exception ex)
            {
                // Catches failures from opening the port, from writing, from the capture log and
                // from reply parsing, such as an index past the end of the split pieces. It logs
                // them and shows one message; no later stage is attempted.
                Logger.Log.Error(ex);
                MessageBox.Show("Error opening/writing to serial port :: " + ex.Message, "Error!");
            }
        }

        #endregion
    } //end class DipoleForm
} //end namespace
