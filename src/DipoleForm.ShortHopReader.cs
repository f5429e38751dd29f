/*
 * Reads a connected instrument's settings over a serial port on a BackgroundWorker and stores each
 * parsed value in SHSettings. It sends a fixed sequence of text commands through serialPort1,
 * waits SleepTime after each one, reads the reply into one shared buffer and scans the split text
 * for a keyword. Every command and raw reply is written to captureStreamWriter. The reply to "V?"
 * sets SHSettings.Type, which picks one of two query branches; both branches then run the same
 * date, time, pressure, battery and logging queries in a fixed order. Progress goes to the worker
 * after each query, and a read or parse failure logs the error, shows a message box and ends the
 * run.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DialogResult = System.Windows.Forms.DialogResult;
using Timer = System.Windows.Forms.Timer;

namespace MelriTec
{
    public partial class DipoleForm : Form
    {
        /// <summary>
        /// This is a DoWork handler, so it runs off the UI thread and reaches the form only through
        /// ReportProgress. It returns no value. Its results are the SHSettings fields that each
        /// scan assigns, and any earlier run's value stays in place when a keyword is missing.
        /// Every exchange follows the same order: write the command, log it, sleep, report
        /// progress, clear the buffer, read, log the raw reply, split it and scan.
        /// </summary>
        public void ShortHopReader_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {

            // The as cast gives null when sender is not a BackgroundWorker. The first
            // ReportProgress call then throws inside the outer try, and its catch ends the run.
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
            string s;
            // Every read asks for buffer_size * 10 = 2560 characters. A reply longer than that
            // leaves its tail in the port buffer, where the next read picks it up.
            const int buffer_size = 256;
            Char[] cbuff = new char[buffer_size * 10];
            string strMessage;
            string[] strArray;

            // In each set ':' and '/' are delimiters, so a value such as hours:minutes:seconds
            // splits into three fields that the parsers later rejoin. delims adds '=' so "name =
            // value" separates into name and value. delimss also breaks on spaces and parentheses.
            // delim1 also breaks on spaces and '.'. delims1 is used only with Trim, to strip
            // spaces, CR and LF from the ends of a field.
            char[] delim = new char[] { ':', '/', '>', '\r', '\n' };
            char[] delims = new char[] { ':', '/', '>', '\r', '\n', '=' };
            char[] delimss = new char[] { ':', '/', '>', '\r', '\n', '(', ')', ' ', '=' };
            char[] delim1 = new char[] { ':', '/', '>', '\r', '\n', ' ', '.', '=' };
            char[] delims1 = new char[] { ' ', '\r', '\n' };
            // Every scan loop shares lineIndex and resets it to 0. A loop ends early by setting it
            // to strArray.Length.
            int lineIndex = 0;
            int index;
            int progress = 0;
            int progressCtr = 0;
            // progress is computed as progressCtr / (progessMax * 2) * 100, so with 50 each
            // increment adds about one percent, and the (int) cast truncates. For example, a
            // counter of 50 gives 50 / 100 * 100 = 50. Counting the increments below, the Type 0
            // path ends at 22 and the other path at 19 before the final report sets 100.
            int progessMax = 50;        // assume around 50 queries of meter

            try
            {
                // The port is opened only when it is closed, so a port left open by an earlier run
                // is reused. If Open throws, the outer catch reports it with the
                // check-COM-settings message.
                if (!serialPort1.IsOpen)
                {
                    serialPort1.Open();
                }
                // A "*" exchange comes before each group of queries, and its reply is read and
                // discarded. That read also drains anything still waiting in the port buffer, so
                // the following query's read starts with only its own answer.
                s = string.Format("*\r\n");
                // s already ends in CR LF, and WriteLine adds the port's NewLine after it. The
                // device therefore receives the command followed by both terminators.
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                // Flushing after every write keeps the capture file current even when a later step
                // throws or returns early.
                captureStreamWriter.Flush();
                // The double wait gives the device time to finish answering "*" before the
                // discarding read takes whatever has arrived.
                System.Threading.Thread.Sleep(2 * SleepTime);
                try
                {
                    // Read fills only as many characters as have arrived, and its returned count
                    // is ignored. Clearing the buffer first keeps the unused tail as '\0', so text
                    // from an earlier, longer reply cannot mix into this one.
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    // Read blocks until at least one character is available or ReadTimeout
                    // expires. A timeout surfaces as an exception, which the catch just below
                    // handles.
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    // Each inner catch logs the error and shows the box from the worker thread,
                    // which blocks until the user dismisses it. It then returns, skipping all
                    // later queries and the final 100 percent report, while SHSettings keeps
                    // whatever earlier steps already wrote.
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                // A second double wait separates the discarded "*" reply from the next command.
                System.Threading.Thread.Sleep(2 * SleepTime);
                // The reply to the version query sets SHSettings.Type, which decides which query
                // branch runs next.
                s = string.Format("V?\r\n");
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                captureStreamWriter.Flush();
                System.Threading.Thread.Sleep(SleepTime);
                // Two progress steps with a sleep between them give the version reply two
                // SleepTime waits before it is read.
                progressCtr++;
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                System.Threading.Thread.Sleep(SleepTime);
                progressCtr++;
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                try
                {
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }

                // new string(cbuff) always builds a 2560-character string. The cleared tail is
                // '\0' characters, which are not delimiters, so they stay attached to the last
                // field of the split.
                strMessage = new string(cbuff);
                // Log return
                captureStreamWriter.Write(cbuff);
                captureStreamWriter.Flush();

                strArray = strMessage.Split(delim);
                // The bound Length - 3 keeps every index up to lineIndex + 3 inside the array. The
                // first matching field ends the scan. If no field matches, Type and Version keep
                // their earlier values.
                for (lineIndex = 0; lineIndex < strArray.Length - 3; )
                {
                    // "Dipole" is tested before "Short", so a field containing both words counts
                    // as Type 1.
                    if (strArray[lineIndex].Contains("Dipole"))
                    {
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        // Because ':' was a delimiter, the version is rebuilt from the trimmed
                        // matching field and the next two fields joined with ':'. For example,
                        // "Dipole 1", "02" and "03" become "Dipole 1:02:03".
                        SHSettings.Version = strArray[lineIndex] + ':' + strArray[lineIndex + 1] + ':' + strArray[lineIndex + 2];
                        SHSettings.Type = 1;
                        lineIndex = strArray.Length;
                    }
                    else if (strArray[lineIndex].Contains("Short"))
                    {
                        // For this type the trimmed field alone becomes the version, and no
                        // following fields are joined.
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        SHSettings.Version = strArray[lineIndex];
                        SHSettings.Type = 0;       //SHSettings.Version contains Short Hop version            
                        lineIndex = strArray.Length;
                    }
                    else
                    {
                        lineIndex++;
                    }
                }

                // Only Type 0 runs the qt, tt, ws, BAUD and SEQ queries. Any other Type, including
                // 1 or a value left over from before, runs only the SN query. Both paths then
                // continue with the date step.
                if( SHSettings.Type == 0)
                {
                    // The qt query is followed by a single SleepTime wait, and no "*" exchange
                    // comes before it.
                    s = string.Format("qt\r\n");
                    serialPort1.WriteLine(s);
                    // Log Commands
                    captureStreamWriter.WriteLine(s);
                    captureStreamWriter.Flush();
                    System.Threading.Thread.Sleep(SleepTime);
                    progressCtr++;
                    progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                    worker.ReportProgress(progress);
                    try
                    {
                        Array.Clear(cbuff, 0, buffer_size * 10);
                        serialPort1.Read(cbuff, 0, buffer_size * 10);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }
                    strMessage = new string(cbuff);
                    // Log return
                    captureStreamWriter.Write(cbuff);
                    captureStreamWriter.Flush();

                    // delims also splits on '=', so after the first field containing "Time" the
                    // next three fields hold hours, minutes and seconds. The bound of Length - 3
                    // guarantees those three fields exist.
                    strArray = strMessage.Split(delims);
                    for (lineIndex = 0; lineIndex < strArray.Length - 3; )
                    {
                        if (strArray[lineIndex].Contains("Time"))
                        {
                            strArray[lineIndex + 1] = strArray[lineIndex + 1].Trim(delims1);
                            strArray[lineIndex + 2] = strArray[lineIndex + 2].Trim(delims1);
                            strArray[lineIndex + 3] = strArray[lineIndex + 3].Trim(delims1);
                            // The three trimmed parts are joined with ':'. For example, fields "
                            // 01", "30" and "00" give QuietTime "01:30:00".
                            SHSettings.QuietTime = strArray[lineIndex + 1] + ':' + strArray[lineIndex + 2] + ':' + strArray[lineIndex + 3];
                            lineIndex = strArray.Length;
                        }
                        else
                        {
                            lineIndex++;
                        }
                    }

                    // The tt reply is parsed exactly like qt, with the same delimiters and
                    // offsets, but the result is stored in TerminalTime.
                    s = string.Format("tt\r\n");
                    serialPort1.WriteLine(s);
                    // Log Commands
                    captureStreamWriter.WriteLine(s);
                    captureStreamWriter.Flush();
                    System.Threading.Thread.Sleep(SleepTime);
                    progressCtr++;
                    progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                    worker.ReportProgress(progress);
                    try
                    {
                        Array.Clear(cbuff, 0, buffer_size * 10);
                        serialPort1.Read(cbuff, 0, buffer_size * 10);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    strMessage = new string(cbuff);
                    // Log return
                    captureStreamWriter.Write(cbuff);
                    captureStreamWriter.Flush();

                    strArray = strMessage.Split(delims);
                    for (lineIndex = 0; lineIndex < strArray.Length - 3; )
                    {
                        if (strArray[lineIndex].Contains("Time"))
                        {
                            strArray[lineIndex + 1] = strArray[lineIndex + 1].Trim(delims1);
                            strArray[lineIndex + 2] = strArray[lineIndex + 2].Trim(delims1);
                            strArray[lineIndex + 3] = strArray[lineIndex + 3].Trim(delims1);
                            // The first field containing "Time" anchors the match, so a reply
                            // mentioning "Time" more than once yields only the values after its
                            // first occurrence.
                            SHSettings.TerminalTime = strArray[lineIndex + 1] + ':' + strArray[lineIndex + 2] + ':' + strArray[lineIndex + 3];
                            lineIndex = strArray.Length;
                        }
                        else
                        {
                            lineIndex++;
                        }
                    }

                    // The ws reply is split with delimss, which also breaks on spaces and
                    // parentheses, so each word sits in its own field.
                    s = string.Format("ws\r\n");
                    serialPort1.WriteLine(s);
                    // Log Commands
                    captureStreamWriter.WriteLine(s);
                    captureStreamWriter.Flush();
                    System.Threading.Thread.Sleep(SleepTime);
                    progressCtr++;
                    progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                    worker.ReportProgress(progress);
                    try
                    {
                        Array.Clear(cbuff, 0, buffer_size * 10);
                        serialPort1.Read(cbuff, 0, buffer_size * 10);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    strMessage = new string(cbuff);
                    // Log return
                    captureStreamWriter.Write(cbuff);
                    captureStreamWriter.Flush();

                    strArray = strMessage.Split(delimss);
                    for (lineIndex = 0; lineIndex < strArray.Length - 3; )
                    {
                        if (strArray[lineIndex].Contains("Delay"))
                        {
                            // If the field right after "Delay" contains "OFF", the flag is set and
                            // the time is forced to "00:00:00". Otherwise the flag is cleared and
                            // the time is built from the fields after it.
                            if (strArray[lineIndex + 1].Contains("OFF"))
                            {
                                SHSettings.StartupDelayOff = true;
                                SHSettings.StartupDelayTime = "00:00:00";
                            }
                            else
                            {
                                SHSettings.StartupDelayOff = false;
                                strArray[lineIndex + 1] = strArray[lineIndex + 1].Trim(delims1);
                                strArray[lineIndex + 2] = strArray[lineIndex + 2].Trim(delims1);
                                strArray[lineIndex + 3] = strArray[lineIndex + 3].Trim(delims1);
                                // The hours, minutes and seconds come from the second, third and
                                // fourth fields after the "Delay" field, joined with ':'.
                                SHSettings.StartupDelayTime = strArray[lineIndex + 2] + ':' + strArray[lineIndex + 3] + ':' + strArray[lineIndex + 4];
                            }
                            lineIndex = strArray.Length;
                        }
                        else
                        {
                            lineIndex++;
                        }
                    }

                    // The BAUD reply is split with delimss. Runs of spaces and '=' therefore leave
                    // empty fields between the keyword and the value.
                    s = string.Format("BAUD\r\n");
                    serialPort1.WriteLine(s);
                    // Log Commands
                    captureStreamWriter.WriteLine(s);
                    captureStreamWriter.Flush();
                    System.Threading.Thread.Sleep(SleepTime);
                    progressCtr++;
                    progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                    worker.ReportProgress(progress);
                    try
                    {
                        Array.Clear(cbuff, 0, buffer_size * 10);
                        serialPort1.Read(cbuff, 0, buffer_size * 10);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }
                    strMessage = new string(cbuff);
                    // Log return
                    captureStreamWriter.Write(cbuff);
                    captureStreamWriter.Flush();

                    strArray = strMessage.Split(delimss);
                    // The bound Length - 7 keeps lineIndex + 7 inside the array for the two
                    // candidate offsets below.
                    for (lineIndex = 0; lineIndex < strArray.Length - 7; )
                    {
                        if (strArray[lineIndex].Contains("BAUD"))
                        {
                            // The baud value is taken from the sixth field after the match. If
                            // that field is empty, which happens where two delimiters are
                            // adjacent, the seventh field is used instead. If both are empty,
                            // ShortHopBaud keeps its earlier value.
                            if (strArray[lineIndex + 6] != "")
                            {
                                SHSettings.ShortHopBaud = strArray[lineIndex + 6];
                            }
                            else if (strArray[lineIndex + 7] != "")
                            {
                                SHSettings.ShortHopBaud = strArray[lineIndex + 7];
                            }

                            lineIndex = strArray.Length;
                        }
                        else
                        {
                            lineIndex++;
                        }
                    }

                    // The SEQ query closes the Type 0 branch.
                    s = string.Format("SEQ\r\n");
                    serialPort1.WriteLine(s);
                    // Log Commands
                    captureStreamWriter.WriteLine(s);
                    captureStreamWriter.Flush();
                    System.Threading.Thread.Sleep(SleepTime);
                    progressCtr++;
                    progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                    worker.ReportProgress(progress);
                    try
                    {
                        Array.Clear(cbuff, 0, buffer_size * 10);
                        serialPort1.Read(cbuff, 0, buffer_size * 10);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }
                    strMessage = new string(cbuff);
                    // Log return
                    captureStreamWriter.Write(cbuff);
                    captureStreamWriter.Flush();

                    strArray = strMessage.Split(delimss);
                    for (lineIndex = 0; lineIndex < strArray.Length - 3; )
                    {
                        if (strArray[lineIndex].Contains("Sequence"))
                        {
                            // The value is stored untrimmed. delimss already splits on spaces, CR
                            // and LF, so the field cannot contain them.
                            SHSettings.Sequence = strArray[lineIndex + 1];
                            lineIndex = strArray.Length;
                        }
                        else
                        {
                            lineIndex++;
                        }
                    }

                }
                else
                {
                    // The SN query gets two progress steps and two SleepTime waits before its
                    // reply is read.
                    s = string.Format("SN\r\n");
                    serialPort1.WriteLine(s);
                    // Log Commands
                    captureStreamWriter.WriteLine(s);
                    captureStreamWriter.Flush();
                    System.Threading.Thread.Sleep(SleepTime);
                    progressCtr++;
                    progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                    worker.ReportProgress(progress);
                    System.Threading.Thread.Sleep(SleepTime);
                    progressCtr++;
                    progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                    worker.ReportProgress(progress);
                    try
                    {
                        Array.Clear(cbuff, 0, buffer_size * 10);
                        serialPort1.Read(cbuff, 0, buffer_size * 10);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }
                    strMessage = new string(cbuff);
                    // Log return
                    captureStreamWriter.Write(cbuff);
                    captureStreamWriter.Flush();

                    // The reply is split on delim, which does not break on spaces, so the field
                    // after "Serial" can hold spaces; those are trimmed only from its ends.
                    strArray = strMessage.Split(delim);
                    for (lineIndex = 0; lineIndex < strArray.Length - 3; )
                    {
                        // The serial number is the trimmed field after the first field containing
                        // "Serial".
                        if (strArray[lineIndex].Contains("Serial"))
                        {
                            strArray[lineIndex + 1] = strArray[lineIndex + 1].Trim(delims1);
                            SHSettings.SerialNumber = strArray[lineIndex + 1];
                            lineIndex = strArray.Length;
                        }
                        else
                        {
                            lineIndex++;
                        }
                    }
                }

                // Step 2 - date and time
                s = string.Format("*\r\n");
                // Both branches continue here. Every query up to bat? repeats the "*" exchange
                // with double waits before its own command.
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                captureStreamWriter.Flush();
                System.Threading.Thread.Sleep(2 * SleepTime);
                try
                {
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                System.Threading.Thread.Sleep(2 * SleepTime);
                // date? is sent after the "*" reply is discarded, with one SleepTime wait before
                // its read.
                s = string.Format("date?\r\n");
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                captureStreamWriter.Flush();
                System.Threading.Thread.Sleep(SleepTime);
                progressCtr++;
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                try
                {
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                strMessage = new string(cbuff);
                // Log return
                captureStreamWriter.Write(cbuff);
                captureStreamWriter.Flush();

                // delim splits on '/' and ':', so a date written with '/' arrives as separate
                // fields.
                strArray = strMessage.Split(delim);
                for (lineIndex = 0; lineIndex < strArray.Length - 3; )
                {
                    if (strArray[lineIndex].Contains("Date"))
                    {
                        strArray[lineIndex + 1] = strArray[lineIndex + 1].Trim(delims1);
                        strArray[lineIndex + 2] = strArray[lineIndex + 2].Trim(delims1);
                        strArray[lineIndex + 3] = strArray[lineIndex + 3].Trim(delims1);
                        // The three trimmed fields after "Date" are joined with '/', the separator
                        // the split removed.
                        SHSettings.Date = strArray[lineIndex + 1] + '/' + strArray[lineIndex + 2] + '/' + strArray[lineIndex + 3];
                        lineIndex = strArray.Length;
                    }
                    else
                    {
                        lineIndex++;
                    }
                }
                s = string.Format("*\r\n");
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                captureStreamWriter.Flush();
                System.Threading.Thread.Sleep(2 * SleepTime);
                try
                {
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                System.Threading.Thread.Sleep(2 * SleepTime);
                // The time? reply is parsed like the date, but the three fields after "Time" are
                // joined with ':'.
                s = string.Format("time?\r\n");
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                captureStreamWriter.Flush();
                System.Threading.Thread.Sleep(SleepTime);
                progressCtr++;
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                try
                {
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                strMessage = new string(cbuff);
                // Log return
                captureStreamWriter.Write(cbuff);
                captureStreamWriter.Flush();

                strArray = strMessage.Split(delim);
                for (lineIndex = 0; lineIndex < strArray.Length - 3; )
                {
                    if (strArray[lineIndex].Contains("Time"))
                    {
                        strArray[lineIndex + 1] = strArray[lineIndex + 1].Trim(delims1);
                        strArray[lineIndex + 2] = strArray[lineIndex + 2].Trim(delims1);
                        strArray[lineIndex + 3] = strArray[lineIndex + 3].Trim(delims1);
                        // The first field containing "Time" is the anchor, and its own text is not
                        // used.
                        SHSettings.Time = strArray[lineIndex + 1] + ':' + strArray[lineIndex + 2] + ':' + strArray[lineIndex + 3];
                        lineIndex = strArray.Length;
                    }
                    else
                    {
                        lineIndex++;
                    }
                }
                s = string.Format("*\r\n");
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                captureStreamWriter.Flush();
                System.Threading.Thread.Sleep(2 * SleepTime);
                try
                {
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                System.Threading.Thread.Sleep(2 * SleepTime);
                // SP? is the pause-time query, parsed below into SHSettings.PauseTime.
                s = string.Format("SP?\r\n");
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                captureStreamWriter.Flush();
                System.Threading.Thread.Sleep(SleepTime);
                progressCtr++;
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                try
                {
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                strMessage = new string(cbuff);
                // Log return
                captureStreamWriter.Write(cbuff);
                captureStreamWriter.Flush();

                // delim does not split on '=', so the label, the '=' and the hours share one
                // field, while minutes and seconds follow as separate fields.
                strArray = strMessage.Split(delim);
                for (lineIndex = 0; lineIndex < strArray.Length - 3; )
                {
                    if (strArray[lineIndex].Contains("Pause Time"))
                    {
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        // The text after the first '=' becomes the hours. For example, "Pause Time
                        // = 01" has '=' at index 11, so Substring(12) gives " 01", which trims to
                        // "01". If '=' is absent or at index 0, the whole trimmed field is kept.
                        index = strArray[lineIndex].IndexOf('=');
                        if (index > 0)
                        {
                            index ++;
                            strArray[lineIndex] = strArray[lineIndex].Substring(index);
                        }
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        strArray[lineIndex + 1] = strArray[lineIndex + 1].Trim(delims1);
                        strArray[lineIndex + 2] = strArray[lineIndex + 2].Trim(delims1);
                        // The hours part is joined with the next two trimmed fields into
                        // "hh:mm:ss" form.
                        SHSettings.PauseTime = strArray[lineIndex] + ':' + strArray[lineIndex + 1] + ':' + strArray[lineIndex + 2];
                        lineIndex = strArray.Length;
                    }
                    else
                    {
                        lineIndex++;
                    }
                }

                s = string.Format("*\r\n");
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                captureStreamWriter.Flush();
                System.Threading.Thread.Sleep(2 * SleepTime);
                try
                {
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                System.Threading.Thread.Sleep(2 * SleepTime);
                // The RP? query gets two progress steps and two SleepTime waits before its read.
                s = string.Format("RP?\r\n");
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                captureStreamWriter.Flush();
                System.Threading.Thread.Sleep(SleepTime);
                progressCtr++;
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                System.Threading.Thread.Sleep(SleepTime);
                progressCtr++;
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                try
                {
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                strMessage = new string(cbuff);
                // Log return
                captureStreamWriter.Write(cbuff);
                captureStreamWriter.Flush();

                strArray = strMessage.Split(delim);
                for (lineIndex = 0; lineIndex < strArray.Length - 3; )
                {
                    if (strArray[lineIndex].Contains("Remaining"))
                    {
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        // The first 20 characters of the trimmed field are dropped, and what
                        // remains is taken as hours. A trimmed field shorter than 20 characters
                        // makes Substring throw, and the outer catch handles it.
                        strArray[lineIndex] = strArray[lineIndex].Substring(20);
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        strArray[lineIndex + 1] = strArray[lineIndex + 1].Trim(delims1);
                        strArray[lineIndex + 2] = strArray[lineIndex + 2].Trim(delims1);
                        // The stored value is the hours part plus the next two trimmed fields,
                        // joined with ':'.
                        SHSettings.RemaniningTime = strArray[lineIndex] + ':' + strArray[lineIndex + 1] + ':' + strArray[lineIndex + 2];
                        lineIndex = strArray.Length;
                    }
                    else
                    {
                        lineIndex++;
                    }
                }

                s = string.Format("*\r\n");
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                captureStreamWriter.Flush();
                System.Threading.Thread.Sleep(2 * SleepTime);
                try
                {
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                System.Threading.Thread.Sleep(2 * SleepTime);
                // An extra SleepTime is added to the double wait before PO?, PS? and bat?.
                System.Threading.Thread.Sleep(SleepTime);
                s = string.Format("PO?\r\n");
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                captureStreamWriter.Flush();
                // Here the first report repeats the current value without incrementing, and only
                // the report after the sleep advances the counter. The same pattern repeats for
                // each later query.
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                System.Threading.Thread.Sleep(SleepTime);
                progressCtr++;
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                try
                {
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                strMessage = new string(cbuff);
                // Log return
                captureStreamWriter.Write(cbuff);
                captureStreamWriter.Flush();

                strArray = strMessage.Split(delim);
                // This scan does not stop at a match, so one reply can fill Pressure1Offset,
                // Pressure2Offset, Pressure1 and Pressure2 together. Checks run in order, so a
                // field matching two keywords goes to the first one. A keyword seen twice is
                // overwritten by its later field.
                for (lineIndex = 0; lineIndex < strArray.Length - 3; )
                {
                    if (strArray[lineIndex].Contains("P-OS1"))
                    {
                        // Each branch keeps the text after the first '=' in the field, trimmed at
                        // both ends. If '=' is absent or first, the whole trimmed field is used.
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        index = strArray[lineIndex].IndexOf('=');
                        if (index > 0)
                        {
                            index++;
                            strArray[lineIndex] = strArray[lineIndex].Substring(index);
                        }
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        SHSettings.Pressure1Offset = strArray[lineIndex];

                        lineIndex ++;
                    }
                    else if (strArray[lineIndex].Contains("P-OS2"))
                    {
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        index = strArray[lineIndex].IndexOf('=');
                        if (index > 0)
                        {
                            index++;
                            strArray[lineIndex] = strArray[lineIndex].Substring(index);
                        }
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        SHSettings.Pressure2Offset = strArray[lineIndex];

                        lineIndex++;
                    }
                    else if (strArray[lineIndex].Contains("Outside"))
                    {
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        index = strArray[lineIndex].IndexOf('=');
                        if (index > 0)
                        {
                            index++;
                            strArray[lineIndex] = strArray[lineIndex].Substring(index);
                        }
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        SHSettings.Pressure1 = strArray[lineIndex];

                        lineIndex++;
                    }
                    else if (strArray[lineIndex].Contains("Inside"))
                    {
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        index = strArray[lineIndex].IndexOf('=');
                        if (index > 0)
                        {
                            index++;
                            strArray[lineIndex] = strArray[lineIndex].Substring(index);
                        }
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        SHSettings.Pressure2 = strArray[lineIndex];

                        lineIndex++;
                    }
                    else
                    {
                        lineIndex++;
                    }
                }

                s = string.Format("*\r\n");
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                captureStreamWriter.Flush();
                System.Threading.Thread.Sleep(2 * SleepTime);
                try
                {
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                System.Threading.Thread.Sleep(2 * SleepTime);
                System.Threading.Thread.Sleep(SleepTime);
                // The PS? query reads the two scale values into Pressure1Scale and Pressure2Scale.
                s = string.Format("PS?\r\n");
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                captureStreamWriter.Flush();
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                System.Threading.Thread.Sleep(SleepTime);
                progressCtr++;
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                try
                {
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                strMessage = new string(cbuff);
                // Log return
                captureStreamWriter.Write(cbuff);
                captureStreamWriter.Flush();

                strArray = strMessage.Split(delim);
                for (lineIndex = 0; lineIndex < strArray.Length - 3; )
                {
                    // A "Pressure1" field is stored and the scan continues. A "Pressure2" field is
                    // stored and ends the scan. Pressure1Scale is therefore read only when it
                    // appears before the first "Pressure2" field.
                    if (strArray[lineIndex].Contains("Pressure1"))
                    {
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        index = strArray[lineIndex].IndexOf('=');
                        if (index > 0)
                        {
                            index++;
                            strArray[lineIndex] = strArray[lineIndex].Substring(index);
                        }
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        SHSettings.Pressure1Scale = strArray[lineIndex];

                        lineIndex++;
                    }
                    else if (strArray[lineIndex].Contains("Pressure2"))
                    {
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        index = strArray[lineIndex].IndexOf('=');
                        if (index > 0)
                        {
                            index++;
                            strArray[lineIndex] = strArray[lineIndex].Substring(index);
                        }
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        SHSettings.Pressure2Scale = strArray[lineIndex];

                        lineIndex = strArray.Length;
                    }
                    else
                    {
                        lineIndex++;
                    }
                }

                s = string.Format("*\r\n");
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                captureStreamWriter.Flush();
                System.Threading.Thread.Sleep(2 * SleepTime);
                try
                {
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                System.Threading.Thread.Sleep(2 * SleepTime);
                System.Threading.Thread.Sleep(SleepTime);
                // The bat? reply is scanned for the battery voltages and the battery in use.
                s = string.Format("bat?\r\n");
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                captureStreamWriter.Flush();
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                System.Threading.Thread.Sleep(SleepTime);
                progressCtr++;
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                try
                {
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                strMessage = new string(cbuff);
                // Log return
                captureStreamWriter.Write(cbuff);
                captureStreamWriter.Flush();

                strArray = strMessage.Split(delim);
                for (lineIndex = 0; lineIndex < strArray.Length - 3; )
                {
                    // Battery1Volts is the text before the first space in the trimmed "2 volts"
                    // field. Battery2Volts is the whole next field, trimmed. The scan then
                    // continues to look for "in use".
                    if (strArray[lineIndex].Contains("2 volts"))
                    {
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        index = strArray[lineIndex].IndexOf(' ');
                        if (index > 0)
                        {
                            strArray[lineIndex] = strArray[lineIndex].Substring(0, index);
                        }
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        SHSettings.Battery1Volts = strArray[lineIndex];

                        strArray[lineIndex + 1] = strArray[lineIndex + 1].Trim(delims1);
                        SHSettings.Battery2Volts = strArray[lineIndex + 1];
                        lineIndex++;
                    }
                    else if (strArray[lineIndex].Contains("in use"))
                    {
                        // A field containing "Both" or the character '3' sets "Both". Otherwise
                        // the text that follows "in use" is used.
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        index = strArray[lineIndex].IndexOf("in use");
                        if (strArray[lineIndex].Contains("Both") ||
                            strArray[lineIndex].Contains("3"))
                            SHSettings.BatteryInUse = "Both";

                        else if (index > 0)
                        {
                            // Adding 8 skips the six characters of "in use" plus two more. For
                            // example, "in use" found at index 10 makes the value start at index
                            // 18. If the field ends before that index, or "in use" sits at index
                            // 0, BatteryInUse is left unchanged.
                            index += 8;
                            if (strArray[lineIndex].Length > index)
                            {
                                strArray[lineIndex] = strArray[lineIndex].Substring(index);
                                strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                                SHSettings.BatteryInUse = strArray[lineIndex];
                            }
                        }
                        // This second '3' check also turns a value that was left unchanged above
                        // into "Both". After it, the scan ends.
                        if (SHSettings.BatteryInUse.Contains('3'))
                            SHSettings.BatteryInUse = "Both";

                        lineIndex = strArray.Length;
                    }
                    else
                    {
                        lineIndex++;
                    }
                }

                // From here on, queries follow one another without a "*" exchange, separated only
                // by this single SleepTime wait and the waits around each command.
                System.Threading.Thread.Sleep(SleepTime);

                s = string.Format("BATTH?\r\n");
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                captureStreamWriter.Flush();
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                System.Threading.Thread.Sleep(SleepTime);
                progressCtr++;
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                try
                {
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                strMessage = new string(cbuff);
                // Log return
                captureStreamWriter.Write(cbuff);
                captureStreamWriter.Flush();

                // The BATTH? reply is split on delim, so a value after ':' lands in the field that
                // follows the "Threshold" label.
                strArray = strMessage.Split(delim);
                for (lineIndex = 0; lineIndex < strArray.Length - 3; )
                {
                    // The trimmed field after the first field containing "Threshold" becomes
                    // BatteryThreshold.
                    if (strArray[lineIndex].Contains("Threshold"))
                    {
                        strArray[lineIndex + 1] = strArray[lineIndex + 1].Trim(delims1);
                        SHSettings.BatteryThreshold = strArray[lineIndex + 1];
                        lineIndex = strArray.Length;
                    }
                    else
                    {
                        lineIndex++;
                    }
                }

                System.Threading.Thread.Sleep(SleepTime);

                s = string.Format("GS?\r\n");
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                captureStreamWriter.Flush();
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                System.Threading.Thread.Sleep(SleepTime);
                progressCtr++;
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                try
                {
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                strMessage = new string(cbuff);
                // Log return
                captureStreamWriter.Write(cbuff);
                captureStreamWriter.Flush();

                // Splitting with delims breaks on '=', so "Factor = value" puts the value in the
                // field after the label.
                strArray = strMessage.Split(delims);
                for (lineIndex = 0; lineIndex < strArray.Length - 3; )
                {
                    // GammScalingFactor is the trimmed field after the first field containing
                    // "Factor".
                    if (strArray[lineIndex].Contains("Factor"))
                    {
                        strArray[lineIndex + 1] = strArray[lineIndex + 1].Trim(delims1);
                        SHSettings.GammScalingFactor = strArray[lineIndex + 1];
                        lineIndex = strArray.Length;
                    }
                    else
                    {
                        lineIndex++;
                    }
                }

                System.Threading.Thread.Sleep(SleepTime);

                s = string.Format("HEAD?\r\n");
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                captureStreamWriter.Flush();
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                System.Threading.Thread.Sleep(SleepTime);
                progressCtr++;
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                try
                {
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                strMessage = new string(cbuff);
                // Log return
                captureStreamWriter.Write(cbuff);
                captureStreamWriter.Flush();

                strArray = strMessage.Split(delims);
                for (lineIndex = 0; lineIndex < strArray.Length - 3; )
                {
                    // Only a field containing both "data" and "off" changes Head, setting it to 0
                    // and ending the scan. No branch here sets any other value, so otherwise Head
                    // keeps its earlier value.
                    if (strArray[lineIndex].Contains("data"))
                    {
                        if (strArray[lineIndex].Contains("off"))
                        {
                            strArray[lineIndex + 1] = strArray[lineIndex + 1].Trim(delims1);
                            SHSettings.Head = 0;
                            lineIndex = strArray.Length;
                        }
                        else
                        {
                            lineIndex++;
                        }
                    }
                    else
                    {
                        lineIndex++;
                    }
                }

                System.Threading.Thread.Sleep(SleepTime);

                s = string.Format("NB?\r\n");
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                captureStreamWriter.Flush();
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                System.Threading.Thread.Sleep(SleepTime);
                progressCtr++;
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                try
                {
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                strMessage = new string(cbuff);
                // Log return
                captureStreamWriter.Write(cbuff);
                captureStreamWriter.Flush();

                // delim1 splits on spaces and '.', so every word is its own field, and a value
                // containing '.' arrives in pieces.
                strArray = strMessage.Split(delim1);
                // The bound Length - 4 keeps lineIndex + 3, the value offset used below, inside
                // the array.
                for (lineIndex = 0; lineIndex < strArray.Length - 4; )
                {
                    // A match needs a field containing "baud" followed directly by a field
                    // containing "rate". The value is taken three fields after "baud".
                    if (strArray[lineIndex].Contains("baud"))
                    {
                        if (strArray[lineIndex + 1].Contains("rate"))
                        {
                            strArray[lineIndex + 3] = strArray[lineIndex + 3].Trim(delims1);
                            SHSettings.NetBaudRate = strArray[lineIndex + 3];
                            lineIndex = strArray.Length;
                        }
                        else
                        {
                            lineIndex++;
                        }
                    }
                    else
                    {
                        lineIndex++;
                    }
                }

                System.Threading.Thread.Sleep(SleepTime);

                // Two queries go out in one write. Their replies are collected by the single read
                // below, after two SleepTime waits.
                s = string.Format("RM?\r\nRPM?\r\n");
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                captureStreamWriter.Flush();
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                System.Threading.Thread.Sleep(SleepTime);
                progressCtr++;
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                try
                {
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }
                strMessage = new string(cbuff);
                // Log return
                captureStreamWriter.Write(cbuff);
                captureStreamWriter.Flush();

                strArray = strMessage.Split(delim1);
                for (lineIndex = 0; lineIndex < strArray.Length - 3; )
                {
                    // The first field containing "Factor" or "Threshold" supplies
                    // RotationThreshold from three fields further on, stored untrimmed. The field
                    // can still carry '\0' padding if it ends the reply.
                    if (strArray[lineIndex].Contains("Factor") ||
                        strArray[lineIndex].Contains("Threshold"))
                    {
                        SHSettings.RotationThreshold = strArray[lineIndex + 3];
                        lineIndex = strArray.Length;
                    }
                    else
                    {
                        lineIndex++;
                    }
                }

                // The L query gets two progress steps and two SleepTime waits before its read.
                s = string.Format("L\r\n");
                serialPort1.WriteLine(s);
                // Log Commands
                captureStreamWriter.WriteLine(s);
                captureStreamWriter.Flush();
                System.Threading.Thread.Sleep(SleepTime);
                progressCtr++;
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);
                System.Threading.Thread.Sleep(SleepTime);
                progressCtr++;
                progress = (int)((float)progressCtr / ((float)progessMax * 2.0) * 100.0);
                worker.ReportProgress(progress);

                try
                {
                    Array.Clear(cbuff, 0, buffer_size * 10);
                    serialPort1.Read(cbuff, 0, buffer_size * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                    return;
                }

                strMessage = new string(cbuff);
                // Log return
                captureStreamWriter.Write(cbuff);
                captureStreamWriter.Flush();

                strArray = strMessage.Split(delim);
                // The bound Length - 4 keeps the offsets up to lineIndex + 2 used below inside the
                // array, and this scan runs until it finds "Interval".
                for (lineIndex = 0; lineIndex < strArray.Length - 4; )
                {
                    // LogRecordSize is the first word of the "Logging Memory" field, and
                    // TotalMemory is the trimmed next field. The scan then continues.
                    if (strArray[lineIndex].Contains("Logging Memory"))
                    {
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        index = strArray[lineIndex].IndexOf(' ');
                        if (index > 0)
                        {
                            strArray[lineIndex] = strArray[lineIndex].Substring(0, index);
                        }
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        SHSettings.LogRecordSize = strArray[lineIndex];

                        strArray[lineIndex + 1] = strArray[lineIndex + 1].Trim(delims1);
                        SHSettings.TotalMemory = strArray[lineIndex + 1];
                        lineIndex++;
                    }
                    else if (strArray[lineIndex].Contains("Unused"))
                    {
                        // The first words of the "Unused" field and of the two fields after it
                        // become the used, unused and total record counts, in that order.
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        index = strArray[lineIndex].IndexOf(' ');
                        if (index > 0)
                        {
                            strArray[lineIndex] = strArray[lineIndex].Substring(0, index);
                        }
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        SHSettings.LogRecordsUsed = strArray[lineIndex];

                        strArray[lineIndex + 1] = strArray[lineIndex + 1].Trim(delims1);
                        index = strArray[lineIndex + 1].IndexOf(' ');
                        if (index > 0)
                        {
                            strArray[lineIndex + 1] = strArray[lineIndex + 1].Substring(0, index);
                        }
                        strArray[lineIndex + 1] = strArray[lineIndex + 1].Trim(delims1);
                        SHSettings.LogRecordsUnused = strArray[lineIndex + 1];

                        strArray[lineIndex + 2] = strArray[lineIndex + 2].Trim(delims1);
                        index = strArray[lineIndex + 2].IndexOf(' ');
                        if (index > 0)
                        {
                            strArray[lineIndex + 2] = strArray[lineIndex + 2].Substring(0, index);
                        }
                        strArray[lineIndex + 2] = strArray[lineIndex + 2].Trim(delims1);
                        SHSettings.LogRecordsTotal = strArray[lineIndex + 2];

                        lineIndex ++;
                    }
                    else if (strArray[lineIndex].Contains("Interval"))
                    {
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        // The value is the text after "Interval " (nine characters including the
                        // space), up to the next space. For example, in "Log Interval 10 sec" the
                        // match is at index 4, so Substring(13) gives "10 sec", which cuts to
                        // "10". A match at index 0 keeps the whole trimmed field.
                        index = strArray[lineIndex].IndexOf("Interval ");
                        if (index > 0)
                        {
                            index += 9;
                            strArray[lineIndex] = strArray[lineIndex].Substring(index);
                            index = strArray[lineIndex].IndexOf(' ');
                            // If no space follows the value, IndexOf returns -1 and the rest of
                            // the field is kept whole as the value.
                            if (index >= 0)
                                strArray[lineIndex] = strArray[lineIndex].Substring(0, index);
                        }
                        strArray[lineIndex] = strArray[lineIndex].Trim(delims1);
                        // Storing LogDelay ends the scan and is the last parse of the run.
                        SHSettings.LogDelay = strArray[lineIndex];

                        lineIndex = strArray.Length;
                    }
                    else
                    {
                        lineIndex++;
                    }
                }

            }
            catch (Exception ex)
            {
                // This catch handles everything outside the inner read catches, including a
                // failing Open or WriteLine, a null worker, out-of-range field indexes and
                // Substring errors. It ends the run without the final 100 percent report.
                Logger.Log.Error(ex);
                MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");
                return;
            }
            // Only a run that completes every step reaches this point, so only that run reports
            // 100. Early returns leave the progress bar at its last reported value.
            progress = 100;
            worker.ReportProgress(progress);
        }
    }
}
