using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Drawing.Printing;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows;
using System.Net.Mail;
using System.Timers;
using System.Diagnostics;

namespace MelriTec
{
    /// <summary>
    /// This is the main form of the Udipole project.
    /// 
    /// This form controls access to the various windows of the program. It contains the Comport settings box.
    /// </summary>
    public partial class DipoleForm : Form
    {

        #region Objects

        /// <summary>
        /// Object used to synchronize writes to the serial (Dipole) port.
        /// </summary>
        private Object dipoleLock = new Object();

        /// <summary>
        /// Object used to write the Dipole configuration.
        /// </summary>
        private BackgroundWorker DipoleWriter = new BackgroundWorker();

        /// <summary>
        /// Object used to read the Dipole config.
        /// </summary>
        private BackgroundWorker DipoleReader = new BackgroundWorker();

        private BackgroundWorker LSFileDownloader = new BackgroundWorker();

        private BackgroundWorker PressureCalibrator = new BackgroundWorker();

        private BackgroundWorker PressureCalibratorLight = new BackgroundWorker();

        private BackgroundWorker LogEraser = new BackgroundWorker();

        private BackgroundWorker StartTransmission = new BackgroundWorker();

        private BackgroundWorker StartTimers = new BackgroundWorker();

        private BackgroundWorker StopTimers = new BackgroundWorker();

        private BackgroundWorker ResetToDefaults = new BackgroundWorker();

        private BackgroundWorker DetectDipole = new BackgroundWorker();

        private BackgroundWorker SendAsterisk = new BackgroundWorker();

        private BackgroundWorker LowPowerMode = new BackgroundWorker();

        private BackgroundWorker WSRCommand = new BackgroundWorker();

        private BackgroundWorker Homing = new BackgroundWorker();

        private BackgroundWorker SendTextCommandThread = new BackgroundWorker();

        /// <summary>
        /// Milliseconds to wait after each text command before reading the reply.
        /// </summary>
        private int SleepTime = 250;



        /// <summary>
        /// For Dipole Packets In Custom Packets Window
        /// </summary>

        private DipolePacketDefinitions myPacketDefinitions = new DipolePacketDefinitions(true);

        /// <summary>
        /// For Dipole Sequences In Custom Packets Window
        /// </summary>

        private DipoleSequenceDefinitions mySequenceDefinitions = new DipoleSequenceDefinitions(true);

        /// <summary>
        /// For the Overlay
        /// </summary>
        Overlay[] Overlays = new Overlay[16];

        /// <summary>
        /// Object for reading and writing and startup of the Short Hop
        /// </summary>
        private BackgroundWorker ShortHopWriter = new BackgroundWorker();

        private BackgroundWorker ShortHopReader = new BackgroundWorker();

        private BackgroundWorker SHLogEraser = new BackgroundWorker();

        /// <summary>
        /// Object for reading and writing sensing setup of Generator
        /// </summary>
        private BackgroundWorker GeneratorWriter = new BackgroundWorker();

        private BackgroundWorker GeneratorReader = new BackgroundWorker();

        PrintDocument batteryPrintDoc = new PrintDocument();

        private bool FirstTime = true;

        /// <summary>
        /// Starting battery selection index.
        /// </summary>
        private int BatterySelected = 2;

        #endregion

        #region Properties

        #region SHSettings

        /// <summary>
        /// This structure contains all of the short-hop configuration settings.
        /// </summary>
        private ShortHopSettings SHSettings = new ShortHopSettings();

        #endregion

        #region GSettings

        private GeneratorSettings GSettings = new GeneratorSettings();



        
        #endregion

        #endregion



        

        /// <summary>
        /// This is called when the form is constructed.
        /// </summary>
        public DipoleForm()
        {    
            // Any failure during startup is reported and the form still opens, possibly with some
            // controls or the capture file not set up.
            try
            {

                #region Initialize Variables and Execute Pre-Run CheckSum

                // Initialize all main op objects. Create all the controls.
                InitializeComponent();

                // Create a stopwatch for the serial port.
                serialTimer = Stopwatch.StartNew();

                // Set the initial path of the log file to the user's documents folder:
                string logPath = Environment.GetFolderPath(
                    Environment.SpecialFolder.Personal);
                
                // Initialize logging.
                Log.Initialize(logPath, "DC", LogLevel.Ignored);
                Logger.Log.Info("Starting Config Utility...");
                
                // Set the background workers:
                InitializeBackgroundWorker();
                
                // At startup, the user can't collect new data:
                RotationSensingCheckBox_CheckedChanged(this, EventArgs.Empty);

                // Initial setup of the ShortHop Pause Period box.
                SHPauseTimePicker.CustomFormat = "HH:mm:ss";
                SHPauseTimePicker.ShowUpDown = true;
                
                // Initialize some controls.
                AvailablePacketFieldsListBox.Items.Clear();
                AvailableFieldsBox.Items.Clear();                
              
                foreach (DipolePacketDefinitions.individualToken currentToken in
                            DipolePacketDefinitions.TokenAssociations)
                {
                    // Sequence tokens are left out of both field lists; only packet tokens can be
                    // chosen as fields.
                    if (currentToken.isSequenceToken == false)     // if not a Sequence token, add to both listboxes
                    {
                        AvailablePacketFieldsListBox.Items.Add(currentToken.FriendlyName);
                        AvailableFieldsBox.Items.Add(currentToken.FriendlyName);
                    }
                }

                // Setup the overlay.
                for (int i = 0; i < Overlays.Length; i++)
                {
                    Overlays[i] = new Overlay();
                }

                overlayComboBox.SelectedIndex =0;

                // initialize the batteryPrintDoc
                batteryPrintDoc.PrintPage += new PrintPageEventHandler(batteryPrintDoc_PrintPage);


                DateTime now = DateTime.Now;

                #endregion

                // The custom packets tab is not shown.
                tabControl1.TabPages.Remove(tabCustomPackets);

                ProgressBar1.Visible = false;

                InitializeCapture();

            }
            catch (Exception ex)
            {
                // it's possible that the logger was never initialized, so this could fail.
                Logger.Log.Error(ex);

                MessageBox.Show("Error:: " + ex.Message, "Error!");
            }
        }

        /// <summary>
        /// Setup the background workers that control ports.
        /// </summary>
        private void InitializeBackgroundWorker()
        {
            // Initialize the Background Workers to the right calling methods.

            // Additionally, turn on progress reporting.

            DipoleWriter.WorkerReportsProgress = true;
            DipoleWriter.DoWork += new DoWorkEventHandler(DipoleWriter_DoWork);
            DipoleWriter.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(DipoleWriter_RunWorkerCompleted);
            DipoleWriter.ProgressChanged +=
                new ProgressChangedEventHandler(DipoleWriter_ProgressChanged);

            DipoleReader.WorkerReportsProgress = true;
            DipoleReader.DoWork += new DoWorkEventHandler(DipoleReader_DoWork);
            DipoleReader.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(DipoleReader_RunWorkerCompleted);
            DipoleReader.ProgressChanged +=
                new ProgressChangedEventHandler(DipoleReader_ProgressChanged);

            LSFileDownloader.WorkerReportsProgress = true;
            LSFileDownloader.DoWork += new DoWorkEventHandler(LSFileDownloader_DoWork);
            LSFileDownloader.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(LSFileDownloader_RunWorkerCompleted);
            LSFileDownloader.ProgressChanged +=
                new ProgressChangedEventHandler(LSFileDownloader_ProgressChanged);

            PressureCalibrator.WorkerReportsProgress = true;
            PressureCalibrator.DoWork += new DoWorkEventHandler(PressureCalibrator_DoWork);
            PressureCalibrator.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(PressureCalibrator_RunWorkerCompleted);
            PressureCalibrator.ProgressChanged +=
                new ProgressChangedEventHandler(PressureCalibrator_ProgressChanged);

            PressureCalibratorLight.WorkerReportsProgress = true;
            PressureCalibratorLight.DoWork += new DoWorkEventHandler(PressureCalibratorLight_DoWork);
            PressureCalibratorLight.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(PressureCalibratorLight_RunWorkerCompleted);
            PressureCalibratorLight.ProgressChanged +=
                new ProgressChangedEventHandler(PressureCalibratorLight_ProgressChanged);

            LogEraser.WorkerReportsProgress = true;
            LogEraser.DoWork += new DoWorkEventHandler(LogEraser_DoWork);
            LogEraser.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(LogEraser_RunWorkerCompleted);
            LogEraser.ProgressChanged +=
                new ProgressChangedEventHandler(LogEraser_ProgressChanged);

            StartTransmission.WorkerReportsProgress = true;
            StartTransmission.DoWork += new DoWorkEventHandler(StartTransmission_DoWork);
            StartTransmission.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(StartTransmission_RunWorkerCompleted);
            StartTransmission.ProgressChanged +=
                new ProgressChangedEventHandler(StartTransmission_ProgressChanged);

            StartTimers.WorkerReportsProgress = true;
            StartTimers.DoWork += new DoWorkEventHandler(StartTimers_DoWork);
            StartTimers.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(StartTimers_RunWorkerCompleted);
            StartTimers.ProgressChanged +=
                new ProgressChangedEventHandler(StartTimers_ProgressChanged);

            StopTimers.WorkerReportsProgress = true;
            StopTimers.DoWork += new DoWorkEventHandler(StopTimers_DoWork);
            StopTimers.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(StopTimers_RunWorkerCompleted);
            StopTimers.ProgressChanged +=
                new ProgressChangedEventHandler(StopTimers_ProgressChanged);

            ResetToDefaults.WorkerReportsProgress = true;
            ResetToDefaults.DoWork += new DoWorkEventHandler(ResetToDefaults_DoWork);
            ResetToDefaults.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(ResetToDefaults_RunWorkerCompleted);
            ResetToDefaults.ProgressChanged +=
                new ProgressChangedEventHandler(ResetToDefaults_ProgressChanged);

            ShortHopWriter.WorkerReportsProgress = true;
            ShortHopWriter.DoWork += new DoWorkEventHandler(ShortHopWriter_DoWork);
            ShortHopWriter.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(ShortHopWriter_RunWorkerCompleted);
            ShortHopWriter.ProgressChanged +=
                new ProgressChangedEventHandler(ShortHopWriter_ProgressChanged);

            ShortHopReader.WorkerReportsProgress = true;
            ShortHopReader.DoWork += new DoWorkEventHandler(ShortHopReader_DoWork);
            ShortHopReader.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(ShortHopReader_RunWorkerCompleted);
            ShortHopReader.ProgressChanged +=
                new ProgressChangedEventHandler(ShortHopReader_ProgressChanged);

            GeneratorWriter.WorkerReportsProgress = true;
            GeneratorWriter.DoWork += new DoWorkEventHandler(GeneratorWriter_DoWork);
            GeneratorWriter.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(GeneratorWriter_RunWorkerCompleted);
            GeneratorWriter.ProgressChanged +=
                new ProgressChangedEventHandler(GeneratorWriter_ProgressChanged);

            GeneratorReader.WorkerReportsProgress = true;
            GeneratorReader.DoWork += new DoWorkEventHandler(GeneratorReader_DoWork);
            GeneratorReader.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(GeneratorReader_RunWorkerCompleted);
            GeneratorReader.ProgressChanged +=
                new ProgressChangedEventHandler(GeneratorReader_ProgressChanged);

            SHLogEraser.WorkerReportsProgress = true;
            SHLogEraser.DoWork += new DoWorkEventHandler(SHLogEraser_DoWork);
            SHLogEraser.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(SHLogEraser_RunWorkerCompleted);
            SHLogEraser.ProgressChanged +=
                new ProgressChangedEventHandler(SHLogEraser_ProgressChanged);

            DetectDipole.WorkerReportsProgress = true;
            DetectDipole.DoWork += new DoWorkEventHandler(DetectDipole_DoWork);
            DetectDipole.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(DetectDipole_RunWorkerCompleted);
            DetectDipole.ProgressChanged +=
                new ProgressChangedEventHandler(DetectDipole_ProgressChanged);

            SendAsterisk.WorkerReportsProgress = true;
            SendAsterisk.DoWork += new DoWorkEventHandler(SendAsterisk_DoWork);
            SendAsterisk.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(SendAsterisk_RunWorkerCompleted);
            SendAsterisk.ProgressChanged +=
                new ProgressChangedEventHandler(SendAsterisk_ProgressChanged);

            LowPowerMode.WorkerReportsProgress = true;
            LowPowerMode.DoWork += new DoWorkEventHandler(LowPowerMode_DoWork);
            LowPowerMode.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(LowPowerMode_RunWorkerCompleted);
            LowPowerMode.ProgressChanged +=
                new ProgressChangedEventHandler(LowPowerMode_ProgressChanged);

            WSRCommand.WorkerReportsProgress = true;
            WSRCommand.DoWork += new DoWorkEventHandler(WSRCommand_DoWork);
            WSRCommand.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(WSRCommand_RunWorkerCompleted);
            WSRCommand.ProgressChanged +=
                new ProgressChangedEventHandler(WSRCommand_ProgressChanged);

            Homing.WorkerReportsProgress = true;
            Homing.DoWork += new DoWorkEventHandler(Homing_DoWork);
            Homing.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(Homing_RunWorkerCompleted);
            Homing.ProgressChanged +=
                new ProgressChangedEventHandler(Homing_ProgressChanged);



            SendTextCommandThread.WorkerReportsProgress = true;
            SendTextCommandThread.DoWork += new DoWorkEventHandler(SendTextCommandThread_DoWork);
            SendTextCommandThread.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(SendTextCommandThread_RunWorkerCompleted);
            SendTextCommandThread.ProgressChanged +=
                new ProgressChangedEventHandler(SendTextCommandThread_ProgressChanged);
        }

        /// <summary>
        /// Disables button and spawns an instance of the Detect thread.
        /// </summary>
        private void DetectDipoleType()
        {
            // CommandBeingSent guards the port so only one command sequence runs at a time; the
            // wait timer is stopped so its transmit check does not run during detection.
            if (!this.CommandBeingSent)
            {
                this.CommandBeingSent = true;
                WaitTimer.Enabled = false;
                DetectDipole.RunWorkerAsync();
            }
        }

        private void WaitTimer_Tick(object sender, EventArgs e)
        {
            // The stopwatch measures time since the last serial traffic; past 7 seconds the device
            // is treated as not transmitting, otherwise as transmitting.
            if (serialTimer.Elapsed.TotalSeconds > 7)       //if greater than 7 seconds since last packet
                                                    // 7 seconds is triple the biggest transmission interval of 2.4 seconds
            {
                DipoleIsTransmitting(false);
            }
            else
            {
                DipoleIsTransmitting(true);
            }            
        }

        /// <summary>
        /// Pads the leading zeros.
        /// </summary>
        /// <param name="input">A string of the form "x:y:z", where each term is not padded.</param>
        /// <returns>The string is padded with leading zeros so that it has the form "xx:yy:zz".</returns>
        private string PadZeros(string input)
        {
            #region Initialize Variables
            // Find the hh term:
            string strRepHour = input.Substring(0, input.IndexOf(":"));
            input = input.Substring(input.IndexOf(":") + 1);

            // Find the mm term:
            string strRepMin = input.Substring(0, input.IndexOf(":"));
            input = input.Substring(input.IndexOf(":") + 1);

            // The last term, ss, is left over after the mm term has been removed from the string.
            string strRepSecs = input;
            #endregion

            #region Add leading zeros where necessary
            // Only single-character terms get padded; empty or longer terms pass through
            // unchanged, so "1:2:3" becomes "01:02:03".
            if (strRepHour.Length == 1)
            {
                strRepHour = "0" + strRepHour;
            }

            if (strRepMin.Length == 1)
            {
                strRepMin = "0" + strRepMin;
            }

            if (strRepSecs.Length == 1)
            {
                strRepSecs = "0" + strRepSecs;
            }
            #endregion

            return strRepHour + ":" + strRepMin + ":" + strRepSecs;
        }       

        /// <summary>
        /// Gets the next letter in the alphabet.
        /// </summary>
        /// <param name="letter">The letter in the alphabet.</param>
        /// <returns>The next letter in the alphabet.</returns>
        public char NextLetter(char letter)
        {
            // Wraps to the first letter after the last: the index is taken modulo the alphabet
            // length. A letter not in the alphabet gives IndexOf -1, so the result is the first
            // letter.
            return alphabet[((alphabet.IndexOf(letter) + 1) % alphabet.Length)];
        }

        /// <summary>
        /// This function sends a command, checks for a response, and returns.
        /// </summary>
        /// <returns>Waits until the command has been written and read and returns the value of the return doesn't include the LF and CR chars.</returns>
        private bool SendTextCommand(string command, string validationKey, string validationText, BackgroundWorker worker)
        {
            int NumTimesSinceReadPaused = 0;
            int retryCount;
            string strRead = "";
            string remainder;
            string[] lines;
            char[] dividingChars = { ':', '/', '>', '\r', '\n', '=', ',' };
            int bufferSize = 256;
            char[] charBuffer = new char[bufferSize * 5];
            bool valid = false;

            valid = false;
            retryCount = 0;

            // At most six write/read attempts; each one resends the command, so the device must
            // tolerate receiving the same command repeatedly.
            while (valid == false && retryCount < 6)
            {
                strRead = command;
                // The command is echoed to the capture file right after sending so the capture
                // keeps sent and received text in order.
                serialPort1.WriteLine(strRead);
                captureStreamWriter.WriteLine(strRead);
                captureStreamWriter.Flush();

                // The fixed delay is the only wait for the device to answer; raising SleepTime
                // slows every command by up to six times that amount on failure.
                Thread.Sleep(SleepTime);
 
                NumTimesSinceReadPaused++;
                
                #region Read: Wait for the response. read it.
   
                //read it.
                NumTimesSinceReadPaused++;
                try
                {
                    // Clearing first keeps a shorter reply on a retry from being mixed with
                    // leftovers of a longer earlier reply.
                    Array.Clear(charBuffer, 0, bufferSize * 5);     //put all null chars in the buffer                    
                    // Read returns whatever has arrived after the fixed sleep, up to 1280 chars
                    // (256 * 5); a reply that is still arriving may be split across attempts,
                    // which the retry loop covers by resending the command.
                    serialPort1.Read(charBuffer, 0, bufferSize * 5);
                    // The whole buffer, trailing nulls included, goes to the capture file so the
                    // capture shows exactly what was examined.
                    captureStreamWriter.Write(charBuffer);
                    captureStreamWriter.Flush();
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);

                    MessageBox.Show("Error reading from serial port :: " + 
                        ex.Message, "Error!");
                    // A read exception ends the command at once without retrying, unlike a reply
                    // that simply lacks the key.
                    return (false);
                }
                
                #endregion

                // The buffer was zero-filled before the read, so any unread tail becomes null
                // characters in this string rather than stale data from the previous attempt.
                remainder = new string(charBuffer);
                // Splitting on all of these separators turns "KEY: VALUE", "KEY=VALUE" and prompt
                // characters alike into adjacent tokens, which is what lets the key/value check
                // below compare neighbouring entries.
                lines = remainder.Split(dividingChars);

                // The loop stops one short of the end because each match looks at the token after
                // the key; a key that ends the buffer can never validate.
                for (int i = 0; i < lines.Length - 1; i++ )
                {
                    if (lines[i].Contains(validationKey))
                    {
                        // Matching is by Contains, not equality, so a key or text that is a
                        // substring of another field name or value also counts as a match.
                        if (lines[i + 1].Contains(validationText))
                        {
                            valid = true;
                            return true;        // break and return
                        }
                    }
                }

                retryCount++;

                if (retryCount > 1)
                {
                    NumTimesSinceReadPaused--;
                }
            }

            return (false);
        }

        /// <summary>
        /// This function sends a command, checks for a response, and returns.
        /// </summary>
        /// <returns>Waits until the command has been written and read and returns the value of the return doesn't include the LF and CR chars.</returns>
        private bool SendTextCommand(string command, string validationKey, int validationInt, BackgroundWorker worker)
        {
            int NumTimesSinceReadPaused = 0;
            int retryCount;
            string strRead = "";
            string checkString;
            string[] lines;
            char[] dividingChars = { ':', '/', '>', '\r', '\n', '=', ',' };
            char[] trimChars = { ' ', '\r', '\n' }; 
            int bufferSize = 256;
            char[] charBuffer = new char[bufferSize * 5];
            bool valid = false;

            valid = false;
            retryCount = 0;

            // Same retry rule as the string overload: up to six sends, each followed by one timed
            // read.
            while (valid == false && retryCount < 6)
            {
                strRead = command;
                serialPort1.WriteLine(strRead);
                captureStreamWriter.WriteLine(strRead);
                captureStreamWriter.Flush();
               
                Thread.Sleep(SleepTime); 

                #region Read: Wait for the response. read it.

                try
                {
                    Array.Clear(charBuffer, 0, bufferSize * 5);     //put all null chars in the buffer                    
                    // One read per attempt, capped at 1280 chars; data arriving after this read is
                    // left for the next attempt or the next command.
                    serialPort1.Read(charBuffer, 0, bufferSize * 5);
                    captureStreamWriter.Write(charBuffer);
                    captureStreamWriter.Flush();
                }
                catch (Exception ex)
                {
                    Logger.Log.Error(ex);
                    MessageBox.Show("Error reading from serial port :: " +
                        ex.Message, "Error!");
                    // A read exception returns false immediately; no further attempts are made.
                    return (false);
                }

                #endregion

                checkString = new string(charBuffer);
                lines = checkString.Split(dividingChars);

                for (int i = 0; i < lines.Length - 1; i++)
                {                    
                    if (lines[i].Contains(validationKey))   // only check next line for the specific string if it contained the key
                    {
                        // The reply value usually follows the key after a space or line break, so
                        // those are trimmed before the fixed-width read; other separators were
                        // already consumed by the Split.
                        lines[i + 1] = lines[i + 1].Trim(trimChars);            //trim off the spaces and \n  

                        // All leading digits after trimming are compared, whatever their count,
                        // so "5", "05" and "120" are all read as numbers; a reply that does not
                        // start with a digit simply does not match.
                        strRead = new string(lines[i + 1].TakeWhile(char.IsDigit).ToArray());
                        int replyValue;
                        
                        if(int.TryParse(strRead, out replyValue) && validationInt == replyValue)
                        {
                            return true;
                        }
                    }
                }

                retryCount++;
                if (retryCount > 1)
                {
                    NumTimesSinceReadPaused--;
                }
            }

            return (false);
        }
    }
}
