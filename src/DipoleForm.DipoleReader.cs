using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace MelriTec
{
    public partial class DipoleForm : Form
    {
        #region DipoleReader_DoWork
        /// <summary>
        /// Runs on a BackgroundWorker thread and reads the tool's whole configuration: it opens the
        /// port if needed, queries the tool, parses each reply into form properties, writes every
        /// command and reply to the capture file and reports progress. Any read failure logs, shows
        /// a message and returns at once, leaving later settings at their previous values.
        /// </summary>
        public void DipoleReader_DoWork(object sender, DoWorkEventArgs e)
        {
            // receive a reference to the BackgroundWorker class instance that was sent to us
            BackgroundWorker bgw = sender as BackgroundWorker;

            // indicate size of search for time progress bar
            int iProgressSearch = 100 * 2;
            // indicate position within search for time progress bar
            int iProgressPosition = 0;

            // progress percent for ProgressReport
            int iProgress = 0;

            // holds success of command
            bool bSuccess = false;
            // holds number of retries in a command
            int iRetries = 0;
            // holds strings to write to serial port
            string sWriteString;
            double dTemp;

            int iIndex = -1;
            int iIndex2 = -1;
            int iTemp = 0;
            int i;
            int index = 0;
            int iNumOverlays;

            // size of a serial read block
            int iReadSize = 256;
            // serial read buffers
            char[] cReadData = new char[iReadSize * 10];
            // Sized for the long "get all" reply. With iReadSize at 256 this holds 5120 characters
            // against 2560 for cReadData.
            char[] cReadData2 = new char[iReadSize * 20];
            // holds string read from serial port
            string sReadString;
            // holds parsed read strings
            string[] sReadSplit;
            // overlay on exit
            bool bOverlayOnExit = false;
            // battery selection already read
            bool bBatterySelectedSuccess = false;

            // delimiters
            char[] cCharDelim = new char[] { ':', '/', '>', '\r', '\n' };
            // Adding '=' as a delimiter makes "key=value" replies land in adjacent array slots, so
            // parsers can read the value at index + 1.
            char[] cLineAndEqualsDelim = new char[] { ':', '/', '>', '\r', '\n', '=' };
            // Space is a delimiter here, so each keyword of the "get all" reply is its own token
            // and its value is the next token.
            char[] cWordDelim = new char[] { '/', '>', '\r', '\n', '=', ' ' };
            char[] cCommaDelim = new char[] { ':', '/', '>', '\r', '\n', '=', ',' };
            char[] trimCharsSpace = new char[] { '"', '\r', '\n', ' ' };
            char[] cParenDelim = new char[] { ':', '/', '>', '\r', '\n', '(' };
            char[] cLineDelim = new char[] { '"', '\r', '\n' };
            char[] trimChars = new char[] { ' ', '\r', '\n' };
            char[] trimCharsComma = new char[] { ' ', '\r', '\n', '"' };

            // An exception not caught by an inner handler skips the port close at the end and only
            // produces the outer "opening/writing" message.
            try
            {
                // open serial port
                if (serialPort1.IsOpen == false)
                {
                    serialPort1.Open();
                }

                // near bit enabled by default
                NearBitEnable = "1";

                // if tool is a dipole
                if (Mode == ComMode.Dipole || Mode == ComMode.Pulser || Mode == ComMode.RotaryPulser)
                {
                    // When only overlays are wanted, the "get all" pass and its parsing are
                    // skipped and the run goes straight to the version and overlay queries.
                    if (OnlyOverlays == false)
                    {
                        // With SleepTime at 250 this waits 2.5 seconds so the tool can finish any
                        // output before the buffer is flushed.
                        Thread.Sleep(SleepTime * 10);

                        // flush any left over data
                        try
                        {
                            // BytesToRead is checked first because Read blocks until data arrives
                            // or the read timeout expires.
                            if (serialPort1.BytesToRead > 0)
                            {
                                // read data off serial port
                                Array.Clear(cReadData, 0, iReadSize * 5);
                                // Reads up to the full buffer length while clearing only the first
                                // half; leftover characters past the clear can only come from an
                                // earlier read.
                                serialPort1.Read(cReadData, 0, iReadSize * 10);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");
                            return;
                        }

                        // if tool is a pulser send "GCAL" command
                        if (Mode == ComMode.Pulser || Mode == ComMode.RotaryPulser)
                        {
                            // The format string already ends in CRLF and WriteLine appends the
                            // port's NewLine, so the tool receives two line endings.
                            sWriteString = string.Format("GCAL\r\n");
                            serialPort1.WriteLine(sWriteString);
                            Thread.Sleep(500);
                            try
                            {
                                if (serialPort1.BytesToRead > 0)
                                {
                                    // read data off serial port
                                    Array.Clear(cReadData, 0, iReadSize * 5);
                                    serialPort1.Read(cReadData, 0, iReadSize * 10);
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Log.Error(ex);
                                MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");
                                return;
                            }

                            // wait for the reply
                            while (serialPort1.BytesToRead < 10)
                            {
                                // Polls once a second with no timeout or retry limit, so a tool
                                // that never replies with at least 10 bytes keeps this worker here
                                // forever.
                                Thread.Sleep(1000);
                            }

                            try
                            {
                                if (serialPort1.BytesToRead > 0)
                                {
                                    // read data off serial port
                                    Array.Clear(cReadData, 0, iReadSize * 5);
                                    serialPort1.Read(cReadData, 0, iReadSize * 10);
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Log.Error(ex);
                                MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");
                                return;
                            }
                        }

                        // send "get all" command
                        sWriteString = string.Format("get all\r\n");
                        serialPort1.WriteLine(sWriteString);
                        // Each command is written to the capture file before its reply so the file
                        // reads as an exchange transcript.
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        // A single Read after a fixed sleep returns only what has arrived so far,
                        // so the delay has to be long enough for the whole reply.
                        Thread.Sleep(SleepTime * 4);

                        // read data off serial port
                        try
                        {
                            Array.Clear(cReadData2, 0, iReadSize * 20);
                            // Read fills at most the buffer; whatever the tool sends past it stays
                            // in the port buffer and shows up in the next command's reply.
                            serialPort1.Read(cReadData2, 0, iReadSize * 20);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData2);

                        // capture options
                        captureStreamWriter.Write(cReadData2);
                        captureStreamWriter.Flush();

                        // parse data
                        sReadSplit = sReadString.Split(cWordDelim);
                        // iterate thru data
                        index = 0;
                        // The bound is Length - 1 so every keyword can read its value at index + 1
                        // without running off the end.
                        while (index < sReadSplit.Length - 1)
                        {
                            // header
                            if (sReadSplit[index].Equals("API")) // Number of API Packets remaining
                            {
                                // Keywords whose values are not stored still advance by one extra
                                // token, so the value is never mistaken for the next keyword.
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("AVG")) // Gamma average time
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                GammaAveragingTime = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("B") && bBatterySelectedSuccess == false) // Battery Selection
                            {
                                // Only the first "B" token is used; bBatterySelectedSuccess stops
                                // later "B" tokens in the same reply from overriding it.
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                // The order of these checks matters because Contains is used: "A"
                                // is tested before "B", and "2" only when neither letter is
                                // present.
                                if (sReadSplit[index + 1].Contains("A"))
                                {
                                    BatterySelected = 2;
                                }
                                else if (sReadSplit[index + 1].Contains("B"))
                                {
                                    BatterySelected = 3;
                                }
                                else if (sReadSplit[index + 1].Contains("2"))
                                {
                                    BatterySelected = 1;
                                }
                                else
                                {
                                    BatterySelected = 0;
                                }
                                index += 1;
                                bBatterySelectedSuccess = true;
                            }
                            else if (sReadSplit[index].Equals("BT")) // Battery Switching
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                BatterySwitching = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("BTS")) // Battery Shutdown
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                BatteryShutdown = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("CDE")) // Data Sequence Encoding
                            {
                                // Anything other than 0 to 3 falls back to encoding state 1.
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                if (sReadSplit[index + 1].Contains("0"))
                                {
                                    EncodingState = 0;
                                }
                                else if (sReadSplit[index + 1].Contains("1"))
                                {
                                    EncodingState = 1;
                                }
                                else if (sReadSplit[index + 1].Contains("2"))
                                {
                                    EncodingState = 2;
                                }
                                else if (sReadSplit[index + 1].Contains("3"))
                                {
                                    EncodingState = 3;
                                }
                                else
                                {
                                    EncodingState = 1;
                                }
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("CDF")) // Data Sequence Frequency
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                Frequency = sReadSplit[index + 1];
                                // This relies on CDE having been parsed earlier in the same reply.
                                // When the encoding state is not 0, a value containing 1.5, 2.5 or
                                // 7.5 is cut down to exactly that text.
                                if (EncodingState != 0 && sReadSplit[index + 1].Contains("1.5"))
                                {
                                    Frequency = "1.5";
                                }
                                if (EncodingState != 0 && sReadSplit[index + 1].Contains("2.5"))
                                {
                                    Frequency = "2.5";
                                }
                                if (EncodingState != 0 && sReadSplit[index + 1].Contains("7.5"))
                                {
                                    Frequency = "7.5";
                                }
                                // This is important, if the value is a float, we need to set it to interger seconds!
                                if (Frequency.Contains(".0"))
                                {
                                    // Keeps only the first character, so "5.0" becomes "5". A
                                    // two-digit value such as "10.0" would become "1".
                                    Frequency = Frequency.Substring(0, 1);
                                }
                                index += 1;
                            }
                            else if (sReadSplit[index].Contains("CDP")) // Pulse Only Sequence don't do anything with the value
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("CDR")) // Lock Sync to Rotation
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                if (sReadSplit[index + 1].Contains("0"))
                                {
                                    RotationSensingCheck = false;
                                }
                                else
                                {
                                    RotationSensingCheck = true;
                                }
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("CDS")) // Data Sequence
                            {
                                // overlay on exit
                                bOverlayOnExit = true;

                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                // Convert.ToInt32 throws on a non-numeric value; nothing catches
                                // it here, so the outer handler ends the whole read.
                                DataSequence = Convert.ToInt32(sReadSplit[index + 1]);
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("LD")) // Log Delay Pulsing
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                // Converts seconds to "00:0M:S". For example, 125 becomes
                                // "00:02:5", and the branch below pads the seconds to give
                                // "00:02:05". The minutes field is assumed to be a single digit.
                                LogDelay = "00:0" + (iTemp / 60).ToString() + ":" + (iTemp - (iTemp / 60) * 60).ToString();
                                if ((iTemp - (iTemp / 60) * 60).ToString().Length == 1)
                                {
                                    LogDelay = "00:0" + (iTemp / 60).ToString() + ":0" + (iTemp - (iTemp / 60) * 60).ToString();
                                }
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("LDQ")) // Log Delay Not Pulsing
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                LogDelayNotPulsing = "00:0" + (iTemp / 60).ToString() + ":" + (iTemp - (iTemp / 60) * 60).ToString();
                                if ((iTemp - (iTemp / 60) * 60).ToString().Length == 1)
                                {
                                    LogDelayNotPulsing = "00:0" + (iTemp / 60).ToString() + ":0" + (iTemp - (iTemp / 60) * 60).ToString();
                                }
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("LT0")) // Downlink Delay string 0
                            {
                                // overlay on exit
                                bOverlayOnExit = true;

                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                // Pads a short time value to hh:mm:ss. For example, "05:30"
                                // (length 5) becomes "00:05:30" and "45" becomes "00:00:45".
                                if (sReadSplit[index + 1].Length == 5)
                                {
                                    sReadSplit[index + 1] = "00:" + sReadSplit[index + 1];
                                }
                                else if (sReadSplit[index + 1].Length == 2)
                                {
                                    sReadSplit[index + 1] = "00:00:" + sReadSplit[index + 1];
                                }
                                DownlinkDelay0 = sReadSplit[index + 1];
                                index += 1;

                            }
                            else if (sReadSplit[index].Equals("LT1")) // Downlink Delay String 1
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                if (sReadSplit[index + 1].Length == 5)
                                {
                                    sReadSplit[index + 1] = "00:" + sReadSplit[index + 1];
                                }
                                else if (sReadSplit[index + 1].Length == 2)
                                {
                                    sReadSplit[index + 1] = "00:00:" + sReadSplit[index + 1];
                                }
                                DownlinkDelay1 = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("LT2")) // Downlink Delay String 2
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                if (sReadSplit[index + 1].Length == 5)
                                {
                                    sReadSplit[index + 1] = "00:" + sReadSplit[index + 1];
                                }
                                else if (sReadSplit[index + 1].Length == 2)
                                {
                                    sReadSplit[index + 1] = "00:00:" + sReadSplit[index + 1];
                                }
                                DownlinkDelay2 = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("LT3")) // Downlink Delay String 3
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                if (sReadSplit[index + 1].Length == 5)
                                {
                                    sReadSplit[index + 1] = "00:" + sReadSplit[index + 1];
                                }
                                else if (sReadSplit[index + 1].Length == 2)
                                {
                                    sReadSplit[index + 1] = "00:00:" + sReadSplit[index + 1];
                                }
                                DownlinkDelay3 = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("PL")) // Dipole Low Power Setting
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                StandardPower = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("PLH")) // Dipole High Power Setting
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                HighPower = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("QRS")) // Repeat Packet 3
                            {
                                // overlay on exit
                                bOverlayOnExit = true;

                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                if (sReadSplit[index + 1].Contains("2"))
                                {
                                    RepeatPacket3 = true;
                                }
                                else
                                {
                                    RepeatPacket3 = false;
                                }
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("RC")) // Dipole Rig Code
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                RigCode = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("RE")) // Run Mode
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                RotationMode = Convert.ToInt32(sReadSplit[index + 1]);
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("SPR")) // Survey Packet Repeat Count
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                SurveyPacketRepeat = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("SPI")) // Survey Packet Insert Time
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                SurveyPacketInsert = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("SYS")) // SysType
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                SysType = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("WSR")) // Startup on rotation
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                if (sReadSplit[index + 1].Contains("1"))
                                {
                                    StartupOnRotation = true;
                                }
                                else if (sReadSplit[index + 1].Contains("0"))
                                {
                                    StartupOnRotation = false;
                                }
                                index += 1;
                            }
                            // Sensors
                            else if (sReadSplit[index].Equals("PX")) // Pressure Sensor
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                PressureSensor = Convert.ToInt32(sReadSplit[index + 1]);
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("TF")) // Toolface Source
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                if (sReadSplit[index + 1].Contains("D"))
                                {
                                    ToolfaceSource = 1;
                                }
                                else if (sReadSplit[index + 1].Contains("S"))
                                {
                                    ToolfaceSource = 2;
                                }
                                else if (sReadSplit[index + 1].Contains("B"))
                                {
                                    ToolfaceSource = 0;
                                }
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("TX")) // Temperature Sensor
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                if (sReadSplit[index + 1].Contains("1"))
                                {
                                    TemperatureSource = 1;
                                }
                                else
                                {
                                    TemperatureSource = 0;
                                }
                                index += 1;
                            }
                            // Ignore de-commissioned batteries values
                            else if (sReadSplit[index].Equals("BU1"))
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("BL1"))
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("BU2"))
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("BL2"))
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("BU3"))
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("BL3"))
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("WLL")) // Only power operating with this defined
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("DAR")) // Downlink Mode (1 or 2)
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                DAR = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("DR")) // In USA
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("SLD")) // Log Delay Minimum Time
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("SLQ")) // Lock Sync between rotations
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("RVS")) // Dipole Low Power Check
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("RVH")) // Dipole High Power Check
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("BAA")) // On Battery 1 or 2
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("PV")) // Pressure valve installed or not
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("LTI")) // Downlink Delay (0-mudpulser, 1&2-pulser/dipole, 3-swiftcore)
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                // Values 4 and above mean the downlink delay is off, and the
                                // remaining index is the value minus 4. For example, 6 gives off
                                // with index 2.
                                DownlinkDelay = Convert.ToInt32(sReadSplit[index + 1]);
                                if (DownlinkDelay >= 4)
                                {
                                    DownlinkDelayOff = true;
                                    DownlinkDelay -= 4;
                                }
                                else
                                {
                                    DownlinkDelayOff = false;
                                }
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("RCL")) // Rig Callibration
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("OLDG"))
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("OLDH"))
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("OLDV"))
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("RG")) // Number of unused packets
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("NS1")) // NS1-NS6
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("NS2"))
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("NS3"))
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("NS4"))
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("NS5"))
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("NS6"))
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("RM")) // Minimum RPM
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                MinRotationRate = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("RQ")) // Minimum Run Tool Time
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                StopRotation = "00:0" + (iTemp / 60).ToString() + ":" + (iTemp - (iTemp / 60) * 60).ToString();
                                if ((iTemp - (iTemp / 60) * 60).ToString().Length == 1)
                                {
                                    StopRotation = "00:0" + (iTemp / 60).ToString() + ":0" + (iTemp - (iTemp / 60) * 60).ToString();
                                }
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("RT")) // Minimum Not Run Tool Time
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                StartRotation = "00:0" + (iTemp / 60).ToString() + ":" + (iTemp - (iTemp / 60) * 60).ToString();
                                if ((iTemp - (iTemp / 60) * 60).ToString().Length == 1)
                                {
                                    StartRotation = "00:0" + (iTemp / 60).ToString() + ":0" + (iTemp - (iTemp / 60) * 60).ToString();
                                }
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("GWT")) // Tool On to Data Gather Time
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("NSP")) // Network Support network or point to point
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("DRD")) // If to ignone DI Errors on Startup
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                if (sReadSplit[index + 1].Contains("OFF"))
                                {
                                    DIErrorCount = "00:00:00";
                                    IgnoreDIErrors = true;
                                }
                                else
                                {
                                    // PadString is passed the array element by ref, so it can
                                    // rewrite the token in place before the token is stored.
                                    PadString(ref sReadSplit[index + 1]);
                                    DIErrorCount = sReadSplit[index + 1];
                                    IgnoreDIErrors = false;
                                }
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("GRD")) // If to ignone Gamma Errors on Startup
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                if (sReadSplit[index + 1].Contains("OFF"))
                                {
                                    GammaErrorCount = "00:00:00";
                                    IgnoreGammaErrors = true;
                                }
                                else
                                {
                                    PadString(ref sReadSplit[index + 1]);
                                    GammaErrorCount = sReadSplit[index + 1];
                                    IgnoreGammaErrors = false;
                                }
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("RRD")) // Rotation sensing always 1
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("TFXO")) // TFCrossover Angle
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                // Any value containing "360" maps to Magnetic, but only an exact
                                // "0" maps to Gravitational; every other value is shown as a
                                // number of degrees.
                                if (sReadSplit[index + 1].Contains("360"))
                                {
                                    CrossoverAngle = "Magnetic";
                                }
                                else if (sReadSplit[index + 1].Equals("0"))
                                {
                                    CrossoverAngle = "Gravitational";
                                }
                                else
                                {
                                    CrossoverAngle = sReadSplit[index + 1] + " degrees";
                                }

                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("NBE")) // Near bit enable flag
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                NearBitEnable = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("NBL")) // Near bit Listen flag
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                NearBitListen = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("NBM")) // Near bit Mode
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                NearBitMode = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("NB")) // Network Baud Rate
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                NetBusBaudRate = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("QSS")) // Quick Start Setting
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                QSSSetting = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("SZT")) // Zero time between Survey and Navigation
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("TT")) // Transmit Timeout
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                if (sReadSplit[index + 1].Contains("OFF"))
                                {
                                    TransmitTimeout = "00:00:00";
                                }
                                else
                                {
                                    PadString(ref sReadSplit[index + 1]);
                                    TransmitTimeout = sReadSplit[index + 1];
                                }
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("NRD")) // Network Run Duration
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("RVD")) // Rotation interference check
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("TSH")) // Minimum Deviation to take Survey
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("TTV")) // Temperature Threshold
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("TXD"))
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("TXO"))
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("POF1")) // Pressure 1 Offset
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                Pressure1Offset = sReadSplit[index + 1];
                                // make sure not negative
                                try
                                {
                                    // Stores the absolute value. An unparseable value stays as the
                                    // raw text because the exception is swallowed.
                                    dTemp = Convert.ToDouble(Pressure1Offset);
                                    dTemp = Math.Abs(dTemp);
                                    Pressure1Offset = dTemp.ToString();
                                }
                                catch
                                { }
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("POF2")) // Pressure 2 Offset
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                Pressure2Offset = sReadSplit[index + 1];
                                // make sure not negative
                                try
                                {
                                    dTemp = Convert.ToDouble(Pressure2Offset);
                                    dTemp = Math.Abs(dTemp);
                                    Pressure2Offset = dTemp.ToString();
                                }
                                catch
                                { }
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("PR")) // Power Reduction for Power Level Override
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                PowerIncrease = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("PS1")) // Pressure 1 Scaling
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                Pressure1Scaling = sReadSplit[index + 1];
                                // scale it
                                try
                                {
                                    dTemp = Convert.ToDouble(Pressure1Scaling);
                                    // Multiplies by 1000 for display. For example, "0.25" is
                                    // stored as "250". Unparseable text is left as received.
                                    dTemp *= 1000.0; // convert to scaled
                                    Pressure1Scaling = dTemp.ToString();
                                }
                                catch
                                { }
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("PS2")) // Pressure 2 Scaling
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                Pressure2Scaling = sReadSplit[index + 1];
                                // scale it
                                try
                                {
                                    dTemp = Convert.ToDouble(Pressure2Scaling);
                                    dTemp *= 1000.0; // convert to scaled
                                    Pressure2Scaling = dTemp.ToString();
                                }
                                catch
                                { }
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("GS")) // Gamma Sensor Raw Scaling Factor
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                GammaScaling = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("GSN")) // Gamma Sensor Gain Bit
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                NearBitGammaScaling = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("WP")) // High Power Delay
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                if (sReadSplit[index + 1].Contains("OFF"))
                                {
                                    HighPowerDelay = "00:00:00";
                                    HighPowerDelayOff = true;
                                }
                                else
                                {
                                    PadString(ref sReadSplit[index + 1]);
                                    HighPowerDelay = sReadSplit[index + 1];
                                    HighPowerDelayOff = false;
                                }
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("WS")) // Startup Delay
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                if (sReadSplit[index + 1].Contains("OFF"))
                                {
                                    StartupDelay = "00:00:00";
                                    StartupDelayOff = true;
                                }
                                else
                                {
                                    PadString(ref sReadSplit[index + 1]);
                                    StartupDelay = sReadSplit[index + 1];
                                    StartupDelayOff = false;
                                }
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("TFO")) // Toolface Offset in Pulser
                            {
                                index += 1;
                            }
                            // pulser
                            else if (sReadSplit[index].Equals("HOME")) // Homing after n Packets
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                HomeAfterPackets = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("BR")) // Encoding Mode Baud Rate
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                PulserBaudRate = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("MCUR")) // Motor Current
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                PulserCurrent = sReadSplit[index + 1].ToString();
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("MGEAR")) // Gear Ratio
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                // Adds ":1", so "5" is shown as "5:1".
                                PulserGearRatio = sReadSplit[index + 1].ToString() + ":1";
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("MWID")) // Magnet Width
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                MagnetWidth = sReadSplit[index + 1].ToString();
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("MDUTY")) // Motor homing duty cycle
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                HomingDutyCycle = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("MGAIN")) // Motor Gain Setting
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                MotorGain = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("MGAP")) // Position Gap
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                PulserGap = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("MJAM")) // Motor jam threshold
                            {
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("MMODE")) // Motor Mode
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                MotorMode = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("MOPEN")) // Current Open Position
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("MSTL") || sReadSplit[index].Equals("MSTALL")) // Motor Stall Threshold
                            {
                                // overlay on exit
                                bOverlayOnExit = true;

                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                PulserStall = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("MVIB")) // Vibration Threshold
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                VibrationThreshold = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("TSUR")) // Survey Send Delay
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                SurveySendDelay = sReadSplit[index + 1];
                                index += 1;
                            }
                            else if (sReadSplit[index].Equals("TSAM")) // Survey Sample Delay
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                SurveySampleDelay = sReadSplit[index + 1];
                                index += 1;
                            }
                            else
                            {
                                index += 1;
                            }
                        }

                        // get battery voltages
                        // send "B?" command
                        sWriteString = string.Format("B?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime * 2);
                        // progress
                        iProgress += 1;
                        // Progress is iProgress out of a nominal 200 steps, as a percentage. For
                        // example, step 3 reports 1.
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);

                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);

                        // read data off serial port
                        try
                        {
                            Array.Clear(cReadData, 0, iReadSize * 10);
                            serialPort1.Read(cReadData, 0, iReadSize * 10);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        // This split uses ':' but not space, so "Bat1" is followed by the two
                        // voltage fields as separate tokens.
                        sReadSplit = sReadString.Split(cCharDelim);
                        // get battery voltages
                        int index2 = 0;
                        while (index2 < sReadSplit.Length - 1)
                        {
                            // The bounds check is needed because two tokens after "Bat1" are read
                            // and the loop only guarantees one.
                            if (sReadSplit[index2].Contains("Bat1") && sReadSplit.Length > index2 + 2)
                            {
                                sReadSplit[index2 + 1] = sReadSplit[index2 + 1].Trim(trimChars);
                                sReadSplit[index2 + 2] = sReadSplit[index2 + 2].Trim(trimChars);

                                iIndex = sReadSplit[index2 + 1].IndexOf('V');
                                iIndex2 = sReadSplit[index2 + 2].IndexOf('V');
                                // Voltages are taken only when both fields contain a 'V' after the
                                // first character; the text before the 'V' is the number.
                                if (iIndex > 0 && iIndex2 > 0)
                                {
                                    Battery1Voltage = sReadSplit[index2 + 1].Substring(0, iIndex);
                                    Battery2Voltage = sReadSplit[index2 + 2].Substring(0, iIndex2);
                                }

                                // Jumping the index to the array length is the way these loops
                                // stop at the first match.
                                index2 = sReadSplit.Length;
                            }
                            else
                            {
                                index2++;
                            }
                        }

                        // get datalog records
                        // send "LD?" command
                        sWriteString = string.Format("LD?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);

                        // read data off serial port
                        try
                        {
                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        // see if we have any new datalog records (we don't unless we changed DOPS since this is implied with the datalog delay
                        // read the number of datalog records
                        sReadSplit = sReadString.Split(cCharDelim);
                        // get number of Records Used and Available
                        int index3 = 0;
                        // LogAlways is reset here and only the later LD? parse can set it again.
                        LogAlways = false;
                        while (index3 < sReadSplit.Length - 1)
                        {
                            if (sReadSplit[index3].Contains("Records Used"))
                            {
                                // The reply is expected to look like " <used> of <available>". The
                                // 'o' of "of" marks the split: characters 1 up to the 'o' are the
                                // used count, and the text from 3 characters past the 'o' is the
                                // available count.
                                iIndex = sReadSplit[index3 + 1].IndexOf('o');
                                if (iIndex > 0)
                                {
                                    sReadSplit[index3] = sReadSplit[index3 + 1].Substring(1, iIndex - 1);
                                    sReadSplit[index3 + 1] = sReadSplit[index3 + 1].Substring(iIndex + 3, sReadSplit[index3 + 1].Length - (iIndex + 3));

                                    LogRecordsUsed = sReadSplit[index3];
                                    LogRecordsAvailable = sReadSplit[index3 + 1];
                                }
                                index3 = sReadSplit.Length;
                            }

                            else
                            {
                                index3++;
                            }
                        }
                        Thread.Sleep(SleepTime * 2);


                        // get the version string
                        // send "TV?" command
                        sWriteString = string.Format("TV?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);


                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        // read data off serial port
                        try
                        {
                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cCharDelim);
                        // get version text
                        index2 = 0;
                        while (index2 < sReadSplit.Length - 1)
                        {
                            // Only the first token containing "Version" is used, and its value is
                            // the next token.
                            if (sReadSplit[index2].Contains("Version"))
                            {
                                sReadSplit[index2 + 1] = sReadSplit[index2 + 1].Trim(trimCharsSpace);
                                VersionText = sReadSplit[index2 + 1];
                                index2 = sReadSplit.Length;
                            }
                            else
                            {
                                index2++;
                            }
                        }
                    }
                }

                // get the software version
                // if tool is pulser or dipole
                if (Mode != ComMode.Pulser && Mode != ComMode.RotaryPulser)
                {
                    // send "s" command
                    sWriteString = string.Format("s\r\n");
                }
                else
                {
                    // send "s" command
                    sWriteString = string.Format("s\r\n");
                }
                // Both branches above send the same "s" command.
                serialPort1.WriteLine(sWriteString);
                captureStreamWriter.WriteLine(sWriteString);
                captureStreamWriter.Flush();
                Thread.Sleep(SleepTime * 2);

                // progress
                iProgress += 1;
                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                bgw.ReportProgress(iProgressPosition);

                Thread.Sleep(SleepTime * 2);

                // progress
                iProgress += 1;
                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                bgw.ReportProgress(iProgressPosition);

                // read data off serial port
                try
                {

                    Array.Clear(cReadData, 0, iReadSize * 5);
                    serialPort1.Read(cReadData, 0, iReadSize * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");
                    return;
                }

                // convert data to string and parse
                sReadString = new string(cReadData);

                // capture options
                captureStreamWriter.Write(cReadData);
                captureStreamWriter.Flush();

                // This reply is split on lines and quotes only, so each version line stays whole
                // and the value after its ':' is taken.
                sReadSplit = sReadString.Split(cLineDelim);
                // iterate through return to get relevant data
                index = 0;
                while (index < sReadSplit.Length - 1)
                {
                    // get version string
                    if (sReadSplit[index].Contains("Dipole") || sReadSplit[index].Contains(" Pulser"))
                    {
                        sReadSplit[index] = sReadSplit[index].Trim(trimCharsComma);
                        Version = sReadSplit[index];
                        // The ifs are not chained, so one pass can advance the index several
                        // times. The index can then reach Length - 1, and because the bound is
                        // only checked at the top of the loop, a later test can read past it.
                        index++;
                    }
                    // get hardware version string
                    if (sReadSplit[index].Contains("TX CPU") || sReadSplit[index].Contains("Modem"))
                    {
                        sReadSplit[index] = sReadSplit[index].Trim(trimCharsComma);
                        TXCPUVersion = sReadSplit[index].Substring(sReadSplit[index].IndexOf(":") + 1);
                        TXCPUVersion = TXCPUVersion.Trim(trimCharsComma);
                        index++;
                    }
                    // get DI string version
                    if (sReadSplit[index].Contains("DI String"))
                    {
                        sReadSplit[index] = sReadSplit[index].Trim(trimCharsComma);
                        DIVersion = sReadSplit[index].Substring(sReadSplit[index].IndexOf(":") + 1);
                        index++;
                    }
                    // get Gamma string version
                    if (sReadSplit[index].Contains("Gamma String"))
                    {
                        // Trims the following token but takes the version from the current one.
                        sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimCharsComma);
                        GammaVersion = sReadSplit[index].Substring(sReadSplit[index].IndexOf(":") + 1);
                        index++;
                    }
                    // get version text
                    if (sReadSplit[index].Contains("Version String"))
                    {
                        sReadSplit[index] = sReadSplit[index].Trim(trimCharsComma);
                        VersionText = sReadSplit[index].Substring(sReadSplit[index].IndexOf(":") + 1);
                        VersionText = VersionText.Trim(trimCharsComma);
                        index++;
                    }
                    else
                    {
                        index++;
                    }
                }

                // another "s" command to get the middle of the string, but only process text we didn't initially pick up
                Thread.Sleep(SleepTime * 2);
                // if tool is pulser or dipole
                if (Mode != ComMode.Pulser && Mode != ComMode.RotaryPulser)
                {
                    // send "s" command
                    sWriteString = string.Format("s\r\n");
                }
                else
                {
                    // send "s" command
                    sWriteString = string.Format("s\r\n");
                }
                serialPort1.WriteLine(sWriteString);
                captureStreamWriter.WriteLine(sWriteString);
                captureStreamWriter.Flush();
                Thread.Sleep(SleepTime * 2);

                // progress
                iProgress += 1;
                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                bgw.ReportProgress(iProgressPosition);

                Thread.Sleep(SleepTime * 2);

                // progress
                iProgress += 1;
                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                bgw.ReportProgress(iProgressPosition);

                // read data off serial port
                try
                {
                    Array.Clear(cReadData, 0, iReadSize * 5);
                    serialPort1.Read(cReadData, 0, iReadSize * 10);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port. Check COM settings :: " + ex.Message, "Error!");
                    return;
                }

                // convert data to string and parse
                sReadString = new string(cReadData);

                // capture options
                captureStreamWriter.Write(cReadData);
                captureStreamWriter.Flush();

                sReadSplit = sReadString.Split(cLineAndEqualsDelim);
                // iterate through return to get relevant data
                index = 0;
                while (index < sReadSplit.Length - 1)
                {
                    // get version string
                    if (sReadSplit[index].Contains("Dipole") || sReadSplit[index].Contains(" Pulser"))
                    {
                        sReadSplit[index] = sReadSplit[index].Trim(trimCharsComma);
                        // Assumes Version was set by the first pass; if it is still null, reading
                        // Length throws and the outer handler ends the read.
                        if (sReadSplit[index].Length > Version.Length)
                        {
                            Version = sReadSplit[index];
                        }
                        index++;
                    }
                    // get hardware version string
                    if (sReadSplit[index].Contains("TX CPU") || sReadSplit[index].Contains("Modem"))
                    {
                        sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimCharsComma);
                        TXCPUVersion = sReadSplit[index + 1].Substring(sReadSplit[index + 1].IndexOf(":") + 1);
                        if (sReadSplit[index + 1].Length > TXCPUVersion.Length)
                        {
                            TXCPUVersion = TXCPUVersion.Trim(trimCharsComma);
                        }
                        index++;
                    }
                    // get DI string version
                    if (sReadSplit[index].Contains("DI String"))
                    {
                        sReadSplit[index] = sReadSplit[index].Trim(trimCharsComma);
                        sReadSplit[index] = sReadSplit[index].Substring(sReadSplit[index].IndexOf(":") + 1);
                        if (sReadSplit[index].Length > DIVersion.Length)
                        {
                            // Joins the three tokens after the "DI String" label, because ':'
                            // splits the version text into pieces.
                            DIVersion = sReadSplit[index + 1] + sReadSplit[index + 2] + sReadSplit[index + 3];
                        }
                        index++;
                    }
                    // get Gamma string version
                    if (sReadSplit[index].Contains("Gamma String"))
                    {
                        sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimCharsComma);
                        sReadSplit[index] = sReadSplit[index].Substring(sReadSplit[index].IndexOf(":") + 1);
                        if (sReadSplit[index].Length > GammaVersion.Length)
                        {
                            GammaVersion = sReadSplit[index + 1];
                        }
                        index++;
                    }
                    // get version text
                    if (sReadSplit[index].Contains("Version String"))
                    {
                        sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimCharsComma);
                        sReadSplit[index + 1] = sReadSplit[index + 1].Substring(sReadSplit[index + 1].IndexOf(":") + 1);
                        if (sReadSplit[index + 1].Length > VersionText.Length)
                        {
                            VersionText = sReadSplit[index + 1].Substring(sReadSplit[index + 1].IndexOf(":") + 1);
                        }
                        VersionText = VersionText.Trim(trimCharsComma);
                        index++;
                    }
                    else
                    {
                        index++;
                    }
                }

                // A separate pass over the same tokens picks up versions that are only labelled in
                // the "=" form.
                index = 0;
                while (index < sReadSplit.Length - 1)
                {

                    if (sReadSplit[index].Contains("Mud Pulse CPU Version"))
                    {
                        sReadSplit[index] = sReadSplit[index].Trim(trimChars);
                        sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                        MudPulseCPUVersion = sReadSplit[index + 1];
                        index++;
                    }
                    else if (sReadSplit[index].Contains("Radio Modem Version"))
                    {
                        sReadSplit[index] = sReadSplit[index].Trim(trimChars);
                        sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                        RadioModemVersion = sReadSplit[index + 1];
                        index++;
                    }
                    else
                    {
                        index++;
                    }

                }

                // overlays
                if (OnlyOverlays || bOverlayOnExit == true)
                {
                    // A fixed table of 16 overlays, addressed by the letters 'A' to 'P'.
                    iNumOverlays = 16;

                    // read overlay data
                    try
                    {
                        Thread.Sleep(1000);
                        // Stale input is discarded so the "ol?" reply starts at the beginning of
                        // the buffer.
                        serialPort1.DiscardInBuffer();
                        // send "ol?" command
                        sWriteString = string.Format("ol?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime * 2);

                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);

                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 10);
                            serialPort1.Read(cReadData, 0, iReadSize * 10);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cLineAndEqualsDelim);
                        // iterate through return to get relevant overlay data

                        index = 0;
                        // new all overlays
                        Overlays = new Overlay[iNumOverlays];
                        for (i = 0; i < Overlays.Length; i++)
                        {
                            Overlays[i] = new Overlay();
                        }
                        // get data size to read
                        int iCount = 0;
                        while (index < sReadSplit.Length && iCount < Overlays.Length)
                        {
                            // Matches an "Overlay" header but skips "(Overlay" text. The entry
                            // type is read from the tokens that follow.
                            if (sReadSplit[index].Contains("(Overlay") == false && sReadSplit[index].Contains("Overlay"))
                            {
                                // Scans up to 16 tokens after the header. Setting i past the limit
                                // stops the scan at the first type found, and iCount moves to the
                                // next slot on every token scanned, including tokens that match no
                                // type.
                                for (i = 2; i <= iNumOverlays + 1 && index + i < sReadSplit.Length; i++)
                                {
                                    if (sReadSplit[index + i].Contains("unassigned") || sReadSplit[index + i].Contains("Unassigned"))
                                    {
                                        Overlays[iCount].Type = Overlay.OverlayType.Unassigned;
                                        i = iNumOverlays + 1;
                                    }
                                    else if (sReadSplit[index + i].Contains("Sequence") || sReadSplit[index + i].Contains("sequence"))
                                    {
                                        Overlays[iCount].Type = Overlay.OverlayType.Sequence;
                                        // Strips every non-digit, so "Packet 12" gives 12. If no
                                        // digit is left, the conversion fails and OverlayNumber
                                        // keeps its default.
                                        sReadSplit[index + i] = Regex.Replace(sReadSplit[index + i], "[^0-9]", "");
                                        try
                                        {
                                            Overlays[iCount].OverlayNumber = Convert.ToInt32(sReadSplit[index + i]);
                                        }
                                        catch (Exception)
                                        { }
                                        i = iNumOverlays + 1;
                                    }
                                    else if (sReadSplit[index + i].Contains("Packet") || sReadSplit[index + i].Contains("packet"))
                                    {
                                        Overlays[iCount].Type = Overlay.OverlayType.Packet;
                                        sReadSplit[index + i] = Regex.Replace(sReadSplit[index + i], "[^0-9]", "");
                                        try
                                        {
                                            Overlays[iCount].OverlayNumber = Convert.ToInt32(sReadSplit[index + i]);
                                        }
                                        catch (Exception)
                                        { }
                                        i = iNumOverlays + 1;
                                    }
                                    // increment count
                                    iCount += 1;
                                }
                                // Skips the header and its separator token.
                                index += 2;
                            }
                            else
                            {
                                index += 1;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Problem reading custom packets :: " + ex.Message, "Error!");
                        return;
                    }
                    // read custom packet info
                    try
                    {
                        for (i = 0; i < Overlays.Length; i++)
                        {
                            if (Overlays[i].Type != Overlay.OverlayType.Unassigned)
                            {
                                // send get packet command
                                if (Overlays[i].Type == Overlay.OverlayType.Sequence)
                                {
                                    sWriteString = string.Format("s");
                                    // The overlay letter comes from the slot: 65 is 'A', so slot 0
                                    // sends "sop A" and slot 3 sends "sop D".
                                    sWriteString += string.Format("op {0}\r\n", (char)(i + 65));
                                    Thread.Sleep(SleepTime);
                                    serialPort1.DiscardInBuffer();
                                    Thread.Sleep(SleepTime);
                                    serialPort1.WriteLine(sWriteString);
                                    captureStreamWriter.WriteLine(sWriteString);
                                    captureStreamWriter.Flush();
                                    Thread.Sleep(SleepTime * 2);

                                    // progress
                                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                    bgw.ReportProgress(iProgressPosition);

                                    // read data off serial port
                                    try
                                    {
                                        Array.Clear(cReadData, 0, iReadSize * 5);
                                        serialPort1.Read(cReadData, 0, iReadSize * 5);
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Log.Error(ex);
                                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                                        return;
                                    }

                                    // convert data to string and parse
                                    sReadString = new string(cReadData);

                                    // capture options
                                    captureStreamWriter.Write(cReadData);
                                    captureStreamWriter.Flush();

                                    sReadSplit = sReadString.Split(cWordDelim);
                                    // iterate through return to get relevant packet data
                                    index = 0;
                                    while (index < sReadSplit.Length - 1)
                                    {
                                        // The reply line for the overlay starts with a short token
                                        // such as "A:", and the token after it is the definition.
                                        if (sReadSplit[index].Contains(":") && sReadSplit[index].Length <= 2)
                                        {
                                            Overlays[i].SetOverlay(Overlays[i].Type, Overlays[i].OverlayNumber, Overlays[i].OverlayNumber, sReadSplit[index + 1]);
                                            // bassed off number
                                            if (Overlays[i].Type == Overlay.OverlayType.Sequence)
                                            {
                                                // The definition must match a known base sequence; a
                                                // result of -1 reports an error and turns the slot
                                                // back to unassigned.
                                                Overlays[i].BasedOffNumber = DipoleSequenceDefinitions.GetBaseSequenceType(Overlays[i].NewDefinition);
                                                if (Overlays[i].BasedOffNumber == -1)
                                                {
                                                    MessageBox.Show("Error reading Overlay " + (char)(i + 65), "Error!");
                                                    // clear out overlay
                                                    Overlays[i].Type = Overlay.OverlayType.Unassigned;
                                                }
                                            }
                                            index = sReadSplit.Length;
                                        }
                                        else
                                        {
                                            index += 1;
                                        }
                                    }
                                }
                                else if (Overlays[i].Type == Overlay.OverlayType.Packet)
                                {
                                    // send get packet command
                                    Thread.Sleep(SleepTime * 3);
                                    sWriteString = string.Format("p");
                                    sWriteString += string.Format("op {0}\r\n", (char)(i + 65));
                                    Thread.Sleep(SleepTime);
                                    serialPort1.DiscardInBuffer();
                                    Thread.Sleep(SleepTime);
                                    serialPort1.WriteLine(sWriteString);
                                    captureStreamWriter.WriteLine(sWriteString);
                                    captureStreamWriter.Flush();
                                    Thread.Sleep(SleepTime * 2);

                                    // progress
                                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                    bgw.ReportProgress(iProgressPosition);
                                    // read data off serial port
                                    try
                                    {
                                        Array.Clear(cReadData, 0, iReadSize * 5);
                                        serialPort1.Read(cReadData, 0, iReadSize * 5);
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Log.Error(ex);
                                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                                        return;
                                    }

                                    // convert data to string and parse
                                    sReadString = new string(cReadData);

                                    // capture options
                                    captureStreamWriter.Write(cReadData);
                                    captureStreamWriter.Flush();

                                    sReadSplit = sReadString.Split(cWordDelim);
                                    // iterate through return to get relevant packet data
                                    index = 0;
                                    while (index < sReadSplit.Length - 1)
                                    {
                                        if (sReadSplit[index].Contains(":") && sReadSplit[index].Length <= 2)
                                        {
                                            // dighter fix
                                            Thread.Sleep(SleepTime * 3);
                                            // Packet definitions without an "EE" or "FF" marker
                                            // get "FF" appended before they are stored.
                                            if ((sReadSplit[index + 1].Contains("EE") || sReadSplit[index + 1].Contains("FF")) == false)
                                            {
                                                sReadSplit[index + 1] = sReadSplit[index + 1] + "FF";
                                            }
                                            Overlays[i].SetOverlay(Overlays[i].Type, Overlays[i].OverlayNumber, Overlays[i].OverlayNumber, sReadSplit[index + 1]);
                                            // bassed off number
                                            if (Overlays[i].Type == Overlay.OverlayType.Sequence)
                                            {
                                                Overlays[i].BasedOffNumber = DipoleSequenceDefinitions.GetBaseSequenceType(Overlays[i].NewDefinition);
                                                if (Overlays[i].BasedOffNumber == -1)
                                                {
                                                    MessageBox.Show("Error reading Overlay " + (char)(i + 65), "Error!");
                                                    // clear out overlay
                                                    Overlays[i].Type = Overlay.OverlayType.Unassigned;
                                                }
                                            }
                                            index = sReadSplit.Length;
                                        }
                                        else
                                        {
                                            index += 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        sWriteString = ex.ToString();

                        Logger.Log.Error(ex);
                        MessageBox.Show("Problem reading custom packets :: " + ex.Message, "Error!");
                        return;
                    }
                    // Clears the request so the next run does a full read.
                    OnlyOverlays = false;
                }
                else // not just overlays
                {
                    // This full-read branch runs only when no overlay read was triggered; the
                    // overlays are then read again at the end of this branch through POP? and ol?.
                    Thread.Sleep(SleepTime * 10);

                    // get "data sequence" command
                    sWriteString = string.Format("CDS?\r\n");
                    serialPort1.WriteLine(sWriteString);
                    captureStreamWriter.WriteLine(sWriteString);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime * 2);
                    // progress
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);

                    // read data off serial port
                    try
                    {

                        Array.Clear(cReadData, 0, iReadSize * 5);
                        serialPort1.Read(cReadData, 0, iReadSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    // convert data to string and parse
                    sReadString = new string(cReadData);

                    // capture options
                    captureStreamWriter.Write(cReadData);
                    captureStreamWriter.Flush();

                    sReadSplit = sReadString.Split(cCharDelim);
                    // iterate through return to get relevant data
                    index = 0;
                    while (index < sReadSplit.Length - 1)
                    {
                        // get the data sequence
                        if (sReadSplit[index].Contains("Data Sequence to Use"))
                        {
                            sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                            // remove ( or )
                            iIndex = sReadSplit[index + 1].IndexOf('(');
                            // Cuts at '(' so "3(Custom)" gives 3. A '(' in the first position is
                            // not cut.
                            if (iIndex > 0)
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Substring(0, iIndex);
                            }
                            sWriteString = sReadSplit[index + 1];
                            DataSequence = Convert.ToInt32(sWriteString);
                            index = sReadSplit.Length;
                        }
                        else
                        {
                            index += 1;
                        }
                    }

                    // if data sequence == 0 read overlay / bassed off sequence
                    if (DataSequence == 0)
                    {
                        // get "data sequence" command
                        sWriteString = string.Format("CDS?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime * 2);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);

                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cCharDelim);
                        // iterate through return to get relevant data
                        index = 0;
                        while (index < sReadSplit.Length - 1)
                        {
                            // get the data sequence
                            if (sReadSplit[index].Contains("Data Sequence to Use"))
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                // remove ( or )
                                iIndex = sReadSplit[index + 1].IndexOf('(');
                                if (iIndex > 0)
                                {
                                    sReadSplit[index + 1] = sReadSplit[index + 1].Substring(0, iIndex);
                                }
                                sWriteString = sReadSplit[index + 1];
                                DataSequence = Convert.ToInt32(sWriteString);
                                index = sReadSplit.Length;
                            }
                            else
                            {
                                index += 1;
                            }
                        }
                    }

                    // get data sequence frequency
                    sWriteString = string.Format("CDF?\r\n");
                    serialPort1.WriteLine(sWriteString);
                    captureStreamWriter.WriteLine(sWriteString);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    // progress
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);

                    // read data off serial port
                    try
                    {

                        Array.Clear(cReadData, 0, iReadSize * 5);
                        serialPort1.Read(cReadData, 0, iReadSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    // convert data to string and parse
                    sReadString = new string(cReadData);

                    // capture options
                    captureStreamWriter.Write(cReadData);
                    captureStreamWriter.Flush();

                    sReadSplit = sReadString.Split(cCharDelim);
                    // iterate through return to get relevant data
                    index = 0;
                    while (index < sReadSplit.Length - 1)
                    {
                        // get the frequency
                        if (sReadSplit[index].Contains("Hz"))
                        {
                            sReadSplit[index] = sReadSplit[index].Trim(trimChars);
                            // Takes the first three characters of a "Hz" token, then drops to one
                            // character if those contain 'H'. For example, "2.5Hz" gives "2.5" and
                            // "5Hz" gives "5".
                            sWriteString = sReadSplit[index].Substring(0, 3);
                            // remove unit if set
                            if (sWriteString.Contains("H"))
                            {
                                sWriteString = sWriteString.Substring(0, 1);
                            }
                            Frequency = sWriteString;
                            index = sReadSplit.Length;
                        }
                        else
                        {
                            index += 1;
                        }
                    }

                    if (Mode == ComMode.Dipole)
                    {
                        Thread.Sleep(SleepTime * 4);

                        // get rig code			
                        sWriteString = string.Format("RC?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);

                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cCharDelim);
                        // iterate through return to get relevant data
                        index = 0;
                        while (index < sReadSplit.Length - 1)
                        {
                            // get the rig code
                            if (sReadSplit[index].Contains("Rig Code"))
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                RigCode = sReadSplit[index + 1];
                                index = sReadSplit.Length;
                            }
                            else
                            {
                                index += 1;
                            }
                        }

                        // get LT0
                        sWriteString = string.Format("LT0?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);

                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cCommaDelim);

                        // iterate through return to get relevant data
                        index = 0;
                        // The bound is Length - 3 because each delay reads the three tokens that
                        // follow the label.
                        while (index < sReadSplit.Length - 3)
                        {
                            if (sReadSplit[index].Contains("disabled"))
                            {
                                DownlinkDelayOff = true;
                                index += 1;
                            }
                            else if (sReadSplit[index].Contains("LT0") && sReadSplit[index].Contains("?") == false)
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                sReadSplit[index + 2] = sReadSplit[index + 2].Trim(trimChars);
                                sReadSplit[index + 3] = sReadSplit[index + 3].Trim(trimChars);
                                iIndex = sReadSplit[index + 3].IndexOf(' ');
                                if (iIndex > 0)
                                {
                                    sReadSplit[index + 3] = sReadSplit[index + 3].Substring(0, iIndex);
                                }
                                // When the third field is the next label, the time has only
                                // minutes and seconds and is shown as "00:mm:ss". Otherwise all
                                // three fields form hh:mm:ss.
                                if (sReadSplit[index + 3].Contains("LT1"))
                                {
                                    iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                    // The seconds totals built in iIndex and dTemp are never read;
                                    // only the formatted strings are kept.
                                    iIndex += iTemp * 60;
                                    iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                    iIndex += iTemp;

                                    if (sReadSplit[index + 1].Length == 1)
                                    {
                                        sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                    }
                                    DownlinkDelay0 = "00:" + sReadSplit[index + 1] + ":" + sReadSplit[index + 2];
                                }
                                else
                                {
                                    iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                    iIndex = iTemp * 3600;
                                    iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                    iIndex += (iTemp * 60);
                                    iTemp = Convert.ToInt32(sReadSplit[index + 3]);
                                    iIndex += iTemp;
                                    dTemp = iIndex / 3600.0;
                                    if (sReadSplit[index + 1].Length == 1)
                                    {
                                        sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                    }
                                    DownlinkDelay0 = sReadSplit[index + 1] + ":" + sReadSplit[index + 2] + ":" + sReadSplit[index + 3];
                                }
                                index++;
                            }
                            else if (sReadSplit[index].Contains("LT1") && sReadSplit[index].Contains("?") == false)
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                sReadSplit[index + 2] = sReadSplit[index + 2].Trim(trimChars);
                                sReadSplit[index + 3] = sReadSplit[index + 3].Trim(trimChars);
                                iIndex = sReadSplit[index + 3].IndexOf(' ');
                                if (iIndex > 0)
                                {
                                    sReadSplit[index + 3] = sReadSplit[index + 3].Substring(0, iIndex);
                                }
                                if (sReadSplit[index + 3].Contains("LT2"))
                                {
                                    iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                    iIndex += iTemp * 60;
                                    iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                    iIndex += iTemp;

                                    if (sReadSplit[index + 1].Length == 1)
                                    {
                                        sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                    }
                                    DownlinkDelay1 = "00:" + sReadSplit[index + 1] + ":" + sReadSplit[index + 2];
                                }
                                else
                                {
                                    iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                    iIndex = iTemp * 3600;
                                    iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                    iIndex += (iTemp * 60);
                                    iTemp = Convert.ToInt32(sReadSplit[index + 3]);
                                    iIndex += iTemp;
                                    dTemp = iIndex / 3600.0;
                                    if (sReadSplit[index + 1].Length == 1)
                                    {
                                        sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                    }
                                    DownlinkDelay1 = sReadSplit[index + 1] + ":" + sReadSplit[index + 2] + ":" + sReadSplit[index + 3];
                                }
                                index++;
                            }
                            else if (sReadSplit[index].Contains("LT2") && sReadSplit[index].Contains("?") == false)
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                sReadSplit[index + 2] = sReadSplit[index + 2].Trim(trimChars);
                                sReadSplit[index + 3] = sReadSplit[index + 3].Trim(trimChars);
                                iIndex = sReadSplit[index + 3].IndexOf(' ');
                                if (iIndex > 0)
                                {
                                    sReadSplit[index + 3] = sReadSplit[index + 3].Substring(0, iIndex);
                                }
                                if (sReadSplit[index + 3].Contains("LT3"))
                                {
                                    iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                    iIndex += iTemp * 60;
                                    iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                    iIndex += iTemp;

                                    if (sReadSplit[index + 1].Length == 1)
                                    {
                                        sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                    }
                                    DownlinkDelay2 = "00:" + sReadSplit[index + 1] + ":" + sReadSplit[index + 2];
                                }
                                else
                                {
                                    iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                    iIndex = iTemp * 3600;
                                    iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                    iIndex += (iTemp * 60);
                                    iTemp = Convert.ToInt32(sReadSplit[index + 3]);
                                    iIndex += iTemp;
                                    dTemp = iIndex / 3600.0;
                                    if (sReadSplit[index + 1].Length == 1)
                                    {
                                        sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                    }
                                    DownlinkDelay2 = sReadSplit[index + 1] + ":" + sReadSplit[index + 2] + ":" + sReadSplit[index + 3];
                                }
                                index++;
                            }
                            else if (sReadSplit[index].Contains("LT3") && sReadSplit[index].Contains("?") == false)
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                sReadSplit[index + 2] = sReadSplit[index + 2].Trim(trimChars);
                                sReadSplit[index + 3] = sReadSplit[index + 3].Trim(trimChars);
                                iIndex = sReadSplit[index + 3].IndexOf(' ');
                                if (iIndex > 0)
                                {
                                    sReadSplit[index + 3] = sReadSplit[index + 3].Substring(0, iIndex);
                                }
                                if (sReadSplit[index + 3].Length == 0)
                                {
                                    iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                    iIndex += iTemp * 60;
                                    iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                    iIndex += iTemp;

                                    if (sReadSplit[index + 1].Length == 1)
                                    {
                                        sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                    }
                                    DownlinkDelay3 = "00:" + sReadSplit[index + 1] + ":" + sReadSplit[index + 2];
                                }
                                else
                                {
                                    iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                    iIndex = iTemp * 3600;
                                    iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                    iIndex += (iTemp * 60);
                                    iTemp = Convert.ToInt32(sReadSplit[index + 3]);
                                    iIndex += iTemp;
                                    dTemp = iIndex / 3600.0;
                                    if (sReadSplit[index + 1].Length == 1)
                                    {
                                        sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                    }
                                    DownlinkDelay3 = sReadSplit[index + 1] + ":" + sReadSplit[index + 2] + ":" + sReadSplit[index + 3];
                                }
                                index = sReadSplit.Length;
                            }
                            else
                            {
                                index += 1;
                            }
                        }

                        sWriteString = string.Format("LT?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cCharDelim);
                        // iterate through return to get relevant data
                        index = 0;
                        while (index < sReadSplit.Length - 3)
                        {
                            if (sReadSplit[index].Contains("disabled"))
                            {
                                DownlinkDelayOff = true;
                                sWriteString = "00:00:00";
                                // Finds which LTn slot matches the reported time and stores that
                                // slot's index, or -1 when none matches. Unlike the "get all" LTI
                                // value, 4 is not added here when the delay is off.
                                if (sWriteString == DownlinkDelay0)
                                {
                                    DownlinkDelay = 0;
                                }
                                else if (sWriteString == DownlinkDelay1)
                                {
                                    DownlinkDelay = 1;
                                }
                                else if (sWriteString == DownlinkDelay2)
                                {
                                    DownlinkDelay = 2;
                                }
                                else if (sWriteString == DownlinkDelay3)
                                {
                                    DownlinkDelay = 3;
                                }
                                else
                                {
                                    DownlinkDelay = -1;
                                }
                                // not adding 4, so we get the -1 case!
                                index = sReadSplit.Length;
                            }
                            else if (sReadSplit[index].Contains("Minimum time between"))
                            {
                                DownlinkDelayOff = false;

                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                sReadSplit[index + 2] = sReadSplit[index + 2].Trim(trimChars);
                                sReadSplit[index + 3] = sReadSplit[index + 3].Trim(trimChars);
                                iIndex = sReadSplit[index + 3].IndexOf(' ');
                                if (iIndex > 0)
                                {
                                    sReadSplit[index + 3] = sReadSplit[index + 3].Substring(0, iIndex);
                                }
                                // A '(' in the second field marks a minutes-and-seconds reply, so
                                // the value is cut at the first space.
                                if (sReadSplit[index + 2].Contains("("))
                                {
                                    iIndex = sReadSplit[index + 2].IndexOf(' ');
                                    if (iIndex > 0)
                                    {
                                        sReadSplit[index + 2] = sReadSplit[index + 2].Substring(0, iIndex);
                                    }

                                    iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                    iIndex += iTemp * 60;
                                    iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                    iIndex += iTemp;

                                    if (sReadSplit[index + 1].Length == 1)
                                    {
                                        sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                    }
                                    sWriteString = "00:" + sReadSplit[index + 1] + ":" + sReadSplit[index + 2];
                                }
                                else
                                {
                                    iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                    iIndex = iTemp * 3600;
                                    iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                    iIndex += (iTemp * 60);
                                    iTemp = Convert.ToInt32(sReadSplit[index + 3]);
                                    iIndex += iTemp;
                                    dTemp = iIndex / 3600.0;
                                    if (sReadSplit[index + 1].Length == 1)
                                    {
                                        sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                    }
                                    sWriteString = sReadSplit[index + 1] + ":" + sReadSplit[index + 2] + ":" + sReadSplit[index + 3];
                                }
                                if (sWriteString == DownlinkDelay0)
                                {
                                    DownlinkDelay = 0;
                                }
                                else if (sWriteString == DownlinkDelay1)
                                {
                                    DownlinkDelay = 1;
                                }
                                else if (sWriteString == DownlinkDelay2)
                                {
                                    DownlinkDelay = 2;
                                }
                                else if (sWriteString == DownlinkDelay3)
                                {
                                    DownlinkDelay = 3;
                                }
                                else
                                {
                                    DownlinkDelay = -1;
                                }
                                // not adding 4, so we get the -1 case!
                                index = sReadSplit.Length;
                            }
                            else
                            {
                                index += 1;
                            }
                        }

                        sWriteString = string.Format("CDE?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cCharDelim);
                        // iterate through return to get relevant data
                        index = 0;
                        while (index < sReadSplit.Length - 1)
                        {
                            // Checked in this order: off, normal or old give 0; chirp or " on"
                            // give 2; error gives 1.
                            if (sReadSplit[index].Contains("off") || sReadSplit[index].Contains("normal") || sReadSplit[index].Contains("old"))
                            {
                                EncodingState = 0;
                                index = sReadSplit.Length;

                            }
                            else if (sReadSplit[index].Contains("chirp") || sReadSplit[index].Contains(" on") == true)
                            {
                                EncodingState = 2;
                                index = sReadSplit.Length;

                            }
                            else if (sReadSplit[index].Contains("error") == true)
                            {
                                EncodingState = 1;
                                index = sReadSplit.Length;
                            }
                            else
                            {
                                index += 1;
                            }
                        }

                        sWriteString = string.Format("DAR?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cCharDelim);
                        // iterate through return to get relevant data
                        index = 0;
                        while (index < sReadSplit.Length - 1)
                        {
                            if (sReadSplit[index].Contains("Downlink"))
                            {
                                // message is "Always Sending Mode 2"
                                // make sure 2 is really in the string
                                if (sReadSplit[index].Contains("Mode 2") == true)
                                {
                                    DAR = "2";
                                }
                                else if (sReadSplit[index].Contains("Mode 1") == true)
                                {
                                    DAR = "1";
                                }
                                else
                                {
                                    DAR = "0";
                                }
                                index = sReadSplit.Length;
                            }
                            else
                            {
                                index += 1;
                            }
                        }

                        sWriteString = string.Format("WS?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cCharDelim);
                        // iterate through return to get relevant data
                        index = 0;
                        while (index < sReadSplit.Length - 1)
                        {
                            if (sReadSplit[index].Contains("Startup Delay"))
                            {
                                if (sReadSplit[index + 1].Contains("OFF"))
                                {
                                    iIndex = -1;
                                }
                                else
                                {
                                    sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                    sReadSplit[index + 2] = sReadSplit[index + 2].Trim(trimChars);
                                    sReadSplit[index + 3] = sReadSplit[index + 3].Trim(trimChars);

                                    iIndex2 = sReadSplit[index + 2].IndexOf(' ');
                                    if (iIndex2 > 0)
                                    {
                                        sReadSplit[index + 2] = sReadSplit[index + 2].Substring(0, iIndex2);
                                    }
                                    iIndex = sReadSplit[index + 3].IndexOf(' ');
                                    if (iIndex > 0)
                                    {
                                        sReadSplit[index + 3] = sReadSplit[index + 3].Substring(0, iIndex);
                                    }
                                    if (sReadSplit[index + 3].Length == 0)
                                    {
                                        iIndex = sReadSplit[index + 2].IndexOf(' ');
                                        if (iIndex > 0)
                                        {
                                            sReadSplit[index + 2] = sReadSplit[index + 2].Substring(0, iIndex);
                                        }
                                        iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                        iIndex += iTemp * 60;
                                        iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                        iIndex += iTemp;
                                    }
                                    else if (iIndex2 > 0)
                                    {
                                        if (sReadSplit[index + 2].Length == 1)
                                        {
                                            sReadSplit[index + 2] = "0" + sReadSplit[index + 2];
                                        }
                                        StartupDelay = "00:" + sReadSplit[index + 1] + ":" + sReadSplit[index + 2];
                                    }
                                    else
                                    {
                                        iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                        iIndex = iTemp * 3600;
                                        iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                        iIndex += (iTemp * 60);
                                        iTemp = Convert.ToInt32(sReadSplit[index + 3]);
                                        iIndex += iTemp;
                                    }
                                }
                                // For "OFF", iIndex is -1, so nothing is set unless iTemp, left
                                // over from earlier parsing, is 0 or less.
                                if (iIndex > 0)
                                {
                                    if (sReadSplit[index + 3].Length == 0)
                                    {
                                        iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                        iIndex += iTemp * 60;
                                        iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                        iIndex += iTemp;

                                        if (sReadSplit[index + 1].Length == 1)
                                        {
                                            sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                        }
                                        StartupDelay = "00:" + sReadSplit[index + 1] + ":" + sReadSplit[index + 2];
                                    }
                                    else
                                    {
                                        if (sReadSplit[index + 1].Length == 1)
                                        {
                                            sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                        }
                                        StartupDelay = sReadSplit[index + 1] + ":" + sReadSplit[index + 2] + ":" + sReadSplit[index + 3];
                                    }
                                    StartupDelayOff = false;
                                }
                                else if (iTemp <= 0)
                                {
                                    StartupDelay = "00:00:00";
                                    StartupDelayOff = true;
                                }
                                index += 1;
                            }
                            else if (sReadSplit[index].Contains("High Power Delay") && index < 40)
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                sReadSplit[index + 2] = sReadSplit[index + 2].Trim(trimChars);
                                sReadSplit[index + 3] = sReadSplit[index + 3].Trim(trimChars);
                                iIndex = sReadSplit[index + 3].IndexOf('(');
                                if (iIndex > 0)
                                {
                                    sReadSplit[index + 3] = sReadSplit[index + 3].Substring(0, iIndex);
                                }
                                if (sReadSplit[index + 3].Length == 0)
                                {
                                    iIndex = sReadSplit[index + 2].IndexOf(' ');
                                    if (iIndex > 0)
                                    {
                                        sReadSplit[index + 2] = sReadSplit[index + 2].Substring(0, iIndex);
                                    }
                                    iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                    iIndex += iTemp * 60;
                                    iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                    iIndex += iTemp;
                                }
                                else
                                {
                                    iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                    iIndex = iTemp * 3600;
                                    iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                    iIndex += (iTemp * 60);
                                    iTemp = Convert.ToInt32(sReadSplit[index + 3]);
                                    iIndex += iTemp;
                                }
                                if (iIndex > 0)
                                {
                                    if (sReadSplit[index + 3].Length == 0)
                                    {
                                        iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                        iIndex += iTemp * 60;
                                        iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                        iIndex += iTemp;

                                        if (sReadSplit[index + 1].Length == 1)
                                        {
                                            sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                        }
                                        HighPowerDelay = "00:" + sReadSplit[index + 1] + ":" + sReadSplit[index + 2];
                                    }
                                    else
                                    {
                                        if (sReadSplit[index + 1].Length == 1)
                                        {
                                            sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                        }
                                        HighPowerDelay = sReadSplit[index + 1] + ":" + sReadSplit[index + 2] + ":" + sReadSplit[index + 3];
                                    }
                                    HighPowerDelayOff = false;
                                }
                                else
                                {
                                    HighPowerDelay = "00:00:00";
                                    HighPowerDelayOff = true;
                                }
                                index = sReadSplit.Length;
                            }
                            else
                            {
                                index += 1;
                            }
                        }

                        sWriteString = string.Format("QRS?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cCharDelim);
                        // iterate through return to get relevant data
                        index = 0;
                        while (index < sReadSplit.Length - 1)
                        {
                            if (sReadSplit[index].Contains("Quiet"))
                            {
                                // check for 2
                                if (sReadSplit[index + 1].Contains("2"))
                                {
                                    RepeatPacket3 = true;
                                }
                                else
                                {
                                    RepeatPacket3 = false;
                                }
                                index = sReadSplit.Length;
                            }
                            else
                            {
                                index += 1;
                            }
                        }

                        sWriteString = string.Format("PL?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);

                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cCharDelim);
                        // get power settings
                        index = 0;
                        while (index < sReadSplit.Length - 3)
                        {
                            if (sReadSplit[index].Contains("Low Power Level") || sReadSplit[index].Contains("Normal Power Level"))
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                iIndex = sReadSplit[index + 1].IndexOf(' ');
                                if (iIndex > 0)
                                {
                                    sReadSplit[index + 1] = sReadSplit[index + 1].Substring(0, iIndex);
                                }
                                StandardPower = sReadSplit[index + 1];
                                sReadSplit[index + 2] = sReadSplit[index + 2].Trim(trimChars);
                                iIndex = sReadSplit[index + 2].IndexOf(' ');
                                if (iIndex > 0)
                                {
                                    sReadSplit[index + 2] = sReadSplit[index + 2].Substring(0, iIndex);
                                }
                                HighPower = sReadSplit[index + 2];
                                index = sReadSplit.Length;
                            }
                            else
                            {
                                index += 1;
                            }
                        }

                        sWriteString = string.Format("CDR?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);

                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cCharDelim);
                        // iterate through return to get relevant data
                        index = 0;
                        while (index < sReadSplit.Length - 1)
                        {
                            // The default is true, and it becomes false only if some token says
                            // "sensing disabled".
                            RotationSensingCheck = true;
                            if (sReadSplit[index].Contains("sensing disabled"))
                            {
                                RotationSensingCheck = false;
                                index = sReadSplit.Length;
                            }
                            else
                            {
                                index += 1;
                            }
                        }

                        // get power increase
                        bSuccess = false;
                        iRetries = 0;
                        // Up to six attempts in total (retry counts 0 to 5). After that,
                        // PowerIncrease keeps its earlier value.
                        while (bSuccess == false && iRetries <= 5)
                        {
                            sWriteString = string.Format("PR?\r\n");
                            serialPort1.WriteLine(sWriteString);
                            captureStreamWriter.WriteLine(sWriteString);
                            captureStreamWriter.Flush();
                            Thread.Sleep(SleepTime * 2);
                            // progress
                            iProgress += 1;
                            iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                            bgw.ReportProgress(iProgressPosition);
                            iProgress += 1;
                            iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                            bgw.ReportProgress(iProgressPosition);
                            // read data off serial port
                            try
                            {

                                Array.Clear(cReadData, 0, iReadSize * 5);
                                serialPort1.Read(cReadData, 0, iReadSize * 5);
                            }
                            catch (Exception ex)
                            {
                                Logger.Log.Error(ex);
                                MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                                return;
                            }

                            // convert data to string and parse
                            sReadString = new string(cReadData);

                            // capture options
                            captureStreamWriter.Write(cReadData);
                            captureStreamWriter.Flush();

                            sReadSplit = sReadString.Split(cCharDelim);
                            // iterate through return to get relevant data
                            index = 0;
                            while (index < sReadSplit.Length - 1)
                            {
                                // get the power increase
                                if (sReadSplit[index].Contains("power increase"))
                                {
                                    sReadSplit[index] = sReadSplit[index].Trim(trimChars);
                                    // The value starts two characters past '=' and ends before
                                    // '%'. For example, "power increase = 20%" gives "20".
                                    iIndex = sReadSplit[index].IndexOf('=') + 2;
                                    iIndex2 = sReadSplit[index].IndexOf('%');
                                    PowerIncrease = sReadSplit[index].Substring(iIndex, (iIndex2 - iIndex));
                                    bSuccess = true;
                                    index = sReadSplit.Length;
                                }
                                else
                                {
                                    index += 1;
                                }
                            }
                            if (bSuccess == false)
                            {
                                iRetries += 1;
                                Thread.Sleep(SleepTime);
                            }
                        }

                        // get rotation mode
                        bSuccess = false;
                        iRetries = 0;
                        while (bSuccess == false && iRetries <= 5)
                        {
                            sWriteString = string.Format("RE?\r\n");
                            serialPort1.WriteLine(sWriteString);
                            captureStreamWriter.WriteLine(sWriteString);
                            captureStreamWriter.Flush();
                            // progress
                            iProgress += 1;
                            iProgress += 1;
                            iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                            bgw.ReportProgress(iProgressPosition);
                            // read data off serial port
                            try
                            {

                                Array.Clear(cReadData, 0, iReadSize * 5);
                                serialPort1.Read(cReadData, 0, iReadSize * 5);
                            }
                            catch (Exception ex)
                            {
                                Logger.Log.Error(ex);
                                MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                                return;
                            }

                            // convert data to string and parse
                            sReadString = new string(cReadData);

                            // capture options
                            captureStreamWriter.Write(cReadData);
                            captureStreamWriter.Flush();

                            sReadSplit = sReadString.Split(cCharDelim);
                            // iterate through return to get relevant data
                            index = 0;
                            while (index < sReadSplit.Length)
                            {
                                // get the rotation mode
                                if (sReadSplit[index].Contains("during rotation"))
                                {
                                    if (sReadSplit[index].Contains("(0)"))
                                    {
                                        RotationMode = 0;
                                        bSuccess = true;
                                    }
                                    else if (sReadSplit[index].Contains("(1)"))
                                    {
                                        RotationMode = 1;
                                        bSuccess = true;
                                    }
                                    else if (sReadSplit[index].Contains("(2)"))
                                    {
                                        RotationMode = 2;
                                        bSuccess = true;
                                    }
                                    else if (sReadSplit[index].Contains("(3)"))
                                    {
                                        RotationMode = 3;
                                        bSuccess = true;
                                    }
                                    index = sReadSplit.Length;
                                }
                                else
                                {
                                    index += 1;
                                }
                            }
                            if (bSuccess == false)
                            {
                                iRetries += 1;
                                Thread.Sleep(SleepTime);
                            }
                        }

                        // get data sequence power levels
                        sWriteString = string.Format("CDP?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cCharDelim);
                        // field sometimes has "Data Sequence" previously added
                        index = 0;
                        // Finds the "Power Level" token but stores nothing from it.
                        while (index < sReadSplit.Length - 2)
                        {
                            if (sReadSplit[index].Contains("Power Level"))
                            {
                                index = sReadSplit.Length;
                            }
                            else
                            {
                                index += 1;
                            }
                        }

                        // get high power delay
                        sWriteString = string.Format("WP?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cCharDelim);
                        // iterate through return to get relevant data
                        index = 0;
                        while (index < sReadSplit.Length - 1)
                        {
                            // get the startup delay
                            if (sReadSplit[index].Contains("Startup Delay"))
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                sReadSplit[index + 2] = sReadSplit[index + 2].Trim(trimChars);
                                sReadSplit[index + 3] = sReadSplit[index + 3].Trim(trimChars);
                                iIndex = sReadSplit[index + 3].IndexOf(' ');
                                if (iIndex > 0)
                                {
                                    sReadSplit[index + 3] = sReadSplit[index + 3].Substring(0, iIndex);
                                }
                                if (sReadSplit[index + 3].Length == 0)
                                {
                                    iIndex = sReadSplit[index + 2].IndexOf(' ');
                                    if (iIndex > 0)
                                    {
                                        sReadSplit[index + 2] = sReadSplit[index + 2].Substring(0, iIndex);
                                    }
                                    iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                    iIndex += iTemp * 60;
                                    iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                    iIndex += iTemp;
                                }
                                else
                                {
                                    iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                    iIndex = iTemp * 3600;
                                    iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                    iIndex += (iTemp * 60);
                                    iTemp = Convert.ToInt32(sReadSplit[index + 3]);
                                    iIndex += iTemp;
                                }
                                if (iIndex > 0)
                                {
                                    if (sReadSplit[index + 3].Length == 0)
                                    {
                                        if (sReadSplit[index + 1].Length == 1)
                                        {
                                            sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                        }
                                        StartupDelay = "00:" + sReadSplit[index + 1] + ":" + sReadSplit[index + 2];
                                    }
                                    else
                                    {
                                        if (sReadSplit[index + 1].Length == 1)
                                        {
                                            sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                        }
                                        StartupDelay = sReadSplit[index + 1] + ":" + sReadSplit[index + 2] + ":" + sReadSplit[index + 3];
                                    }
                                    StartupDelayOff = false;
                                }
                                else
                                {
                                    StartupDelay = "00:00:00";
                                    StartupDelayOff = true;
                                }
                                index += 1;
                            }
                            // get the high power delay
                            else if (sReadSplit[index].Contains("High Power Delay"))
                            {

                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                sReadSplit[index + 2] = sReadSplit[index + 2].Trim(trimChars);
                                sReadSplit[index + 3] = sReadSplit[index + 3].Trim(trimChars);
                                iIndex = sReadSplit[index + 3].IndexOf('(');
                                if (iIndex > 0)
                                {
                                    sReadSplit[index + 3] = sReadSplit[index + 3].Substring(0, iIndex);
                                }
                                if (sReadSplit[index + 3].Length == 0)
                                {
                                    iIndex = sReadSplit[index + 2].IndexOf('(');
                                    if (iIndex > 0)
                                    {
                                        sReadSplit[index + 2] = sReadSplit[index + 2].Substring(0, iIndex);
                                        iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                        iIndex += iTemp * 60;
                                        iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                        iIndex += iTemp;

                                        if (sReadSplit[index + 1].Length == 1)
                                        {
                                            sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                        }
                                        HighPowerDelay = "00:" + sReadSplit[index + 1] + ":" + sReadSplit[index + 2];
                                    }
                                    else
                                    {
                                        HighPowerDelay = "00:00:00";
                                        HighPowerDelayOff = true;
                                    }
                                }
                                else
                                {
                                    iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                    iIndex = iTemp * 3600;
                                    iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                    iIndex += (iTemp * 60);
                                    iTemp = Convert.ToInt32(sReadSplit[index + 3]);
                                    iIndex += iTemp;
                                    if (iIndex > 0)
                                    {
                                        if (sReadSplit[index + 1].Length == 1)
                                        {
                                            sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                        }
                                        HighPowerDelay = sReadSplit[index + 1] + ":" + sReadSplit[index + 2] + ":" + sReadSplit[index + 3];
                                        HighPowerDelayOff = false;
                                    }
                                    else
                                    {
                                        HighPowerDelay = "00:00:00";
                                        HighPowerDelayOff = true;
                                    }
                                }
                                index = sReadSplit.Length;
                            }
                            else
                            {
                                index += 1;
                            }
                        }

                        sWriteString = string.Format("WSR?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cCharDelim);
                        // iterate through return to get relevant data
                        index = 0;
                        while (index < sReadSplit.Length - 1)
                        {
                            // get the startup on rotation setting
                            if (sReadSplit[index].Contains("Startup after") || sReadSplit[index].Contains("Wake from Sleep"))
                            {
                                if (sReadSplit[index].Contains("ON"))
                                {
                                    StartupOnRotation = true;
                                }
                                else if (sReadSplit[index].Contains("OFF") || sReadSplit[index].Contains("complete"))
                                {
                                    StartupOnRotation = false;
                                }
                                index = sReadSplit.Length;
                            }
                            else
                            {
                                index += 1;
                            }
                        }

                        // get transmit timeout
                        Thread.Sleep(SleepTime * 3);
                        sWriteString = string.Format("TT?\r\n");
                        // Clears leftover input from earlier queries before TT? is sent, so its
                        // reply is not mixed with stale data.
                        serialPort1.DiscardInBuffer();
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cLineAndEqualsDelim);
                        // iterate through return to get relevant data
                        index = 0;
                        while (index < sReadSplit.Length - 1)
                        {
                            // get the transmit timeout
                            if (sReadSplit[index].Contains("Timeout"))
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                sReadSplit[index + 2] = sReadSplit[index + 2].Trim(trimChars);
                                sReadSplit[index + 3] = sReadSplit[index + 3].Trim(trimChars);
                                iIndex = sReadSplit[index + 3].IndexOf(' ');
                                if (iIndex > 0)
                                {
                                    sReadSplit[index + 3] = sReadSplit[index + 3].Substring(0, iIndex);
                                }
                                if (sReadSplit[index + 1].Contains("OFF"))
                                {
                                    TransmitTimeout = "00:00:00";
                                }
                                else if (sReadSplit[index + 3].Length == 0)
                                {
                                    iIndex = sReadSplit[index + 2].IndexOf(' ');
                                    if (iIndex > 0)
                                    {
                                        sReadSplit[index + 2] = sReadSplit[index + 2].Substring(0, iIndex);
                                    }
                                    iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                    iIndex += iTemp * 60;
                                    iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                    iIndex += iTemp;

                                    if (sReadSplit[index + 1].Length == 1)
                                    {
                                        sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                    }
                                    if (sReadSplit[index + 2].Length == 1)
                                    {
                                        sReadSplit[index + 2] = "0" + sReadSplit[index + 2];
                                    }
                                    TransmitTimeout = "00:" + sReadSplit[index + 1] + ":" + sReadSplit[index + 2];
                                }
                                else
                                {
                                    iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                    iIndex = iTemp * 3600;
                                    iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                    iIndex += (iTemp * 60);
                                    iTemp = Convert.ToInt32(sReadSplit[index + 3]);
                                    iIndex += iTemp;

                                    if (sReadSplit[index + 1].Length == 1)
                                    {
                                        sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                    }
                                    if (sReadSplit[index + 2].Length == 1)
                                    {
                                        sReadSplit[index + 2] = "0" + sReadSplit[index + 2];
                                    }
                                    if (sReadSplit[index + 3].Length == 1)
                                    {
                                        sReadSplit[index + 3] = "0" + sReadSplit[index + 3];
                                    }
                                    TransmitTimeout = sReadSplit[index + 1] + ":" + sReadSplit[index + 2] + ":" + sReadSplit[index + 3];
                                }
                                index = sReadSplit.Length;
                            }
                            else
                            {
                                index += 1;
                            }
                        }
                    }
                    // if tool is a pulser
                    else
                    {
                        // get encoding mode
                        sWriteString = string.Format("cde?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cLineAndEqualsDelim);
                        // iterate through return to get relevant data
                        index = 0;
                        while (index < sReadSplit.Length - 3)
                        {
                            // get the encoding mode
                            if (sReadSplit[index].Contains("Encoding Mode"))
                            {
                                sReadSplit[index] = sReadSplit[index].Trim(trimChars);
                                iIndex = sReadSplit[index].IndexOf('(') + 1;
                                // The baud value is read between '(' and 'b'; only "0.75" is
                                // recognised, and anything else becomes 0.625.
                                iIndex2 = sReadSplit[index].IndexOf('b');
                                if (iIndex > 0)
                                {
                                    sReadSplit[index] = sReadSplit[index].Substring(iIndex, (iIndex2 - iIndex - 1));
                                }
                                if (sReadSplit[index].Contains("0.75"))
                                {
                                    PulserBaudRate = "0.75";
                                }
                                else
                                {
                                    PulserBaudRate = "0.625";
                                }
                                index = sReadSplit.Length;
                            }
                            else
                            {
                                index += 1;
                            }
                        }

                        // get survey sample delay
                        sWriteString = string.Format("TSAM?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cLineAndEqualsDelim);
                        // iterate through return to get relevant data
                        index = 0;
                        while (index < sReadSplit.Length - 3)
                        {
                            // get the sample delay
                            if (sReadSplit[index].Contains("Sample"))
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                SurveySampleDelay = sReadSplit[index + 1];
                                index = sReadSplit.Length;
                            }
                            else
                            {
                                index += 1;
                            }
                        }

                        // get survey send delay
                        sWriteString = string.Format("TSUR?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cLineAndEqualsDelim);
                        // iterate through return to get relevant data
                        index = 0;
                        while (index < sReadSplit.Length - 3)
                        {
                            // get the survey delay
                            if (sReadSplit[index].Contains("Survey Delay"))
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                SurveySendDelay = sReadSplit[index + 1];
                                index = sReadSplit.Length;
                            }
                            else
                            {
                                index += 1;
                            }
                        }

                        RotationSensingCheck = true;

                        // get rotation mode
                        bSuccess = false;
                        iRetries = 0;
                        while (bSuccess == false && iRetries <= 5)
                        {
                            sWriteString = string.Format("RE?\r\n");
                            serialPort1.WriteLine(sWriteString);
                            captureStreamWriter.WriteLine(sWriteString);
                            captureStreamWriter.Flush();
                            // progress
                            iProgress += 1;
                            iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                            bgw.ReportProgress(iProgressPosition);
                            iProgress += 1;
                            iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                            bgw.ReportProgress(iProgressPosition);
                            // read data off serial port
                            try
                            {

                                Array.Clear(cReadData, 0, iReadSize * 5);
                                serialPort1.Read(cReadData, 0, iReadSize * 5);
                            }
                            catch (Exception ex)
                            {
                                Logger.Log.Error(ex);
                                MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                                return;
                            }

                            // convert data to string and parse
                            sReadString = new string(cReadData);

                            // capture options
                            captureStreamWriter.Write(cReadData);
                            captureStreamWriter.Flush();

                            sReadSplit = sReadString.Split(cCharDelim);
                            // iterate through return to get relevant data
                            index = 0;
                            while (index < sReadSplit.Length)
                            {
                                // get the rotation mode
                                if (sReadSplit[index].Contains("during rotation"))
                                {
                                    if (sReadSplit[index].Contains("(0)"))
                                    {
                                        RotationMode = 0;
                                        bSuccess = true;
                                    }
                                    else if (sReadSplit[index].Contains("(1)"))
                                    {
                                        RotationMode = 1;
                                        bSuccess = true;
                                    }
                                    else if (sReadSplit[index].Contains("(2)"))
                                    {
                                        RotationMode = 2;
                                        bSuccess = true;
                                    }
                                    else if (sReadSplit[index].Contains("(3)"))
                                    {
                                        RotationMode = 3;
                                        bSuccess = true;
                                    }
                                    index = sReadSplit.Length;
                                }
                                else
                                {
                                    index += 1;
                                }
                            }
                            if (bSuccess == false)
                            {
                                iRetries += 1;
                                Thread.Sleep(SleepTime);
                            }
                        }

                        if (Mode == ComMode.RotaryPulser)
                        {
                            // get motor mode
                            SleepTime = 500;
                            bSuccess = false;
                            iRetries = 0;
                            while (bSuccess == false && iRetries <= 5)
                            {
                                sWriteString = string.Format("MMODE?\r\n");
                                FirstTime = true;
                                serialPort1.WriteLine(sWriteString);
                                captureStreamWriter.WriteLine(sWriteString);
                                captureStreamWriter.Flush();
                                Thread.Sleep(SleepTime);
                                // progress
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                // read data off serial port
                                try
                                {

                                    Array.Clear(cReadData, 0, iReadSize * 5);
                                    serialPort1.Read(cReadData, 0, iReadSize * 5);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log.Error(ex);
                                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                                    return;
                                }

                                // convert data to string and parse
                                sReadString = new string(cReadData);

                                // capture options
                                captureStreamWriter.Write(cReadData);
                                captureStreamWriter.Flush();

                                sReadSplit = sReadString.Split(cLineAndEqualsDelim);
                                // iterate through return to get relevant data
                                index = 0;
                                // These retry loops have no sleep between attempts, only the
                                // SleepTime wait after each send.
                                while (index < sReadSplit.Length - 3)
                                {
                                    // get the motor mode
                                    if (sReadSplit[index].Contains("Motor"))
                                    {
                                        sReadSplit[index + 1] = sReadSplit[index + 1].Trim();
                                        MotorMode = sReadSplit[index + 1];
                                        index = sReadSplit.Length;
                                        bSuccess = true;
                                    }
                                    else
                                    {
                                        index += 1;
                                    }
                                }
                                if (bSuccess == false)
                                {
                                    iRetries += 1;
                                }
                            }

                            // get inactivity duty cycle
                            bSuccess = false;
                            iRetries = 0;
                            while (bSuccess == false && iRetries <= 5)
                            {
                                sWriteString = string.Format("MDUTY?\r\n");
                                serialPort1.WriteLine(sWriteString);
                                captureStreamWriter.WriteLine(sWriteString);
                                captureStreamWriter.Flush();
                                Thread.Sleep(SleepTime);
                                // progress
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                // read data off serial port
                                try
                                {

                                    Array.Clear(cReadData, 0, iReadSize * 5);
                                    serialPort1.Read(cReadData, 0, iReadSize * 5);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log.Error(ex);
                                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                                    return;
                                }

                                // convert data to string and parse
                                sReadString = new string(cReadData);

                                // capture options
                                captureStreamWriter.Write(cReadData);
                                captureStreamWriter.Flush();

                                sReadSplit = sReadString.Split(cLineAndEqualsDelim);
                                // iterate through return to get relevant data
                                index = 0;
                                while (index < sReadSplit.Length - 3)
                                {
                                    if (sReadSplit[index].Contains("Duty Cycle"))
                                    {
                                        sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                        HomingDutyCycle = sReadSplit[index + 1];
                                        index = sReadSplit.Length;
                                        bSuccess = true;
                                    }
                                    else
                                    {
                                        index += 1;
                                    }
                                }
                                if (bSuccess == false)
                                {
                                    iRetries += 1;
                                }
                            }

                            // get motor homing in packets
                            bSuccess = false;
                            iRetries = 0;
                            while (bSuccess == false && iRetries <= 5)
                            {
                                sWriteString = string.Format("HOME?\r\n");
                                serialPort1.WriteLine(sWriteString);
                                captureStreamWriter.WriteLine(sWriteString);
                                captureStreamWriter.Flush();
                                Thread.Sleep(SleepTime);
                                // progress
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                // read data off serial port
                                try
                                {
                                    Array.Clear(cReadData, 0, iReadSize * 5);
                                    serialPort1.Read(cReadData, 0, iReadSize * 5);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log.Error(ex);
                                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                                    return;
                                }

                                // convert data to string and parse
                                sReadString = new string(cReadData);

                                // capture options
                                captureStreamWriter.Write(cReadData);
                                captureStreamWriter.Flush();

                                sReadSplit = sReadString.Split(cLineAndEqualsDelim);
                                // iterate through return to get relevant data
                                index = 0;
                                while (index < sReadSplit.Length - 3)
                                {
                                    if (sReadSplit[index].Contains("Motor Home"))
                                    {
                                        sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                        HomeAfterPackets = sReadSplit[index + 1];
                                        index = sReadSplit.Length;
                                        bSuccess = true;
                                    }
                                    else
                                    {
                                        index += 1;
                                    }
                                }
                                if (bSuccess == false)
                                {
                                    iRetries += 1;
                                }
                            }

                            // get motor gain setting
                            bSuccess = false;
                            iRetries = 0;
                            while (bSuccess == false && iRetries <= 5)
                            {
                                sWriteString = string.Format("MGAIN?\r\n");
                                serialPort1.WriteLine(sWriteString);
                                captureStreamWriter.WriteLine(sWriteString);
                                captureStreamWriter.Flush();
                                Thread.Sleep(SleepTime);
                                // progress
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                // read data off serial port
                                try
                                {

                                    Array.Clear(cReadData, 0, iReadSize * 5);
                                    serialPort1.Read(cReadData, 0, iReadSize * 5);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log.Error(ex);
                                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                                    return;
                                }

                                // convert data to string and parse
                                sReadString = new string(cReadData);

                                // capture options
                                captureStreamWriter.Write(cReadData);
                                captureStreamWriter.Flush();

                                sReadSplit = sReadString.Split(cLineAndEqualsDelim);
                                // iterate through return to get relevant data
                                index = 0;
                                while (index < sReadSplit.Length - 3)
                                {
                                    if (sReadSplit[index].Contains("Motor Gain"))
                                    {
                                        sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                        MotorGain = sReadSplit[index + 1];
                                        index = sReadSplit.Length;
                                        bSuccess = true;
                                    }
                                    else
                                    {
                                        index += 1;
                                    }
                                }
                                if (bSuccess == false)
                                {
                                    iRetries += 1;
                                }
                            }

                            // get vibration threshold
                            bSuccess = false;
                            iRetries = 0;
                            while (bSuccess == false && iRetries <= 5)
                            {
                                sWriteString = string.Format("MVIB?\r\n");
                                serialPort1.WriteLine(sWriteString);
                                captureStreamWriter.WriteLine(sWriteString);
                                captureStreamWriter.Flush();
                                Thread.Sleep(SleepTime);
                                // progress
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                // read data off serial port
                                try
                                {

                                    Array.Clear(cReadData, 0, iReadSize * 5);
                                    serialPort1.Read(cReadData, 0, iReadSize * 5);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log.Error(ex);
                                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                                    return;
                                }

                                // convert data to string and parse
                                sReadString = new string(cReadData);

                                // capture options
                                captureStreamWriter.Write(cReadData);
                                captureStreamWriter.Flush();

                                sReadSplit = sReadString.Split(cLineAndEqualsDelim);
                                // iterate through return to get relevant data
                                index = 0;
                                while (index < sReadSplit.Length - 3)
                                {
                                    if (sReadSplit[index].Contains("Vibration"))
                                    {
                                        sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                        VibrationThreshold = sReadSplit[index + 1];
                                        index = sReadSplit.Length;
                                        bSuccess = true;
                                    }
                                    else
                                    {
                                        index += 1;
                                    }
                                }
                                if (bSuccess == false)
                                {
                                    iRetries += 1;
                                }
                            }

                            // get motor position
                            bSuccess = false;
                            iRetries = 0;
                            while (bSuccess == false && iRetries <= 5)
                            {
                                sWriteString = string.Format("MOPEN?\r\n");
                                serialPort1.WriteLine(sWriteString);
                                captureStreamWriter.WriteLine(sWriteString);
                                captureStreamWriter.Flush();
                                Thread.Sleep(SleepTime);
                                // progress
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                // read data off serial port
                                try
                                {

                                    Array.Clear(cReadData, 0, iReadSize * 5);
                                    serialPort1.Read(cReadData, 0, iReadSize * 5);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log.Error(ex);
                                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                                    return;
                                }

                                // convert data to string and parse
                                sReadString = new string(cReadData);

                                // capture options
                                captureStreamWriter.Write(cReadData);
                                captureStreamWriter.Flush();

                                sReadSplit = sReadString.Split(cLineAndEqualsDelim);
                                // iterate through return to get relevant data
                                index = 0;
                                while (index < sReadSplit.Length - 3)
                                {
                                    // MOPEN's value is trimmed but not stored.
                                    if (sReadSplit[index].Contains("Position"))
                                    {
                                        sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                        index = sReadSplit.Length;
                                        bSuccess = true;
                                    }
                                    else
                                    {
                                        index += 1;
                                    }
                                }
                                if (bSuccess == false)
                                {
                                    iRetries += 1;
                                }
                            }

                            // get Overcurrent
                            bSuccess = false;
                            iRetries = 0;
                            while (bSuccess == false && iRetries <= 5)
                            {
                                sWriteString = string.Format("MSTALL?\r\n");
                                serialPort1.WriteLine(sWriteString);
                                captureStreamWriter.WriteLine(sWriteString);
                                captureStreamWriter.Flush();
                                Thread.Sleep(SleepTime);
                                // progress
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                // read data off serial port
                                try
                                {

                                    Array.Clear(cReadData, 0, iReadSize * 5);
                                    serialPort1.Read(cReadData, 0, iReadSize * 5);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log.Error(ex);
                                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                                    return;
                                }

                                // convert data to string and parse
                                sReadString = new string(cReadData);

                                // capture options
                                captureStreamWriter.Write(cReadData);
                                captureStreamWriter.Flush();

                                sReadSplit = sReadString.Split(cLineAndEqualsDelim);
                                // iterate through return to get relevant data
                                index = 0;
                                while (index < sReadSplit.Length - 3)
                                {
                                    if (sReadSplit[index].Contains("Parameter"))
                                    {
                                        sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                        PulserStall = sReadSplit[index + 1];
                                        index = sReadSplit.Length;
                                        bSuccess = true;
                                    }
                                    else
                                    {
                                        index += 1;
                                    }
                                }
                                if (bSuccess == false)
                                {
                                    iRetries += 1;
                                }
                            }

                            // get MCUR
                            bSuccess = false;
                            iRetries = 0;
                            while (bSuccess == false && iRetries <= 5)
                            {
                                sWriteString = string.Format("MCUR?\r\n");
                                serialPort1.WriteLine(sWriteString);
                                captureStreamWriter.WriteLine(sWriteString);
                                captureStreamWriter.Flush();
                                Thread.Sleep(SleepTime);
                                // progress
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                // read data off serial port
                                try
                                {

                                    Array.Clear(cReadData, 0, iReadSize * 5);
                                    serialPort1.Read(cReadData, 0, iReadSize * 5);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log.Error(ex);
                                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                                    return;
                                }

                                // convert data to string and parse
                                sReadString = new string(cReadData);

                                // capture options
                                captureStreamWriter.Write(cReadData);
                                captureStreamWriter.Flush();

                                sReadSplit = sReadString.Split(cLineAndEqualsDelim);
                                // iterate through return to get relevant data
                                index = 0;
                                while (index < sReadSplit.Length - 3)
                                {
                                    if (sReadSplit[index].Contains("Overcurrent"))
                                    {
                                        sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                        PulserCurrent = sReadSplit[index + 1];
                                        index = sReadSplit.Length;
                                        bSuccess = true;
                                    }
                                    else
                                    {
                                        index += 1;
                                    }
                                }
                                if (bSuccess == false)
                                {
                                    iRetries += 1;
                                }
                            }

                            // get gear ratio
                            bSuccess = false;
                            iRetries = 0;
                            while (bSuccess == false && iRetries <= 5)
                            {
                                sWriteString = string.Format("MGEAR?\r\n");
                                serialPort1.WriteLine(sWriteString);
                                captureStreamWriter.WriteLine(sWriteString);
                                captureStreamWriter.Flush();
                                Thread.Sleep(SleepTime);
                                // progress
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                // read data off serial port
                                try
                                {

                                    Array.Clear(cReadData, 0, iReadSize * 5);
                                    serialPort1.Read(cReadData, 0, iReadSize * 5);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log.Error(ex);
                                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                                    return;
                                }

                                // convert data to string and parse
                                sReadString = new string(cReadData);

                                // capture options
                                captureStreamWriter.Write(cReadData);
                                captureStreamWriter.Flush();

                                sReadSplit = sReadString.Split(cLineAndEqualsDelim);
                                // iterate through return to get relevant data
                                index = 0;
                                while (index < sReadSplit.Length - 3)
                                {
                                    if (sReadSplit[index].Contains("Ratio"))
                                    {
                                        sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                        PulserGearRatio = sReadSplit[index + 1];
                                        index = sReadSplit.Length;
                                        bSuccess = true;
                                    }
                                    else
                                    {
                                        index += 1;
                                    }
                                }

                                if (bSuccess == false)
                                {
                                    iRetries += 1;
                                }
                            }

                            // get magnet width
                            bSuccess = false;
                            iRetries = 0;
                            while (bSuccess == false && iRetries <= 5)
                            {
                                sWriteString = string.Format("MWID?\r\n");
                                serialPort1.WriteLine(sWriteString);
                                captureStreamWriter.WriteLine(sWriteString);
                                captureStreamWriter.Flush();
                                Thread.Sleep(SleepTime);
                                // progress
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                // read data off serial port
                                try
                                {

                                    Array.Clear(cReadData, 0, iReadSize * 5);
                                    serialPort1.Read(cReadData, 0, iReadSize * 5);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log.Error(ex);
                                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                                    return;
                                }

                                // convert data to string and parse
                                sReadString = new string(cReadData);

                                // capture options
                                captureStreamWriter.Write(cReadData);
                                captureStreamWriter.Flush();

                                sReadSplit = sReadString.Split(cLineAndEqualsDelim);
                                // iterate through return to get relevant data
                                index = 0;
                                while (index < sReadSplit.Length - 3)
                                {
                                    if (sReadSplit[index].Contains("idth"))
                                    {
                                        sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);

                                        MagnetWidth = sReadSplit[index + 1];
                                        index = sReadSplit.Length;
                                        bSuccess = true;
                                    }
                                    else
                                    {
                                        index += 1;
                                    }
                                }
                                if (bSuccess == false)
                                {
                                    iRetries += 1;
                                }
                            }

                            // gap
                            bSuccess = false;
                            iRetries = 0;
                            while (bSuccess == false && iRetries <= 5)
                            {
                                sWriteString = string.Format("MGAP?\r\n");
                                serialPort1.WriteLine(sWriteString);
                                captureStreamWriter.WriteLine(sWriteString);
                                captureStreamWriter.Flush();
                                Thread.Sleep(SleepTime);
                                // progress
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                // read data off serial port
                                try
                                {

                                    Array.Clear(cReadData, 0, iReadSize * 5);
                                    serialPort1.Read(cReadData, 0, iReadSize * 5);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log.Error(ex);
                                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                                    return;
                                }

                                // convert data to string and parse
                                sReadString = new string(cReadData);

                                // capture options
                                captureStreamWriter.Write(cReadData);
                                captureStreamWriter.Flush();

                                sReadSplit = sReadString.Split(cLineAndEqualsDelim);
                                // iterate through return to get relevant data
                                index = 0;
                                while (index < sReadSplit.Length - 3)
                                {
                                    if (sReadSplit[index].Contains("Position Gap"))
                                    {
                                        sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                        // process % off end
                                        sReadSplit[index + 1] = sReadSplit[index + 1].Substring(0, sReadSplit[index + 1].IndexOf("%"));

                                        PulserGap = sReadSplit[index + 1];
                                        index = sReadSplit.Length;
                                        bSuccess = true;
                                    }
                                    else
                                    {
                                        index += 1;
                                    }
                                }
                                if (bSuccess == false)
                                {
                                    iRetries += 1;
                                }
                            }

                            // position (just for completeness, used to report the "0-107.5%" instead of the "Open", but we've decided to leave it as just "Open")
                            bSuccess = false;
                            iRetries = 0;
                            while (bSuccess == false && iRetries <= 5)
                            {
                                sWriteString = string.Format("MPOS\r\n");
                                serialPort1.WriteLine(sWriteString);
                                captureStreamWriter.WriteLine(sWriteString);
                                captureStreamWriter.Flush();
                                Thread.Sleep(SleepTime);
                                // progress
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                iProgress += 1;
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);
                                // read data off serial port
                                try
                                {

                                    Array.Clear(cReadData, 0, iReadSize * 5);
                                    serialPort1.Read(cReadData, 0, iReadSize * 5);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log.Error(ex);
                                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                                    return;
                                }

                                // convert data to string and parse
                                sReadString = new string(cReadData);

                                // capture options
                                captureStreamWriter.Write(cReadData);
                                captureStreamWriter.Flush();

                                sReadSplit = sReadString.Split(cCommaDelim);
                                // iterate through return to get relevant data
                                index = 0;
                                while (index < sReadSplit.Length - 3)
                                {
                                    if (sReadSplit[index].Contains("Position"))
                                    {
                                        sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                        // kill quotes
                                        sReadSplit[index + 1] = sReadSplit[index + 1].Replace("\"", "");
                                        LogicalPosition = sReadSplit[index + 1];

                                        index = sReadSplit.Length;
                                        bSuccess = true;
                                    }
                                    else
                                    {
                                        index += 1;
                                    }
                                }
                                if (bSuccess == false)
                                {
                                    iRetries += 1;
                                }
                            }

                            // get log delay not pulsing
                            sWriteString = string.Format("LDQ?\r\n");
                            serialPort1.WriteLine(sWriteString);
                            captureStreamWriter.WriteLine(sWriteString);
                            captureStreamWriter.Flush();
                            Thread.Sleep(SleepTime);
                            // progress
                            iProgress += 1;
                            iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                            bgw.ReportProgress(iProgressPosition);
                            iProgress += 1;
                            iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                            bgw.ReportProgress(iProgressPosition);
                            // read data off serial port
                            try
                            {

                                Array.Clear(cReadData, 0, iReadSize * 5);
                                serialPort1.Read(cReadData, 0, iReadSize * 5);
                            }
                            catch (Exception ex)
                            {
                                Logger.Log.Error(ex);
                                MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                                return;
                            }

                            // convert data to string and parse
                            sReadString = new string(cReadData);

                            // capture options
                            captureStreamWriter.Write(cReadData);
                            captureStreamWriter.Flush();

                            sReadSplit = sReadString.Split(cCharDelim);
                            // iterate through return to get relevant data
                            index = 0;
                            while (index < sReadSplit.Length - 1)
                            {
                                if (sReadSplit[index].Contains("Tool Log Delay"))
                                {
                                    sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                    sReadSplit[index + 2] = sReadSplit[index + 2].Trim(trimChars);
                                    sReadSplit[index + 3] = sReadSplit[index + 3].Trim(trimChars);
                                    // A '(' in the second field marks a minutes-and-seconds reply,
                                    // and the text before it is kept.
                                    iIndex2 = sReadSplit[index + 2].IndexOf('(');
                                    if (iIndex2 > 0)
                                    {
                                        sReadSplit[index + 2] = sReadSplit[index + 2].Substring(0, iIndex2);
                                    }
                                    iIndex = sReadSplit[index + 3].IndexOf('(');
                                    if (iIndex > 0)
                                    {
                                        sReadSplit[index + 3] = sReadSplit[index + 3].Substring(0, iIndex);
                                    }
                                    if (sReadSplit[index + 3].Length == 0)
                                    {
                                        iIndex = sReadSplit[index + 2].IndexOf('(');
                                        if (iIndex > 0)
                                        {
                                            sReadSplit[index + 2] = sReadSplit[index + 2].Substring(0, iIndex);
                                        }
                                        iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                        iIndex += iTemp * 60;
                                        iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                        iIndex += iTemp;

                                        if (sReadSplit[index + 1].Length == 1)
                                        {
                                            sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                        }
                                        LogDelayNotPulsing = "00:" + sReadSplit[index + 1] + ":" + sReadSplit[index + 2];
                                    }
                                    else if (iIndex2 > 0)
                                    {
                                        if (sReadSplit[index + 2].Length == 1)
                                        {
                                            sReadSplit[index + 2] = "0" + sReadSplit[index + 2];
                                        }
                                        LogDelayNotPulsing = "00:" + sReadSplit[index + 1] + ":" + sReadSplit[index + 2];
                                    }
                                    else
                                    {
                                        iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                        iIndex = iTemp * 3600;
                                        iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                        iIndex += (iTemp * 60);
                                        iTemp = Convert.ToInt32(sReadSplit[index + 3]);
                                        iIndex += iTemp;
                                        if (sReadSplit[index + 1].Length == 1)
                                        {
                                            sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                        }
                                        LogDelayNotPulsing = sReadSplit[index + 1] + ":" + sReadSplit[index + 2] + ":" + sReadSplit[index + 3];
                                    }
                                    index += 1;
                                }
                                else
                                {
                                    index += 1;
                                }
                            }
                        }
                        else
                        {
                            SleepTime = 250;
                        }
                    }
                    // get "tool vlog delay" command
                    sWriteString = string.Format("LD?\r\n");
                    serialPort1.WriteLine(sWriteString);
                    captureStreamWriter.WriteLine(sWriteString);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    // progress
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);

                    // read data off serial port
                    try
                    {

                        Array.Clear(cReadData, 0, iReadSize * 5);
                        serialPort1.Read(cReadData, 0, iReadSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    // convert data to string and parse
                    sReadString = new string(cReadData);

                    // capture options
                    captureStreamWriter.Write(cReadData);
                    captureStreamWriter.Flush();

                    sReadSplit = sReadString.Split(cCharDelim);
                    // iterate through return to get relevant data
                    index = 0;
                    LogAlways = false;
                    while (index < sReadSplit.Length - 1)
                    {
                        // get the log delay
                        if (sReadSplit[index].Contains("Tool Log Delay"))
                        {
                            sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                            sReadSplit[index + 2] = sReadSplit[index + 2].Trim(trimChars);
                            sReadSplit[index + 3] = sReadSplit[index + 3].Trim(trimChars);
                            iIndex2 = sReadSplit[index + 2].IndexOf('(');
                            if (iIndex2 > 0)
                            {
                                sReadSplit[index + 2] = sReadSplit[index + 2].Substring(0, iIndex2);
                            }
                            iIndex = sReadSplit[index + 3].IndexOf('(');
                            if (iIndex > 0)
                            {
                                sReadSplit[index + 3] = sReadSplit[index + 3].Substring(0, iIndex);
                            }
                            if (sReadSplit[index + 3].Length == 0)
                            {
                                iIndex = sReadSplit[index + 2].IndexOf('(');
                                if (iIndex > 0)
                                {
                                    sReadSplit[index + 2] = sReadSplit[index + 2].Substring(0, iIndex);
                                }
                                iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                iIndex += iTemp * 60;
                                iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                iIndex += iTemp;

                                if (sReadSplit[index + 1].Length == 1)
                                {
                                    sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                }
                                LogDelay = "00:" + sReadSplit[index + 1] + ":" + sReadSplit[index + 2];
                            }
                            else if (iIndex2 > 0)
                            {
                                if (sReadSplit[index + 2].Length == 1)
                                {
                                    sReadSplit[index + 2] = "0" + sReadSplit[index + 2];
                                }
                                LogDelay = "00:" + sReadSplit[index + 1] + ":" + sReadSplit[index + 2];
                            }
                            else
                            {
                                iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                iIndex = iTemp * 3600;
                                iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                iIndex += (iTemp * 60);
                                iTemp = Convert.ToInt32(sReadSplit[index + 3]);
                                iIndex += iTemp;
                                if (sReadSplit[index + 1].Length == 1)
                                {
                                    sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                }
                                LogDelay = sReadSplit[index + 1] + ":" + sReadSplit[index + 2] + ":" + sReadSplit[index + 3];
                            }
                            index += 1;
                        }
                        else if (sReadSplit[index].Contains("[Always Logging]"))
                        {
                            LogAlways = true;
                            index += 1;
                        }
                        else if (sReadSplit[index].Contains("Records Used"))
                        {
                            iIndex = sReadSplit[index + 1].IndexOf('o');
                            if (iIndex > 0)
                            {
                                sReadSplit[index] = sReadSplit[index + 1].Substring(1, iIndex - 1);
                                sReadSplit[index + 1] = sReadSplit[index + 1].Substring(iIndex + 3, sReadSplit[index + 1].Length - (iIndex + 3));

                                LogRecordsUsed = sReadSplit[index];
                                LogRecordsAvailable = sReadSplit[index + 1];
                            }
                            index = sReadSplit.Length;
                        }
                        else
                        {
                            index += 1;
                        }
                    }

                    // get the version string
                    // send "TV?" command
                    sWriteString = string.Format("TV?\r\n");
                    serialPort1.WriteLine(sWriteString);
                    captureStreamWriter.WriteLine(sWriteString);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    // progress
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    // read data off serial port
                    try
                    {
                        Array.Clear(cReadData, 0, iReadSize * 5);
                        serialPort1.Read(cReadData, 0, iReadSize * 5);

                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    // convert data to string and parse
                    sReadString = new string(cReadData);

                    // capture options
                    captureStreamWriter.Write(cReadData);
                    captureStreamWriter.Flush();

                    sReadSplit = sReadString.Split(cCharDelim);
                    // get version text
                    index = 0;
                    while (index < sReadSplit.Length - 1)
                    {
                        if (sReadSplit[index].Contains("Version"))
                        {
                            sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimCharsSpace);
                            VersionText = sReadSplit[index + 1];
                            index = sReadSplit.Length;
                        }
                        else
                        {
                            index += 1;
                        }
                    }

                    // get rotation threshold
                    sWriteString = string.Format("RT?\r\n");
                    serialPort1.WriteLine(sWriteString);
                    captureStreamWriter.WriteLine(sWriteString);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    // progress
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    // read data off serial port
                    try
                    {

                        Array.Clear(cReadData, 0, iReadSize * 5);
                        serialPort1.Read(cReadData, 0, iReadSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    // convert data to string and parse
                    sReadString = new string(cReadData);

                    // capture options
                    captureStreamWriter.Write(cReadData);
                    captureStreamWriter.Flush();

                    sReadSplit = sReadString.Split(cCharDelim);
                    index = 0;
                    while (index < sReadSplit.Length - 1)
                    {
                        if (sReadSplit[index].Contains("Minimum Rotation Rate"))
                        {
                            sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                            MinRotationRate = sReadSplit[index + 1];
                            index += 1;
                        }
                        else if (sReadSplit[index].Contains("Minimum Start Rotation Time"))
                        {
                            sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                            try
                            {
                                iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                            }
                            catch (Exception)
                            {
                            }
                            // Converts seconds to hh:mm:ss, the pickers' format. For example, 3725
                            // gives "01:02:05". If parsing fails, the previous iTemp is used.
                            StartRotation = string.Format("{0:d2}:{1:d2}:{2:d2}", iTemp / 3600, (iTemp % 3600) / 60, ((iTemp % 3600) % 60));
                            index += 1;
                        }
                        else if (sReadSplit[index].Contains("Minimum Stop Rotation Time"))
                        {
                            sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                            try
                            {
                                iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                            }
                            catch (Exception)
                            {
                            }
                            StopRotation = string.Format("{0:d2}:{1:d2}:{2:d2}", iTemp / 3600, (iTemp % 3600) / 60, ((iTemp % 3600) % 60));
                            index = sReadSplit.Length;
                        }
                        else
                        {
                            index += 1;
                        }
                    }

                    // get survey packet repeat value
                    sWriteString = string.Format("SPR?\r\n");
                    serialPort1.WriteLine(sWriteString);
                    captureStreamWriter.WriteLine(sWriteString);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    // progress
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    // read data off serial port
                    try
                    {

                        Array.Clear(cReadData, 0, iReadSize * 5);
                        serialPort1.Read(cReadData, 0, iReadSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    // convert data to string and parse
                    sReadString = new string(cReadData);

                    // capture options
                    captureStreamWriter.Write(cReadData);
                    captureStreamWriter.Flush();

                    sReadSplit = sReadString.Split(cCharDelim);
                    index = 0;
                    while (index < sReadSplit.Length - 1)
                    {
                        if (sReadSplit[index].Contains("packet repeat value"))
                        {
                            sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                            // Keeps only the first character, so the repeat count is a single
                            // digit.
                            sWriteString = sReadSplit[index + 1].Substring(0, 1);
                            SurveyPacketRepeat = sWriteString;
                            index = sReadSplit.Length;
                        }
                        else
                        {
                            index += 1;
                        }
                    }

                    // get survey packet insert value
                    sWriteString = string.Format("SPI?\r\n");
                    serialPort1.WriteLine(sWriteString);
                    captureStreamWriter.WriteLine(sWriteString);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    // progress
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    // read data off serial port
                    try
                    {

                        Array.Clear(cReadData, 0, iReadSize * 5);
                        serialPort1.Read(cReadData, 0, iReadSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    // convert data to string and parse
                    sReadString = new string(cReadData);

                    // capture options
                    captureStreamWriter.Write(cReadData);
                    captureStreamWriter.Flush();

                    sReadSplit = sReadString.Split(cParenDelim);
                    index = 0;
                    while (index < sReadSplit.Length - 1)
                    {
                        if (sReadSplit[index].Contains("packet insert value"))
                        {
                            sWriteString = sReadSplit[index + 1].Trim(trimChars);
                            SurveyPacketInsert = sWriteString;
                            index = sReadSplit.Length;
                        }
                        else
                        {
                            index += 1;
                        }
                    }




                    // get gamma scaling
                    sWriteString = string.Format("GS?\r\n");
                    serialPort1.WriteLine(sWriteString);
                    captureStreamWriter.WriteLine(sWriteString);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    // progress
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    // read data off serial port
                    try
                    {

                        Array.Clear(cReadData, 0, iReadSize * 5);
                        serialPort1.Read(cReadData, 0, iReadSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    // convert data to string and parse
                    sReadString = new string(cReadData);

                    // capture options
                    captureStreamWriter.Write(cReadData);
                    captureStreamWriter.Flush();

                    sReadSplit = sReadString.Split(cCharDelim);
                    index = 0;
                    while (index < sReadSplit.Length - 1)
                    {
                        if (sReadSplit[index].Contains("Gamma Prescale"))
                        {
                            sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                            sWriteString = sReadSplit[index + 1].Substring(0, 1);
                            GammaScaling = sWriteString;
                            index = sReadSplit.Length;
                        }
                        else
                        {
                            index += 1;
                        }
                    }

                    sWriteString = string.Format("AVG?\r\n");
                    serialPort1.WriteLine(sWriteString);
                    captureStreamWriter.WriteLine(sWriteString);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    // progress
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    // read data off serial port
                    try
                    {

                        Array.Clear(cReadData, 0, iReadSize * 5);
                        serialPort1.Read(cReadData, 0, iReadSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    // convert data to string and parse
                    sReadString = new string(cReadData);

                    // capture options
                    captureStreamWriter.Write(cReadData);
                    captureStreamWriter.Flush();

                    sReadSplit = sReadString.Split(cCharDelim);
                    // iterate through return to get relevant data
                    index = 0;
                    while (index < sReadSplit.Length - 1)
                    {
                        // get the gamma averaging time
                        if (sReadSplit[index].Contains("Gamma Averaged over"))
                        {
                            sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                            iIndex = sReadSplit[index + 1].IndexOf(' ');
                            if (iIndex > 0)
                            {
                                // When there is no space, sWriteString still holds the "AVG?"
                                // command text, and that text is stored.
                                sWriteString = sReadSplit[index + 1].Substring(0, iIndex);
                            }
                            GammaAveragingTime = sWriteString;
                            index = sReadSplit.Length;
                        }
                        else
                        {
                            index += 1;
                        }
                    }

                    bSuccess = false;
                    iRetries = 0;
                    while (bSuccess == false && iRetries <= 5)
                    {
                        // get gamma errors
                        if (Version.Contains("2.06"))
                            sWriteString = string.Format("#GW?\r\n");
                        else
                            sWriteString = string.Format("grd?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cCharDelim);
                        // iterate through return to get relevant data
                        index = 0;
                        iIndex = -1;
                        iIndex2 = -1;
                        while (index < sReadSplit.Length - 1)
                        {
                            // get the Gamma Errors
                            if (sReadSplit[index].Contains("would be generated"))
                            {
                                sReadSplit[index] = sReadSplit[index].Trim(trimChars);
                                iIndex = sReadSplit[index].IndexOf("after") + 6;
                                iIndex2 = sReadSplit[index].IndexOf("Gamma", iIndex) - 1;
                                GammaErrorCount = sReadSplit[index].Substring(iIndex, (iIndex2 - iIndex));
                                // Trim returns a new string and the result is not assigned, so
                                // GammaErrorCount keeps any surrounding spaces.
                                GammaErrorCount.Trim(trimChars);
                                bSuccess = true;
                                index = sReadSplit.Length;
                            }
                            else if (sReadSplit[index].Contains("errors are disabled") || sReadSplit[index].Contains("OFF"))
                            {
                                // we don't normally have this return for 2.06, but it could be there, probably not actually
                                GammaErrorCount = "255";
                                IgnoreGammaErrors = true;
                                bSuccess = true;
                                index = sReadSplit.Length;
                            }
                            else if (sReadSplit[index].Contains("("))
                            {
                                sReadSplit[index] = sReadSplit[index].Trim(trimChars);
                                iIndex = sReadSplit[index].IndexOf('(');
                                iIndex2 = sReadSplit[index].IndexOf(')', iIndex);
                                if (iIndex >= 0 && iIndex2 >= 0)
                                {
                                    GammaErrorCount = sReadSplit[index].Substring(0, iIndex);
                                    // check for ignore
                                    if (GammaErrorCount == "255")
                                    {
                                        IgnoreGammaErrors = true;
                                    }
                                    else
                                    {
                                        IgnoreGammaErrors = false;
                                    }
                                }
                                bSuccess = true;
                                index = sReadSplit.Length;
                            }
                            // get the Gamma Error Ignore Delay
                            else if (sReadSplit[index].Contains("Delay"))
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                sReadSplit[index + 2] = sReadSplit[index + 2].Trim(trimChars);
                                sReadSplit[index + 3] = sReadSplit[index + 3].Trim(trimChars);
                                iIndex = sReadSplit[index].IndexOf('=');
                                if (iIndex > 0)
                                {
                                    sReadSplit[index] = sReadSplit[index].Substring((iIndex + 1), sReadSplit[index].Length - (iIndex + 1));
                                }
                                if (sReadSplit[index + 1].Contains("OFF"))
                                {
                                    GammaErrorCount = "00:00:00";
                                    IgnoreGammaErrors = true;
                                }
                                else
                                {
                                    try
                                    {
                                        if (sReadSplit[index + 3].Length == 0)
                                        {
                                            iIndex = sReadSplit[index + 2].IndexOf(' ');
                                            if (iIndex > 0)
                                            {
                                                sReadSplit[index + 2] = sReadSplit[index + 2].Substring(0, iIndex);
                                            }
                                            iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                            iIndex += iTemp * 60;
                                            iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                            iIndex += iTemp;

                                            if (sReadSplit[index + 1].Length == 1)
                                            {
                                                sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                            }
                                            if (sReadSplit[index + 2].Length == 1)
                                            {
                                                sReadSplit[index + 2] = "0" + sReadSplit[index + 2];
                                            }
                                            GammaErrorCount = "00:" + sReadSplit[index + 1] + ":" + sReadSplit[index + 2];
                                        }
                                        else
                                        {
                                            iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                            iIndex = iTemp * 3600;
                                            iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                            iIndex += (iTemp * 60);
                                            iTemp = Convert.ToInt32(sReadSplit[index + 3]);
                                            iIndex += iTemp;

                                            if (sReadSplit[index + 1].Length == 1)
                                            {
                                                sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                            }
                                            if (sReadSplit[index + 2].Length == 1)
                                            {
                                                sReadSplit[index + 2] = "0" + sReadSplit[index + 2];
                                            }
                                            if (sReadSplit[index + 3].Length == 1)
                                            {
                                                sReadSplit[index + 3] = "0" + sReadSplit[index + 3];
                                            }
                                            GammaErrorCount = sReadSplit[index + 1] + ":" + sReadSplit[index + 2] + ":" + sReadSplit[index + 3];
                                        }
                                        IgnoreGammaErrors = false;
                                        index += 1;
                                    }
                                    catch (Exception)
                                    {
                                        // found an odd return string
                                    }
                                }
                                // exit while loop
                                index = sReadSplit.Length;
                                bSuccess = true;
                            }
                            else
                            {
                                index += 1;
                            }
                        }

                        if (bSuccess == false)
                        {
                            iRetries += 1;
                            Thread.Sleep(SleepTime);
                        }
                    }

                    // get pressure offsets
                    Thread.Sleep(SleepTime);
                    sWriteString = string.Format("POM?\r\n");
                    serialPort1.WriteLine(sWriteString);
                    captureStreamWriter.WriteLine(sWriteString);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    // progress
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    // read data off serial port
                    try
                    {

                        Array.Clear(cReadData, 0, iReadSize * 5);
                        serialPort1.Read(cReadData, 0, iReadSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    // convert data to string and parse
                    sReadString = new string(cReadData);

                    // capture options
                    captureStreamWriter.Write(cReadData);
                    captureStreamWriter.Flush();

                    sReadSplit = sReadString.Split(cCharDelim);
                    // iterate through return to get relevant data
                    index = 0;
                    bool bIsPressureSensor1 = false;
                    while (index < sReadSplit.Length - 1)
                    {
                        if (sReadSplit[index].Contains("local pressure"))
                        {
                            bIsPressureSensor1 = true;
                            // A "local pressure" line sets sensor 0 and an early "net pressure"
                            // line sets sensor 1. The #PL and #PN queries below run only when no
                            // local line was seen.
                            PressureSensor = 0;
                            index++;
                        }
                        else if (sReadSplit[index].Contains("net pressure"))
                        {
                            bIsPressureSensor1 = false;
                            PressureSensor = 1;
                            index = sReadSplit.Length;
                        }
                        else if (sReadSplit[index].Contains("Off2"))
                        {
                            // The "Off2" token carries the first offset before its comma. The
                            // token names are offset by one because each ':' splits the label from
                            // the previous value.
                            sReadSplit[index] = sReadSplit[index].Trim(trimChars);
                            iIndex = sReadSplit[index].IndexOf(',');
                            if (iIndex > 0)
                            {
                                sWriteString = sReadSplit[index].Substring(0, iIndex);
                            }
                            Pressure1Offset = sWriteString;
                            index++;
                        }
                        else if (sReadSplit[index].Contains("Scale1"))
                        {
                            sReadSplit[index] = sReadSplit[index].Trim(trimChars);
                            iIndex = sReadSplit[index].IndexOf(' ');
                            if (iIndex > 0)
                            {
                                sWriteString = sReadSplit[index].Substring(0, iIndex);
                            }
                            Pressure2Offset = sWriteString;
                            index++;
                        }
                        else if (sReadSplit[index].Contains("Scale2"))
                        {
                            sReadSplit[index] = sReadSplit[index].Trim(trimChars);
                            iIndex = sReadSplit[index].IndexOf(',');
                            if (iIndex > 0)
                            {
                                sWriteString = sReadSplit[index].Substring(0, iIndex);
                            }
                            Pressure1Scaling = sWriteString;

                            sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                            Pressure2Scaling = sReadSplit[index + 1];

                            // stop
                            index = sReadSplit.Length;
                            // The break is redundant with the index assignment but exits the loop
                            // at once.
                            break;
                        }
                        else
                        {
                            index += 1;
                        }
                    }

                    if (bIsPressureSensor1 == false)
                    {
                        // get "pressure sensor 1" command
                        sWriteString = string.Format("#PL\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);

                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cCharDelim);
                        // iterate through return to get relevant data
                        index = 0;
                        while (index < sReadSplit.Length - 1)
                        {
                            if (sReadSplit[index].Contains("local pressure"))
                            {
                                index++;
                            }
                            else if (sReadSplit[index].Contains("Off2"))
                            {
                                sReadSplit[index] = sReadSplit[index].Trim(trimChars);
                                iIndex = sReadSplit[index].IndexOf(',');
                                if (iIndex > 0)
                                {
                                    sWriteString = sReadSplit[index].Substring(0, iIndex);
                                }
                                Pressure1Offset = sWriteString;
                                index++;
                            }
                            else if (sReadSplit[index].Contains("Scale1"))
                            {
                                sReadSplit[index] = sReadSplit[index].Trim(trimChars);
                                iIndex = sReadSplit[index].IndexOf(' ');
                                if (iIndex > 0)
                                {
                                    sWriteString = sReadSplit[index].Substring(0, iIndex);
                                }
                                Pressure2Offset = sWriteString;
                                index++;
                            }
                            else if (sReadSplit[index].Contains("Scale2"))
                            {
                                sReadSplit[index] = sReadSplit[index].Trim(trimChars);
                                iIndex = sReadSplit[index].IndexOf(',');
                                if (iIndex > 0)
                                {
                                    sWriteString = sReadSplit[index].Substring(0, iIndex);
                                }
                                Pressure1Scaling = sWriteString;

                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                Pressure2Scaling = sReadSplit[index + 1];

                                // stop
                                index = sReadSplit.Length;
                                break;
                            }
                            else
                            {
                                index += 1;
                            }
                        }
                        // get "pressure sensor 2" command
                        sWriteString = string.Format("#PN\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);

                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 5);
                            // The #PN reply is read to clear the buffer but not parsed or
                            // captured.
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }
                    }
                    // get toolface data source
                    sWriteString = string.Format("#TF?\r\nTF\r\n");
                    // Sends two commands at once, and the reply to both is read together.
                    serialPort1.WriteLine(sWriteString);
                    captureStreamWriter.WriteLine(sWriteString);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    // progress
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    // read data off serial port
                    try
                    {

                        Array.Clear(cReadData, 0, iReadSize * 5);
                        serialPort1.Read(cReadData, 0, iReadSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    // convert data to string and parse
                    sReadString = new string(cReadData);

                    // capture options
                    captureStreamWriter.Write(cReadData);
                    captureStreamWriter.Flush();

                    sReadSplit = sReadString.Split(cCharDelim);
                    // iterate through return to get relevant data
                    index = 0;
                    iIndex = -1;
                    iIndex2 = -1;
                    while (index < sReadSplit.Length)
                    {
                        // get the toolface source
                        if (sReadSplit[index].Contains("accepted from"))
                        {
                            if (sReadSplit[index].Contains("DI Sensor Only"))
                            {
                                ToolfaceSource = 1;
                            }
                            else if (sReadSplit[index].Contains("Short Hop Only"))
                            {
                                ToolfaceSource = 2;
                            }
                            else if (sReadSplit[index].Contains("DI Sensor and Short Hop"))
                            {
                                ToolfaceSource = 0;
                            }
                            index = sReadSplit.Length;
                        }
                        else
                        {
                            index += 1;
                        }
                    }

                    // get DI errors
                    if (Version.Contains("2.06"))
                        sWriteString = string.Format("#DW?\r\n");
                    else
                        sWriteString = string.Format("drd?\r\n");
                    serialPort1.WriteLine(sWriteString);
                    captureStreamWriter.WriteLine(sWriteString);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    // progress
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    // progress
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    // read data off serial port
                    try
                    {

                        Array.Clear(cReadData, 0, iReadSize * 5);
                        serialPort1.Read(cReadData, 0, iReadSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    // convert data to string and parse
                    sReadString = new string(cReadData);

                    // capture options
                    captureStreamWriter.Write(cReadData);
                    captureStreamWriter.Flush();

                    sReadSplit = sReadString.Split(cCharDelim);
                    // iterate through return to get relevant data
                    index = 0;
                    while (index < sReadSplit.Length - 1)
                    {
                        // get the DI Errors
                        if (sReadSplit[index].Contains("("))
                        {
                            sReadSplit[index] = sReadSplit[index].Trim(trimChars);
                            iIndex = sReadSplit[index].IndexOf('(');
                            iIndex2 = sReadSplit[index].IndexOf(')');
                            if (iIndex > 0 && iIndex2 > 0)
                            {
                                DIErrorCount = sReadSplit[index].Substring(0, iIndex);
                                // check for ignore
                                if (DIErrorCount == "255")
                                {
                                    IgnoreDIErrors = true;
                                }
                                else
                                {
                                    IgnoreDIErrors = false;
                                }
                            }
                            index = sReadSplit.Length;
                        }
                        else if (sReadSplit[index].Contains("be ignored"))
                        {
                            DIErrorCount = "255";
                            IgnoreDIErrors = true;
                            index = sReadSplit.Length;
                        }
                        // get the DI Error Ignore Delay
                        else if (sReadSplit[index].Contains("Delay"))
                        {
                            if (sReadSplit[index + 1].Contains("OFF"))
                            {
                                DIErrorCount = "00:00:00";
                                IgnoreDIErrors = true;
                            }
                            else
                            {
                                sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                                sReadSplit[index + 2] = sReadSplit[index + 2].Trim(trimChars);
                                sReadSplit[index + 3] = sReadSplit[index + 3].Trim(trimChars);
                                iIndex = sReadSplit[index].IndexOf('=');
                                if (iIndex > 0)
                                {
                                    sReadSplit[index] = sReadSplit[index].Substring((iIndex + 1), sReadSplit[index].Length - (iIndex + 1));
                                }
                                try
                                {
                                    if (sReadSplit[index + 3].Length == 0)
                                    {
                                        iIndex = sReadSplit[index + 2].IndexOf(' ');
                                        if (iIndex > 0)
                                        {
                                            sReadSplit[index + 2] = sReadSplit[index + 2].Substring(0, iIndex);
                                        }
                                        iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                        iIndex += iTemp * 60;
                                        iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                        iIndex += iTemp;

                                        if (sReadSplit[index + 1].Length == 1)
                                        {
                                            sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                        }
                                        if (sReadSplit[index + 2].Length == 1)
                                        {
                                            sReadSplit[index + 2] = "0" + sReadSplit[index + 2];
                                        }
                                        DIErrorCount = "00:" + sReadSplit[index + 1] + ":" + sReadSplit[index + 2];
                                    }
                                    else
                                    {
                                        iTemp = Convert.ToInt32(sReadSplit[index + 1]);
                                        iIndex = iTemp * 3600;
                                        iTemp = Convert.ToInt32(sReadSplit[index + 2]);
                                        iIndex += (iTemp * 60);
                                        iTemp = Convert.ToInt32(sReadSplit[index + 3]);
                                        iIndex += iTemp;

                                        if (sReadSplit[index + 1].Length == 1)
                                        {
                                            sReadSplit[index + 1] = "0" + sReadSplit[index + 1];
                                        }
                                        if (sReadSplit[index + 2].Length == 1)
                                        {
                                            sReadSplit[index + 2] = "0" + sReadSplit[index + 2];
                                        }
                                        if (sReadSplit[index + 3].Length == 1)
                                        {
                                            sReadSplit[index + 3] = "0" + sReadSplit[index + 3];
                                        }
                                        DIErrorCount = sReadSplit[index + 1] + ":" + sReadSplit[index + 2] + ":" + sReadSplit[index + 3];
                                    }
                                    IgnoreDIErrors = false;
                                    index += 1;
                                }
                                catch (Exception)
                                {
                                    // found an odd return string
                                }
                            }
                            // exit while loop
                            index = sReadSplit.Length;
                        }
                        else
                        {
                            index += 1;
                        }
                    }

                    // get TF crossover angle
                    sWriteString = string.Format("TFXO?\r\n");
                    serialPort1.WriteLine(sWriteString);
                    captureStreamWriter.WriteLine(sWriteString);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    // progress
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    // progress
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    // read data off serial port
                    try
                    {

                        Array.Clear(cReadData, 0, iReadSize * 5);
                        serialPort1.Read(cReadData, 0, iReadSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    // convert data to string and parse
                    sReadString = new string(cReadData);

                    // capture options
                    captureStreamWriter.Write(cReadData);
                    captureStreamWriter.Flush();

                    sReadSplit = sReadString.Split(cCharDelim);
                    // iterate through return to get relevant data
                    index = 0;
                    while (index < sReadSplit.Length)
                    {
                        // get the crossover angle
                        if (sReadSplit[index].Contains("Angle set"))
                        {
                            // Checked in order, so an angle containing "3" or "6" is matched
                            // before 10 or 15. "2", "4" and "5" are checked last.
                            if (sReadSplit[index].Contains("3"))
                            {
                                CrossoverAngle = "3 degrees";
                            }
                            else if (sReadSplit[index].Contains("6"))
                            {
                                CrossoverAngle = "6 degrees";
                            }
                            else if (sReadSplit[index].Contains("10"))
                            {
                                CrossoverAngle = "10 degrees";
                            }
                            else if (sReadSplit[index].Contains("15"))
                            {
                                CrossoverAngle = "15 degrees";
                            }
                            else if (sReadSplit[index].Contains("2"))
                            {
                                CrossoverAngle = "2 degrees";
                            }
                            else if (sReadSplit[index].Contains("4"))
                            {
                                CrossoverAngle = "4 degrees";
                            }
                            else if (sReadSplit[index].Contains("5"))
                            {
                                CrossoverAngle = "5 degrees";
                            }
                            index = sReadSplit.Length;
                        }
                        else if (sReadSplit[index].Contains("Always send"))
                        {
                            if (sReadSplit[index].Contains("Mag"))
                            {
                                CrossoverAngle = "Magnetic";
                            }
                            else if (sReadSplit[index].Contains("Grav"))
                            {
                                CrossoverAngle = "Gravitational";
                            }
                            index = sReadSplit.Length;
                        }
                        else
                        {
                            index += 1;
                        }
                    }
                    // get temperature sensor source
                    sWriteString = string.Format("#T?\r\n");
                    serialPort1.WriteLine(sWriteString);
                    captureStreamWriter.WriteLine(sWriteString);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    // progress
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    // read data off serial port
                    try
                    {

                        Array.Clear(cReadData, 0, iReadSize * 5);
                        serialPort1.Read(cReadData, 0, iReadSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    // convert data to string and parse
                    sReadString = new string(cReadData);

                    // capture options
                    captureStreamWriter.Write(cReadData);
                    captureStreamWriter.Flush();

                    sReadSplit = sReadString.Split(cCharDelim);
                    // iterate through return to get relevant data
                    index = 0;
                    while (index < sReadSplit.Length - 1)
                    {
                        // get the msg
                        if (sReadSplit[index].Contains("sensor in use"))
                        {
                            if (sReadSplit[index].Contains("Local"))
                            {
                                TemperatureSource = 0;
                            }
                            else if (sReadSplit[index].Contains("DI"))
                            {
                                TemperatureSource = 1;
                            }
                            index = sReadSplit.Length;
                        }
                        else
                        {
                            index += 1;
                        }
                    }

                    // get NetBus Baud Rate
                    sWriteString = string.Format("#NB?\r\nNB\r\n");
                    serialPort1.WriteLine(sWriteString);
                    captureStreamWriter.WriteLine(sWriteString);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime * 2);
                    // progress
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    // read data off serial port
                    try
                    {

                        Array.Clear(cReadData, 0, iReadSize * 5);
                        serialPort1.Read(cReadData, 0, iReadSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    // convert data to string and parse
                    sReadString = new string(cReadData);

                    // capture options
                    captureStreamWriter.Write(cReadData);
                    captureStreamWriter.Flush();

                    sReadSplit = sReadString.Split(cCharDelim);
                    // iterate through return to get relevant data
                    index = 0;
                    while (index < sReadSplit.Length - 1)
                    {
                        // get the baud rate
                        if (sReadSplit[index].Contains("BAUD") || sReadSplit[index].Contains("Baud"))
                        {
                            sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                            iIndex = sReadSplit[index + 1].IndexOf(' ');
                            if (iIndex > 0)
                            {
                                NetBusBaudRate = sReadSplit[index + 1].Substring(0, iIndex);
                            }
                            else
                            {
                                NetBusBaudRate = sReadSplit[index + 1];
                            }
                            // Short forms from the reply are expanded: "24" becomes 2400 and "3"
                            // becomes 300.
                            if (NetBusBaudRate == "24")
                            {
                                NetBusBaudRate = "2400";
                            }
                            if (NetBusBaudRate == "3")
                            {
                                NetBusBaudRate = "300";
                            }
                            index = sReadSplit.Length;
                        }
                        else
                        {
                            index += 1;
                        }
                    }

                    // get Battery Selected
                    sWriteString = string.Format("B?\r\n");
                    serialPort1.WriteLine(sWriteString);
                    captureStreamWriter.WriteLine(sWriteString);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    // progress
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    // read data off serial port
                    try
                    {

                        Array.Clear(cReadData, 0, iReadSize * 5);
                        serialPort1.Read(cReadData, 0, iReadSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    // convert data to string and parse
                    sReadString = new string(cReadData);

                    // capture options
                    captureStreamWriter.Write(cReadData);
                    captureStreamWriter.Flush();

                    sReadSplit = sReadString.Split(cCharDelim);
                    index = 0;
                    while (index < sReadSplit.Length - 1)
                    {
                        // get the battery selection
                        if (sReadSplit[index].Contains("currently"))
                        {
                            // The same numeric codes are used as in the "get all" B parsing: Auto
                            // is 2, both batteries 3, battery 2 is 1, and anything else 0.
                            if (sReadSplit[index].Contains("Auto"))
                            {
                                BatterySelected = 2;
                            }
                            else if (sReadSplit[index].Contains("Bat 1 & 2 Set"))
                            {
                                BatterySelected = 3;
                            }
                            else if (sReadSplit[index].Contains("Bat 2 Set"))
                            {
                                BatterySelected = 1;
                            }
                            else
                            {
                                BatterySelected = 0;
                            }
                            index += 1;
                        }
                        else if (sReadSplit[index].Contains("Bat1"))
                        {
                            sReadSplit[index + 1] = sReadSplit[index + 1].Trim(trimChars);
                            sReadSplit[index + 2] = sReadSplit[index + 2].Trim(trimChars);
                            iIndex = sReadSplit[index + 1].IndexOf("V");
                            iIndex2 = sReadSplit[index + 2].IndexOf("V");
                            if (iIndex > 0 && iIndex2 > 0)
                            {
                                Battery1Voltage = sReadSplit[index + 1].Substring(0, iIndex);
                                Battery2Voltage = sReadSplit[index + 2].Substring(0, iIndex2);
                            }
                            index = sReadSplit.Length;
                        }
                        else
                        {
                            index += 1;
                        }
                    }

                    // get battery switching level
                    sWriteString = string.Format("BT?\r\n");
                    serialPort1.WriteLine(sWriteString);
                    captureStreamWriter.WriteLine(sWriteString);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    // progress
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    // read data off serial port
                    try
                    {

                        Array.Clear(cReadData, 0, iReadSize * 5);
                        serialPort1.Read(cReadData, 0, iReadSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    // convert data to string and parse
                    sReadString = new string(cReadData);

                    // capture options
                    captureStreamWriter.Write(cReadData);
                    captureStreamWriter.Flush();

                    sReadSplit = sReadString.Split(cCharDelim);
                    index = 0;
                    while (index < sReadSplit.Length - 1)
                    {
                        // get the switching threshold
                        if (sReadSplit[index].Contains("(Threshold"))
                        {
                            sReadSplit[index] = sReadSplit[index].Trim(trimChars);
                            // 11 is the length of "(Threshold" plus the space after it. The value
                            // ends one character before ')'.
                            iIndex = sReadSplit[index].IndexOf("(Threshold") + 11;
                            iIndex2 = sReadSplit[index].IndexOf(')');
                            if (iIndex > 0 && iIndex2 > 0)
                            {
                                BatterySwitching = sReadSplit[index].Substring(iIndex, iIndex2 - 1 - iIndex);
                            }
                            index = sReadSplit.Length;
                        }
                        else if (sReadSplit[index].Contains("Voltage = "))
                        {
                            sReadSplit[index] = sReadSplit[index].Trim(trimChars);
                            iIndex = sReadSplit[index].IndexOf("=");
                            BatterySwitching = sReadSplit[index].Substring(iIndex + 1);
                            index = sReadSplit.Length;
                        }
                        else
                        {
                            index += 1;
                        }
                    }

                    // get battery shutdown level
                    sWriteString = string.Format("BTS?\r\n");
                    serialPort1.WriteLine(sWriteString);
                    captureStreamWriter.WriteLine(sWriteString);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    // progress
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    // read data off serial port
                    try
                    {

                        Array.Clear(cReadData, 0, iReadSize * 5);
                        serialPort1.Read(cReadData, 0, iReadSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    // convert data to string and parse
                    sReadString = new string(cReadData);

                    // capture options
                    captureStreamWriter.Write(cReadData);
                    captureStreamWriter.Flush();

                    sReadSplit = sReadString.Split(cCharDelim);
                    index = 0;
                    while (index < sReadSplit.Length - 1)
                    {
                        // get the shutdown level
                        if (sReadSplit[index].Contains("Shutdown Battery"))
                        {
                            sReadSplit[index] = sReadSplit[index].Trim(trimChars);
                            iIndex = sReadSplit[index].IndexOf('=');
                            if (iIndex > 0)
                            {
                                sWriteString = sReadSplit[index].Substring(iIndex + 1, sReadSplit[index].Length - (iIndex + 1));
                                sWriteString = sWriteString.Trim(trimChars);
                                BatteryShutdown = sWriteString;
                            }
                            else
                            {
                                BatteryShutdown = "Error";
                            }
                            index = sReadSplit.Length;
                        }
                        else
                        {
                            index += 1;
                        }
                    }

                    // get overlay data
                    sWriteString = string.Format("POP?\r\n");
                    serialPort1.WriteLine(sWriteString);
                    captureStreamWriter.WriteLine(sWriteString);
                    captureStreamWriter.Flush();
                    Thread.Sleep(SleepTime);
                    // progress
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    iProgress += 1;
                    iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                    bgw.ReportProgress(iProgressPosition);
                    // read data off serial port
                    try
                    {
                        Array.Clear(cReadData, 0, iReadSize * 5);
                        serialPort1.Read(cReadData, 0, iReadSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                        return;
                    }

                    // convert data to string
                    sReadString = new string(cReadData);

                    // capture options
                    captureStreamWriter.Write(cReadData);
                    captureStreamWriter.Flush();

                    // get the remaining overlay data, overlay data seems to get split sometimes?
                    try
                    {
                        // A second read picks up the rest of a POP? reply that arrives in two
                        // parts. A failure here is only logged.
                        Array.Clear(cReadData, 0, iReadSize * 5);
                        serialPort1.Read(cReadData, 0, iReadSize * 5);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                    }
                    // add to original
                    sReadString += new string(cReadData);


                    // parse
                    sReadSplit = sReadString.Split(cCharDelim);
                    // iterate through return to get relevant data
                    index = 0;
                    // WE ARE HARDCODING THE REQUIREMENT OF 16 OVERLAYS, for now...
                    iNumOverlays = 16;
                    // read overlay data
                    try
                    {
                        // "*" is sent and its reply read without capturing either, to clear the
                        // tool's state before "ol?".
                        sWriteString = string.Format("*\r\n");
                        // wait the longest timeout seen so far before sending
                        Thread.Sleep(SleepTime * 20);
                        serialPort1.WriteLine(sWriteString);
                        // read data off serial port
                        try
                        {
                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }
                        // send "ol?" command
                        sWriteString = string.Format("ol?\r\n");
                        serialPort1.WriteLine(sWriteString);
                        captureStreamWriter.WriteLine(sWriteString);
                        captureStreamWriter.Flush();
                        Thread.Sleep(SleepTime);
                        // progress
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        iProgress += 1;
                        iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                        bgw.ReportProgress(iProgressPosition);
                        // read data off serial port
                        try
                        {

                            Array.Clear(cReadData, 0, iReadSize * 5);
                            serialPort1.Read(cReadData, 0, iReadSize * 5);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Error(ex);
                            MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                            return;
                        }

                        // convert data to string and parse
                        sReadString = new string(cReadData);

                        // capture options
                        captureStreamWriter.Write(cReadData);
                        captureStreamWriter.Flush();

                        sReadSplit = sReadString.Split(cLineAndEqualsDelim);
                        // iterate through return to get relevant overlay data
                        index = 0;
                        // A reply with fewer than 10 tokens is taken as incomplete. The buffer is
                        // drained, and the command is resent after a wait, up to 10 more times.
                        for (int iAttempt = 0; sReadSplit.Length < 10 && iAttempt < 10; iAttempt++)
                        {
                            try
                            {
                                Array.Clear(cReadData, 0, iReadSize * 5);
                                serialPort1.Read(cReadData, 0, iReadSize * 5);
                            }
                            catch (Exception ex)
                            {
                                Logger.Log.Error(ex);
                                MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                                return;
                            }
                            Thread.Sleep(SleepTime * 20);
                            // send "ol?" command
                            sWriteString = string.Format("ol?\r\n");
                            serialPort1.WriteLine(sWriteString);
                            captureStreamWriter.WriteLine(sWriteString);
                            captureStreamWriter.Flush();
                            Thread.Sleep(SleepTime);
                            // progress
                            iProgress += 1;
                            iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                            bgw.ReportProgress(iProgressPosition);
                            iProgress += 1;
                            iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                            bgw.ReportProgress(iProgressPosition);
                            // read data off serial port
                            try
                            {

                                Array.Clear(cReadData, 0, iReadSize * 5);
                                serialPort1.Read(cReadData, 0, iReadSize * 5);
                            }
                            catch (Exception ex)
                            {
                                Logger.Log.Error(ex);
                                MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                                return;
                            }

                            // convert data to string and parse
                            sReadString = new string(cReadData);

                            // capture options
                            captureStreamWriter.Write(cReadData);
                            captureStreamWriter.Flush();

                            sReadSplit = sReadString.Split(cLineAndEqualsDelim);
                        }

                        // new all overlays
                        Overlays = new Overlay[iNumOverlays];
                        for (i = 0; i < Overlays.Length; i++)
                        {
                            Overlays[i] = new Overlay();
                        }
                        // get data size to read
                        int iCount = 0;
                        while (index < sReadSplit.Length && iCount < Overlays.Length)
                        {
                            // This path needs the exact token " Overlay", unlike the Contains test
                            // used in the overlays-only path.
                            if (sReadSplit[index].Equals(" Overlay") == true)
                            {
                                for (i = 2; i <= iNumOverlays + 1 && index + i < sReadSplit.Length; i++)
                                {
                                    if (sReadSplit[index + i].Contains("unassigned") || sReadSplit[index + i].Contains("Unassigned"))
                                    {
                                        Overlays[iCount].Type = Overlay.OverlayType.Unassigned;
                                        i = iNumOverlays + 1;
                                    }
                                    else if (sReadSplit[index + i].Contains("Sequence") || sReadSplit[index + i].Contains("sequence"))
                                    {
                                        Overlays[iCount].Type = Overlay.OverlayType.Sequence;
                                        sReadSplit[index + i] = Regex.Replace(sReadSplit[index + i], "[^0-9]", "");
                                        try
                                        {
                                            Overlays[iCount].OverlayNumber = Convert.ToInt32(sReadSplit[index + i]);
                                        }
                                        catch (Exception)
                                        { }
                                        i = iNumOverlays + 1;
                                    }
                                    else if (sReadSplit[index + i].Contains("Packet") || sReadSplit[index + i].Contains("packet"))
                                    {
                                        Overlays[iCount].Type = Overlay.OverlayType.Packet;
                                        sReadSplit[index + i] = Regex.Replace(sReadSplit[index + i], "[^0-9]", "");
                                        try
                                        {
                                            Overlays[iCount].OverlayNumber = Convert.ToInt32(sReadSplit[index + i]);
                                        }
                                        catch (Exception)
                                        { }
                                        i = iNumOverlays + 1;
                                    }
                                    // increment count
                                    iCount += 1;
                                }
                                index += 2;
                            }
                            else
                            {
                                index += 1;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Problem reading custom packets :: " + ex.Message, "Error!");
                        return;
                    }
                    // read custom packet info
                    try
                    {
                        for (i = 0; i < Overlays.Length; i++)
                        {
                            if (Overlays[i].Type == Overlay.OverlayType.Unassigned)
                            {
                                // Unassigned slots only format a command string; nothing is sent
                                // for them.
                                sWriteString = string.Format("op {0}\r\n", (char)(i + 65));
                            }
                            else
                            {
                                // send get packet command
                                if (Overlays[i].Type == Overlay.OverlayType.Sequence)
                                {
                                    sWriteString = string.Format("sop {0}\r\n", (char)(i + 65));
                                }
                                else if (Overlays[i].Type == Overlay.OverlayType.Packet)
                                {
                                    sWriteString = string.Format("pop {0}\r\n", (char)(i + 65));
                                }
                                Thread.Sleep(SleepTime);
                                serialPort1.DiscardInBuffer();
                                Thread.Sleep(SleepTime);
                                serialPort1.WriteLine(sWriteString);
                                captureStreamWriter.WriteLine(sWriteString);
                                captureStreamWriter.Flush();
                                Thread.Sleep(SleepTime * 2);

                                // progress
                                iProgressPosition = (int)(((float)iProgress / ((float)iProgressSearch)) * 100);
                                bgw.ReportProgress(iProgressPosition);

                                // read data off serial port
                                try
                                {
                                    Array.Clear(cReadData, 0, iReadSize * 5);
                                    serialPort1.Read(cReadData, 0, iReadSize * 5);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log.Error(ex);
                                    MessageBox.Show("Error reading from serial port :: " + ex.Message, "Error!");
                                    return;
                                }

                                // convert data to string and parse
                                sReadString = new string(cReadData);

                                // capture options
                                captureStreamWriter.Write(cReadData);
                                captureStreamWriter.Flush();

                                sReadSplit = sReadString.Split(cWordDelim);
                                // iterate through return to get relevant packet data
                                index = 0;
                                while (index < sReadSplit.Length - 1)
                                {
                                    // The reply token must be this slot's own letter followed by
                                    // ':', for example "C:" for slot 2.
                                    sWriteString = string.Format("{0}:", (char)(i + 65));
                                    if (sReadSplit[index].Contains(sWriteString) && sReadSplit[index].Length <= 2)
                                    {
                                        Overlays[i].SetOverlay(Overlays[i].Type, Overlays[i].OverlayNumber, Overlays[i].OverlayNumber, sReadSplit[index + 1]);
                                        // bassed off number
                                        if (Overlays[i].Type == Overlay.OverlayType.Sequence)
                                        {
                                            Overlays[i].BasedOffNumber = DipoleSequenceDefinitions.GetBaseSequenceType(Overlays[i].NewDefinition);
                                            if (Overlays[i].BasedOffNumber == -1)
                                            {
                                                MessageBox.Show("Error reading Overlay " + (char)(i + 65), "Error!");
                                                // clear out overlay
                                                Overlays[i].Type = Overlay.OverlayType.Unassigned;
                                            }
                                        }
                                        index = sReadSplit.Length;
                                    }
                                    else
                                    {
                                        index += 1;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Error(ex);
                        MessageBox.Show("Problem reading custom packets :: " + ex.Message, "Error!");
                        return;
                    }
                }
                bgw.ReportProgress(100);
                // close serial port
                serialPort1.Close();
                // Waits a second after closing, before the worker completes.
                Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                Logger.Log.Error(ex);
                MessageBox.Show("Error opening/writing to serial port :: " + ex.Message, "Error!");
            }
        }
        #endregion
    }
}
