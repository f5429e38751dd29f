/*
 * Copies the dipole tool's configuration between the form's controls and its fields, in either
 * direction. With updateInternal true, control values become strings, indices and flags on the
 * form. With false, those fields are written back into the controls, whose visibility and labels
 * are set from Version and Mode. The packet and sequence tables are then rebuilt from Overlays, on
 * top of copies of DefaultPacketDefinitions. SyncOnlyOverlays runs only that rebuild. Both load
 * paths finish by calling SequenceSelectorComboBox_SelectedIndexChanged, and the full sync calls
 * UpdateByteCount in either direction.
 */
using System;
using System.Windows.Forms;

namespace MelriTec
{
    public partial class DipoleForm : Form
    {
        #region Programming Property
        #region Update Variables To/From Form
        /// <summary>
        /// updateInternal chooses the direction: true reads controls into fields, false writes
        /// fields into controls and rebuilds the overlay tables. Both directions enable the save
        /// controls, clear StartupOnRotation and end with UpdateByteCount(PacketType.SurveyType).
        /// </summary>
        private void SyncInternalDataStructure(bool updateInternal)
        {

            // These save entries are enabled on every call, whichever direction runs.
            saveConfigToolStripMenuItem1.Enabled = true;
            SaveDipoleConfigButton.Enabled = true;
            writeOnlyOverlaysToolStripMenuItem.Enabled = true;

            // StartupOnRotation is cleared before either branch, so neither a read nor a load
            // leaves it set.
            StartupOnRotation = false;
            if (updateInternal)
            {
                RigCode = RigCodeComboBox.Text;
                // Version is read first because GammaErrorCount and DIErrorCount below choose
                // their stored format from it.
                Version = VersionTextBox.Text;
                // DataSequence is one-based while the combo index is zero-based, so index 0 stores
                // 1. The load path subtracts 1 again. With no selection, index -1 stores 0.
                DataSequence = DataSequenceComboBox.SelectedIndex + 1;

                // Stored as the raw index here. In pulser modes it is overwritten below with index
                // + 1, which matches the load path, where only the pulser branch subtracts 1.
                EncodingState = EncodingStateComboBox.SelectedIndex;
                Frequency = FreqComboBox.Text;

                // DownlinkDelay is an index into the four custom delays DownlinkDelay0..3. On
                // load, index 0 is treated the same as the off flag.
                DownlinkDelay = DownlinkDelayComboBox.SelectedIndex;
                // These delays are stored as hh:mm:ss, the pickers' format, as LogDelay below is.
                DownlinkDelay0 = CustomDL0.Value.ToString("HH:mm:ss");
                DownlinkDelay1 = CustomDL1.Value.ToString("HH:mm:ss");
                DownlinkDelay2 = CustomDL2.Value.ToString("HH:mm:ss");
                DownlinkDelay3 = CustomDL3.Value.ToString("HH:mm:ss");
                DownlinkDelayOff = DownlinkOffButton.Checked;
                RepeatPacket3 = RepeatPacket3CheckBox.Checked;
                
                // DAR defaults to "0", and each checked button overwrites it. DAR2Button is tested
                // last, so if both buttons report checked the result is "2".
                DAR = "0";
                if (DAR1Button.Checked)
                    DAR = "1";
                if (DAR2Button.Checked)
                    DAR = "2";

                SurveySendDelay = SurveySendDelayTime.Text;
                SurveySampleDelay = SurveySampleDelayTime.Text;
                PulserBaudRate = PulserBaudRateComboBox.Text;

                StandardPower = StandardPowerTextBox.Text;

                // With downlink off, the high-power controls are disabled. Their current values
                // are still read into HighPower and HighPowerDelay just below.
                if (DownlinkDelayOff)
                {
                    HighPowerTextBox.Enabled = false;
                    HighPowerDelayDateTime.Enabled = false;

                }

                HighPower = HighPowerTextBox.Text;
                // "HH" gives a two-digit 24-hour value, so 1:05:09 PM is stored as "13:05:09".
                HighPowerDelay = HighPowerDelayDateTime.Value.ToString("HH:mm:ss");
                HighPowerDelayOff = HighPowerDelayOffCheckBox.Checked;
                StartupDelay = StartupDelayDateTime.Value.ToString("HH:mm:ss");
                StartupDelayOff = StartupDelayOffCheckBox.Checked;

                // LogDelay is built by padding each part to two digits by hand. For example, 7 h 5
                // m 30 s gives "07:05:30", the same form that "HH:mm:ss" produces.
                string hour = LogDelayDateTime.Value.Hour.ToString();
                if (hour.Length == 1)
                    hour = "0" + hour;

                string minute = LogDelayDateTime.Value.Minute.ToString();
                if (minute.Length == 1)
                    minute = "0" + minute;

                string second = LogDelayDateTime.Value.Second.ToString();
                if (second.Length == 1)
                    second = "0" + second;

                LogDelay = hour + ":" + minute + ":" + second;


                VersionText = VersionTextStringTextBox.Text;
                LogAlways = LogAlwaysCheckBox.Checked;


                RotationSensingCheck = RotationSensingCheckBox.Checked;
                // Unlike the delays above, the rotation times come from the pickers' Text, so
                // their format follows each picker's display format, not a fixed pattern.
                StartRotation = StartRotationTimeDateTime.Text;
                StopRotation = StopRotationTimeDateTime.Text;

                MinRotationRate = MinimumRotationRateTextBox.Text;
                PowerIncrease = PowerIncreaseRotationTextBox.Text;

                // Stored as the raw combo index. In pulser modes index 1 is remapped to 2 a few
                // lines below.
                RotationMode = RotationSenseModeComboBox.SelectedIndex; //0-Downlink when Static, downlink at rotation, Start on Rotation

                // Stored as index + 1 in text, so index 2 becomes "3". The load path converts it
                // back and subtracts 1.
                SurveyPacketRepeat = (SurveyPacketRepeatCountComboBox.SelectedIndex + 1).ToString();
                SurveyPacketInsert = SurveyPacketInsertCountTextBox.Text;

                // Pulser-only fields are read only in Pulser or RotaryPulser mode. In Dipole mode
                // they keep whatever values they held before.
                if (Mode == ComMode.Pulser || Mode == ComMode.RotaryPulser)
                {
                    EncodingState = EncodingStateComboBox.SelectedIndex + 1;
                    MudPulseCPUVersion = MudPulseCPUTextBox.Text;
                    RadioModemVersion = RadioModemTextBox.Text;
                    // These two delays were already read above from the same controls, so this
                    // reassignment gives the same values.
                    SurveySampleDelay = SurveySampleDelayTime.Text;
                    SurveySendDelay = SurveySendDelayTime.Text;
                    // The not-pulsing log delay uses the same two-digit padding as LogDelay,
                    // giving "hh:mm:ss".
                    hour = LogDelayNotPulsingDateTime.Value.Hour.ToString();
                    if (hour.Length == 1)
                        hour = "0" + hour;
                    minute = LogDelayNotPulsingDateTime.Value.Minute.ToString();
                    if (minute.Length == 1)
                        minute = "0" + minute;
                    second = LogDelayNotPulsingDateTime.Value.Second.ToString();
                    if (second.Length == 1)
                        second = "0" + second;
                    LogDelayNotPulsing = hour + ":" + minute + ":" + second;

                    MotorMode = motorModeComboBox.Text;
                    HomingDutyCycle = motorHomingDutyCycle.Text;
                    MagnetWidth = mwidTextBox.Text;
                    HomeAfterPackets = motorHomeAfterPackets.Text;
                    MotorGain = motorGain.Text;
                    LogicalPosition = motorPosition.Text;
                    VibrationThreshold = motorVibrationThreshold.Text;
                    PulserStall = motorStallDuration.Text;
                    PulserGap = motorGap.Text;
                    PulserCurrent = motorCurrent.Text;
                    PulserGearRatio = mgearComboBox.Text;

                    // In pulser modes, index 1 is stored as 2. On load, any nonzero RotationMode
                    // maps back to index 1, so 2 returns as index 1.
                    if (RotationSenseModeComboBox.SelectedIndex == 1)                   //This will allow downlink change while not pulsing and not rotating
                        RotationMode = 2;
                }


                // The gamma and DI error values below depend on Version, which was already read
                // from VersionTextBox at the top of this branch.
                GammaScaling = GammaScalingComboBox.Text;
                GammaAveragingTime = GammaAveragingTimeTextBox.Text;
                // Firmware whose version string contains "2.06" stores a plain count from the text
                // box. Other versions store hh:mm:ss from the time picker.
                GammaErrorCount = (Version.Contains("2.06")) ? GammaErrorCountBox.Text : GammaErrorCountTextBox.Value.ToString("HH:mm:ss");
                IgnoreGammaErrors = IgnoreGammaErrorsCheckBox.Checked;

                PressureSensor = PressureSensorSelectComboBox.SelectedIndex;
                Pressure1Offset = Pressure1OffsetTextBox.Text;
                Pressure2Offset = Pressure2OffsetTextBox.Text;
                Pressure1Scaling = Pressure1ScalingTextBox.Text;
                Pressure2Scaling = Pressure2ScalingTextBox.Text;
                ToolfaceSource = ToolfaceSourceComboBox.SelectedIndex; //0-None, 1-Accel, 2-Gamma, 3-Mag, 4-Accel+Mag

                // Uses the same "2.06" rule as GammaErrorCount: a count for 2.06, otherwise
                // hh:mm:ss.
                DIErrorCount = (Version.Contains("2.06")) ? DIErrorCountBox.Text : DIErrorCountTextBox.Value.ToString("HH:mm:ss");
                IgnoreDIErrors = IgnoreDIErrorsCheckBox.Checked;

                CrossoverAngle = CrossoverAngleComboBox.Text;
                
                // Stored as the combo index in text. The load path converts it back with
                // Convert.ToInt32.
                NearBitEnable = NBEComboBox.SelectedIndex.ToString();
                NearBitListen = NBLTextBox.Text;

                // The three near-bit cancel boxes are packed as bit flags: survey 1, slide 2,
                // rotate 4. Survey plus rotate gives 5, stored as "5". The load path unpacks it by
                // subtracting 4, 2 and 1 in turn.
                int varInt = 0;
                if (NBCancelSurvey.Checked)
                    varInt += 1;

                if (NBCancelSlide.Checked)
                    varInt += 2;

                if (NBCancelRotate.Checked)
                    varInt += 4;

                NearBitMode = varInt.ToString();

                try
                {
                    NearBitGammaScaling = (1 / Convert.ToDouble(NBGammaScalingTextBox.Text)).ToString();
                }
                catch
                {

                }

                TemperatureSource = TemperatureSourceComboBox.SelectedIndex;

                NetBusBaudRate = NetBusBaudRateComboBox.Text;
                QSSSetting = QSSSettingTextBox.Text;

                BatterySelected = BatterySelectedComboBox.SelectedIndex;
                Battery1Voltage = Battery1vTextBox.Text;
                Battery2Voltage = Battery2vTextBox.Text;
                BatteryType = BatteryTypeRadioGroup.SelectedIndex;
                BatterySwitching = BatterySwitchingTextBox.Text;
                BatteryShutdown = BatteryShutdownTextBox.Text;

                // From Value: a picker's Text stays empty until its tab has been shown.
                TransmitTimeout = TransmitTimeoutPicker.Value.ToString("HH:mm:ss");
            }

            else
            {
                // The load path first resets the homing buttons, shows the version fields and
                // shows the transmit-timeout controls, then fills the values.
                startHomingButton.Visible = true;
                nextHomingButton.Visible = false;
                VersionTextBox.Text = Version;
                TXCPUVersionTextBox.Text = TXCPUVersion;
                DIVersionTextBox.Text = DIVersion;
                GammaVersionTextBox.Text = GammaVersion;
                TransmitTimeoutOffCheckBox.Visible = true;
                TransmitTimeoutLabel.Visible = true;
                TransmitTimeoutPicker.Visible = true;
                HideTT = false;


                // Only the upper bound is checked. A DataSequence past the list leaves the current
                // selection, and 0 gives index -1, which clears the selection.
                if ((DataSequence - 1) < DataSequenceComboBox.Items.Count)
                    DataSequenceComboBox.SelectedIndex = DataSequence - 1;

                // Set directly from RotationMode here. In pulser modes it is overwritten below
                // with the 0-or-1 mapping.
                RotationSenseModeComboBox.SelectedIndex = RotationMode;


                // Rig code, frequency, custom downlink delays and DAR buttons are written back
                // only in Dipole mode.
                if (Mode == ComMode.Dipole)
                {
                    RigCodeComboBox.Text = RigCode;

                    EncodingStateComboBox.SelectedIndex = EncodingState;
                    FreqComboBox.Text = Frequency;

                    // All of these assignments share one try. If any of them throws, for example
                    // on a delay string the picker cannot take or a DownlinkDelay outside 0..3,
                    // the remaining steps are skipped and the exception is logged.
                    try
                    {
                        CustomDL0.Text = DownlinkDelay0;
                        CustomDL1.Text = DownlinkDelay1;
                        CustomDL2.Text = DownlinkDelay2;
                        CustomDL3.Text = DownlinkDelay3;
                        StartupDelayDateTime.Text = StartupDelay;
                        HighPowerDelayDateTime.Text = HighPowerDelay;

                        // The combo is rebuilt from the four delay strings, so its indices 0..3
                        // match DownlinkDelay0..3 and DownlinkDelay can select directly.
                        DownlinkDelayComboBox.Items.Clear();
                        DownlinkDelayComboBox.Items.Add(DownlinkDelay0);
                        DownlinkDelayComboBox.Items.Add(DownlinkDelay1);
                        DownlinkDelayComboBox.Items.Add(DownlinkDelay2);
                        DownlinkDelayComboBox.Items.Add(DownlinkDelay3);
                        DownlinkDelayComboBox.SelectedIndex = DownlinkDelay;
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex);
                    }

                    // Index 0 counts as off, the same as the DownlinkDelayOff flag. Either one
                    // checks the off button and disables the delay combo.
                    if (DownlinkDelay == 0 || DownlinkDelayOff)
                    {
                        DownlinkOffButton.Checked = true;
                        DownlinkDelayComboBox.Enabled = false;
                    }
                    else
                    {
                        DownlinkDelayComboBox.Enabled = true;
                    }

                    // The combo is hidden when Version contains "2.06" and shown for anything
                    // else. Unlike the read path, Version is null-checked here.
                    if (Version != null && Version.Contains("2.06"))
                    {
                        DownlinkDelayComboBox.Visible = false;
                    }
                    else
                    {
                        DownlinkDelayComboBox.Visible = true;
                    }

                    allowCustomDL = true;

                    // This overrides the earlier check. The button ends up reflecting only
                    // DownlinkDelayOff, while the combo's Enabled state still follows the earlier
                    // test, which includes index 0.
                    DownlinkOffButton.Checked = DownlinkDelayOff;
                    DAR1Button.Visible = true;
                    DAR2Button.Visible = true;
                    // The DAR radio buttons are restored only when downlink is not off. Otherwise
                    // they keep their current states.
                    if (!DownlinkOffButton.Checked)
                    {
                        DAROFFButton.Checked = (DAR == "0");
                        DAR1Button.Checked = (DAR == "1");
                        DAR2Button.Checked = (DAR == "2");
                    }

                    // Both DAR buttons were made visible above. A version containing "2.07k1"
                    // hides DAR2 again.
                    if (Version != null && Version.Contains("2.07k1"))
                    {
                        DAR2Button.Visible = false;
                    }
                    else
                        DAR2Button.Visible = true;
                    
                }
                else if (Mode == ComMode.Pulser || Mode == ComMode.RotaryPulser)
                {
                    // In pulser modes EncodingState holds index + 1, so it is converted back here.
                    // A stored 0 gives -1 and clears the selection.
                    EncodingStateComboBox.SelectedIndex = EncodingState - 1;
                    MudPulseCPUTextBox.Text = MudPulseCPUVersion;
                    RadioModemTextBox.Text = RadioModemVersion;
                    SurveySampleDelayTime.Text = SurveySampleDelay;
                    SurveySendDelayTime.Text = SurveySendDelay;
                    PulserBaudRateComboBox.Text = PulserBaudRate;
                    LogDelayNotPulsingDateTime.Text = LogDelayNotPulsing;

                    // RotationMode 0 selects index 0 and any other value selects index 1. This
                    // reverses the read path, which stored index 1 as 2.
                    if (RotationMode == 0)                         //This will allow downlink change while not pulsing and not rotating     
                        RotationSenseModeComboBox.SelectedIndex = 0;
                    else
                        RotationSenseModeComboBox.SelectedIndex = 1;


                    // The motor mode is matched on the first character of each item's text. If
                    // several items match, the last one is selected. If none match, the current
                    // selection stays.
                    for (int ii = 0; ii < motorModeComboBox.Items.Count; ii++)
                    {
                        if (motorModeComboBox.Items[ii].ToString().Substring(0, 1) == MotorMode)
                            motorModeComboBox.SelectedIndex = ii;
                    }
                    

                    motorHomingDutyCycle.Text = HomingDutyCycle;
                    mwidTextBox.Text = MagnetWidth;
                    motorHomeAfterPackets.Text = HomeAfterPackets;
                    motorGain.Text = MotorGain;
                    motorPosition.Text = LogicalPosition;
                    motorVibrationThreshold.Text = VibrationThreshold;
                    motorStallDuration.Text = PulserStall;
                    motorGap.Text = PulserGap;
                    motorCurrent.Text = PulserCurrent;
                    // A gear item matches when its text contains PulserGearRatio anywhere. With
                    // several matches, the last one is selected.
                    for (int ii = 0; ii < mgearComboBox.Items.Count; ii++)
                    {
                        if (mgearComboBox.Items[ii].ToString().Contains(PulserGearRatio))
                            mgearComboBox.SelectedIndex = ii;
                    }


                }

                // Rotation times, log delay, power, logging and rotation-sensing values are
                // written back in every mode.
                StartRotationTimeDateTime.Text = StartRotation;
                StopRotationTimeDateTime.Text = StopRotation;
                LogDelayDateTime.Text = LogDelay;

                StandardPowerTextBox.Text = StandardPower;
                HighPowerTextBox.Text = HighPower;
                HighPowerDelayOffCheckBox.Checked = HighPowerDelayOff;
                StartupDelayOffCheckBox.Checked = StartupDelayOff;
                VersionTextStringTextBox.Text = VersionText;
                LogAlwaysCheckBox.Checked = LogAlways;
                LogRecordsUsedBox.Text = LogRecordsUsed;
                LogRecordsAvailableBox.Text = LogRecordsAvailable;

                RotationSensingCheckBox.Checked = RotationSensingCheck;
                MinimumRotationRateTextBox.Text = MinRotationRate;
                PowerIncreaseRotationTextBox.Text = PowerIncrease;
                try
                {
                    // "3" restores index 2. Text that is not a number, or a count outside the
                    // list, throws and is ignored, so the previous selection stays. A null string
                    // converts to 0 and gives index -1.
                    SurveyPacketRepeatCountComboBox.SelectedIndex = Convert.ToInt32(SurveyPacketRepeat) - 1;
                }
                catch
                {

                }
                SurveyPacketInsertCountTextBox.Text = SurveyPacketInsert;
                // An insert count of exactly "0" is shown by checking the off box.
                SurveyPacketInsertCountOffCheckBox.Checked = (SurveyPacketInsertCountTextBox.Text == "0");


                // There are three cases. A version containing "2.07" uses the time picker labelled
                // as a delay. 2.06z1 through z4 use the count box labelled as counts. Any other
                // version uses the picker but requires a colon. The read path stores a count for
                // any version containing "2.06", not just z1..z4.
                if (Version != null && Version.Contains("2.07"))
                {
                    GammaErrorCountTextBox.Visible = true;
                    IgnoreGammaErrorsCheckBox.Visible = true;
                    GammaErrorCountBox.Visible = false;
                    GammaErrorCountTextBox.Text = GammaErrorCount;
                    GammaErrorCountLabel.Text = "Gamma Reset Delay";
                }
                else if (Version != null && (Version.Contains("2.06z1") || Version.Contains("2.06z2") || Version.Contains("2.06z3") || Version.Contains("2.06z4")))
                {
                    GammaErrorCountTextBox.Visible = false;
                    IgnoreGammaErrorsCheckBox.Visible = false;
                    GammaErrorCountBox.Visible = true;
                    GammaErrorCountBox.Text = GammaErrorCount;
                    GammaErrorCountLabel.Text = "Gamma Reset Counts";
                }
                else
                {
                    GammaErrorCountTextBox.Visible = true;
                    IgnoreGammaErrorsCheckBox.Visible = true;
                    GammaErrorCountBox.Visible = false;
                    // A value without ':' cannot be a time, so the picker falls back to "00:00:00"
                    // and a warning is shown.
                    if (GammaErrorCount != null && GammaErrorCount.Contains(":"))
                        GammaErrorCountTextBox.Text = GammaErrorCount;
                    else
                    {
                        GammaErrorCountTextBox.Text = "00:00:00";
                        MessageBox.Show("Error Reading Gamma Reset Delay.", "Warning!", MessageBoxButtons.OK);
                    }
                    GammaErrorCountLabel.Text = "Gamma Reset Delay";
                }

                IgnoreGammaErrorsCheckBox.Checked = IgnoreGammaErrors;
                GammaScalingComboBox.Text = GammaScaling;
                GammaAveragingTimeTextBox.Text = GammaAveragingTime;

                PressureSensorSelectComboBox.SelectedIndex = PressureSensor;
                Pressure1OffsetTextBox.Text = Pressure1Offset;
                Pressure2OffsetTextBox.Text = Pressure2Offset;
                Pressure1ScalingTextBox.Text = Pressure1Scaling;
                Pressure2ScalingTextBox.Text = Pressure2Scaling;
                ToolfaceSourceComboBox.SelectedIndex = ToolfaceSource; //0-None, 1-Accel, 2-Gamma, 3-Mag, 4-Accel+Mag

                // The DI fields follow the same version split as gamma. Here the colon check
                // applies to the "2.07" case, and the final else assigns DIErrorCount to the
                // picker without checking it.
                if (Version != null && Version.Contains("2.07"))
                {
                    DIErrorCountTextBox.Visible = true;
                    IgnoreDIErrorsCheckBox.Visible = true;
                    DIErrorCountBox.Visible = false;
                    if (DIErrorCount != null && DIErrorCount.Contains(":"))
                        DIErrorCountTextBox.Text = DIErrorCount;
                    else
                    {
                        DIErrorCountTextBox.Text = "00:00:00";
                        MessageBox.Show("Error Reading DI Reset Delay.", "Warning!", MessageBoxButtons.OK);
                    }
                    DIErrorCountLabel.Text = "DI Reset Delay";
                }
                else
                {
                    

                    if (Version != null && (Version.Contains("2.06z1") || Version.Contains("2.06z2") || Version.Contains("2.06z3") || Version.Contains("2.06z4")))
                    {
                        DIErrorCountTextBox.Visible = false;
                        IgnoreDIErrorsCheckBox.Visible = false;
                        DIErrorCountBox.Visible = true;
                        DIErrorCountBox.Text = DIErrorCount;
                        DIErrorCountLabel.Text = "DI Reset Counts";
                    }
                    else
                    {
                        DIErrorCountTextBox.Visible = true;
                        IgnoreDIErrorsCheckBox.Visible = true;
                        DIErrorCountBox.Visible = false;

                        DIErrorCountTextBox.Text = DIErrorCount;
                        DIErrorCountLabel.Text = "DI Reset Delay";
                    }
                }

                IgnoreDIErrorsCheckBox.Checked = IgnoreDIErrors;
                CrossoverAngleComboBox.Text = CrossoverAngle;

                // The near-bit group depends on VersionTextBox.Text, which was set from Version at
                // the start of this branch. Without "Main-E" the group is only hidden, and its
                // controls are not filled.
                if (VersionTextBox.Text != null && VersionTextBox.Text.Contains("Main-E"))
                {
                    NearBitGroupBox.Visible = true;
                    try
                    {
                        // If NearBitEnable cannot be converted or is outside the list, index 2 is
                        // selected and a warning is shown.
                        NBEComboBox.SelectedIndex = Convert.ToInt32(NearBitEnable);
                    }
                    catch
                    {
                        NBEComboBox.SelectedIndex = 2;
                        MessageBox.Show("Error Reading Near Bit Enable.", "Warning!", MessageBoxButtons.OK);
                    }
                    NBLTextBox.Text = NearBitListen;

                    // This unpacks the flags packed by the read path. For example, "5" checks
                    // rotate, leaves 1, skips slide, then checks survey.
                    int varInt = Convert.ToInt32(NearBitMode);
                    if (varInt >= 4)
                    {
                        NBCancelRotate.Checked = true;
                        varInt -= 4;
                    }
                    else
                        NBCancelRotate.Checked = false;

                    if (varInt >= 2)
                    {
                        NBCancelSlide.Checked = true;
                        varInt -= 2;
                    }
                    else
                        NBCancelSlide.Checked = false;

                    if (varInt >= 1)
                    {
                        NBCancelSurvey.Checked = true;
                        varInt -= 1;
                    }
                    else
                        NBCancelSurvey.Checked = false;

                    try
                    {
                        // "0" is shown as is, which avoids taking its reciprocal. Any other value
                        // is inverted back to what the user entered and shown with up to two
                        // decimals, so "0.25" shows "4".
                        if (NearBitGammaScaling.Equals("0"))
                        {
                            NBGammaScalingTextBox.Text = "0";
                        }
                        else
                        {
                            NBGammaScalingTextBox.Text = (1/Convert.ToDouble(NearBitGammaScaling)).ToString("0.##");
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    NearBitGroupBox.Visible = false;
                }

                TemperatureSourceComboBox.SelectedIndex = TemperatureSource;

                NetBusBaudRateComboBox.Text = NetBusBaudRate;
                QSSSettingTextBox.Text = QSSSetting;

                BatterySelectedComboBox.SelectedIndex = BatterySelected;
                Battery1vTextBox.Text = Battery1Voltage;
                Battery2vTextBox.Text = Battery2Voltage;
                BatteryTypeRadioGroup.SelectedIndex = BatteryType;
                BatterySwitchingTextBox.Text = BatterySwitching;
                BatteryShutdownTextBox.Text = BatteryShutdown;

                // An empty or null timeout is treated as "00:00:00". That value means off, so the
                // off box is checked.
                if (TransmitTimeout == "" || TransmitTimeout == null)
                    TransmitTimeout = "00:00:00";
                if (TransmitTimeout == "00:00:00")
                    TransmitTimeoutOffCheckBox.Checked = true;
                else
                    TransmitTimeoutOffCheckBox.Checked = false;
                // ParseExact requires exactly "HH:mm:ss". Because the format has no date part, the
                // picker gets that time on the current date. A value in any other form throws
                // here.
                TransmitTimeoutPicker.Value = DateTime.ParseExact(TransmitTimeout, "HH:mm:ss", null);


                // packetOverlayed marks packet numbers that an overlay has replaced, so the
                // default-copy branch skips them. The marks only help for indices reached later in
                // the loop. An overlay that targets an already-copied index simply overwrites that
                // copy.
                bool[] packetOverlayed = new bool[Overlays.Length];
                for (int ii = 0; ii < packetOverlayed.Length; ii++)
                    packetOverlayed[ii] = false;
                CustomPacketLabel.Text = "Custom Packet #s: ";
                // ii serves as both the overlay index and, in the default branch, the packet
                // index.
                for (int ii = 0; ii < Overlays.Length - 1; ii++) //don't do last one, it is programmed in code
                {

                    if (Overlays[ii].Type == Overlay.OverlayType.Packet)
                    {
                        // A packet overlay replaces the packet at BasedOffNumber, not at ii, and
                        // its number is appended to the label, for example "Custom Packet #s: 3 ".
                        if (Overlays[ii].NewDefinition != null)
                        {
                            //This prolly doesn't work super well, not a deep copy and lazy.
                            myPacketDefinitions.Packets[Overlays[ii].BasedOffNumber] = new object[Overlays[ii].NewDefinition.Length];
                            CustomPacketLabel.Text += Overlays[ii].BasedOffNumber + " ";
                            Overlays[ii].NewDefinition.CopyTo(myPacketDefinitions.Packets[Overlays[ii].BasedOffNumber], 0);
                            // Only marking the flag is bounds-checked. The write to
                            // myPacketDefinitions above uses BasedOffNumber as given.
                            if (Overlays[ii].BasedOffNumber < packetOverlayed.Length)
                                packetOverlayed[Overlays[ii].BasedOffNumber] = true;
                        }
                        else
                        {
                            // The index is appended directly to the message, so overlay 3 reports
                            // "Error Reading Overlay3".
                            MessageBox.Show("Error Reading Overlay" + ii);
                        }
                    }
                    else if (Overlays[ii].Type == Overlay.OverlayType.Sequence)
                    {
                        // A sequence overlay is stored at slot ii, its own position in Overlays,
                        // rather than at BasedOffNumber.
                        mySequenceDefinitions.Sequences[ii] = new object[Overlays[ii].NewDefinition.Length];
                        Overlays[ii].NewDefinition.CopyTo(mySequenceDefinitions.Sequences[ii], 0);
                    }
                    else //program the default packets in this case (not overlayed)
                    {
                        // Overlays of any other type restore the default packet at index ii,
                        // unless an earlier overlay has already marked that number.
                        if (!packetOverlayed[ii])
                        {
                            myPacketDefinitions.Packets[ii] = new object[DefaultPacketDefinitions.Packets[ii].Length];
                            DefaultPacketDefinitions.Packets[ii].CopyTo(myPacketDefinitions.Packets[ii], 0);
                        }
                    }
                }
                // 18 is the length of "Custom Packet #s: ", so an unchanged label means no packet
                // overlay added a number.
                if (CustomPacketLabel.Text.Length == 18)
                    CustomPacketLabel.Text = "Custom Packet #s: None";

                // Null arguments make the sequence view redraw from the rebuilt tables without a
                // real control event.
                SequenceSelectorComboBox_SelectedIndexChanged(null, null);

            }
            // The byte count is refreshed after both reading and loading.
            UpdateByteCount(PacketType.SurveyType);
        }

        /// <summary>
        /// In the reading direction this only enables the overlay-write menu entry and returns. In
        /// the loading direction it rebuilds packet and sequence definitions from Overlays exactly
        /// as the full sync does, leaving every other control untouched.
        /// </summary>
        private void SyncOnlyOverlays(bool updateInternal)
        {
            writeOnlyOverlaysToolStripMenuItem.Enabled = true;
            if (updateInternal)
                return;
            
            //Same code as SyncInternalDataStructure but without labeled Disables
                
            bool[] packetOverlayed = new bool[Overlays.Length];
            for (int ii = 0; ii < packetOverlayed.Length; ii++)
                packetOverlayed[ii] = false;
            CustomPacketLabel.Text = "Custom Packet #s: ";
            for (int ii = 0; ii < Overlays.Length - 1; ii++) //don't do last one, it is programmed in code
            {

                if (Overlays[ii].Type == Overlay.OverlayType.Packet)
                {
                    if (Overlays[ii].NewDefinition != null)
                    {
                        //This prolly doesn't work super well, not a deep copy and lazy.
                        myPacketDefinitions.Packets[Overlays[ii].BasedOffNumber] = new object[Overlays[ii].NewDefinition.Length];
                        CustomPacketLabel.Text += Overlays[ii].BasedOffNumber + " ";
                        Overlays[ii].NewDefinition.CopyTo(myPacketDefinitions.Packets[Overlays[ii].BasedOffNumber], 0);
                        if (Overlays[ii].BasedOffNumber < packetOverlayed.Length)
                            packetOverlayed[Overlays[ii].BasedOffNumber] = true;
                    }
                    else
                    {
                        MessageBox.Show("Error Reading Overlay" + ii);
                    }
                }
                else if (Overlays[ii].Type == Overlay.OverlayType.Sequence)
                {
                    mySequenceDefinitions.Sequences[ii] = new object[Overlays[ii].NewDefinition.Length];
                    Overlays[ii].NewDefinition.CopyTo(mySequenceDefinitions.Sequences[ii], 0);
                }
                else //program the default packets in this case (not overlayed)
                {
                    if(!packetOverlayed[ii])
                    {
                        myPacketDefinitions.Packets[ii] = new object[DefaultPacketDefinitions.Packets[ii].Length];
                        DefaultPacketDefinitions.Packets[ii].CopyTo(myPacketDefinitions.Packets[ii], 0);
                    }
                }
                   
            }
            // 18 is the length of the label prefix alone, meaning no packet overlay appended a
            // number.
            if (CustomPacketLabel.Text.Length == 18)
                CustomPacketLabel.Text = "Custom Packet #s: None";
                
            // The sequence view is refreshed so that it shows the rebuilt definitions.
            SequenceSelectorComboBox_SelectedIndexChanged(null, null);
        }
        #endregion
        #endregion
    }
}
