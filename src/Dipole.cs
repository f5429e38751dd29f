/*
 * Provides the event handlers and data holders for a Windows Forms window whose checkboxes, radio
 * buttons and combo boxes switch dependent downlink, near-bit and pressure controls on or off, and
 * warn when the sensor baud rate does not match the system type. A separate dialog,
 * ParseCorrectionForm, shows a record number and a date string the user can edit, then reports
 * "retry" or "skip" through public fields that the caller reads after it closes. Logger is a
 * single shared instance whose methods pass each call, unchanged, to the matching MelriTec.Log
 * method.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Diagnostics;

namespace MelriTec
{
    public partial class DipoleForm : Form
    {
        /// <summary>
        /// Static, so it is built once with the argument true and shared by every DipoleForm
        /// instance.
        /// </summary>
        private static DipolePacketDefinitions DefaultPacketDefinitions = new DipolePacketDefinitions(true);
        private static DipoleSequenceDefinitions DefaultSequenceDefinitions = new DipoleSequenceDefinitions(true);
        /// <summary>
        /// One stopwatch shared across all DipoleForm instances, so starting or resetting it from
        /// one instance affects the others.
        /// </summary>
        private static System.Diagnostics.Stopwatch serialTimer = new System.Diagnostics.Stopwatch();
        /// <summary>
        /// Values are kept as strings. Fields with an initializer start as empty strings, but the
        /// others start as null, so code that reads them must handle null. Head and Type start at
        /// 0, and StartupDelayOff starts as false.
        /// </summary>
        class ShortHopSettings
        {
            public String Version = "";
            public String SerialNumber = "";
            public String LogDelay = "";
            public String LogRecordSize = "";
            public String TotalMemory = "";
            public String LogRecordsUsed = "";
            public String LogRecordsUnused = "";
            public String LogRecordsTotal = "";
            public String BatteryInUse = "";
            public String Battery1Volts = "";
            public String Battery2Volts = "";
            public String PauseTime;
            public String RemaniningTime;
            public String Pressure1;
            public String Pressure2;
            public String Pressure1Offset;
            public String Pressure2Offset;
            public String Pressure1Scale;
            public String Pressure2Scale;
            public String Date;
            public String Time;
            public int Head;
            public int Type;
            public String ShortHopBaud;
            public String Sequence;
            public String QuietTime;
            public String TerminalTime;
            public String StartupDelayTime;
            public bool StartupDelayOff;
            public String BatteryThreshold = "";
            public String GammScalingFactor = "";
            public String NetBaudRate = "";
            public String RotationThreshold = "";
        }
        /// <summary>
        /// All four values start as empty strings rather than null.
        /// </summary>
        class GeneratorSettings
        {
            public String InputVoltage = "";
            public String OutputVoltage = "";
            public String InputCurrent = "";
            public String OutputCurrent = "";
        }

        /// <summary>
        /// The explicit values 0, 1 and 2 let an int be cast straight to a packet type.
        /// </summary>
        private enum PacketType
        {
            SurveyType = 0,
            SlideType = 1,
            RotateType = 2
        }

        /// <summary>
        /// This handler only enables the controls. It never disables them when the button is
        /// unchecked; that is left to DownlinkOffButton_CheckedChanged.
        /// </summary>
        private void DAROFFButton_CheckedChanged(object sender, EventArgs e)
        {
            if (DAROFFButton.Checked)
            {
                CustomDL0.Enabled = true;
                CustomDL1.Enabled = true;
                CustomDL2.Enabled = true;
                CustomDL3.Enabled = true;
                DownlinkDelayComboBox.Enabled = true;
            }
        }

        /// <summary>
        /// NotSet is listed first, so its value is 0 and it is what an unassigned ComMode field
        /// holds.
        /// </summary>
        private enum ComMode
        {
            NotSet,
            Dipole,
            ShortHopStandard,
            ShortHop485,
            Pulser,
            RotaryPulser
        }

        /// <summary>
        /// Each click creates a new non-modal About box, so repeated clicks open several windows.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox tmpform = new AboutBox();
            tmpform.Show();
        }

        /// <summary>
        /// Keeps both offset text boxes in step with the checkbox, enabling them when it is checked
        /// and disabling them when it is cleared.
        /// </summary>
        private void SHSetPressureOffsetsCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (SHSetPressureOffsetsCheckbox.Checked == true)
            {
                SHP1OffsetTextBox.Enabled = true;
                SHP2OffsetTextBox.Enabled = true;
            }
            else
            {
                SHP1OffsetTextBox.Enabled = false;
                SHP2OffsetTextBox.Enabled = false;
            }
        }

        /// <summary>
        /// CheckedChanged also fires on the radio button being cleared, so the handler acts only
        /// when this button becomes the checked one.
        /// </summary>
        private void SHDoNotSetScalesRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (SHDoNotSetScalesRadioButton.Checked == true)
            {
                SHP1ScalingTextBox.Enabled = false;
                SHP2ScalingTextBox.Enabled = false;
            }
        }

        /// <summary>
        /// The counterpart of the "do not set" handler; it enables both scaling boxes only when
        /// this button becomes checked.
        /// </summary>
        private void SHSetPressureScalesIndividuallyRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (SHSetPressureScalesIndividuallyRadioButton.Checked == true)
            {
                SHP1ScalingTextBox.Enabled = true;
                SHP2ScalingTextBox.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on every Enter, so the note appears each time the box gains focus, including by
        /// tabbing into it.
        /// </summary>
        private void NBGammaScalingTextBox_Enter(object sender, EventArgs e)
        {
            MessageBox.Show("Near Bit Gamma Scaling Note: This is a direct multiplier.  Raising this number will give you higher counts.  Lowering number will give lower counts. (Default value is 0.1  - this is equivalent to what 10 used to be.  The number is the reciprocal of what it used to be (0.1 = 1/10)");
        }

        /// <summary>
        /// Index 0 disables the near-bit controls and clears the three cancel checkboxes. Index 2
        /// is forced back to 1, and that assignment raises this event again. The second pass takes
        /// the else branch with index 1 and shows no further message.
        /// </summary>
        private void NBEComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (NBEComboBox.SelectedIndex == 0)
            {
                NBLTextBox.Enabled = false;
                NBCancelRotate.Enabled = false;
                NBCancelSlide.Enabled = false;
                NBCancelSurvey.Enabled = false;
                NBCancelRotate.Checked = false;
                NBCancelSlide.Checked = false;
                NBCancelSurvey.Checked = false;
                NBGammaScalingTextBox.Enabled = false;
                MessageBox.Show("You have disabled Near Bit Communications.  Your Near Bit Scaling, and Near Bit Listen times are stored but not active.", "Warning");
            }
            else
            {
                NBLTextBox.Enabled = true;
                NBCancelRotate.Enabled = true;
                NBCancelSlide.Enabled = true;
                NBCancelSurvey.Enabled = true;
                NBGammaScalingTextBox.Enabled = true;
                if (NBEComboBox.SelectedIndex == 2)
                {
                    MessageBox.Show("This mode is not yet supported.  Switching you to one-way communication.", "Warning");
                    NBEComboBox.SelectedIndex = 1;
                }
            }
        }

        /// <summary>
        /// The flag is set before the call so the shared load handler runs with it in place.
        /// </summary>
        private void loadOnlyOverlaysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnlyOverlays = true;
            loadConfigToolStripMenuItem_Click(sender, e);
        }

        private void DownlinkOffButton_CheckedChanged(object sender, EventArgs e)
        {
            if (DownlinkOffButton.Checked)
            {
                CustomDL0.Enabled = false;
                CustomDL1.Enabled = false;
                CustomDL2.Enabled = false;
                CustomDL3.Enabled = false;
                DownlinkDelayComboBox.Enabled = false;
            }
            else
            {
                CustomDL0.Enabled = true;
                DownlinkDelayComboBox.Enabled = true;
                CustomDL1.Enabled = true;
                CustomDL2.Enabled = true;
                CustomDL3.Enabled = true;
            }
        }

        /// <summary>
        /// When all three cancel boxes are checked, index 0 is selected. This runs the combo box
        /// handler, which disables near-bit and clears the three boxes. Clearing NBCancelSurvey
        /// fires this handler again, but the condition is then false, so there is no loop.
        /// </summary>
        private void NBCancelSurvey_CheckedChanged(object sender, EventArgs e)
        {
            if (NBCancelSurvey.Checked && NBCancelSlide.Checked && NBCancelRotate.Checked)
            {
                NBEComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Has the same signature as a SerialPort DataReceived handler.
        /// </summary>
        private delegate void UpdateTerminalTextBoxDelegate(object sender, SerialDataReceivedEventArgs e);

        /// <summary>
        /// A null SysType is written back as "N", a lasting side effect. The warning fires when
        /// exactly one of two things is true: the type contains "W", or the selected item contains
        /// "300". For example, SysType "W" with "9600" turns the text red and warns, while "W" with
        /// "300" clears the colour. If anything throws, such as a null SelectedItem, the error is
        /// logged, the text turns yellow and the same warning is shown.
        /// </summary>
        private void NetBusBaudRateComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (SysType == null)
                {
                    SysType = "N";
                }
                bool item300 = NetBusBaudRateComboBox.SelectedItem.ToString().Contains("300");
                if ((SysType.Contains("W") && !item300) || (!SysType.Contains("W") && item300))
                {
                    NetBusBaudRateComboBox.ForeColor = Color.Red;
                    System.Windows.Forms.MessageBox.Show("Warning. Are you sure you want to use a non-standard baud rate for sensors?", "Warning");
                }
                else {
                    NetBusBaudRateComboBox.ForeColor = Color.Empty;
                }
                    
            }
            catch (Exception ex)
            {
                Logger.Log.Error(ex);
                NetBusBaudRateComboBox.ForeColor = Color.Yellow;
                System.Windows.Forms.MessageBox.Show("Warning. Are you sure you want to use a non-standard baud rate for sensors?", "Warning");
            }
        }
    }

    public class ParseCorrectionForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds a fixed-size dialog: the minimum and maximum sizes are equal, so it cannot be
        /// resized. Only the date box is editable; the record number box is read-only.
        /// </summary>
        private void InitializeComponent()
        {  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParseCorrectionForm));
           label1 = new System.Windows.Forms.Label();
           recordNumberTextBox = new System.Windows.Forms.TextBox();
           dateStringTextBox = new System.Windows.Forms.TextBox();
           label2 = new System.Windows.Forms.Label();
           retryButton = new System.Windows.Forms.Button();
           skipButton = new System.Windows.Forms.Button();
           this.SuspendLayout();
                // label1
           label1.AutoSize = true;
           label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           label1.Location = new System.Drawing.Point(13, 13);
           label1.Name = "label1";
           label1.Size = new System.Drawing.Size(397, 24);
           label1.TabIndex = 0;
           label1.Text = "There was a problem parsing record number: ";
                // recordNumberTextBox
           recordNumberTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           recordNumberTextBox.Location = new System.Drawing.Point(17, 43);
           recordNumberTextBox.Name = "recordNumberTextBox";
           recordNumberTextBox.ReadOnly = true;
           recordNumberTextBox.Size = new System.Drawing.Size(387, 29);
           recordNumberTextBox.TabIndex = 1;
                // dateStringTextBox
           dateStringTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           dateStringTextBox.Location = new System.Drawing.Point(17, 117);
           dateStringTextBox.Name = "dateStringTextBox";
           dateStringTextBox.Size = new System.Drawing.Size(387, 29);
           dateStringTextBox.TabIndex = 2;
                // label2
           label2.AutoSize = true;
           label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           label2.Location = new System.Drawing.Point(18, 84);
           label2.Name = "label2";
           label2.Size = new System.Drawing.Size(386, 24);
           label2.TabIndex = 3;
           label2.Text = "Please fix the date format in this box by hand:";
                // retryButton
           retryButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           retryButton.Location = new System.Drawing.Point(17, 165);
           retryButton.Name = "retryButton";
           retryButton.Size = new System.Drawing.Size(100, 60);
           retryButton.TabIndex = 4;
           retryButton.Text = "Retry Parse";
           retryButton.UseVisualStyleBackColor = true;
           retryButton.Click += new System.EventHandler(this.retryButton_Click);
                // skipButton
           skipButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           skipButton.Location = new System.Drawing.Point(304, 171);
           skipButton.Name = "skipButton";
           skipButton.Size = new System.Drawing.Size(100, 60);
           skipButton.TabIndex = 5;
           skipButton.Text = "Skip Record";
           skipButton.UseVisualStyleBackColor = true;
           skipButton.Click += new System.EventHandler(this.skipButton_Click);
                // ParseCorrectionForm
           this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
           this.ClientSize = new System.Drawing.Size(429, 243);
           this.Controls.Add(this.skipButton);
           this.Controls.Add(this.retryButton);
           this.Controls.Add(this.label2);
           this.Controls.Add(this.dateStringTextBox);
           this.Controls.Add(this.recordNumberTextBox);
           this.Controls.Add(this.label1);
           this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
           this.MaximumSize = new System.Drawing.Size(437, 277);
           this.MinimumSize = new System.Drawing.Size(437, 277);
           this.Name = "ParseCorrectionForm";
           this.Text = "ParseCorrectionForm";
           this.ResumeLayout(false);
           this.PerformLayout();
        }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox recordNumberTextBox;
        private System.Windows.Forms.TextBox dateStringTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button retryButton;
        private System.Windows.Forms.Button skipButton;
        /// <summary>
        /// Stays null if the window is closed without pressing either button, so callers must treat
        /// null as neither retry nor skip.
        /// </summary>
        public String result;
        /// <summary>
        /// Holds the date string passed in until Retry replaces it with the edited text.
        /// </summary>
        public String _dateString;
        /// <summary>
        /// Fills both boxes from the arguments, then sets TopMost and brings the dialog forward so
        /// it shows above the window that opened it.
        /// </summary>
        public ParseCorrectionForm(int Number, String dateString)
        {
            this.InitializeComponent();
            this.recordNumberTextBox.Text = Number.ToString();
            this.dateStringTextBox.Text = dateString;
            _dateString = dateString;
            this.TopMost = true;
            this.Focus();
            this.BringToFront();
        }
        /// <summary>
        /// Copies the edited text into _dateString before closing, so the caller can read the
        /// correction once the dialog is gone.
        /// </summary>
        private void retryButton_Click(object sender, EventArgs e)
        {
            result = "retry";
            _dateString = dateStringTextBox.Text;
            this.Close();
        }
        /// <summary>
        /// Leaves _dateString at its original value.
        /// </summary>
        private void skipButton_Click(object sender, EventArgs e)
        {
            result = "skip";
           this.Close();
        }
    }
    internal class Logger
    {
        /// <summary>
        /// The single instance returned by both Log and Get; it is created when the type is first
        /// used.
        /// </summary>
        static Logger static_logger = new Logger();
        public static Logger Log {
            get {
                return static_logger;
            }
        }

        /// <summary>
        /// The name argument is ignored, so every caller gets the same shared instance.
        /// </summary>
        public static Logger Get (string old_style_log_name) {
            return static_logger;
        }

        /// <summary>
        /// Each overload forwards its arguments unchanged to the overload of the same name on
        /// MelriTec.Log.
        /// </summary>
        public void Debug (string message, params object[] args) {
            global::MelriTec.Log.Debug (message, args);
        }

        public void Debug (Exception ex, string message, params object[] args) {
            global::MelriTec.Log.Debug (ex, message, args);
        }

        public void Debug (Exception ex) {
            global::MelriTec.Log.Debug (ex);
        }

        public void Info (string message, params object[] args) {
            global::MelriTec.Log.Info (message, args);
        }

        public void Info (Exception ex, string message, params object[] args) {
            global::MelriTec.Log.Info (ex, message, args);
        }

        public void Info (Exception ex) {
            global::MelriTec.Log.Info (ex);
        }

        public void Warn (string message, params object[] args) {
            global::MelriTec.Log.Warn (message, args);
        }

        public void Warn (Exception ex, string message, params object[] args) {
            global::MelriTec.Log.Warn (ex, message, args);
        }

        public void Warn (Exception ex) {
            global::MelriTec.Log.Warn (ex);
        }

        public void Error (string message, params object[] args) {
            global::MelriTec.Log.Error (message, args);
        }

        public void Error (Exception ex, string message, params object[] args) {
            global::MelriTec.Log.Error (ex, message, args);
        }

        public void Error (Exception ex) {
            global::MelriTec.Log.Error (ex);
        }

    }
}
