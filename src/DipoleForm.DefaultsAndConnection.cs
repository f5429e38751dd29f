/*
 * Handles the settings menu actions and a status helper for the pulser/dipole form. A
 * factory-reset request is confirmed, then handed to the ResetToDefaults worker, with the
 * CommandBeingSent flag acting as the busy guard and WaitTimer switched off first. An older reset
 * path writes default text or indices straight into every settings control and deep-copies the
 * default packet and sequence tables into the form's working tables. A connection dialog reopens
 * serialPort1 with a new port name and baud rate and then calls DetectDipoleType. GetSequenceDefs
 * turns the selected data sequence, the rotation-sensing settings and the current Mode into the
 * read-only sequence description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Security.Principal;
using System.Windows.Forms.Design;
using System.Windows;
using DevExpress.XtraEditors;

namespace MelriTec
{
    /*
     * This supports using the pulser as a normal pulser
     * or a rotary position pulser (with option board)...
     */

    public partial class DipoleForm : Form
    {

        /// <summary>
        /// loadDefaultConfigToolStripMenuItem_Click     - confirms user reset request
        /// </summary>
        private void loadDefaultConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only Yes starts the reset; No, Cancel or closing the box all fall through and change
            // nothing.
            if (MessageBox.Show("Confirm reset to factory defaults. " +
                                "You will lose any configurations you have made and the settings will be reset.",
                                                              "Really reset?",
                                                               MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                // CommandBeingSent works as a busy flag. It is set before the worker starts, so a
                // second click while a command is in progress gets the busy message instead of a
                // second run. It is not cleared in this method.
                if (!CommandBeingSent)
                {
                    CommandBeingSent = true;
                    // The timer stays off while the reset runs and is not turned back on here.
                    WaitTimer.Enabled = false;      // Disable timer that checks for settings updates
                    // The worker reads CompleteReset, so it must be set before RunWorkerAsync is
                    // called. False here means only the defaults are loaded.
                    CompleteReset = false;          // Load Defaults
                    // RunWorkerAsync returns at once and the reset runs on a worker thread. The
                    // busy guard above keeps a second start from reaching this call while a
                    // command is pending.
                    ResetToDefaults.RunWorkerAsync();   // Fire Pulser
                }
                else
                {
                    MessageBox.Show("Please wait a few seconds and try again.", "Device is Busy", MessageBoxButtons.OK);
                }
            }
        }


        ///<summary>
        /// OLDloadDefaultConfigToolStripMenuItem_Click
        ///
        /// Complete settings reset
        ///</summary>
        private void OLDloadDefaultConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Resets the form only, with no device command: each control gets a literal default,
            // overlays are cleared, and packet and sequence tables are copied from the defaults.
            // Combo boxes set through Text take the string as typed, so these must match the list
            // items to select one.
            VersionTextBox.Text = "";

            //Rig Code
            RigCodeComboBox.Text = "1";
            DataSequenceComboBox.Text = "5 - Angle Survey Only";
            FreqComboBox.Text = "5";
            DownlinkDelayComboBox.Text = "00:00:00";
            DownlinkOffButton.Checked = true;
            EncodingStateComboBox.SelectedItem = 0;
            RepeatPacket3CheckBox.Checked = Boolean.Parse("False");
            DAROFFButton.Checked = false;
            DAR1Button.Checked = false;
            DAR2Button.Checked = false;

            //Power/Battery values
            BatterySelectedComboBox.Text = "Allow Auto Switching";
            // SelectedIndex 0 picks the first item of the DevExpress radio group.
            BatteryTypeRadioGroup.SelectedIndex = 0;
            BatterySwitchingTextBox.Text = "24";
            BatteryShutdownTextBox.Text = "13.56";
            StandardPowerTextBox.Text = "1";
            HighPowerTextBox.Text = "1";
            // Delay pickers take "hh:mm:ss" text. Startup delay is 30 minutes with its off box
            // unchecked, while high-power delay is zero with its off box checked.
            StartupDelayDateTime.Text = "00:30:00";
            StartupDelayOffCheckBox.Checked = Boolean.Parse("False");
            HighPowerDelayDateTime.Text = "00:00:00";
            HighPowerDelayOffCheckBox.Checked = Boolean.Parse("True");

            //Rotation values
            RotationSensingCheckBox.Checked = false;
            // Start and stop rotation times are 31 and 32 seconds.
            StartRotationTimeDateTime.Text = "00:00:31";
            StopRotationTimeDateTime.Text = "00:00:32";
            MinimumRotationRateTextBox.Text = "30";
            PowerIncreaseRotationTextBox.Text = "0";
            RotationSenseModeComboBox.SelectedIndex = 0;
            SurveyPacketRepeatCountComboBox.Text = "3";
            SurveyPacketInsertCountTextBox.Text = "1";
            SurveyPacketInsertCountOffCheckBox.Checked = Boolean.Parse("False");
            LogDelayDateTime.Text = "00:00:15";
            VersionTextStringTextBox.Text = "";
            LogAlwaysCheckBox.Checked = Boolean.Parse("False");
            LogRecordsUsedBox.Text = "";
            LogRecordsAvailableBox.Text = "";


            SurveySampleDelayTime.Text = "3";
            SurveySendDelayTime.Text = "3";
            LogDelayNotPulsingDateTime.Text = "00:00:15";

            // Motor Controller
            motorModeComboBox.SelectedIndex = 0;
            motorHomingDutyCycle.Text = "3";
            mwidTextBox.Text = "88";
            motorHomeAfterPackets.Text = "1";
            motorGain.Text = "3";
            motorPosition.Text = "3";
            motorVibrationThreshold.Text = "3";
            motorStallDuration.Text = "3";
            motorGap.Text = "50";
            mgearComboBox.SelectedIndex = 0;

            //Gamma Settings
            GammaScalingComboBox.Text = "1";
            GammaAveragingTimeTextBox.Text = "20";
            GammaErrorCountTextBox.Text = "3";
            IgnoreGammaErrorsCheckBox.Checked = Boolean.Parse("False");


            //Pressure values
            PressureSensorSelectComboBox.Text = "Local";
            // Both pressure channels get the same zero offset and the same scaling value.
            Pressure1OffsetTextBox.Text = "0";
            Pressure2OffsetTextBox.Text = "0";
            Pressure1ScalingTextBox.Text = "0.76293945";
            Pressure2ScalingTextBox.Text = "0.76293945";
            //Toolface and Crossover angle coordination
            ToolfaceSourceComboBox.Text = "Both";

            //Direction Error Count value
            DIErrorCountTextBox.Text = "5";
            CrossoverAngleComboBox.Text = "3 degrees";
            IgnoreDIErrorsCheckBox.Checked = Boolean.Parse("False");


            // Gas Gamma Settings
            NBEComboBox.SelectedIndex = 2;
            NBLTextBox.Text = "12";
            NBGammaScalingTextBox.Text = "10";


            //NetBus Settings
            TemperatureSourceComboBox.Text = "Local";
            NetBusBaudRateComboBox.Text = "2400";



            //Set all Overlay values to empty strings
            foreach (Overlay AnOverlay in Overlays)
            {
                AnOverlay.ClearOverlay();
            }

            // Reset Packet Definitions...
            {
                // i moves in step with the foreach, so default table i lands in working slot i.
                // The working Packets collection needs at least as many slots as the defaults.
                // Each slot gets a fresh array of the same length (Count() on an object[] equals
                // its Length) with the elements copied in. Later edits to a working array
                // therefore leave the default array untouched, but the element objects themselves
                // are shared.
                int i = 0;
                foreach (object[] DefaultPacket in DefaultPacketDefinitions.Packets)
                {
                    this.myPacketDefinitions.Packets[i] = new object[DefaultPacketDefinitions.Packets[i].Count()];
                    DefaultPacketDefinitions.Packets[i].CopyTo(this.myPacketDefinitions.Packets[i], 0);
                    i++;
                }

                // i is reset because the sequence copy reuses the same counter from zero. Example:
                // with three default sequences the working slots 0, 1 and 2 are overwritten.
                i = 0;
                foreach (object[] DefaultSequence in DefaultSequenceDefinitions.Sequences)		// Reset Sequence Definitions
                {
                    this.mySequenceDefinitions.Sequences[i] = new object[DefaultSequenceDefinitions.Sequences[i].Count()];
                    DefaultSequenceDefinitions.Sequences[i].CopyTo(this.mySequenceDefinitions.Sequences[i], 0);
                    i++;
                }
            }
            // Populate Sequence table.
            // Populate text field with description of sequence
            this.overlayComboBox_SelectedIndexChanged(this, null);
            // Setting SelectedIndex to 0 raises SelectedIndexChanged only when the index actually
            // changes.
            this.CustomPacketSelectorComboBox.SelectedIndex = 0;
            this.CustomSequenceSelectorComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// connectionSettingsToolStripMenuItem_Click
        /// 
        /// Configure new COM port and connect
        /// </summary>
        private void connectionSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string comPortConfig;
            // The 9600 start value is always overwritten before use, and only when the dialog
            // returns OK.
            int baudRate = 9600;

            DipoleComSettingsForm MyNewForm = new DipoleComSettingsForm();
            if (MyNewForm.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // SerialPort refuses a new PortName while open, so the old connection is
                    // closed first.
                    if (this.serialPort1.IsOpen)
                    {
                        // Close the serial connection so I can open a new one...
                        this.serialPort1.Close();
                    }

                    comPortConfig = "";
                    // Bare numbers get a "COM" prefix: "5" becomes "COM5", while "COM5" is kept as
                    // given. The check looks for "COM" anywhere in the text, not only at the
                    // start.
                    if (!MyNewForm.ComPort.Contains("COM"))
                    {
                        comPortConfig = "COM";					// Unspecified COM port, set generic text.
                    }
                    comPortConfig = comPortConfig + MyNewForm.ComPort; 	// Create some text like "COM5" or "COM1"
                    this.serialPort1.PortName = comPortConfig; 	// Save in port config

                    // A value Convert.ToInt32 cannot parse throws here and ends up in the catch
                    // below, after the old port was already closed.
                    baudRate = Convert.ToInt32(MyNewForm.BaudRate);	// Baud rate adjustment
                    this.serialPort1.BaudRate = baudRate;

                    // Open Serial Connection...
                    this.serialPort1.Open();

                    // Decide what type is connected
                    DetectDipoleType();

                }
                catch (Exception exc)
                {
                    // Any failure (closing, a bad name or baud rate, a port that is busy or
                    // missing, or an error inside DetectDipoleType) is logged and shown. The port
                    // may be left closed.
                    Logger.Log.Error(exc);
                    MessageBox.Show("Error opening/writing to serial port :: " + exc.Message, "Error!");
                }
            }
        }


        //Shows on the status bar whether we
        //are transmitting or not.
        private void DipoleIsTransmitting(bool status)
        {
            // The label is reached through an "as" cast. If toolStripTransmissionLabel were not a
            // ToolStripLabel the cast gives null and setting Text throws.
            if (status == true)
            {
                (this.toolStripTransmissionLabel as ToolStripLabel).Text = "Sending";
            }
            else
            {
                (this.toolStripTransmissionLabel as ToolStripLabel).Text = "Not Sending";
            }
        }

        /*
         * GetSequenceDefs		- Update the read only sequence status with the selected values...
         * 
         */
        private void GetSequenceDefs()
        {
            // Cases 0 to 3 switch to the "Survey/Slide/Rotate" text when rotation sensing is on
            // with sense mode 0 or 3, or whenever Mode is Pulser or RotaryPulser. Cases 4 to 7
            // depend on Mode alone, cases 8, 9 and 14 on rotation sensing alone, and cases 10 to
            // 13 are fixed. Example: index 2 with Mode Pulser gives "Survey: 1, Slide: 9, Rotate:
            // 10" whatever the checkbox says.
            switch (DataSequenceComboBox.SelectedIndex)
            {
                case 0:     // 0 - Normal Pulser/Dipole
                    // The rotation test is grouped in its own parentheses, so the two Mode tests
                    // can make the first branch true even with rotation sensing off.
                    if ((this.RotationSensingCheckBox.Checked == true && (this.RotationSenseModeComboBox.SelectedIndex == 0 || this.RotationSenseModeComboBox.SelectedIndex == 3)) ||  // Auto Resume w/Additional Delay
                         this.Mode == ComMode.Pulser || this.Mode == ComMode.RotaryPulser)		// Survey Only Mode.	
                    {
                        this.sequenceDescription.Text = "Survey: 0, Slide: 8, Rotate: None";
                    }
                    else
                    {
                        this.sequenceDescription.Text = "Alternating: 0(Survey), 8(Slide)";
                    }
                    break;
                case 1:     // 1 - Normal Pulser/Dipole
                    if ((this.RotationSensingCheckBox.Checked == true && (this.RotationSenseModeComboBox.SelectedIndex == 0 || this.RotationSenseModeComboBox.SelectedIndex == 3)) ||  // Auto Resume w/Additional Delay
                         this.Mode == ComMode.Pulser || this.Mode == ComMode.RotaryPulser)		// Survey Only Mode.	
                    {
                        this.sequenceDescription.Text = "Survey: 4, Slide: 8, Rotate: None";
                    }
                    else
                    {
                        this.sequenceDescription.Text = "Alternating: 4(Survey), 8(Slide)";
                    }
                    break;
                case 2:     // 2 - Normal Pulser/Dipole
                    if ((this.RotationSensingCheckBox.Checked == true && (this.RotationSenseModeComboBox.SelectedIndex == 0 || this.RotationSenseModeComboBox.SelectedIndex == 3)) ||  // Auto Resume w/Additional Delay
                         this.Mode == ComMode.Pulser || this.Mode == ComMode.RotaryPulser)		// Survey Only Mode.	
                    {
                        this.sequenceDescription.Text = "Survey: 1, Slide: 9, Rotate: 10";
                    }
                    else
                    {
                        this.sequenceDescription.Text = "Alternating: 1(Survey), 9(Slide)";
                    }
                    break;
                case 3:     // 3 - Normal Pulser/Dipole
                    if ((this.RotationSensingCheckBox.Checked == true && (this.RotationSenseModeComboBox.SelectedIndex == 0 || this.RotationSenseModeComboBox.SelectedIndex == 3)) ||  // Auto Resume w/Additional Delay
                         this.Mode == ComMode.Pulser || this.Mode == ComMode.RotaryPulser)		// Survey Only Mode.	
                    {
                        this.sequenceDescription.Text = "Survey: 5, Slide: 9, Rotate: 10";
                    }
                    else
                    {
                        this.sequenceDescription.Text = "Alternating: 5(Survey), 9(Slide)";
                    }
                    break;
                case 4:		// 4 - Normal Pulser/Dipole (ONLY)
                    // Only the Mode is checked here; rotation sensing has no effect for indices 4
                    // to 7.
                    if (this.Mode == ComMode.Pulser || this.Mode == ComMode.RotaryPulser)
                    {
                        this.sequenceDescription.Text = "Alternating: 0(Survey), 8(Slide)";
                    }
                    else			// Demand Dipole
                    {
                        // Any Mode other than Pulser or RotaryPulser lands here.
                        this.sequenceDescription.Text = "Only: 0(Survey)";
                    }
                    break;
                case 5:		// 5 - Normal Pulser/Dipole (ONLY)
                    if (this.Mode == ComMode.Pulser || this.Mode == ComMode.RotaryPulser)
                    {
                        this.sequenceDescription.Text = "Alternating: 4(Survey), 8(Slide)";
                    }
                    else			// Demand Dipole
                    {
                        this.sequenceDescription.Text = "Only: 1(Survey)";
                    }
                    break;
                // Both branches are alternating. Only the survey and slide numbers differ: 1 and 9
                // for pulser modes, 0 and 12 otherwise.
                case 6:		// 6 - Normal Dipole (ONLY)
                    if (this.Mode == ComMode.Pulser || this.Mode == ComMode.RotaryPulser)
                    {
                        this.sequenceDescription.Text = "Alternating: 1(Survey), 9(Slide)";
                    }
                    else			// Alternating
                    {
                        this.sequenceDescription.Text = "Alternating: 0(Survey), 12(Slide)";
                    }
                    break;
                case 7:		// 7 - Normal Dipole (ONLY)
                    if (this.Mode == ComMode.Pulser || this.Mode == ComMode.RotaryPulser)
                    {
                        this.sequenceDescription.Text = "Alternating: 5(Survey), 9(Slide)";
                    }
                    else			// Alternating
                    {
                        this.sequenceDescription.Text = "Alternating: 4(Survey), 12(Slide)";
                    }
                    break;
                case 8:     // 8 - Normal Pulser/Dipole
                    // Unlike cases 0 to 3, Pulser or RotaryPulser Mode does not force the
                    // three-state text here. Without rotation sensing in mode 0 or 3 the text is
                    // alternating.
                    if ((this.RotationSensingCheckBox.Checked == true) /* Auto Resume w/Additional Delay */ &&
                        (this.RotationSenseModeComboBox.SelectedIndex == 0 || this.RotationSenseModeComboBox.SelectedIndex == 3))
                    {
                        this.sequenceDescription.Text = "Survey: 1, Slide: 13, Rotate: 11";
                    }
                    else
                    {
                        this.sequenceDescription.Text = "Alternating: 1(Survey), 13(Slide)";
                    }
                    break;
                case 9:     // 9 - Normal Pulser/Dipole
                    if ((this.RotationSensingCheckBox.Checked == true) /* Auto Resume w/Additional Delay */ &&
                        (this.RotationSenseModeComboBox.SelectedIndex == 0 || this.RotationSenseModeComboBox.SelectedIndex == 3))
                    {
                        this.sequenceDescription.Text = "Survey: 5, Slide: 13, Rotate: 11";
                    }
                    else
                    {
                        this.sequenceDescription.Text = "Alternating: 5(Survey), 13(Slide)";
                    }
                    break;
                // Indices 10 to 13 show a single fixed sequence regardless of Mode or rotation
                // settings.
                case 10:     // 10 - Normal Pulser/Dipole (ONLY)
                    this.sequenceDescription.Text = "Only: 8(Survey)";
                    break;
                case 11:     // 11 - Normal Pulser/Dipole (ONLY)
                    this.sequenceDescription.Text = "Only: 9(Survey)";
                    break;
                case 12:   // 12 - Normal Pulser/Diple (ONLY)
                    this.sequenceDescription.Text = "Only: 6(Survey)";
                    break;
                case 13:     // 13
                    this.sequenceDescription.Text = "Only: 14(Survey)";
                    break;
                case 14:     // 14
                    // Same rotation test as cases 8 and 9, pairing survey 7 with slide 9 and
                    // rotate 10.
                    if ((this.RotationSensingCheckBox.Checked == true) /* Auto Resume w/Additional Delay */ &&
                        (this.RotationSenseModeComboBox.SelectedIndex == 0 || this.RotationSenseModeComboBox.SelectedIndex == 3))
                    {
                        this.sequenceDescription.Text = "Survey: 7, Slide: 9, Rotate: 10";
                    }
                    else
                    {
                        this.sequenceDescription.Text = "Alternating: 7(Survey), 9(Slide)";
                    }
                    break;
                // Covers SelectedIndex -1 (nothing selected) and any index above 14 if the list
                // holds more items.
                default:
                    this.sequenceDescription.Text = "Error, select again.";
                    break;
            }

            return;
        }
    }
}
