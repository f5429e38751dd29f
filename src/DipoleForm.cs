/*
 * Declares the fields of the Windows Forms form class DipoleForm. It holds one serial port, menu,
 * tool and status strips, a tab control with its pages, and many group boxes, labels, text boxes,
 * combo boxes, list boxes, check boxes, radio buttons and date-time pickers, plus a few DevExpress
 * editors. It also keeps plain state in private strings, ints, bools and doubles, and has three
 * public fields that other classes can reach. Nothing here assigns these fields, so each starts at
 * its type's default: null for references and strings, false for bools and 0 for numbers. The only
 * constant is a 26-letter string.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace MelriTec
{
    public partial class DipoleForm : Form
    {
        /// <summary>
        /// Holds the capital letters A to Z in order, so an index maps to a letter: alphabet[0] is
        /// 'A', alphabet[2] is 'C' and alphabet[25] is 'Z'. Any index below 0 or above 25 throws
        /// IndexOutOfRangeException. Because it is const, its value is compiled into each place
        /// that uses it.
        /// </summary>
        private const string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// Typed as the IContainer interface and null until assigned, so any Dispose call made
        /// through it needs a null check first.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Comes from System.IO.Ports. SerialPort raises DataReceived and ErrorReceived on a worker
        /// thread, not the UI thread. Any handler that touches this form's controls must switch
        /// back to the UI thread with Invoke or BeginInvoke.
        /// </summary>
        private SerialPort serialPort1;
        private StatusStrip statusStrip1;
        /// <summary>
        /// Is a status-strip item, not a standalone Label, so it appears only inside a StatusStrip
        /// such as statusStrip1 once it is added to that strip's Items.
        /// </summary>
        private ToolStripStatusLabel StatusLabel1;
        /// <summary>
        /// ToolStripProgressBar keeps Value within Minimum and Maximum, which default to 0 and 100.
        /// Setting Value to 101 under those defaults throws ArgumentOutOfRangeException, so
        /// percentages must be clamped first.
        /// </summary>
        private ToolStripProgressBar ProgressBar1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem loadConfigToolStripMenuItem;
        private ToolStripMenuItem saveConfigToolStripMenuItem;
        private ToolStripMenuItem dipoleToolStripMenuItem;
        private ToolStripMenuItem loadConfigToolStripMenuItem1;
        private ToolStripMenuItem saveConfigToolStripMenuItem1;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem connectionSettingsToolStripMenuItem;
        private ToolStripMenuItem reconnectToolStripMenuItem;
        /// <summary>
        /// Timer here resolves to System.Windows.Forms.Timer, because only that namespace among the
        /// imports has a Timer type. Its Tick runs on the UI thread, so a handler may touch
        /// controls but should not block. Importing System.Timers or System.Threading as well would
        /// make the name ambiguous.
        /// </summary>
        private Timer WaitTimer;
        private ToolStripMenuItem syncTimeToolStripMenuItem;
        private ComboBox CustomizePacketSelectorComboBox;
        private ToolStripMenuItem terminalToolStripMenuItem;
        private ToolStripMenuItem captureToFileToolStripMenuItem;
        private ToolStripMenuItem monitorWindowToolStripMenuItem;
        /// <summary>
        /// This is one of two ToolTip components on the form; the other is CustomPacketsToolTip.
        /// Each keeps its own text per control, so text set through one does not show through the
        /// other.
        /// </summary>
        private ToolTip DipoleToolTip;
        private ToolStripMenuItem logDownloadToolStripMenuItem;
        private ToolStripMenuItem saveLSLogToFileToolStripMenuItem1;
        private ToolStripMenuItem textCaptureToolStripMenuItem2;
        private ToolStripMenuItem cSVFileToolStripMenuItem2;
        /// <summary>
        /// The PrintDialog only selects printer settings. It prints nothing by itself.
        /// </summary>
        private PrintDialog printDialog1;
        /// <summary>
        /// A TabPage shows nothing until it is added to a TabControl's TabPages collection. The
        /// order it is added in decides where its tab appears.
        /// </summary>
        private TabPage tabTerminal;
        private TabPage tabCustomPackets;
        private GroupBox sequenceGroupBox;
        private ComboBox CustomSequenceSelectorComboBox;
        private Label label23;
        private Button ShiftUpButton;
        private Button ShiftDownButton;
        private Label AvailablePacketFieldsLabel;
        private Label CustomPacketFieldsLabel;
        private Button ResetDefaultPacketFieldsButton;
        private Button RemoveFieldFromPacketButton;
        private Button AddToCustomPacketButton;
        /// <summary>
        /// A ListBox reports SelectedIndex as -1 when no item is selected. Code that reads
        /// SelectedItem or moves items must handle that case before it indexes the list.
        /// </summary>
        private ListBox CustomPacketListBox;
        private ListBox AvailablePacketFieldsListBox;
        private ComboBox CustomPacketSelectorComboBox;
        private Label CustomPacketSelectorLabel;
        private TabPage tabAdvanced;
        private GroupBox ActionsGroupBox;
        private Button BatteryPrintStatsButton;
        private GroupBox groupBox1;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private TextBox Bat2EndAmpHrsTextBox;
        private TextBox Bat2EndJoulesTextBox;
        private TextBox Bat2UsedAmpHrsTextBox;
        private Label label18;
        private TextBox Bat2StartingAmpHrsTextBox;
        private Label label19;
        private TextBox Bat2JoulesUsedTextBox;
        private TextBox Bat2StartingJoulesTextBox;
        private Label label20;
        private TextBox Bat2SerialNumberTextBox;
        private Label label21;
        private GroupBox Battery1GroupBox;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label2;
        private Label label1;
        private Label JoulesLabel;
        private TextBox Bat1EndAmpHrsTextBox;
        private TextBox Bat1UsedAmpHrsTextBox;
        private TextBox Bat1StartingAmpHrsTextBox;
        private TextBox Bat1EndJoulesTextBox;
        private Label Bat1EndJoulesLabel;
        private TextBox Bat1JoulesUsedTextBox;
        private Label Bat1JoulesUsedLabel;
        private TextBox Bat1StartingJoulesTextBox;
        private Label Bat1StartingLabel;
        private TextBox Bat1SerialNumberTextBox;
        private Label SerialNo1Label;
        private GroupBox BatteryGroupBox;
        private Label BatterySwitchingLabel;
        private TextBox BatteryShutdownTextBox;
        private Label BatteryShutdownLabel;
        private TabPage tabSensors;
        private GroupBox OtherSensorGroupBox;
        /// <summary>
        /// ComboBox.SelectedIndex is -1 with no selection. Setting it to a value at or above
        /// Items.Count throws ArgumentOutOfRangeException, so a saved index must be range-checked
        /// before it is restored.
        /// </summary>
        private ComboBox NetBusBaudRateComboBox;
        private Label NetBusLabel;
        private Label TemperatureSourceLabel;
        private ComboBox TemperatureSourceComboBox;
        private GroupBox OrientationSensorGroupBox;
        private CheckBox IgnoreDIErrorsCheckBox;
        private ComboBox CrossoverAngleComboBox;
        private Label CrossoverAngleLabel;
        private Label DIErrorCountLabel;
        private ComboBox ToolfaceSourceComboBox;
        private Label ToolfaceSourceLabel;
        private GroupBox PressureGroupBox;
        private Button CalibratePressureButton;
        private ComboBox PressureSensorSelectComboBox;
        private Label PressureSensorSelectLabel;
        private TextBox Pressure2ScalingTextBox;
        private TextBox Pressure1ScalingTextBox;
        private Label Pressure2ScalingLabel;
        private Label Pressure1ScalingLabel;
        private TextBox Pressure2OffsetTextBox;
        private TextBox Pressure1OffsetTextBox;
        private Label Pressure2OffsetLabel;
        private Label Pressure1OffsetLabel;
        private GroupBox GammaGroupBox;
        private ComboBox GammaScalingComboBox;
        private CheckBox IgnoreGammaErrorsCheckBox;
        private Label GammaErrorCountLabel;
        private TextBox GammaAveragingTimeTextBox;
        private Label GammaAveragingTimeLabel;
        private Label GammaScalingLabel;
        private TabPage tabBasic;
        private GroupBox LogSettingsGroupBox;
        private CheckBox LogAlwaysCheckBox;
        private TextBox VersionTextStringTextBox;
        private Label LogDelayLabel;
        private Label VersionTextStringLabel;
        private GroupBox RotationGroupBox;
        private ComboBox RotationSenseModeComboBox;
        private ComboBox SurveyPacketRepeatCountComboBox;
        private Label SurveyPacketRepeatCountLabel;
        private TextBox MinimumRotationRateTextBox;
        private Label StopRotationTimeLabel;
        private Label StartRotationLabel;
        private TextBox PowerIncreaseRotationTextBox;
        private Label RotationSenseModeLabel;
        private Label PowerIncreaseRotationLabel;
        private Label MinimumRotationRateLabel;
        private CheckBox RotationSensingCheckBox;
        private GroupBox PowerGroupBox;
        private CheckBox HighPowerDelayOffCheckBox;
        private CheckBox StartupDelayOffCheckBox;
        private Label HighPowerDelayLabel;
        private TextBox HighPowerTextBox;
        private Label StartupDelayLabel;
        private TextBox StandardPowerTextBox;
        private Label HighPowerSettingLabel;
        private Label StandardPowerSettingLabel;
        private GroupBox DataTransmissionGroupBox;
        private Label DownlinkDelayTimeLabel;
        private Label SequenceLabel;
        private ComboBox DataSequenceComboBox;
        private Label FreqLabel;
        private ComboBox FreqComboBox;
        private TextBox VersionTextBox;
        private Label VersionLabel;
        private Label RigCodeLabel;
        private ComboBox RigCodeComboBox;
        /// <summary>
        /// The single TabControl field. Only one of its pages is visible at a time, given by
        /// SelectedIndex or SelectedTab.
        /// </summary>
        private TabControl tabControl1;
        private GroupBox groupBox3;
        private GroupBox packetGroupBox;
        private ComboBox overlayComboBox;
        private GroupBox groupBoxOverlayType;
        /// <summary>
        /// RadioButtons that share a parent container exclude each other automatically. Checking
        /// one clears the others in the same container only, not across containers.
        /// </summary>
        private RadioButton sequenceRadioButton;
        private RadioButton unassignedRadioButton;
        private RadioButton packetRadioButton;
        private Label label32;
        private Button overlayAssignButton;
        private ComboBox surveyComboBox;
        private ComboBox rotateComboBox;
        private ComboBox slideComboBox;
        private Label quietTimeLabel;
        private ComboBox altSurveyComboBox;
        private Label rotateLabel;
        private Label slideLabel;
        private Label surveyLabel;
        private Label altSurveyLabel;
        private ComboBox overlayChoiceComboBox;
        private Label overlayChoiceLabel;
        /// <summary>
        /// A Label, not an input, so a count shown here is display text and has to be parsed back
        /// if code needs it as a number.
        /// </summary>
        private Label FieldCountNumber;
        private Label FieldCountLabel;
        private Label BitCountNumber;
        private Label BitCountLabel;
        private TabPage tabControl;
        private Button eraseLogButton;
        private TextBox Battery1vTextBox;
        private Label battery2vlabel;
        private Label battery1VLabel;
        private Label label22;
        private ComboBox BatterySelectedComboBox;
        private TextBox Battery2vTextBox;
        private GroupBox transmissionGroupBox;
        private Button startTransmissionButton;
        private ToolStripStatusLabel toolStripTransmissionLabel;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private Button startTimersButton;
        private Button stopTimersButton;
        private ToolTip CustomPacketsToolTip;
        private TabPage tabShortHopConfig;
        private GroupBox groupBox2;
        private TextBox SHVersionTextBox;
        private Label label26;
        private TextBox textBox1;
        private Label label24;
        private Label label25;
        private ComboBox comboBox1;
        private GroupBox groupBox4;
        private Button SHLogEraseButton;
        private TextBox SHLogDelayTextBox;
        private TextBox SHSizeLogRecordTextBox;
        private Label label29;
        private Label label30;
        private Button button1;
        private CheckBox checkBox1;
        private TextBox textBox2;
        private TextBox textBox3;
        private Label label27;
        private Label label28;
        private Label label34;
        private Label label33;
        private Label label31;
        private TextBox SHLogRecordsUsedTextBox;
        private TextBox SHLogRecordsUnusedTextBox;
        private TextBox SHLogRecordsTotalTextBox;
        private TextBox SHTotalMemoryTextBox;
        private Label label35;
        private GroupBox groupBox5;
        private TextBox SHPauseRemainingTextBox;
        private GroupBox groupBox6;
        private TextBox SHBattery1VoltsTextBox;
        private Label label37;
        private TextBox SHBattery2VoltsTextBox;
        private Label label39;
        private Label label38;
        private ComboBox SHBatteryInUseComboBox;
        private GroupBox groupBox7;
        private TextBox SHP2ScalingTextBox;
        private TextBox SHP1ScalingTextBox;
        private Label label41;
        private Label label42;
        private TextBox SHP2OffsetTextBox;
        private TextBox SHP1OffsetTextBox;
        private Label label43;
        private Label label44;
        private Label label45;
        private Label label36;
        /// <summary>
        /// A DateTimePicker's Value must lie between its MinDate and MaxDate. Assigning a DateTime
        /// outside that range throws ArgumentOutOfRangeException, which also applies to the other
        /// pickers declared here.
        /// </summary>
        private DateTimePicker SHPauseTimePicker;
        private TextBox SHPressure2TextBox;
        private Label label40;
        private TextBox SHPressure1TextBox;
        private Label label46;
        private GroupBox groupBox8;
        private Label label47;
        private DateTimePicker SHDatePicker;
        private Button SHPauseTransmissionButton;
        private Button SHStartTransmissionButton;
        private DateTimePicker SHTimePicker;
        private CheckBox SHSetPressureOffsetsCheckbox;
        /// <summary>
        /// This and the next two radio buttons give three exclusive choices when they share one
        /// parent, so at most one of them is checked there.
        /// </summary>
        private RadioButton SHSetPressureScalesIndividuallyRadioButton;
        private RadioButton SHSetBothPressureScalesRadioButton;
        private RadioButton SHDoNotSetScalesRadioButton;
        private ComboBox DownlinkDelayComboBox;
        private Label label49;
        private Label label50;
        private Label label53;
        private Label label52;
        private Label label51;
        private ComboBox EncodingStateComboBox;
        private Label EncodingLabel;
        private TextBox SurveyPacketInsertCountTextBox;
        private CheckBox SurveyPacketInsertCountOffCheckBox;
        private Label label55;
        private Button StopTransmissionButton;
        /// <summary>
        /// This and the next three fields are four DateTimePickers named with the suffixes 0 to 3.
        /// There are also four string fields with the same suffixes: DownlinkDelay0 to
        /// DownlinkDelay3.
        /// </summary>
        private DateTimePicker CustomDL0;
        private DateTimePicker CustomDL3;
        private DateTimePicker CustomDL2;
        private DateTimePicker CustomDL1;
        private DateTimePicker StopRotationTimeDateTime;
        private DateTimePicker StartRotationTimeDateTime;
        private DateTimePicker HighPowerDelayDateTime;
        private DateTimePicker StartupDelayDateTime;
        private DateTimePicker LogDelayDateTime;
        /// <summary>
        /// This and the next two controls use fully qualified DevExpress type names because no
        /// DevExpress namespace is imported. The form therefore needs the DevExpress XtraScheduler
        /// and XtraEditors assemblies at build and run time.
        /// </summary>
        private DevExpress.XtraScheduler.UI.YearlyRecurrenceControl yearlyRecurrenceControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private GroupBox DipoleInformationGroupControl;
        private Button turnOnWSRButton;
        private Button turnOffWSRButton;
        private GroupBox WakeOnRotationGroupBox;
        private Label label57;
        private Label label56;
        private TextBox LogRecordsAvailableBox;
        private TextBox LogRecordsUsedBox;
        /// <summary>
        /// Declared as a DateTimePicker, so its content is a DateTime read through Value. The
        /// TextBox DIErrorCountBox is a separate control.
        /// </summary>
        private DateTimePicker DIErrorCountTextBox;
        /// <summary>
        /// Also a DateTimePicker; the TextBox field GammaErrorCountBox is separate from it.
        /// </summary>
        private DateTimePicker GammaErrorCountTextBox;
        /// <summary>
        /// Declared as a DevExpress ComboBoxEdit, not a TextBox, so its content is read through the
        /// editor's value or text properties rather than TextBox.Text.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit BatterySwitchingTextBox;
        /// <summary>
        /// A DevExpress RadioGroup holds all its options in one control, unlike the separate
        /// WinForms RadioButtons elsewhere in this class.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup BatteryTypeRadioGroup;
        private CheckBox RepeatPacket3CheckBox;
        private Label RepeatPacket3Label;
        private Label TransmitTimeoutLabel;
        private GroupBox DownlinkSettingsGroupBox;
        private CheckBox TransmitTimeoutOffCheckBox;
        /// <summary>
        /// Is a TextBox, so its Text holds a string that must be parsed before it is used as a
        /// count.
        /// </summary>
        private TextBox GammaErrorCountBox;
        private TextBox DIErrorCountBox;
        private ComboBox packetTypeComboBox;
        private Label packetTypeLabel;
        private TabPage tabPulser;
        private GroupBox PulserGroupBox;
        private TextBox SurveySampleDelayTime;
        private TextBox SurveySendDelayTime;
        private Label label58;
        private Label label59;
        private Label label61;
        private GroupBox motorControlGroupBox;
        private TextBox motorHomingDutyCycle;
        private Label label63;
        private Label label64;
        private Label label62;
        private Label label60;
        private Label label54;
        private ComboBox motorModeComboBox;
        private TextBox motorStallDuration;
        private TextBox motorVibrationThreshold;
        private TextBox motorPosition;
        private TextBox motorGain;
        private DateTimePicker TransmitTimeoutPicker;
        private Button motorRightButton;
        private Button motorLeftButton;
        private GroupBox groupBox9;
        private TextBox flowStatusTextBox;
        private TextBox SHBatteryThresholdTextBox;
        private Label label69;
        private GroupBox groupBox10;
        private Label SHHeadingDataLabel;
        private TextBox SHGammaScalingTextBox;
        private Label label71;
        private Label SHGammaScalingLabel;
        private TextBox SHRotationThresholdTextBox;
        private Label SHRotationThresholdLabel;
        private TextBox SHSerialNumberTextBox;
        private Label SHSerialNumberLabel;
        private ComboBox SHNetBaudComboBox;
        private ComboBox SHHeadingDataComboBox;
        private Button MotorSlowRightButton;
        private Button MotorSlowLeftButton;
        private Label label79;
        private ComboBox PulserBaudRateComboBox;
        private TextBox MudPulseCPUTextBox;
        private Label MudPulseLabel;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem configHelpToolStripMenuItem;
        private Label label65;
        private Panel panel1;
        private Label label66;
        private Button startHomingButton;
        private Label label67;
        private Button nextHomingButton;
        private TextBox currentStepLabel;
        private TextBox motorGap;
        private Label label80;
        private TextBox motorCurrent;
        private Label label78;
        private TextBox motorHomeAfterPackets;
        private Label label81;
        private TextBox QSSSettingTextBox;
        private Label quietPeriodBeforeSurveysLabel;
        private Label sequenceDescription;
        private Label label83;
        private ToolStripMenuItem collectOnlyOverlaysToolStripMenuItem;
        private ToolStripMenuItem writeOnlyOverlaysToolStripMenuItem;
        private TabPage tabCustomPackets2;
        private ComboBox SequenceSelectorComboBox;
        private Label label88;
        private ListBox RotatePacketBox;
        private ListBox SlidePacketBox;
        private ListBox SurveyPacketBox;
        private ListBox AvailableFieldsBox;
        private Label label84;
        /// <summary>
        /// These three radio buttons exclude each other when they share a parent, so at most one of
        /// them is checked at a time there.
        /// </summary>
        private RadioButton RotateButton;
        private RadioButton SlideButton;
        private RadioButton SurveyButton;
        private Label BitCount2;
        private Label label86;
        private Label FieldCount2;
        private Label label89;
        private Button ShiftFieldUpButton;
        private Button ShiftFieldDownButton;
        private Button RestoreToDefaultButton;
        private Button RemoveFieldButton;
        private Button AddFieldButton;
        private Label TimeCount2;
        private Label label87;
        private Label unitLabel2;
        private Label label85;
        private GroupBox groupBox12;
        private Button lowPowerButton;
        private Label CustomPacketLabel;
        private Label label90;
        private TabPage tabShortHopTimers;
        private Button button2;
        private Button button3;
        private DateTimePicker dateTimePicker1;
        private Label label91;
        private Label label92;
        private TextBox textBox4;
        private Label SHFrequencyBaudLabel;
        private ComboBox SHFreqBaudComboBox;
        private GroupBox groupbox13;
        private DateTimePicker SHQuietTimePicker;
        private Label label94;
        private DateTimePicker SHStartupTimePicker;
        private Label label96;
        private Button SHStartupDelayPauseButton;
        private Button SHStartupDelayStartButton;
        private Label SHTransmitSequenceLabel;
        private ComboBox SHTransmitSeqComboBox;
        private CheckBox SHStartupDelayOffCheckBox;
        private DateTimePicker SHTerminalTimePicker;
        private GroupBox NearBitGroupBox;
        private ComboBox NBEComboBox;
        private Label label48;
        private Label label70;
        private Label label72;
        private TextBox NBLTextBox;
        private CheckBox NBCancelRotate;
        private CheckBox NBCancelSlide;
        private CheckBox NBCancelSurvey;
        /// <summary>
        /// These three buttons, and DownlinkOffButton further down, are RadioButtons. Whether they
        /// exclude each other depends on sharing a parent container.
        /// </summary>
        private RadioButton DAR1Button;
        private RadioButton DAR2Button;
        private RadioButton DAROFFButton;
        private ComboBox mgearComboBox;
        private Label label73;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private TextBox NBGammaScalingTextBox;
        private Label NBSLabel;
        /// <summary>
        /// A RichTextBox's Text grows without limit as text is appended. Long sessions make it slow
        /// unless old text is trimmed.
        /// </summary>
        private RichTextBox TerminalTextBox;
        private Label label97;
        private TextBox GammaVersionTextBox;
        private Label label95;
        private GroupBox groupBox15;
        private Label label98;
        private TextBox DIVersionTextBox;
        private GroupBox txCPUGroupBox;
        private TextBox TXCPUVersionTextBox;
        private Label label99;
        private CheckBox pauseTerminalCheckBox;
        /// <summary>
        /// A ToolStripButton raises Click just like a menu item does. Each button here is
        /// independent of the menu items even where their names match.
        /// </summary>
        private ToolStripButton LoadConfigButton;
        private ToolStripButton SaveConfigButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton LoadDipoleConfig;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton SaveDipoleConfigButton;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton LoadDefaultConfigButton;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton SyncTimeButton;
        private ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// A ToolStripComboBox hosts a ComboBox inside the tool strip. Its selection arrives as an
        /// object or string that has to be converted before it can serve as a font size.
        /// </summary>
        private ToolStripComboBox toolStripTerminalFontSizeComboBox;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton ActivateToolTipsButton;
        private ToolStrip toolStrip1;
        private TextBox mwidTextBox;
        private Label label68;
        private TabPage tabWITS;
        /// <summary>
        /// The grid and its three DataGridViewTextBoxColumn fields that follow store cell values as
        /// object. A cell left empty reads as null, so code must check it before converting.
        /// </summary>
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn Item;
        private DataGridViewTextBoxColumn DefaultCode;
        private DataGridViewTextBoxColumn UsedWITSCode;
        private DateTimePicker LogDelayNotPulsingDateTime;
        private Label LogDelayNotPulsingLabel;
        private Label RadioModemLabel;
        private TextBox RadioModemTextBox;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem loadDefaultConfigToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem loadOnlyOverlaysToolStripMenuItem;
        /// <summary>
        /// Another RadioButton. It clears the other radio buttons only when they share its parent
        /// container.
        /// </summary>
        private RadioButton DownlinkOffButton;

        /// <summary>
        /// Starts at the default value of its type until something assigns it.
        /// </summary>
        private PacketType SelectedPacket;
        private ComMode Mode;
        /// <summary>
        /// Starts false, like every bool field in this class, until code sets it.
        /// </summary>
        private bool DipoleDetected;
        private bool HideTT;
        private bool OnlyOverlays;
        private bool CompleteReset;
        private bool CommandBeingSent;
        private bool negateHoming;
        private bool allowCustomDL;
        private string PressureCalibrationMessage;
        private bool StartupOnRotation;
        /// <summary>
        /// Starts at 0. Any loop bounded by it runs zero times until it is set.
        /// </summary>
        private int NumOverlays;
        /// <summary>
        /// Public, so any class can read or replace this reference. It is null until assigned.
        /// </summary>
        public MonitorWindow MonitorWindowDlg;
        /// <summary>
        /// Typed as the abstract FileDialog, so it can hold either an OpenFileDialog or a
        /// SaveFileDialog.
        /// </summary>
        public FileDialog m_CaptureFileDialog;
        /// <summary>
        /// Public and null at first. A StreamWriter buffers its output, so text reaches the file
        /// only after Flush, Close or Dispose. Dropping it without one of those can lose the last
        /// writes.
        /// </summary>
        public StreamWriter captureStreamWriter;
        /// <summary>
        /// This int and CurrentFieldCount both start at 0.
        /// </summary>
        private int CurrentPacketSize;
        private int CurrentFieldCount;
        /// <summary>
        /// Starts null. In C#, concatenating null with a string gives that string, so appending
        /// with += works from the null start. Calling a method on it before any assignment throws
        /// NullReferenceException.
        /// </summary>
        private string receivedData;
        private string RigCode;
        private string Version;
        private string TXCPUVersion;
        private string DIVersion;
        private string GammaVersion;
        private string MudPulseCPUVersion;
        private string RadioModemVersion;
        /// <summary>
        /// This int and the int fields just after it start at 0, while the string fields mixed
        /// among them start null.
        /// </summary>
        private int DataSequence;
        private int EncodingState;
        private string Frequency;
        private string PulserBaudRate;
        private int DownlinkDelay;
        /// <summary>
        /// Four string fields with the suffixes 0 to 3, all null until assigned. There are also
        /// four DateTimePicker fields named CustomDL0 to CustomDL3.
        /// </summary>
        private string DownlinkDelay0;
        private string DownlinkDelay1;
        private string DownlinkDelay2;
        private string DownlinkDelay3;
        private string SysType;
        private bool DownlinkDelayOff;
        private bool RepeatPacket3;
        private string DAR;
        private string StandardPower;
        private string HighPower;
        private string HighPowerDelay;
        private bool HighPowerDelayOff;
        private string StartupDelay;
        private bool StartupDelayOff;
        private string LogDelay;
        private string LogDelayNotPulsing;
        private string VersionText;
        private bool LogAlways;
        private string LogRecordsUsed;
        private string LogRecordsAvailable;
        private bool RotationSensingCheck;
        private string StartRotation;
        private string StopRotation;
        private string MinRotationRate;
        private string PowerIncrease;
        private int RotationMode;
        private string SurveyPacketRepeat;
        private string SurveyPacketInsert;
        private string SurveySampleDelay;
        private string SurveySendDelay;
        private string MotorMode;
        private string HomingDutyCycle;
        private string MagnetWidth;
        private string HomeAfterPackets;
        private string MotorGain;
        private string LogicalPosition;
        private string VibrationThreshold;
        private string PulserGap;
        private string PulserGearRatio;
        private string PulserStall;
        private string PulserCurrent;
        private bool goHome;
        private string GammaScaling;
        private string GammaAveragingTime;
        private string GammaErrorCount;
        private bool IgnoreGammaErrors;
        private int PressureSensor;
        private string Pressure1Offset;
        private string Pressure2Offset;
        private string Pressure1Scaling;
        private string Pressure2Scaling;
        private int ToolfaceSource;
        private string DIErrorCount;
        private string RRDErrorCount;
        private bool IgnoreDIErrors;
        private string CrossoverAngle;
        private string NearBitEnable;
        private string NearBitListen;
        private string NearBitGammaScaling;
        private string NearBitMode;
        private int TemperatureSource;
        private string NetBusBaudRate;
        private string QSSSetting;
        private string Battery1Voltage;
        private string Battery2Voltage;
        private int BatteryType;
        private string BatterySwitching;
        private string BatteryShutdown;
        /// <summary>
        /// These doubles start at 0.0. Any division by one of them while it is still 0.0 yields
        /// infinity or NaN rather than throwing.
        /// </summary>
        private double joulesUsedBat1;
        private double joulesUsedBat2;
        /// <summary>
        /// A SaveFileDialog only picks a path. The file is created by whatever code later opens
        /// that path.
        /// </summary>
        private SaveFileDialog LSFileDialog;
        /// <summary>
        /// The four voltage doubles, for starting and ending values of two batteries, all start at
        /// 0.0.
        /// </summary>
        private double lsStartingVoltageBat1;
        private double lsStartingVoltageBat2;
        private double lsEndingVoltageBat2;
        private double lsEndingVoltageBat1;
        /// <summary>
        /// These string fields start null. Code that compares or formats them before assignment has
        /// to allow for null.
        /// </summary>
        private string CommandToSend;
        private string ValidationKey;
        private string ValidationText;
        private string TransmitTimeout;
    }
}
