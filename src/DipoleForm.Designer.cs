using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraScheduler.UI;

namespace MelriTec
{
    public partial class DipoleForm : Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.StatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.ProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripTransmissionLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.loadOnlyOverlaysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dipoleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadConfigToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.collectOnlyOverlaysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.saveConfigToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.writeOnlyOverlaysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.loadDefaultConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveLSLogToFileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.textCaptureToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.cSVFileToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectionSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.syncTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.terminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.captureToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monitorWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.WaitTimer = new System.Windows.Forms.Timer(this.components);
            this.CustomizePacketSelectorComboBox = new System.Windows.Forms.ComboBox();
            this.DipoleToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.BatteryShutdownTextBox = new System.Windows.Forms.TextBox();
            this.GammaAveragingTimeTextBox = new System.Windows.Forms.TextBox();
            this.Pressure1OffsetTextBox = new System.Windows.Forms.TextBox();
            this.Pressure2OffsetTextBox = new System.Windows.Forms.TextBox();
            this.Pressure1ScalingTextBox = new System.Windows.Forms.TextBox();
            this.Pressure2ScalingTextBox = new System.Windows.Forms.TextBox();
            this.StandardPowerTextBox = new System.Windows.Forms.TextBox();
            this.HighPowerTextBox = new System.Windows.Forms.TextBox();
            this.PowerIncreaseRotationTextBox = new System.Windows.Forms.TextBox();
            this.MinimumRotationRateTextBox = new System.Windows.Forms.TextBox();
            this.VersionTextStringTextBox = new System.Windows.Forms.TextBox();
            this.LogAlwaysCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBoxOverlayType = new System.Windows.Forms.GroupBox();
            this.overlayChoiceComboBox = new System.Windows.Forms.ComboBox();
            this.overlayChoiceLabel = new System.Windows.Forms.Label();
            this.overlayAssignButton = new System.Windows.Forms.Button();
            this.packetRadioButton = new System.Windows.Forms.RadioButton();
            this.sequenceRadioButton = new System.Windows.Forms.RadioButton();
            this.unassignedRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label32 = new System.Windows.Forms.Label();
            this.overlayComboBox = new System.Windows.Forms.ComboBox();
            this.Battery1vTextBox = new System.Windows.Forms.TextBox();
            this.Battery2vTextBox = new System.Windows.Forms.TextBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.SHLogDelayTextBox = new System.Windows.Forms.TextBox();
            this.SHSizeLogRecordTextBox = new System.Windows.Forms.TextBox();
            this.SHTotalMemoryTextBox = new System.Windows.Forms.TextBox();
            this.SHLogRecordsTotalTextBox = new System.Windows.Forms.TextBox();
            this.SHLogRecordsUnusedTextBox = new System.Windows.Forms.TextBox();
            this.SHLogRecordsUsedTextBox = new System.Windows.Forms.TextBox();
            this.SHP2ScalingTextBox = new System.Windows.Forms.TextBox();
            this.SHP1ScalingTextBox = new System.Windows.Forms.TextBox();
            this.SHP2OffsetTextBox = new System.Windows.Forms.TextBox();
            this.SHP1OffsetTextBox = new System.Windows.Forms.TextBox();
            this.SHPressure2TextBox = new System.Windows.Forms.TextBox();
            this.SHPressure1TextBox = new System.Windows.Forms.TextBox();
            this.SurveyPacketInsertCountTextBox = new System.Windows.Forms.TextBox();
            this.LogRecordsUsedBox = new System.Windows.Forms.TextBox();
            this.LogRecordsAvailableBox = new System.Windows.Forms.TextBox();
            this.GammaErrorCountBox = new System.Windows.Forms.TextBox();
            this.DIErrorCountBox = new System.Windows.Forms.TextBox();
            this.SurveySampleDelayTime = new System.Windows.Forms.TextBox();
            this.SurveySendDelayTime = new System.Windows.Forms.TextBox();
            this.flowStatusTextBox = new System.Windows.Forms.TextBox();
            this.QSSSettingTextBox = new System.Windows.Forms.TextBox();
            this.NBLTextBox = new System.Windows.Forms.TextBox();
            this.NBGammaScalingTextBox = new System.Windows.Forms.TextBox();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.tabTerminal = new System.Windows.Forms.TabPage();
            this.TerminalTextBox = new System.Windows.Forms.RichTextBox();
            this.tabCustomPackets = new System.Windows.Forms.TabPage();
            this.packetGroupBox = new System.Windows.Forms.GroupBox();
            this.packetTypeComboBox = new System.Windows.Forms.ComboBox();
            this.packetTypeLabel = new System.Windows.Forms.Label();
            this.BitCountNumber = new System.Windows.Forms.Label();
            this.BitCountLabel = new System.Windows.Forms.Label();
            this.FieldCountNumber = new System.Windows.Forms.Label();
            this.FieldCountLabel = new System.Windows.Forms.Label();
            this.ShiftUpButton = new System.Windows.Forms.Button();
            this.AvailablePacketFieldsListBox = new System.Windows.Forms.ListBox();
            this.ResetDefaultPacketFieldsButton = new System.Windows.Forms.Button();
            this.RemoveFieldFromPacketButton = new System.Windows.Forms.Button();
            this.AvailablePacketFieldsLabel = new System.Windows.Forms.Label();
            this.CustomPacketSelectorLabel = new System.Windows.Forms.Label();
            this.CustomPacketSelectorComboBox = new System.Windows.Forms.ComboBox();
            this.ShiftDownButton = new System.Windows.Forms.Button();
            this.AddToCustomPacketButton = new System.Windows.Forms.Button();
            this.CustomPacketListBox = new System.Windows.Forms.ListBox();
            this.CustomPacketFieldsLabel = new System.Windows.Forms.Label();
            this.sequenceGroupBox = new System.Windows.Forms.GroupBox();
            this.altSurveyLabel = new System.Windows.Forms.Label();
            this.rotateLabel = new System.Windows.Forms.Label();
            this.slideLabel = new System.Windows.Forms.Label();
            this.surveyLabel = new System.Windows.Forms.Label();
            this.altSurveyComboBox = new System.Windows.Forms.ComboBox();
            this.quietTimeLabel = new System.Windows.Forms.Label();
            this.surveyComboBox = new System.Windows.Forms.ComboBox();
            this.rotateComboBox = new System.Windows.Forms.ComboBox();
            this.slideComboBox = new System.Windows.Forms.ComboBox();
            this.CustomSequenceSelectorComboBox = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.tabAdvanced = new System.Windows.Forms.TabPage();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.label90 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.Bat2EndAmpHrsTextBox = new System.Windows.Forms.TextBox();
            this.Bat2EndJoulesTextBox = new System.Windows.Forms.TextBox();
            this.Bat2UsedAmpHrsTextBox = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.Bat2StartingAmpHrsTextBox = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.Bat2JoulesUsedTextBox = new System.Windows.Forms.TextBox();
            this.Bat2StartingJoulesTextBox = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.Bat2SerialNumberTextBox = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.ActionsGroupBox = new System.Windows.Forms.GroupBox();
            this.BatteryPrintStatsButton = new System.Windows.Forms.Button();
            this.Battery1GroupBox = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.JoulesLabel = new System.Windows.Forms.Label();
            this.Bat1EndAmpHrsTextBox = new System.Windows.Forms.TextBox();
            this.Bat1UsedAmpHrsTextBox = new System.Windows.Forms.TextBox();
            this.Bat1StartingAmpHrsTextBox = new System.Windows.Forms.TextBox();
            this.Bat1EndJoulesTextBox = new System.Windows.Forms.TextBox();
            this.Bat1EndJoulesLabel = new System.Windows.Forms.Label();
            this.Bat1JoulesUsedTextBox = new System.Windows.Forms.TextBox();
            this.Bat1JoulesUsedLabel = new System.Windows.Forms.Label();
            this.Bat1StartingJoulesTextBox = new System.Windows.Forms.TextBox();
            this.Bat1StartingLabel = new System.Windows.Forms.Label();
            this.Bat1SerialNumberTextBox = new System.Windows.Forms.TextBox();
            this.SerialNo1Label = new System.Windows.Forms.Label();
            this.BatteryGroupBox = new System.Windows.Forms.GroupBox();
            this.BatterySwitchingTextBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.BatteryTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.BatterySelectedComboBox = new System.Windows.Forms.ComboBox();
            this.battery2vlabel = new System.Windows.Forms.Label();
            this.battery1VLabel = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.BatterySwitchingLabel = new System.Windows.Forms.Label();
            this.BatteryShutdownLabel = new System.Windows.Forms.Label();
            this.tabSensors = new System.Windows.Forms.TabPage();
            this.txCPUGroupBox = new System.Windows.Forms.GroupBox();
            this.TXCPUVersionTextBox = new System.Windows.Forms.TextBox();
            this.label99 = new System.Windows.Forms.Label();
            this.NearBitGroupBox = new System.Windows.Forms.GroupBox();
            this.NBSLabel = new System.Windows.Forms.Label();
            this.NBCancelRotate = new System.Windows.Forms.CheckBox();
            this.NBCancelSlide = new System.Windows.Forms.CheckBox();
            this.NBCancelSurvey = new System.Windows.Forms.CheckBox();
            this.label72 = new System.Windows.Forms.Label();
            this.NBEComboBox = new System.Windows.Forms.ComboBox();
            this.label48 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.OtherSensorGroupBox = new System.Windows.Forms.GroupBox();
            this.NetBusBaudRateComboBox = new System.Windows.Forms.ComboBox();
            this.NetBusLabel = new System.Windows.Forms.Label();
            this.TemperatureSourceLabel = new System.Windows.Forms.Label();
            this.TemperatureSourceComboBox = new System.Windows.Forms.ComboBox();
            this.OrientationSensorGroupBox = new System.Windows.Forms.GroupBox();
            this.DIVersionTextBox = new System.Windows.Forms.TextBox();
            this.label97 = new System.Windows.Forms.Label();
            this.DIErrorCountTextBox = new System.Windows.Forms.DateTimePicker();
            this.IgnoreDIErrorsCheckBox = new System.Windows.Forms.CheckBox();
            this.CrossoverAngleComboBox = new System.Windows.Forms.ComboBox();
            this.CrossoverAngleLabel = new System.Windows.Forms.Label();
            this.DIErrorCountLabel = new System.Windows.Forms.Label();
            this.ToolfaceSourceComboBox = new System.Windows.Forms.ComboBox();
            this.ToolfaceSourceLabel = new System.Windows.Forms.Label();
            this.PressureGroupBox = new System.Windows.Forms.GroupBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.CalibratePressureButton = new System.Windows.Forms.Button();
            this.PressureSensorSelectComboBox = new System.Windows.Forms.ComboBox();
            this.PressureSensorSelectLabel = new System.Windows.Forms.Label();
            this.Pressure2ScalingLabel = new System.Windows.Forms.Label();
            this.Pressure1ScalingLabel = new System.Windows.Forms.Label();
            this.Pressure2OffsetLabel = new System.Windows.Forms.Label();
            this.Pressure1OffsetLabel = new System.Windows.Forms.Label();
            this.GammaGroupBox = new System.Windows.Forms.GroupBox();
            this.GammaVersionTextBox = new System.Windows.Forms.TextBox();
            this.label95 = new System.Windows.Forms.Label();
            this.GammaErrorCountTextBox = new System.Windows.Forms.DateTimePicker();
            this.GammaScalingComboBox = new System.Windows.Forms.ComboBox();
            this.IgnoreGammaErrorsCheckBox = new System.Windows.Forms.CheckBox();
            this.GammaErrorCountLabel = new System.Windows.Forms.Label();
            this.GammaAveragingTimeLabel = new System.Windows.Forms.Label();
            this.GammaScalingLabel = new System.Windows.Forms.Label();
            this.tabBasic = new System.Windows.Forms.TabPage();
            this.DownlinkSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.DownlinkOffButton = new System.Windows.Forms.RadioButton();
            this.DAR1Button = new System.Windows.Forms.RadioButton();
            this.DAR2Button = new System.Windows.Forms.RadioButton();
            this.DAROFFButton = new System.Windows.Forms.RadioButton();
            this.CustomDL3 = new System.Windows.Forms.DateTimePicker();
            this.RepeatPacket3CheckBox = new System.Windows.Forms.CheckBox();
            this.CustomDL2 = new System.Windows.Forms.DateTimePicker();
            this.DownlinkDelayTimeLabel = new System.Windows.Forms.Label();
            this.CustomDL1 = new System.Windows.Forms.DateTimePicker();
            this.RepeatPacket3Label = new System.Windows.Forms.Label();
            this.CustomDL0 = new System.Windows.Forms.DateTimePicker();
            this.DownlinkDelayComboBox = new System.Windows.Forms.ComboBox();
            this.label49 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.DipoleInformationGroupControl = new System.Windows.Forms.GroupBox();
            this.RadioModemLabel = new System.Windows.Forms.Label();
            this.RadioModemTextBox = new System.Windows.Forms.TextBox();
            this.MudPulseCPUTextBox = new System.Windows.Forms.TextBox();
            this.MudPulseLabel = new System.Windows.Forms.Label();
            this.RigCodeComboBox = new System.Windows.Forms.ComboBox();
            this.VersionTextBox = new System.Windows.Forms.TextBox();
            this.RigCodeLabel = new System.Windows.Forms.Label();
            this.VersionLabel = new System.Windows.Forms.Label();
            this.LogSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.label57 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.LogDelayDateTime = new System.Windows.Forms.DateTimePicker();
            this.eraseLogButton = new System.Windows.Forms.Button();
            this.LogDelayLabel = new System.Windows.Forms.Label();
            this.VersionTextStringLabel = new System.Windows.Forms.Label();
            this.RotationGroupBox = new System.Windows.Forms.GroupBox();
            this.StopRotationTimeDateTime = new System.Windows.Forms.DateTimePicker();
            this.StartRotationTimeDateTime = new System.Windows.Forms.DateTimePicker();
            this.SurveyPacketInsertCountOffCheckBox = new System.Windows.Forms.CheckBox();
            this.label55 = new System.Windows.Forms.Label();
            this.RotationSenseModeComboBox = new System.Windows.Forms.ComboBox();
            this.SurveyPacketRepeatCountComboBox = new System.Windows.Forms.ComboBox();
            this.SurveyPacketRepeatCountLabel = new System.Windows.Forms.Label();
            this.StopRotationTimeLabel = new System.Windows.Forms.Label();
            this.StartRotationLabel = new System.Windows.Forms.Label();
            this.RotationSenseModeLabel = new System.Windows.Forms.Label();
            this.PowerIncreaseRotationLabel = new System.Windows.Forms.Label();
            this.MinimumRotationRateLabel = new System.Windows.Forms.Label();
            this.RotationSensingCheckBox = new System.Windows.Forms.CheckBox();
            this.PowerGroupBox = new System.Windows.Forms.GroupBox();
            this.HighPowerDelayDateTime = new System.Windows.Forms.DateTimePicker();
            this.StartupDelayDateTime = new System.Windows.Forms.DateTimePicker();
            this.HighPowerDelayOffCheckBox = new System.Windows.Forms.CheckBox();
            this.StartupDelayOffCheckBox = new System.Windows.Forms.CheckBox();
            this.StartupDelayLabel = new System.Windows.Forms.Label();
            this.HighPowerDelayLabel = new System.Windows.Forms.Label();
            this.HighPowerSettingLabel = new System.Windows.Forms.Label();
            this.StandardPowerSettingLabel = new System.Windows.Forms.Label();
            this.DataTransmissionGroupBox = new System.Windows.Forms.GroupBox();
            this.sequenceDescription = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.EncodingStateComboBox = new System.Windows.Forms.ComboBox();
            this.EncodingLabel = new System.Windows.Forms.Label();
            this.quietPeriodBeforeSurveysLabel = new System.Windows.Forms.Label();
            this.SequenceLabel = new System.Windows.Forms.Label();
            this.DataSequenceComboBox = new System.Windows.Forms.ComboBox();
            this.FreqLabel = new System.Windows.Forms.Label();
            this.FreqComboBox = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPulser = new System.Windows.Forms.TabPage();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.PulserGroupBox = new System.Windows.Forms.GroupBox();
            this.LogDelayNotPulsingDateTime = new System.Windows.Forms.DateTimePicker();
            this.LogDelayNotPulsingLabel = new System.Windows.Forms.Label();
            this.PulserBaudRateComboBox = new System.Windows.Forms.ComboBox();
            this.label58 = new System.Windows.Forms.Label();
            this.motorGap = new System.Windows.Forms.TextBox();
            this.label80 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.motorVibrationThreshold = new System.Windows.Forms.TextBox();
            this.label64 = new System.Windows.Forms.Label();
            this.motorControlGroupBox = new System.Windows.Forms.GroupBox();
            this.mwidTextBox = new System.Windows.Forms.TextBox();
            this.label68 = new System.Windows.Forms.Label();
            this.mgearComboBox = new System.Windows.Forms.ComboBox();
            this.label73 = new System.Windows.Forms.Label();
            this.motorHomeAfterPackets = new System.Windows.Forms.TextBox();
            this.label81 = new System.Windows.Forms.Label();
            this.motorCurrent = new System.Windows.Forms.TextBox();
            this.label78 = new System.Windows.Forms.Label();
            this.motorModeComboBox = new System.Windows.Forms.ComboBox();
            this.motorStallDuration = new System.Windows.Forms.TextBox();
            this.motorGain = new System.Windows.Forms.TextBox();
            this.motorHomingDutyCycle = new System.Windows.Forms.TextBox();
            this.label63 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.nextHomingButton = new System.Windows.Forms.Button();
            this.currentStepLabel = new System.Windows.Forms.TextBox();
            this.label67 = new System.Windows.Forms.Label();
            this.startHomingButton = new System.Windows.Forms.Button();
            this.label66 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.MotorSlowLeftButton = new System.Windows.Forms.Button();
            this.MotorSlowRightButton = new System.Windows.Forms.Button();
            this.motorPosition = new System.Windows.Forms.TextBox();
            this.motorRightButton = new System.Windows.Forms.Button();
            this.motorLeftButton = new System.Windows.Forms.Button();
            this.tabCustomPackets2 = new System.Windows.Forms.TabPage();
            this.CustomPacketLabel = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.unitLabel2 = new System.Windows.Forms.Label();
            this.TimeCount2 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.BitCount2 = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.FieldCount2 = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.RestoreToDefaultButton = new System.Windows.Forms.Button();
            this.RemoveFieldButton = new System.Windows.Forms.Button();
            this.AddFieldButton = new System.Windows.Forms.Button();
            this.RotateButton = new System.Windows.Forms.RadioButton();
            this.SlideButton = new System.Windows.Forms.RadioButton();
            this.SurveyButton = new System.Windows.Forms.RadioButton();
            this.SequenceSelectorComboBox = new System.Windows.Forms.ComboBox();
            this.label88 = new System.Windows.Forms.Label();
            this.ShiftFieldUpButton = new System.Windows.Forms.Button();
            this.ShiftFieldDownButton = new System.Windows.Forms.Button();
            this.RotatePacketBox = new System.Windows.Forms.ListBox();
            this.SlidePacketBox = new System.Windows.Forms.ListBox();
            this.SurveyPacketBox = new System.Windows.Forms.ListBox();
            this.AvailableFieldsBox = new System.Windows.Forms.ListBox();
            this.label84 = new System.Windows.Forms.Label();
            this.tabShortHopConfig = new System.Windows.Forms.TabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.SHTransmitSequenceLabel = new System.Windows.Forms.Label();
            this.SHTransmitSeqComboBox = new System.Windows.Forms.ComboBox();
            this.SHFrequencyBaudLabel = new System.Windows.Forms.Label();
            this.SHFreqBaudComboBox = new System.Windows.Forms.ComboBox();
            this.SHHeadingDataComboBox = new System.Windows.Forms.ComboBox();
            this.SHNetBaudComboBox = new System.Windows.Forms.ComboBox();
            this.SHHeadingDataLabel = new System.Windows.Forms.Label();
            this.SHGammaScalingTextBox = new System.Windows.Forms.TextBox();
            this.label71 = new System.Windows.Forms.Label();
            this.SHGammaScalingLabel = new System.Windows.Forms.Label();
            this.SHRotationThresholdTextBox = new System.Windows.Forms.TextBox();
            this.SHRotationThresholdLabel = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.SHTimePicker = new System.Windows.Forms.DateTimePicker();
            this.SHDatePicker = new System.Windows.Forms.DateTimePicker();
            this.label47 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.SHDoNotSetScalesRadioButton = new System.Windows.Forms.RadioButton();
            this.SHSetPressureScalesIndividuallyRadioButton = new System.Windows.Forms.RadioButton();
            this.SHSetBothPressureScalesRadioButton = new System.Windows.Forms.RadioButton();
            this.SHSetPressureOffsetsCheckbox = new System.Windows.Forms.CheckBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.SHBatteryThresholdTextBox = new System.Windows.Forms.TextBox();
            this.label69 = new System.Windows.Forms.Label();
            this.SHBattery2VoltsTextBox = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.SHBatteryInUseComboBox = new System.Windows.Forms.ComboBox();
            this.SHBattery1VoltsTextBox = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.SHTerminalTimePicker = new System.Windows.Forms.DateTimePicker();
            this.SHPauseTransmissionButton = new System.Windows.Forms.Button();
            this.SHStartTransmissionButton = new System.Windows.Forms.Button();
            this.SHPauseTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label45 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.SHPauseRemainingTextBox = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.SHLogEraseButton = new System.Windows.Forms.Button();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.SHSerialNumberTextBox = new System.Windows.Forms.TextBox();
            this.SHSerialNumberLabel = new System.Windows.Forms.Label();
            this.SHVersionTextBox = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.tabShortHopTimers = new System.Windows.Forms.TabPage();
            this.groupbox13 = new System.Windows.Forms.GroupBox();
            this.SHStartupDelayOffCheckBox = new System.Windows.Forms.CheckBox();
            this.SHStartupDelayPauseButton = new System.Windows.Forms.Button();
            this.SHStartupDelayStartButton = new System.Windows.Forms.Button();
            this.SHStartupTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label96 = new System.Windows.Forms.Label();
            this.SHQuietTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label94 = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabPage();
            this.lowPowerButton = new System.Windows.Forms.Button();
            this.WakeOnRotationGroupBox = new System.Windows.Forms.GroupBox();
            this.turnOffWSRButton = new System.Windows.Forms.Button();
            this.turnOnWSRButton = new System.Windows.Forms.Button();
            this.StopTransmissionButton = new System.Windows.Forms.Button();
            this.startTransmissionButton = new System.Windows.Forms.Button();
            this.transmissionGroupBox = new System.Windows.Forms.GroupBox();
            this.TransmitTimeoutPicker = new System.Windows.Forms.DateTimePicker();
            this.TransmitTimeoutOffCheckBox = new System.Windows.Forms.CheckBox();
            this.TransmitTimeoutLabel = new System.Windows.Forms.Label();
            this.startTimersButton = new System.Windows.Forms.Button();
            this.stopTimersButton = new System.Windows.Forms.Button();
            this.tabWITS = new System.Windows.Forms.TabPage();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Item = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DefaultCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UsedWITSCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CustomPacketsToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.yearlyRecurrenceControl1 = new DevExpress.XtraScheduler.UI.YearlyRecurrenceControl();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label91 = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.label98 = new System.Windows.Forms.Label();
            this.pauseTerminalCheckBox = new System.Windows.Forms.CheckBox();
            this.LoadConfigButton = new System.Windows.Forms.ToolStripButton();
            this.SaveConfigButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.LoadDipoleConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.SaveDipoleConfigButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.LoadDefaultConfigButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.SyncTimeButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripTerminalFontSizeComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.ActivateToolTipsButton = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.groupBoxOverlayType.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabTerminal.SuspendLayout();
            this.tabCustomPackets.SuspendLayout();
            this.packetGroupBox.SuspendLayout();
            this.sequenceGroupBox.SuspendLayout();
            this.tabAdvanced.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.ActionsGroupBox.SuspendLayout();
            this.Battery1GroupBox.SuspendLayout();
            this.BatteryGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BatterySwitchingTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BatteryTypeRadioGroup.Properties)).BeginInit();
            this.tabSensors.SuspendLayout();
            this.txCPUGroupBox.SuspendLayout();
            this.NearBitGroupBox.SuspendLayout();
            this.OtherSensorGroupBox.SuspendLayout();
            this.OrientationSensorGroupBox.SuspendLayout();
            this.PressureGroupBox.SuspendLayout();
            this.GammaGroupBox.SuspendLayout();
            this.tabBasic.SuspendLayout();
            this.DownlinkSettingsGroupBox.SuspendLayout();
            this.DipoleInformationGroupControl.SuspendLayout();
            this.LogSettingsGroupBox.SuspendLayout();
            this.RotationGroupBox.SuspendLayout();
            this.PowerGroupBox.SuspendLayout();
            this.DataTransmissionGroupBox.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPulser.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.PulserGroupBox.SuspendLayout();
            this.motorControlGroupBox.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabCustomPackets2.SuspendLayout();
            this.tabShortHopConfig.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabShortHopTimers.SuspendLayout();
            this.groupbox13.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.WakeOnRotationGroupBox.SuspendLayout();
            this.transmissionGroupBox.SuspendLayout();
            this.tabWITS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // serialPort1
            // 
            this.serialPort1.PortName = "COM2";
            this.serialPort1.ReadTimeout = 500;
            this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel1,
            this.ProgressBar1,
            this.toolStripStatusLabel1,
            this.toolStripTransmissionLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 624);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(835, 26);
            this.statusStrip1.TabIndex = 7;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // StatusLabel1
            // 
            this.StatusLabel1.Name = "StatusLabel1";
            this.StatusLabel1.Size = new System.Drawing.Size(42, 21);
            this.StatusLabel1.Text = "Ready.";
            // 
            // ProgressBar1
            // 
            this.ProgressBar1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ProgressBar1.Name = "ProgressBar1";
            this.ProgressBar1.Size = new System.Drawing.Size(133, 20);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(638, 21);
            this.toolStripStatusLabel1.Spring = true;
            // 
            // toolStripTransmissionLabel
            // 
            this.toolStripTransmissionLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripTransmissionLabel.Name = "toolStripTransmissionLabel";
            this.toolStripTransmissionLabel.Size = new System.Drawing.Size(73, 21);
            this.toolStripTransmissionLabel.Text = "Not Sending";
            this.toolStripTransmissionLabel.Visible = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.dipoleToolStripMenuItem,
            this.logDownloadToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(835, 24);
            this.menuStrip1.TabIndex = 8;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadConfigToolStripMenuItem,
            this.saveConfigToolStripMenuItem,
            this.toolStripSeparator8,
            this.loadOnlyOverlaysToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // loadConfigToolStripMenuItem
            // 
            this.loadConfigToolStripMenuItem.Name = "loadConfigToolStripMenuItem";
            this.loadConfigToolStripMenuItem.Size = new System.Drawing.Size(268, 22);
            this.loadConfigToolStripMenuItem.Text = "Load All Configuration From File";
            this.loadConfigToolStripMenuItem.Click += new System.EventHandler(this.loadConfigToolStripMenuItem_Click);
            // 
            // saveConfigToolStripMenuItem
            // 
            this.saveConfigToolStripMenuItem.Name = "saveConfigToolStripMenuItem";
            this.saveConfigToolStripMenuItem.Size = new System.Drawing.Size(268, 22);
            this.saveConfigToolStripMenuItem.Text = "Save All Configuration To File";
            this.saveConfigToolStripMenuItem.Click += new System.EventHandler(this.saveConfigToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(265, 6);
            // 
            // loadOnlyOverlaysToolStripMenuItem
            // 
            this.loadOnlyOverlaysToolStripMenuItem.Name = "loadOnlyOverlaysToolStripMenuItem";
            this.loadOnlyOverlaysToolStripMenuItem.Size = new System.Drawing.Size(268, 22);
            this.loadOnlyOverlaysToolStripMenuItem.Text = "Load Only Custom Packets From File";
            this.loadOnlyOverlaysToolStripMenuItem.Click += new System.EventHandler(this.loadOnlyOverlaysToolStripMenuItem_Click);
            // 
            // dipoleToolStripMenuItem
            // 
            this.dipoleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadConfigToolStripMenuItem1,
            this.collectOnlyOverlaysToolStripMenuItem,
            this.toolStripSeparator4,
            this.saveConfigToolStripMenuItem1,
            this.writeOnlyOverlaysToolStripMenuItem,
            this.toolStripSeparator7,
            this.loadDefaultConfigToolStripMenuItem});
            this.dipoleToolStripMenuItem.Name = "dipoleToolStripMenuItem";
            this.dipoleToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.dipoleToolStripMenuItem.Text = "&Device";
            // 
            // loadConfigToolStripMenuItem1
            // 
            this.loadConfigToolStripMenuItem1.Name = "loadConfigToolStripMenuItem1";
            this.loadConfigToolStripMenuItem1.Size = new System.Drawing.Size(227, 22);
            this.loadConfigToolStripMenuItem1.Text = "Collect All Configuration";
            this.loadConfigToolStripMenuItem1.Click += new System.EventHandler(this.loadConfigToolStripMenuItem1_Click);
            // 
            // collectOnlyOverlaysToolStripMenuItem
            // 
            this.collectOnlyOverlaysToolStripMenuItem.Name = "collectOnlyOverlaysToolStripMenuItem";
            this.collectOnlyOverlaysToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.collectOnlyOverlaysToolStripMenuItem.Text = "Collect Only Custom Packets";
            this.collectOnlyOverlaysToolStripMenuItem.Click += new System.EventHandler(this.CollectOverlaysButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(224, 6);
            // 
            // saveConfigToolStripMenuItem1
            // 
            this.saveConfigToolStripMenuItem1.Enabled = false;
            this.saveConfigToolStripMenuItem1.Name = "saveConfigToolStripMenuItem1";
            this.saveConfigToolStripMenuItem1.Size = new System.Drawing.Size(227, 22);
            this.saveConfigToolStripMenuItem1.Text = "Write All Configuration";
            this.saveConfigToolStripMenuItem1.Click += new System.EventHandler(this.saveConfigToolStripMenuItem1_Click);
            // 
            // writeOnlyOverlaysToolStripMenuItem
            // 
            this.writeOnlyOverlaysToolStripMenuItem.Enabled = false;
            this.writeOnlyOverlaysToolStripMenuItem.Name = "writeOnlyOverlaysToolStripMenuItem";
            this.writeOnlyOverlaysToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.writeOnlyOverlaysToolStripMenuItem.Text = "Write Only Custom Packets";
            this.writeOnlyOverlaysToolStripMenuItem.Click += new System.EventHandler(this.WriteAllOverlays_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(224, 6);
            // 
            // loadDefaultConfigToolStripMenuItem
            // 
            this.loadDefaultConfigToolStripMenuItem.Name = "loadDefaultConfigToolStripMenuItem";
            this.loadDefaultConfigToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.loadDefaultConfigToolStripMenuItem.Text = "Reset to Factory Defaults";
            this.loadDefaultConfigToolStripMenuItem.Click += new System.EventHandler(this.loadDefaultConfigToolStripMenuItem_Click);
            // 
            // logDownloadToolStripMenuItem
            // 
            this.logDownloadToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveLSLogToFileToolStripMenuItem1});
            this.logDownloadToolStripMenuItem.Name = "logDownloadToolStripMenuItem";
            this.logDownloadToolStripMenuItem.Size = new System.Drawing.Size(96, 20);
            this.logDownloadToolStripMenuItem.Text = "&Log Download";
            this.logDownloadToolStripMenuItem.Visible = false;
            // 
            // saveLSLogToFileToolStripMenuItem1
            // 
            this.saveLSLogToFileToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.textCaptureToolStripMenuItem2,
            this.cSVFileToolStripMenuItem2});
            this.saveLSLogToFileToolStripMenuItem1.Name = "saveLSLogToFileToolStripMenuItem1";
            this.saveLSLogToFileToolStripMenuItem1.Size = new System.Drawing.Size(171, 22);
            this.saveLSLogToFileToolStripMenuItem1.Text = "Save LS Log to File";
            // 
            // textCaptureToolStripMenuItem2
            // 
            this.textCaptureToolStripMenuItem2.Name = "textCaptureToolStripMenuItem2";
            this.textCaptureToolStripMenuItem2.Size = new System.Drawing.Size(141, 22);
            this.textCaptureToolStripMenuItem2.Text = "Text Capture";
            this.textCaptureToolStripMenuItem2.Click += new System.EventHandler(this.saveLSLogToFileToolStripMenuItem_Click);
            // 
            // cSVFileToolStripMenuItem2
            // 
            this.cSVFileToolStripMenuItem2.Name = "cSVFileToolStripMenuItem2";
            this.cSVFileToolStripMenuItem2.Size = new System.Drawing.Size(141, 22);
            this.cSVFileToolStripMenuItem2.Text = "CSV File";
            this.cSVFileToolStripMenuItem2.Click += new System.EventHandler(this.cSVFileToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectionSettingsToolStripMenuItem,
            this.reconnectToolStripMenuItem,
            this.syncTimeToolStripMenuItem,
            this.terminalToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // connectionSettingsToolStripMenuItem
            // 
            this.connectionSettingsToolStripMenuItem.Name = "connectionSettingsToolStripMenuItem";
            this.connectionSettingsToolStripMenuItem.Size = new System.Drawing.Size(264, 22);
            this.connectionSettingsToolStripMenuItem.Text = "Connection Settings";
            this.connectionSettingsToolStripMenuItem.Click += new System.EventHandler(this.connectionSettingsToolStripMenuItem_Click);
            // 
            // reconnectToolStripMenuItem
            // 
            this.reconnectToolStripMenuItem.Name = "reconnectToolStripMenuItem";
            this.reconnectToolStripMenuItem.Size = new System.Drawing.Size(264, 22);
            this.reconnectToolStripMenuItem.Text = "Reconnect";
            this.reconnectToolStripMenuItem.Click += new System.EventHandler(this.reconnectToolStripMenuItem_Click);
            // 
            // syncTimeToolStripMenuItem
            // 
            this.syncTimeToolStripMenuItem.Name = "syncTimeToolStripMenuItem";
            this.syncTimeToolStripMenuItem.Size = new System.Drawing.Size(264, 22);
            this.syncTimeToolStripMenuItem.Text = "Sync Device Time with System Time";
            this.syncTimeToolStripMenuItem.Click += new System.EventHandler(this.syncTimeToolStripMenuItem_Click);
            // 
            // terminalToolStripMenuItem
            // 
            this.terminalToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.captureToFileToolStripMenuItem,
            this.monitorWindowToolStripMenuItem});
            this.terminalToolStripMenuItem.Name = "terminalToolStripMenuItem";
            this.terminalToolStripMenuItem.Size = new System.Drawing.Size(264, 22);
            this.terminalToolStripMenuItem.Text = "Terminal";
            this.terminalToolStripMenuItem.Visible = false;
            // 
            // captureToFileToolStripMenuItem
            // 
            this.captureToFileToolStripMenuItem.CheckOnClick = true;
            this.captureToFileToolStripMenuItem.Name = "captureToFileToolStripMenuItem";
            this.captureToFileToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.captureToFileToolStripMenuItem.Text = "Capture to File";
            // 
            // monitorWindowToolStripMenuItem
            // 
            this.monitorWindowToolStripMenuItem.CheckOnClick = true;
            this.monitorWindowToolStripMenuItem.Name = "monitorWindowToolStripMenuItem";
            this.monitorWindowToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.monitorWindowToolStripMenuItem.Text = "Monitor Window";
            this.monitorWindowToolStripMenuItem.CheckedChanged += new System.EventHandler(this.monitorWindowToolStripMenuItem_CheckedChanged);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configHelpToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // configHelpToolStripMenuItem
            // 
            this.configHelpToolStripMenuItem.Name = "configHelpToolStripMenuItem";
            this.configHelpToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.configHelpToolStripMenuItem.Text = "Config &Help";
            this.configHelpToolStripMenuItem.Click += new System.EventHandler(this.configHelpToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // WaitTimer
            // 
            this.WaitTimer.Enabled = true;
            this.WaitTimer.Interval = 2000;
            this.WaitTimer.Tick += new System.EventHandler(this.WaitTimer_Tick);
            // 
            // CustomizePacketSelectorComboBox
            // 
            this.CustomizePacketSelectorComboBox.Location = new System.Drawing.Point(0, 0);
            this.CustomizePacketSelectorComboBox.Name = "CustomizePacketSelectorComboBox";
            this.CustomizePacketSelectorComboBox.Size = new System.Drawing.Size(121, 21);
            this.CustomizePacketSelectorComboBox.TabIndex = 0;
            // 
            // DipoleToolTip
            // 
            this.DipoleToolTip.Active = false;
            this.DipoleToolTip.AutoPopDelay = 5000;
            this.DipoleToolTip.InitialDelay = 500;
            this.DipoleToolTip.ReshowDelay = 100;
            // 
            // BatteryShutdownTextBox
            // 
            this.BatteryShutdownTextBox.Location = new System.Drawing.Point(622, 69);
            this.BatteryShutdownTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.BatteryShutdownTextBox.Name = "BatteryShutdownTextBox";
            this.BatteryShutdownTextBox.Size = new System.Drawing.Size(132, 22);
            this.BatteryShutdownTextBox.TabIndex = 3;
            this.DipoleToolTip.SetToolTip(this.BatteryShutdownTextBox, "Must be a number between 13 and 23 (volts)");
            // 
            // GammaAveragingTimeTextBox
            // 
            this.GammaAveragingTimeTextBox.Location = new System.Drawing.Point(556, 16);
            this.GammaAveragingTimeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.GammaAveragingTimeTextBox.Name = "GammaAveragingTimeTextBox";
            this.GammaAveragingTimeTextBox.Size = new System.Drawing.Size(132, 22);
            this.GammaAveragingTimeTextBox.TabIndex = 1;
            this.DipoleToolTip.SetToolTip(this.GammaAveragingTimeTextBox, "Value must be a number between 0 and 255 (seconds)\r\n0 value means gamma averagi" +
        "ng is OFF.");
            // 
            // Pressure1OffsetTextBox
            // 
            this.Pressure1OffsetTextBox.Location = new System.Drawing.Point(203, 62);
            this.Pressure1OffsetTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.Pressure1OffsetTextBox.Name = "Pressure1OffsetTextBox";
            this.Pressure1OffsetTextBox.ReadOnly = true;
            this.Pressure1OffsetTextBox.Size = new System.Drawing.Size(132, 22);
            this.Pressure1OffsetTextBox.TabIndex = 1;
            this.DipoleToolTip.SetToolTip(this.Pressure1OffsetTextBox, "Value must be a number.");
            // 
            // Pressure2OffsetTextBox
            // 
            this.Pressure2OffsetTextBox.Location = new System.Drawing.Point(536, 62);
            this.Pressure2OffsetTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.Pressure2OffsetTextBox.Name = "Pressure2OffsetTextBox";
            this.Pressure2OffsetTextBox.ReadOnly = true;
            this.Pressure2OffsetTextBox.Size = new System.Drawing.Size(132, 22);
            this.Pressure2OffsetTextBox.TabIndex = 2;
            this.DipoleToolTip.SetToolTip(this.Pressure2OffsetTextBox, "Value must be a number.");
            // 
            // Pressure1ScalingTextBox
            // 
            this.Pressure1ScalingTextBox.Location = new System.Drawing.Point(204, 90);
            this.Pressure1ScalingTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.Pressure1ScalingTextBox.Name = "Pressure1ScalingTextBox";
            this.Pressure1ScalingTextBox.ReadOnly = true;
            this.Pressure1ScalingTextBox.Size = new System.Drawing.Size(132, 22);
            this.Pressure1ScalingTextBox.TabIndex = 3;
            this.DipoleToolTip.SetToolTip(this.Pressure1ScalingTextBox, "Value must be a number.");
            // 
            // Pressure2ScalingTextBox
            // 
            this.Pressure2ScalingTextBox.Location = new System.Drawing.Point(537, 93);
            this.Pressure2ScalingTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.Pressure2ScalingTextBox.Name = "Pressure2ScalingTextBox";
            this.Pressure2ScalingTextBox.ReadOnly = true;
            this.Pressure2ScalingTextBox.Size = new System.Drawing.Size(132, 22);
            this.Pressure2ScalingTextBox.TabIndex = 4;
            this.DipoleToolTip.SetToolTip(this.Pressure2ScalingTextBox, "Value must be a number.");
            // 
            // StandardPowerTextBox
            // 
            this.StandardPowerTextBox.Location = new System.Drawing.Point(212, 19);
            this.StandardPowerTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.StandardPowerTextBox.Name = "StandardPowerTextBox";
            this.StandardPowerTextBox.Size = new System.Drawing.Size(132, 22);
            this.StandardPowerTextBox.TabIndex = 3;
            this.DipoleToolTip.SetToolTip(this.StandardPowerTextBox, "Must be a number between 1 and 40.  Standard Power Setting must be less than or e" +
        "qual to High Power Setting.");
            this.StandardPowerTextBox.TextChanged += new System.EventHandler(this.StandardPowerTextBox_TextChanged);
            // 
            // HighPowerTextBox
            // 
            this.HighPowerTextBox.Location = new System.Drawing.Point(212, 51);
            this.HighPowerTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.HighPowerTextBox.Name = "HighPowerTextBox";
            this.HighPowerTextBox.Size = new System.Drawing.Size(132, 22);
            this.HighPowerTextBox.TabIndex = 4;
            this.DipoleToolTip.SetToolTip(this.HighPowerTextBox, "Must be a number between 1 and 40.  Standard Power Setting must be less than or e" +
        "qual to High Power Setting.");
            // 
            // PowerIncreaseRotationTextBox
            // 
            this.PowerIncreaseRotationTextBox.Location = new System.Drawing.Point(664, 47);
            this.PowerIncreaseRotationTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.PowerIncreaseRotationTextBox.Name = "PowerIncreaseRotationTextBox";
            this.PowerIncreaseRotationTextBox.Size = new System.Drawing.Size(132, 22);
            this.PowerIncreaseRotationTextBox.TabIndex = 4;
            this.DipoleToolTip.SetToolTip(this.PowerIncreaseRotationTextBox, "Must be a number between 0 and 150 (%)");
            // 
            // MinimumRotationRateTextBox
            // 
            this.MinimumRotationRateTextBox.Location = new System.Drawing.Point(664, 82);
            this.MinimumRotationRateTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumRotationRateTextBox.Name = "MinimumRotationRateTextBox";
            this.MinimumRotationRateTextBox.Size = new System.Drawing.Size(132, 22);
            this.MinimumRotationRateTextBox.TabIndex = 3;
            this.DipoleToolTip.SetToolTip(this.MinimumRotationRateTextBox, "Must be a number between 0 and 65,000 (RPM)");
            // 
            // VersionTextStringTextBox
            // 
            this.VersionTextStringTextBox.Location = new System.Drawing.Point(359, 22);
            this.VersionTextStringTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.VersionTextStringTextBox.Name = "VersionTextStringTextBox";
            this.VersionTextStringTextBox.Size = new System.Drawing.Size(201, 22);
            this.VersionTextStringTextBox.TabIndex = 0;
            this.DipoleToolTip.SetToolTip(this.VersionTextStringTextBox, "Can only be twenty (20) characters long.");
            // 
            // LogAlwaysCheckBox
            // 
            this.LogAlwaysCheckBox.AutoSize = true;
            this.LogAlwaysCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LogAlwaysCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LogAlwaysCheckBox.Location = new System.Drawing.Point(568, 21);
            this.LogAlwaysCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.LogAlwaysCheckBox.Name = "LogAlwaysCheckBox";
            this.LogAlwaysCheckBox.Size = new System.Drawing.Size(102, 20);
            this.LogAlwaysCheckBox.TabIndex = 1;
            this.LogAlwaysCheckBox.Text = "Log Always: ";
            this.DipoleToolTip.SetToolTip(this.LogAlwaysCheckBox, "When this is checked, the Device will always be logging.");
            this.LogAlwaysCheckBox.UseVisualStyleBackColor = true;
            this.LogAlwaysCheckBox.Visible = false;
            // 
            // groupBoxOverlayType
            // 
            this.groupBoxOverlayType.Controls.Add(this.overlayChoiceComboBox);
            this.groupBoxOverlayType.Controls.Add(this.overlayChoiceLabel);
            this.groupBoxOverlayType.Controls.Add(this.overlayAssignButton);
            this.groupBoxOverlayType.Controls.Add(this.packetRadioButton);
            this.groupBoxOverlayType.Controls.Add(this.sequenceRadioButton);
            this.groupBoxOverlayType.Controls.Add(this.unassignedRadioButton);
            this.groupBoxOverlayType.Location = new System.Drawing.Point(209, 4);
            this.groupBoxOverlayType.Name = "groupBoxOverlayType";
            this.groupBoxOverlayType.Size = new System.Drawing.Size(606, 74);
            this.groupBoxOverlayType.TabIndex = 15;
            this.groupBoxOverlayType.TabStop = false;
            this.groupBoxOverlayType.Text = "Overlay Type";
            this.DipoleToolTip.SetToolTip(this.groupBoxOverlayType, "Select the type of overlay to apply.  Select unassigned to remove overlay modifi" +
        "cations.");
            // 
            // overlayChoiceComboBox
            // 
            this.overlayChoiceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.overlayChoiceComboBox.FormattingEnabled = true;
            this.overlayChoiceComboBox.Items.AddRange(new object[] {
            "Not Selected"});
            this.overlayChoiceComboBox.Location = new System.Drawing.Point(353, 37);
            this.overlayChoiceComboBox.Name = "overlayChoiceComboBox";
            this.overlayChoiceComboBox.Size = new System.Drawing.Size(121, 24);
            this.overlayChoiceComboBox.TabIndex = 4;
            // 
            // overlayChoiceLabel
            // 
            this.overlayChoiceLabel.AutoSize = true;
            this.overlayChoiceLabel.Location = new System.Drawing.Point(337, 18);
            this.overlayChoiceLabel.Name = "overlayChoiceLabel";
            this.overlayChoiceLabel.Size = new System.Drawing.Size(167, 16);
            this.overlayChoiceLabel.TabIndex = 3;
            this.overlayChoiceLabel.Text = "Choose Packet to Overlay:";
            // 
            // overlayAssignButton
            // 
            this.overlayAssignButton.Location = new System.Drawing.Point(537, 18);
            this.overlayAssignButton.Name = "overlayAssignButton";
            this.overlayAssignButton.Size = new System.Drawing.Size(63, 47);
            this.overlayAssignButton.TabIndex = 2;
            this.overlayAssignButton.Text = "Assign";
            this.overlayAssignButton.UseVisualStyleBackColor = true;
            this.overlayAssignButton.Click += new System.EventHandler(this.overlayAssignButton_Click);
            // 
            // packetRadioButton
            // 
            this.packetRadioButton.AutoSize = true;
            this.packetRadioButton.Location = new System.Drawing.Point(14, 47);
            this.packetRadioButton.Name = "packetRadioButton";
            this.packetRadioButton.Size = new System.Drawing.Size(68, 20);
            this.packetRadioButton.TabIndex = 2;
            this.packetRadioButton.TabStop = true;
            this.packetRadioButton.Text = "Packet";
            this.packetRadioButton.UseVisualStyleBackColor = true;
            this.packetRadioButton.CheckedChanged += new System.EventHandler(this.packetRadioButton_CheckedChanged);
            // 
            // sequenceRadioButton
            // 
            this.sequenceRadioButton.AutoSize = true;
            this.sequenceRadioButton.Enabled = false;
            this.sequenceRadioButton.Location = new System.Drawing.Point(136, 21);
            this.sequenceRadioButton.Name = "sequenceRadioButton";
            this.sequenceRadioButton.Size = new System.Drawing.Size(88, 20);
            this.sequenceRadioButton.TabIndex = 1;
            this.sequenceRadioButton.TabStop = true;
            this.sequenceRadioButton.Text = "Sequence";
            this.sequenceRadioButton.UseVisualStyleBackColor = true;
            this.sequenceRadioButton.CheckedChanged += new System.EventHandler(this.sequenceRadioButton_CheckedChanged);
            // 
            // unassignedRadioButton
            // 
            this.unassignedRadioButton.AutoSize = true;
            this.unassignedRadioButton.Location = new System.Drawing.Point(14, 21);
            this.unassignedRadioButton.Name = "unassignedRadioButton";
            this.unassignedRadioButton.Size = new System.Drawing.Size(99, 20);
            this.unassignedRadioButton.TabIndex = 0;
            this.unassignedRadioButton.TabStop = true;
            this.unassignedRadioButton.Text = "Unassigned";
            this.unassignedRadioButton.UseVisualStyleBackColor = true;
            this.unassignedRadioButton.CheckedChanged += new System.EventHandler(this.unassignedRadioButton_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label32);
            this.groupBox3.Controls.Add(this.overlayComboBox);
            this.groupBox3.Location = new System.Drawing.Point(11, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(192, 74);
            this.groupBox3.TabIndex = 13;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Assign Overlay";
            this.DipoleToolTip.SetToolTip(this.groupBox3, "Select the overlay to customize.");
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(14, 18);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(178, 16);
            this.label32.TabIndex = 1;
            this.label32.Text = "Select Overlay to Customize:";
            // 
            // overlayComboBox
            // 
            this.overlayComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.overlayComboBox.FormattingEnabled = true;
            this.overlayComboBox.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "I",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P"});
            this.overlayComboBox.Location = new System.Drawing.Point(25, 37);
            this.overlayComboBox.Name = "overlayComboBox";
            this.overlayComboBox.Size = new System.Drawing.Size(72, 24);
            this.overlayComboBox.TabIndex = 0;
            this.overlayComboBox.SelectedIndexChanged += new System.EventHandler(this.overlayComboBox_SelectedIndexChanged);
            // 
            // Battery1vTextBox
            // 
            this.Battery1vTextBox.Location = new System.Drawing.Point(394, 24);
            this.Battery1vTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.Battery1vTextBox.Name = "Battery1vTextBox";
            this.Battery1vTextBox.ReadOnly = true;
            this.Battery1vTextBox.Size = new System.Drawing.Size(144, 22);
            this.Battery1vTextBox.TabIndex = 11;
            this.DipoleToolTip.SetToolTip(this.Battery1vTextBox, "Must be a number between 22 and 27 (volts)");
            // 
            // Battery2vTextBox
            // 
            this.Battery2vTextBox.Location = new System.Drawing.Point(622, 24);
            this.Battery2vTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.Battery2vTextBox.Name = "Battery2vTextBox";
            this.Battery2vTextBox.ReadOnly = true;
            this.Battery2vTextBox.Size = new System.Drawing.Size(132, 22);
            this.Battery2vTextBox.TabIndex = 12;
            this.DipoleToolTip.SetToolTip(this.Battery2vTextBox, "Must be a number between 22 and 27 (volts)");
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBox1.Location = new System.Drawing.Point(568, 21);
            this.checkBox1.Margin = new System.Windows.Forms.Padding(4);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(86, 17);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "Log Always: ";
            this.DipoleToolTip.SetToolTip(this.checkBox1, "When this is checked, the Device will always be logging.");
            this.checkBox1.UseVisualStyleBackColor = true;
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
        }
    }
}
