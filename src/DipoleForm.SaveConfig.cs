/*
 * Writes the form's current settings to a text configuration file chosen by the user, and sends
 * the PC clock to the connected device over the serial port. The save handler picks one of three
 * layouts from Mode: dipole, pulser (plain or rotary), or short hop (485 or standard). If Mode is
 * NotSet, it first infers the mode from the version text. Each layout is a series of "Label:
 * value" lines built with string.Format, mostly from control text, with blank lines between
 * groups. Dipole and pulser files end with the Overlays definitions and a motor block, while short
 * hop files read every value from SHSettings. The time sync handler writes only when
 * CommandBeingSent is false, and appends a note to the status label.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace MelriTec
{
    public partial class DipoleForm : Form
    {
        /// <summary>
        /// Runs only when the user confirms the dialog, and then creates or overwrites the chosen
        /// file. The file's layout depends on Mode, which this method may set from the version
        /// text. Near-bit mode and the gamma reciprocal are computed inline from the form's
        /// controls.
        /// </summary>
        private void saveConfigToolStripMenuItem_Click(System.Object sender, EventArgs e)
        {
            StreamWriter OutFile;
            // Both filter entries match *.cfg. FilterIndex is 1-based, so 2 preselects the second
            // entry. AddExtension appends .cfg when the typed name has no extension.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            string Output;
            // Read once so that every header in the file carries the same timestamp.
            DateTime now = System.DateTime.Now;
            saveFileDialog.Filter = "cfg files (*.cfg)|*.cfg|Dipole Config files (*.cfg)|*.cfg";
            saveFileDialog.FilterIndex = 2;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.AddExtension = true;

            int iBitMode = 0;

            // On Cancel nothing is opened or written, and Mode and the overlays are left
            // untouched.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Called only after the user has confirmed and before any output, so the overlay
                // section below is written from Overlays as they stand after this call.
                SetOverlaysFromMyPacketDefinitions();
                // The false argument makes the writer truncate an existing file instead of
                // appending to it.
                if ((OutFile = new StreamWriter(saveFileDialog.FileName, false)) == null)
                    return;

                // Inference only runs when no mode is set yet, and the result is stored in Mode
                // for later use as well. String.Contains is case-sensitive, so "dipole" in lower
                // case matches nothing. If no keyword is found, Mode stays NotSet, none of the
                // branches below runs, and the file is created but left empty.
                if (Mode == ComMode.NotSet)
                {
                    // "Dipole" is tested first, so version text that contains both words is
                    // treated as a dipole.
                    if (VersionTextBox.Text.Contains("Dipole"))
                        Mode = ComMode.Dipole;
                    else if (VersionTextBox.Text.Contains("Pulser"))
                    {
                        Mode = ComMode.Pulser;
                        // For example, version text that contains both "Pulser" and "Rotary"
                        // passes through Pulser and ends as RotaryPulser.
                        if (VersionTextBox.Text.Contains("Rotary"))
                            Mode = ComMode.RotaryPulser;
                    }
                }

                if (Mode == ComMode.Dipole)
                {
                    // Text is the form's own caption. In the time part, hh is the 12-hour clock
                    // with no AM/PM marker, so 14:05:09 is written as 02:05:09.
                    Output = string.Format("EM Dipole Configuration File Generated {0:dddd, MMMM d, yyyy} at {0:hh:mm:ss} with {1}\r\n\r\n", now, Text);
                    OutFile.Write(Output);

                    // The rig code is a string, and the d specifier has no effect on strings, so
                    // the combo box text is written unchanged.
                    Output = string.Format("Version: {0} \r\nRig Code: {1:d}\r\n", VersionTextBox.Text, RigCodeComboBox.Text);
                    OutFile.Write(Output);

                    Output = string.Format("Mud Version: {0}\r\n", MudPulseCPUTextBox.Text);
                    OutFile.Write(Output);

                    Output = string.Format("Radio Modem Version: {0}\r\n", RadioModemTextBox.Text);
                    OutFile.Write(Output);

                    Output = string.Format("TX CPU Version: {0} \r\n", TXCPUVersionTextBox.Text);
                    OutFile.Write(Output);

                    Output = string.Format("DI Version: {0} \r\n", DIVersionTextBox.Text);
                    OutFile.Write(Output);

                    Output = string.Format("Gamma Version: {0} \r\n\r\n", GammaVersionTextBox.Text);
                    OutFile.Write(Output);

                    // Several labels in this block start with a space, and that space becomes part
                    // of the text in the file. Use Downlink is the inverse of DownlinkOffButton.
                    // DAR1Button and DAR2Button give the two downlink-timing answers.
                    Output = "Data Sequence: {0} \r\nFrequency: {1}\r\n Use Downlink: {2}\r\n Downlink Delay0: {3:d}\r\n Downlink Delay1: {4:d}\r\n Downlink Delay2: {5:d}\r\n Downlink Delay3: {6:d}\r\n Downlink Delay: {7:d}\r\n Encoding: {8}\r\nRepeat Packet 3: {9}\r\n Downlink When Rotation Stops: {10}\r\nDownlink After Surveys: {11}\r\nQuiet Before Survey: {12}\r\n\r\n";
                    Output = string.Format(Output,
                        DataSequenceComboBox.Text,
                        FreqComboBox.Text,
                        DownlinkOffButton.Checked ? "No" : "Yes",
                        CustomDL0.Text,
                        CustomDL1.Text,
                        CustomDL2.Text,
                        CustomDL3.Text,
                        DownlinkDelayComboBox.Text,
                        EncodingStateComboBox.Text,
                        RepeatPacket3CheckBox.Checked ? "Yes" : "No",
                        DAR1Button.Checked ? "Yes" : "No",
                        DAR2Button.Checked ? "Yes" : "No",
                        QSSSettingTextBox.Text);
                    OutFile.Write(Output);

                    // All four values are copied as the controls display them, including the two
                    // date-time pickers' formatted Text.
                    Output = "Standard Power Setting: {0}\r\nHigh Power Setting: {1}\r\nHigh Power Delay: {2}\r\nStartup Delay: {3}\r\n\r\n";
                    Output = string.Format(Output,
                        StandardPowerTextBox.Text,
                        HighPowerTextBox.Text,
                        HighPowerDelayDateTime.Text,
                        StartupDelayDateTime.Text);
                    OutFile.Write(Output);

                    // Log Always is written as "Yes" or "No" from its check box. The other two
                    // values are raw control text.
                    Output = "Log Delay: {0} \r\nVersion Text String: {1}\r\nLog Always: {2}\r\n\r\n";
                    Output = string.Format(Output,
                        LogDelayDateTime.Text,
                        VersionTextStringTextBox.Text,
                        LogAlwaysCheckBox.Checked ? "Yes" : "No");
                    OutFile.Write(Output);

                    // The same rotation block, label text included, is written again in the pulser
                    // layout.
                    Output = "Use Rotation Sensing: {0}\r\nStart Rotation: {1}\r\nStop Rotation: {2}\r\nMin Rotation Rate: {3}\r\nPower Increase When Rotating: {4}\r\nRotation Sense Mode: {5}\r\nSurvey Packet Repeat Count: {6}\r\nSurve Packet Insert Count: {7}\r\n\r\n";
                    Output = string.Format(Output,
                        RotationSensingCheckBox.Checked ? "Yes" : "No",
                        StartRotationTimeDateTime.Text,
                        StopRotationTimeDateTime.Text,
                        MinimumRotationRateTextBox.Text,
                        PowerIncreaseRotationTextBox.Text,
                        RotationSenseModeComboBox.Text,
                        SurveyPacketRepeatCountComboBox.Text,
                        SurveyPacketInsertCountTextBox.Text);
                    OutFile.Write(Output);


                    Output = "Gamma Scaling: {0}\r\nGamma Averaging Time: {1}\r\nGamma Error Count: {2}\r\n\r\n";
                    // The error count is read from a DateTime control and written as its time of
                    // day in whole seconds, for example 00:00:05.
                    Output = string.Format(Output,
                        GammaScalingComboBox.Text,
                        GammaAveragingTimeTextBox.Text,
                        GammaErrorCountTextBox.Value.ToString("HH:mm:ss"));
                    OutFile.Write(Output);

                    // Offsets and scalings are written as typed, with no numeric check, so an
                    // empty box gives an empty value.
                    Output = "Pressure Sensor: {0}\r\nPressure 1 Offset: {1}\r\nPressure 2 Offset: {2}\r\nPressure 1 Scaling: {3}\r\nPressure 2 Scaling: {4}\r\n\r\n";
                    Output = string.Format(Output,
                        PressureSensorSelectComboBox.Text,
                        Pressure1OffsetTextBox.Text,
                        Pressure2OffsetTextBox.Text,
                        Pressure1ScalingTextBox.Text,
                        Pressure2ScalingTextBox.Text);
                    OutFile.Write(Output);

                    // Like the gamma error count, the DI error count comes from a DateTime
                    // control's Value, formatted as a 24-hour time of day.
                    Output = "Toolface Source: {0}\r\nDI Error Count: {1}\r\nCrossover Angle Mode: {2}\r\n\r\n";
                    Output = string.Format(Output,
                        ToolfaceSourceComboBox.Text,
                        DIErrorCountTextBox.Value.ToString("HH:mm:ss"),
                        CrossoverAngleComboBox.Text);
                    OutFile.Write(Output);


                    // Builds a bit mask: survey cancel adds 1, slide cancel adds 2 and rotate
                    // cancel adds 4. Survey plus rotate gives 5, and all three give 7. The decimal
                    // string is also stored in NearBitMode, so the form keeps this value after
                    // saving.
                    iBitMode = 0;
                    if (NBCancelSurvey.Checked)
                        iBitMode += 1;
                    if (NBCancelSlide.Checked)
                        iBitMode += 2;
                    if (NBCancelRotate.Checked)
                        iBitMode += 4;
                    NearBitMode = iBitMode.ToString();

                    Double GammaScale;
                    try
                    {
                        GammaScale = Convert.ToDouble(NBGammaScalingTextBox.Text);

                        if (GammaScale != 0)
                            GammaScale = 1 / GammaScale;
                    }
                    catch
                    {
                        GammaScale = 1;
                    }

                    // NBEComboBox.SelectedIndex is written as a number, which is -1 when nothing
                    // is selected. SysType is formatted with its default ToString.
                    Output = "Near Bit Enable: {0}\r\nNear Bit Listen: {1}\r\nNear Bit Mode: {2}\r\nNear Bit Gamma Scaling: {3}\r\nSystem Type: {4}\r\n\r\n";
                    Output = string.Format(Output,
                        NBEComboBox.SelectedIndex,
                        NBLTextBox.Text,
                        NearBitMode,
                        GammaScale.ToString("0.##"),
                        SysType);
                    OutFile.Write(Output);

                    // Both values are the combo boxes' displayed text.
                    Output = "Temperature Source: {0}\r\nNet Bus Baud Rate: {1}\r\n\r\n";
                    Output = string.Format(Output,
                        TemperatureSourceComboBox.Text,
                        NetBusBaudRateComboBox.Text);
                    OutFile.Write(Output);

                    string battSelected;
                    // Maps the battery index to the code written to the file: 0 gives "1", 1 gives
                    // "2" and 2 gives "A". Any other value, including a negative one, gives "B".
                    switch (BatterySelected)
                    {
                        case 0:
                            battSelected = "1";
                            break;
                        case 1:
                            battSelected = "2";
                            break;
                        case 2:
                            battSelected = "A";
                            break;
                        //Radio Button Steering Battery is 'B'
                        default:
                            battSelected = "B";
                            break;
                    }

                    // The battery type is written as the radio group's SelectedIndex, not as the
                    // text of the chosen button. Joules fields are copied as typed.
                    Output = "Battery Selected: {0}\r\nBattery Threshold Voltage: {1}\r\nBattery Switching: {2}\r\nBattery 1 Serial Number: {3}\r\nBattery 1 Starting Joules: {4}\r\nBattery 1 Joules Used: {5}\r\nBattery 1 End Joules: {6}\r\nBattery 2 Serial Number: {7}\r\nBattery 2 Starting Joules: {8}\r\nBattery 2 Joules Used: {9}\r\nBattery 2 End Joules: {10}\r\nBattery Type: {11}\r\n\r\n";
                    Output = string.Format(Output,
                        battSelected,
                        BatteryShutdownTextBox.Text,
                        BatterySwitchingTextBox.Text,
                        Bat1SerialNumberTextBox.Text,
                        Bat1StartingJoulesTextBox.Text,
                        Bat1JoulesUsedTextBox.Text,
                        Bat1EndJoulesTextBox.Text,
                        Bat2SerialNumberTextBox.Text,
                        Bat2StartingJoulesTextBox.Text,
                        Bat2JoulesUsedTextBox.Text,
                        Bat2EndJoulesTextBox.Text,
                        BatteryTypeRadioGroup.SelectedIndex);
                    OutFile.Write(Output);

                    Output = "Transmit Timeout: {0}\r\n\r\n";
                    // From Value: a picker's Text stays empty until its tab has been shown.
                    Output = string.Format(Output,
                        TransmitTimeoutPicker.Value.ToString("HH:mm:ss"));
                    OutFile.Write(Output);
                    // Overlays
                    string token;

                    token = "";
                    // The count line comes before the overlay blocks, so the number of blocks that
                    // follow equals this value.
                    Output = string.Format("Number of Overlays: {0}\r\n", Overlays.Length);
                    OutFile.Write(Output);
                    int i, j, k;

                    // Each overlay is labelled with a letter from its index: 0 gives 'A' and 2
                    // gives 'C'. Index 26 and above run past 'Z' into the characters that follow
                    // it, for example '['.
                    for (i = 0; i < Overlays.Length; i++)
                    {

                        Output = string.Format("Overlay {0} Definition\r\n", (char)(i + (int)'A'));
                        OutFile.Write(Output);
                        OutFile.Flush();

                        Output = "";
                        // Packet overlays store friendly names. Each name is turned into its token
                        // by scanning the whole TokenAssociations list, and the last matching
                        // entry wins. A name with no match adds nothing. Tokens are joined with no
                        // separator, so a definition of two names with tokens "ab" and "c" writes
                        // "abc".
                        if (Overlays[i].Type == Overlay.OverlayType.Packet)
                        {
                            Output = string.Format("Override Packet: {0}\r\n", Overlays[i].OverlayNumber);
                            OutFile.Write(Output);
                            OutFile.Flush();
                            Output = "";
                            if (Overlays[i].NewDefinition != null)
                            {
                                for (j = 0; j < Overlays[i].NewDefinition.Length; j++)
                                {
                                    token = "";
                                    foreach (DipolePacketDefinitions.individualToken t in DipolePacketDefinitions.TokenAssociations)
                                        if (t.FriendlyName.Equals(Overlays[i].NewDefinition[j]))
                                            token = t.Token;
                                    Output += string.Format("{0}", token);
                                }
                            }
                        }
                        else if (Overlays[i].Type == Overlay.OverlayType.Sequence)
                        {
                            Output = string.Format("Override Sequence: {0}\r\n", Overlays[i].OverlayNumber);
                            OutFile.Write(Output);
                            OutFile.Flush();
                            Output = "";
                            if (Overlays[i].NewDefinition != null)
                            {
                                for (k = 0; k < Overlays[i].NewDefinition.Length; k++)
                                {
                                    Output += string.Format("{0}", Overlays[i].NewDefinition[k]);
                                }
                            }
                        }
                        else if (Overlays[i].Type == Overlay.OverlayType.Unassigned)
                        {
                            // Any type other than Packet, Sequence or Unassigned writes only the
                            // letter line followed by the blank lines below.
                            Output += string.Format("Unassigned\r\n");
                        }

                        // Packet and sequence content has no line ending of its own, so this ends
                        // that line and leaves one blank line before the next overlay.
                        Output += "\r\n\r\n";
                        OutFile.Write(Output);
                    }

                    // The dipole motor block has 13 fields and no Overcurrent line.
                    // JammingParameter comes from motorStallDuration. The d specifiers act on
                    // strings and so have no effect.
                    Output = "SurveySend: {0} \r\nSurveySample: {1}\r\n PulserBaud: {2}\r\n MotorMode: {3:d}\r\n HomingDutyCycle: {4:d}\r\n MotorGain: {5:d}\r\n LogicalPosition: {6:d}\r\n HomeAfterPackets: {7}\r\nVibrationThreshold: {8}\r\nJammingParameter: {9}\r\nGapPercentage: {10}\r\nGearRatio: {11}\r\nMagnetWidth: {12}\r\n\r\n";
                    Output = string.Format(Output,
                        SurveySendDelayTime.Text,
                        SurveySampleDelayTime.Text,
                        PulserBaudRateComboBox.Text,
                        motorModeComboBox.Text,
                        motorHomingDutyCycle.Text,
                        motorGain.Text,
                        motorPosition.Text,
                        motorHomeAfterPackets.Text,
                        motorVibrationThreshold.Text,
                        motorStallDuration.Text,
                        motorGap.Text,
                        mgearComboBox.Text,
                        mwidTextBox.Text);
                    OutFile.Write(Output);

                }
                else if ((Mode == ComMode.Pulser) || (Mode == ComMode.RotaryPulser))
                {
                    // The pulser layout is a subset of the dipole one. It has no rig code, no TX,
                    // DI or gamma versions, no downlink, power or transmit timeout groups, and no
                    // Log Always line. Each version line here is followed by a blank line.
                    Output = string.Format("Pulser Configuration File Generated {0:dddd, MMMM d, yyyy} at {0:hh:mm:ss} with {1}\r\n\r\n", now, Text);
                    OutFile.Write(Output);

                    Output = string.Format("Version: {0} \r\n\r\n", VersionTextBox.Text);
                    OutFile.Write(Output);

                    Output = string.Format("Mud Version: {0}\r\n\r\n", MudPulseCPUTextBox.Text);
                    OutFile.Write(Output);

                    Output = string.Format("Radio Modem Version: {0}\r\n\r\n", RadioModemTextBox.Text);
                    OutFile.Write(Output);

                    Output = "Data Sequence: {0} \r\nEncoding: {1}\r\n\r\n";
                    Output = string.Format(Output,
                        DataSequenceComboBox.Text,
                        EncodingStateComboBox.Text);
                    OutFile.Write(Output);

                    // This group ends with a single line ending, so the rotation group follows it
                    // with no blank line in between. Log Delay Not Pulsing comes from the picker's
                    // Value as a 24-hour time.
                    Output = "Log Delay: {0} \r\nLog Delay Not Pulsing: {1} \r\nVersion Text String: {2}\r\n";

                    Output = string.Format(Output,
                        LogDelayDateTime.Text,
                        LogDelayNotPulsingDateTime.Value.ToString("HH:mm:ss"),
                        VersionTextStringTextBox.Text);
                    OutFile.Write(Output);


                    Output = "Use Rotation Sensing: {0}\r\nStart Rotation: {1}\r\nStop Rotation: {2}\r\nMin Rotation Rate: {3}\r\nPower Increase When Rotating: {4}\r\nRotation Sense Mode: {5}\r\nSurvey Packet Repeat Count: {6}\r\nSurve Packet Insert Count: {7}\r\n\r\n";
                    Output = string.Format(Output,
                        RotationSensingCheckBox.Checked ? "Yes" : "No",
                        StartRotationTimeDateTime.Text,
                        StopRotationTimeDateTime.Text,
                        MinimumRotationRateTextBox.Text,
                        PowerIncreaseRotationTextBox.Text,
                        RotationSenseModeComboBox.Text,
                        SurveyPacketRepeatCountComboBox.Text,
                        SurveyPacketInsertCountTextBox.Text);
                    OutFile.Write(Output);

                    Output = "Gamma Scaling: {0}\r\nGamma Averaging Time: {1}\r\nGamma Error Count: {2}\r\n\r\n";
                    Output = string.Format(Output,
                        GammaScalingComboBox.Text,
                        GammaAveragingTimeTextBox.Text,
                        GammaErrorCountTextBox.Value.ToString("HH:mm:ss"));
                    OutFile.Write(Output);

                    Output = "Pressure Sensor: {0}\r\nPressure 1 Offset: {1}\r\nPressure 2 Offset: {2}\r\nPressure 1 Scaling: {3}\r\nPressure 2 Scaling: {4}\r\n\r\n";
                    Output = string.Format(Output,
                        PressureSensorSelectComboBox.Text,
                        Pressure1OffsetTextBox.Text,
                        Pressure2OffsetTextBox.Text,
                        Pressure1ScalingTextBox.Text,
                        Pressure2ScalingTextBox.Text);
                    OutFile.Write(Output);

                    Output = "Toolface Source: {0}\r\nDI Error Count: {1}\r\nCrossover Angle Mode: {2}\r\n\r\n";
                    Output = string.Format(Output,
                        ToolfaceSourceComboBox.Text,
                        DIErrorCountTextBox.Value.ToString("HH:mm:ss"),
                        CrossoverAngleComboBox.Text);
                    OutFile.Write(Output);

                    // Same mask as the dipole branch: 1 for survey, 2 for slide, 4 for rotate. The
                    // result is also stored in NearBitMode.
                    iBitMode = 0;
                    if (NBCancelSurvey.Checked)
                        iBitMode += 1;
                    if (NBCancelSlide.Checked)
                        iBitMode += 2;
                    if (NBCancelRotate.Checked)
                        iBitMode += 4;
                    NearBitMode = iBitMode.ToString();

                    // Unlike the dipole branch, the near-bit gamma scaling is written as typed,
                    // not as its reciprocal.
                    Output = "Near Bit Enable: {0}\r\nNear Bit Listen: {1}\r\nNear Bit Mode: {2}\r\nNear Bit Gamma Scaling: {3}\r\nSystem Type: {4}\r\n\r\n";
                    Output = string.Format(Output,
                        NBEComboBox.SelectedIndex,
                        NBLTextBox.Text,
                        NearBitMode,
                        NBGammaScalingTextBox.Text,
                        SysType);
                    OutFile.Write(Output);

                    Output = "Temperature Source: {0}\r\nNet Bus Baud Rate: {1}\r\n\r\n";
                    Output = string.Format(Output,
                        TemperatureSourceComboBox.Text,
                        NetBusBaudRateComboBox.Text);
                    OutFile.Write(Output);

                    string battSelected;
                    switch (BatterySelected)
                    {
                        case 0:
                            battSelected = "1";
                            break;
                        case 1:
                            battSelected = "2";
                            break;
                        case 2:
                            battSelected = "A";
                            break;
                        //Radio Button Steering Battery is 'B'
                        default:
                            battSelected = "B";
                            break;
                    }

                    Output = "Battery Selected: {0}\r\nBattery Threshold Voltage: {1}\r\nBattery Switching: {2}\r\nBattery 1 Serial Number: {3}\r\nBattery 1 Starting Joules: {4}\r\nBattery 1 Joules Used: {5}\r\nBattery 1 End Joules: {6}\r\nBattery 2 Serial Number: {7}\r\nBattery 2 Starting Joules: {8}\r\nBattery 2 Joules Used: {9}\r\nBattery 2 End Joules: {10}\r\nBattery Type: {11}\r\n\r\n";
                    Output = string.Format(Output,
                        battSelected,
                        BatteryShutdownTextBox.Text,
                        BatterySwitchingTextBox.Text,
                        Bat1SerialNumberTextBox.Text,
                        Bat1StartingJoulesTextBox.Text,
                        Bat1JoulesUsedTextBox.Text,
                        Bat1EndJoulesTextBox.Text,
                        Bat2SerialNumberTextBox.Text,
                        Bat2StartingJoulesTextBox.Text,
                        Bat2JoulesUsedTextBox.Text,
                        Bat2EndJoulesTextBox.Text,
                        BatteryTypeRadioGroup.SelectedIndex);
                    OutFile.Write(Output);


                    // Overlays
                    string token;

                    token = "";
                    // The overlay section is written exactly as in the dipole branch: letter
                    // labels, token lookup for packets and raw entries for sequences.
                    Output = string.Format("Number of Overlays: {0}\r\n", Overlays.Length);
                    OutFile.Write(Output);
                    int i, j, k;

                    for (i = 0; i < Overlays.Length; i++)
                    {

                        Output = string.Format("Overlay {0} Definition\r\n", (char)(i + (int)'A'));
                        OutFile.Write(Output);
                        OutFile.Flush();

                        Output = "";
                        if (Overlays[i].Type == Overlay.OverlayType.Packet)
                        {
                            Output = string.Format("Override Packet: {0}\r\n", Overlays[i].OverlayNumber);
                            OutFile.Write(Output);
                            OutFile.Flush();
                            Output = "";
                            if (Overlays[i].NewDefinition != null)
                            {
                                for (j = 0; j < Overlays[i].NewDefinition.Length; j++)
                                {
                                    token = "";
                                    foreach (DipolePacketDefinitions.individualToken t in DipolePacketDefinitions.TokenAssociations)
                                        if (t.FriendlyName.Equals(Overlays[i].NewDefinition[j]))
                                            token = t.Token;
                                    Output += string.Format("{0}", token);
                                }
                            }
                        }
                        else if (Overlays[i].Type == Overlay.OverlayType.Sequence)
                        {
                            Output = string.Format("Override Sequence: {0}\r\n", Overlays[i].OverlayNumber);
                            OutFile.Write(Output);
                            OutFile.Flush();
                            Output = "";
                            if (Overlays[i].NewDefinition != null)
                            {
                                for (k = 0; k < Overlays[i].NewDefinition.Length; k++)
                                {
                                    Output += string.Format("{0}", Overlays[i].NewDefinition[k]);
                                }
                            }
                        }
                        else if (Overlays[i].Type == Overlay.OverlayType.Unassigned)
                        {
                            Output += string.Format("Unassigned\r\n");
                        }
                        Output += "\r\n\r\n";
                        OutFile.Write(Output);
                    }

                    // The pulser motor block adds Overcurrent from motorCurrent before
                    // GapPercentage, which gives 14 fields. SurveySend has no space before its
                    // line ending here.
                    Output = "SurveySend: {0}\r\nSurveySample: {1}\r\n PulserBaud: {2}\r\n MotorMode: {3:d}\r\n HomingDutyCycle: {4:d}\r\n MotorGain: {5:d}\r\n LogicalPosition: {6:d}\r\n HomeAfterPackets: {7}\r\nVibrationThreshold: {8}\r\nJammingParameter: {9}\r\nOvercurrent: {10}\r\nGapPercentage: {11}\r\nGearRatio: {12}\r\nMagnetWidth: {13}\r\n\r\n";
                    Output = string.Format(Output,
                        SurveySendDelayTime.Text,
                        SurveySampleDelayTime.Text,
                        PulserBaudRateComboBox.Text,
                        motorModeComboBox.Text,
                        motorHomingDutyCycle.Text,
                        motorGain.Text,
                        motorPosition.Text,
                        motorHomeAfterPackets.Text,
                        motorVibrationThreshold.Text,
                        motorStallDuration.Text,
                        motorCurrent.Text,
                        motorGap.Text,
                        mgearComboBox.Text,
                        mwidTextBox.Text);
                    OutFile.Write(Output);
                }
                else if ((Mode == ComMode.ShortHop485) || (Mode == ComMode.ShortHopStandard))
                {
                    // Called with true before any SHSettings field is read, so every value below
                    // is taken from SHSettings after that call.
                    SHSyncInternalDataStructure(true);

                    // The header names the variant, "485" or "Standard", from Mode. The time part
                    // uses the same 12-hour hh format as the other headers.
                    Output = string.Format("Short Hop {0} Configuration File Generated {1:dddd, MMMM d, yyyy} at {1:hh:mm:ss} with {2}\r\n\r\n", (Mode == ComMode.ShortHop485 ? "485" : "Standard"), now, Text);
                    OutFile.Write(Output);

                    // From here on, every short hop line has no space after the colon and is
                    // followed by a blank line.
                    Output = string.Format("Short Hop Date:{0} \r\n\r\n", SHSettings.Date);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Time:{0} \r\n\r\n", SHSettings.Time);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Version:{0} \r\n\r\n", SHSettings.Version);
                    OutFile.Write(Output);

                    // Baud and sequence are written for every type, because loading the file
                    // shows them again. Type 0 then writes the link timing fields. Any other
                    // type writes the serial number, head and gamma scaling instead.
                    Output = string.Format("Short Hop Baud:{0} \r\n\r\n", SHSettings.ShortHopBaud);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Sequence:{0} \r\n\r\n", SHSettings.Sequence);
                    OutFile.Write(Output);

                    if (SHSettings.Type == 0)
                    {
                        // Only Type 0 writes these three timing lines. A file from any other type
                        // has the serial number, head and gamma scaling lines in this place
                        // instead.
                        Output = string.Format("Short Hop Quiet Time:{0} \r\n\r\n", SHSettings.QuietTime);
                        OutFile.Write(Output);

                        Output = string.Format("Short Hop Terminal Time:{0} \r\n\r\n", SHSettings.TerminalTime);
                        OutFile.Write(Output);

                        Output = string.Format("Short Hop Startup Delay:{0} \r\n\r\n", SHSettings.StartupDelayTime);
                        OutFile.Write(Output);
                    }
                    else
                    {
                        Output = string.Format("Short Hop Serial Number:{0} \r\n\r\n", SHSettings.SerialNumber);
                        OutFile.Write(Output);

                        Output = string.Format("Short Hop Head:{0} \r\n\r\n", SHSettings.Head);
                        OutFile.Write(Output);

                        Output = string.Format("Short Hop Gamma Scaling:{0} \r\n\r\n", SHSettings.GammScalingFactor);
                        OutFile.Write(Output);
                    }

                    Output = string.Format("Short Hop Log Delay:{0}\r\n\r\n", SHSettings.LogDelay);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Log Record Size:{0}\r\n\r\n", SHSettings.LogRecordSize);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Total Memory:{0}\r\n\r\n", SHSettings.TotalMemory);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Log Records Used:{0}\r\n\r\n", SHSettings.LogRecordsUsed);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Log Records Unused:{0}\r\n\r\n", SHSettings.LogRecordsUnused);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Log Records Total:{0}\r\n\r\n", SHSettings.LogRecordsTotal);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Log Delay:{0}\r\n\r\n", SHSettings.LogDelay);
                    OutFile.Write(Output);

                    // Battery and pressure readings are written with each SHSettings value's
                    // default ToString.
                    Output = string.Format("Short Hop Battery In Use:{0}\r\n\r\n", SHSettings.BatteryInUse);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Battery 1 Volts:{0}\r\n\r\n", SHSettings.Battery1Volts);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Battery 2 Volts:{0}\r\n\r\n", SHSettings.Battery2Volts);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Battery Threshold:{0}\r\n\r\n", SHSettings.BatteryThreshold);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Pressure 1:{0}\r\n\r\n", SHSettings.Pressure1);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Pressure 2:{0}\r\n\r\n", SHSettings.Pressure2);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Pressure 1 Offset:{0}\r\n\r\n", SHSettings.Pressure1Offset);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Pressure 2 Offset:{0}\r\n\r\n", SHSettings.Pressure2Offset);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Pressure 1 Scale:{0}\r\n\r\n", SHSettings.Pressure1Scale);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Pressure 2 Scale:{0}\r\n\r\n", SHSettings.Pressure2Scale);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Pause Time:{0}\r\n\r\n", SHSettings.PauseTime);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Remaining Time:{0}\r\n\r\n", SHSettings.RemaniningTime);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Net Baud Rate:{0}\r\n\r\n", SHSettings.NetBaudRate);
                    OutFile.Write(Output);

                    Output = string.Format("Short Hop Rotation Threshold:{0}\r\n\r\n", SHSettings.RotationThreshold);
                    OutFile.Write(Output);
                }

                // Reached after any of the three branches, and also when Mode matched none of
                // them. In that case the file is closed with nothing in it.
                OutFile.Flush();
                OutFile.Close();
            }
        }

        /// <summary>
        /// Sends the PC's local time to the device as a "ck=" command, waits SleepTime, then
        /// reports the time on the status label. For example, at 14:05:09 the command starts
        /// "ck=14:05:09 " and is followed by the month, day and two-digit year.
        /// </summary>
        private void syncTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string Command;
            DateTime NetTime = System.DateTime.Now;

            // In custom .NET formats, ':' and '/' are the current culture's time and date
            // separators, so the text sent can differ between regional settings. HH is the 24-hour
            // clock, unlike the file headers.
            Command = string.Format("ck={0:HH:mm:ss} {0:MM/dd/yy}\r\n", NetTime);

            // The flag is only read here, never set. A sync that starts while another command is
            // being sent is refused with a message box instead of being queued.
            if (!CommandBeingSent)
            {
                try
                {
                    // Opens the port on first use and leaves it open afterwards.
                    if (!serialPort1.IsOpen)
                        serialPort1.Open();

                    // WriteLine appends serialPort1.NewLine after the command, which already ends
                    // in \r\n.
                    serialPort1.WriteLine(Command);

                    // Blocks the UI thread for SleepTime milliseconds before the status text is
                    // updated.
                    Thread.Sleep(SleepTime);

                    // The wording depends only on Mode. Every mode other than Pulser and
                    // RotaryPulser is reported as "Device".
                    if ((Mode == ComMode.Pulser) || (Mode == ComMode.RotaryPulser))
                        Command = string.Format(" Pulser Time Set to: {0:HH:mm:ss} {0:MM/dd/yy}", NetTime);
                    else
                        Command = string.Format(" Device Time Set to: {0:HH:mm:ss} {0:MM/dd/yy}", NetTime);
                    // Appends to the existing label text, so repeated syncs keep adding notes.
                    StatusLabel1.Text += Command;
                }
                catch (Exception serex)
                {
                    // Errors from opening or writing the port are logged here, and the status
                    // label is left as it was.
                    Logger.Log.Error(serex);
                    Command = string.Format("Error setting device time.  Click on clock to retry.");
                }

            }
            else
            {
                // Shown only when CommandBeingSent was true. Nothing is sent in that case.
                MessageBox.Show("Please wait a few seconds and try again.", "Device is Busy", MessageBoxButtons.OK);
            }
        }
    }
}
