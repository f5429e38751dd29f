namespace MelriTec
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO.Ports;
    using System.Windows.Forms;

    public partial class DipoleForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Frequency, Survey, Slide and Rotate all share the RotateButton_CheckedChanged handler.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DipoleForm));
            this.RotationSensingCheckBox.TabIndex = 0;
            this.RotationSensingCheckBox.Text = "Use Rotation Sensing:";
            this.RotationSensingCheckBox.UseVisualStyleBackColor = true;
            this.RotationSensingCheckBox.CheckedChanged += new System.EventHandler(this.RotationSensingCheckBox_CheckedChanged);
            //
            // PowerGroupBox
            //
            this.PowerGroupBox.Controls.Add(this.HighPowerDelayDateTime);
            this.PowerGroupBox.Controls.Add(this.StartupDelayDateTime);
            this.PowerGroupBox.Controls.Add(this.HighPowerDelayOffCheckBox);
            this.PowerGroupBox.Controls.Add(this.StartupDelayOffCheckBox);
            this.PowerGroupBox.Controls.Add(this.HighPowerTextBox);
            this.PowerGroupBox.Controls.Add(this.StartupDelayLabel);
            this.PowerGroupBox.Controls.Add(this.HighPowerDelayLabel);
            this.PowerGroupBox.Controls.Add(this.StandardPowerTextBox);
            this.PowerGroupBox.Controls.Add(this.HighPowerSettingLabel);
            this.PowerGroupBox.Controls.Add(this.StandardPowerSettingLabel);
            this.PowerGroupBox.Location = new System.Drawing.Point(11, 244);
            this.PowerGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this.PowerGroupBox.Name = "PowerGroupBox";
            this.PowerGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this.PowerGroupBox.Size = new System.Drawing.Size(805, 48);
            this.PowerGroupBox.TabIndex = 6;
            this.PowerGroupBox.TabStop = false;
            this.PowerGroupBox.Text = "Power";
            //
            // HighPowerDelayDateTime
            //
            this.HighPowerDelayDateTime.CustomFormat = "HH:mm:ss";
            this.HighPowerDelayDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.HighPowerDelayDateTime.Location = new System.Drawing.Point(568, 50);
            this.HighPowerDelayDateTime.Name = "HighPowerDelayDateTime";
            this.HighPowerDelayDateTime.ShowUpDown = true;
            this.HighPowerDelayDateTime.Size = new System.Drawing.Size(132, 22);
            this.HighPowerDelayDateTime.TabIndex = 22;
            //
            // StartupDelayDateTime
            //
            this.StartupDelayDateTime.CustomFormat = "HH:mm:ss";
            this.StartupDelayDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.StartupDelayDateTime.Location = new System.Drawing.Point(568, 17);
            this.StartupDelayDateTime.Name = "StartupDelayDateTime";
            this.StartupDelayDateTime.ShowUpDown = true;
            this.StartupDelayDateTime.Size = new System.Drawing.Size(132, 22);
            this.StartupDelayDateTime.TabIndex = 21;
            //
            // HighPowerDelayOffCheckBox
            //
            this.HighPowerDelayOffCheckBox.AutoSize = true;
            this.HighPowerDelayOffCheckBox.Location = new System.Drawing.Point(709, 52);
            this.HighPowerDelayOffCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.HighPowerDelayOffCheckBox.Name = "HighPowerDelayOffCheckBox";
            this.HighPowerDelayOffCheckBox.Size = new System.Drawing.Size(43, 20);
            this.HighPowerDelayOffCheckBox.TabIndex = 10;
            this.HighPowerDelayOffCheckBox.Text = "Off";
            this.HighPowerDelayOffCheckBox.UseVisualStyleBackColor = true;
            this.HighPowerDelayOffCheckBox.CheckedChanged += new System.EventHandler(this.HighPowerDelayOffCheckBox_CheckedChanged);
            //
            // StartupDelayOffCheckBox
            //
            this.StartupDelayOffCheckBox.AutoSize = true;
            this.StartupDelayOffCheckBox.Location = new System.Drawing.Point(709, 19);
            this.StartupDelayOffCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.StartupDelayOffCheckBox.Name = "StartupDelayOffCheckBox";
            this.StartupDelayOffCheckBox.Size = new System.Drawing.Size(43, 20);
            this.StartupDelayOffCheckBox.TabIndex = 8;
            this.StartupDelayOffCheckBox.Text = "Off";
            this.StartupDelayOffCheckBox.UseVisualStyleBackColor = true;
            this.StartupDelayOffCheckBox.CheckedChanged += new System.EventHandler(this.StartupDelayOffCheckBox_CheckedChanged);
            //
            // StartupDelayLabel
            //
            this.StartupDelayLabel.AutoSize = true;
            this.StartupDelayLabel.Location = new System.Drawing.Point(402, 22);
            this.StartupDelayLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.StartupDelayLabel.Name = "StartupDelayLabel";
            this.StartupDelayLabel.Size = new System.Drawing.Size(159, 16);
            this.StartupDelayLabel.TabIndex = 2;
            this.StartupDelayLabel.Text = "Startup Delay (hh:mm:ss):";
            //
            // HighPowerDelayLabel
            //
            this.HighPowerDelayLabel.AutoSize = true;
            this.HighPowerDelayLabel.Location = new System.Drawing.Point(402, 53);
            this.HighPowerDelayLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.HighPowerDelayLabel.Name = "HighPowerDelayLabel";
            this.HighPowerDelayLabel.Size = new System.Drawing.Size(158, 16);
            this.HighPowerDelayLabel.TabIndex = 4;
            this.HighPowerDelayLabel.Text = "High Power Delay(h:m:s):";
            //
            // HighPowerSettingLabel
            //
            this.HighPowerSettingLabel.AutoSize = true;
            this.HighPowerSettingLabel.Location = new System.Drawing.Point(43, 55);
            this.HighPowerSettingLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.HighPowerSettingLabel.Name = "HighPowerSettingLabel";
            this.HighPowerSettingLabel.Size = new System.Drawing.Size(148, 16);
            this.HighPowerSettingLabel.TabIndex = 6;
            this.HighPowerSettingLabel.Text = "High Power Setting(W): ";
            //
            // StandardPowerSettingLabel
            //
            this.StandardPowerSettingLabel.AutoSize = true;
            this.StandardPowerSettingLabel.Location = new System.Drawing.Point(15, 23);
            this.StandardPowerSettingLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.StandardPowerSettingLabel.Name = "StandardPowerSettingLabel";
            this.StandardPowerSettingLabel.Size = new System.Drawing.Size(178, 16);
            this.StandardPowerSettingLabel.TabIndex = 5;
            this.StandardPowerSettingLabel.Text = "Standard Power Setting (W): ";
            //
            // DataTransmissionGroupBox
            //
            this.DataTransmissionGroupBox.Controls.Add(this.sequenceDescription);
            this.DataTransmissionGroupBox.Controls.Add(this.label83);
            this.DataTransmissionGroupBox.Controls.Add(this.EncodingStateComboBox);
            this.DataTransmissionGroupBox.Controls.Add(this.QSSSettingTextBox);
            this.DataTransmissionGroupBox.Controls.Add(this.EncodingLabel);
            this.DataTransmissionGroupBox.Controls.Add(this.quietPeriodBeforeSurveysLabel);
            this.DataTransmissionGroupBox.Controls.Add(this.SequenceLabel);
            this.DataTransmissionGroupBox.Controls.Add(this.DataSequenceComboBox);
            this.DataTransmissionGroupBox.Controls.Add(this.FreqLabel);
            this.DataTransmissionGroupBox.Controls.Add(this.FreqComboBox);
            this.DataTransmissionGroupBox.Location = new System.Drawing.Point(11, 66);
            this.DataTransmissionGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this.DataTransmissionGroupBox.Name = "DataTransmissionGroupBox";
            this.DataTransmissionGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this.DataTransmissionGroupBox.Size = new System.Drawing.Size(805, 87);
            this.DataTransmissionGroupBox.TabIndex = 5;
            this.DataTransmissionGroupBox.TabStop = false;
            this.DataTransmissionGroupBox.Text = "Data Transmission";
            //
            // sequenceDescription
            //
            this.sequenceDescription.AutoSize = true;
            this.sequenceDescription.Location = new System.Drawing.Point(149, 55);
            this.sequenceDescription.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.sequenceDescription.Name = "sequenceDescription";
            this.sequenceDescription.Size = new System.Drawing.Size(79, 16);
            this.sequenceDescription.TabIndex = 21;
            this.sequenceDescription.Text = "Description:";
            //
            // label83
            //
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(5, 55);
            this.label83.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(124, 16);
            this.label83.TabIndex = 20;
            this.label83.Text = "Packet Description:";
            //
            // EncodingStateComboBox
            //
            this.EncodingStateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EncodingStateComboBox.FormattingEnabled = true;
            this.EncodingStateComboBox.Items.AddRange(new object[] { "Old", "Error Correction", "Chirp" });
            this.EncodingStateComboBox.Location = new System.Drawing.Point(519, 20);
            this.EncodingStateComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.EncodingStateComboBox.Name = "EncodingStateComboBox";
            this.EncodingStateComboBox.Size = new System.Drawing.Size(125, 24);
            this.EncodingStateComboBox.TabIndex = 19;
            this.EncodingStateComboBox.SelectedIndexChanged += new System.EventHandler(this.EncodingStateComboBox_SelectedIndexChanged);
            //
            // EncodingLabel
            //
            this.EncodingLabel.AutoSize = true;
            this.EncodingLabel.Location = new System.Drawing.Point(448, 25);
            this.EncodingLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.EncodingLabel.Name = "EncodingLabel";
            this.EncodingLabel.Size = new System.Drawing.Size(68, 16);
            this.EncodingLabel.TabIndex = 18;
            this.EncodingLabel.Text = "Encoding:";
            //
            // quietPeriodBeforeSurveysLabel
            //
            this.quietPeriodBeforeSurveysLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.quietPeriodBeforeSurveysLabel.AutoSize = true;
            this.quietPeriodBeforeSurveysLabel.Location = new System.Drawing.Point(449, 55);
            this.quietPeriodBeforeSurveysLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.quietPeriodBeforeSurveysLabel.Name = "quietPeriodBeforeSurveysLabel";
            this.quietPeriodBeforeSurveysLabel.Size = new System.Drawing.Size(198, 16);
            this.quietPeriodBeforeSurveysLabel.TabIndex = 30;
            this.quietPeriodBeforeSurveysLabel.Text = "Quiet Period Before Surveys (s):";
            //
            // SequenceLabel
            //
            this.SequenceLabel.AutoSize = true;
            this.SequenceLabel.Location = new System.Drawing.Point(5, 24);
            this.SequenceLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SequenceLabel.Name = "SequenceLabel";
            this.SequenceLabel.Size = new System.Drawing.Size(73, 16);
            this.SequenceLabel.TabIndex = 0;
            this.SequenceLabel.Text = "Sequence:";
            //
            // DataSequenceComboBox
            //
            this.DataSequenceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DataSequenceComboBox.FormattingEnabled = true;
            this.DataSequenceComboBox.Items.AddRange(new object[] {
                    "1 - Angle Survey + Toolface (CDS=1)",
                    "2 - Vectors (CDS=2)",
                    "3 - Angles + Gamma (CDS=3)",
                    "4 - Gamma Vector Survey + Toolface (CDS=4)",
                    "5 - Angles Survey Only (CDS=5)",
                    "6 - Gamma Angles Survey Only (CDS=6)",
                    "7 - Angle + Pressure (CDS=7)",
                    "8 - Vectors + Pressure (CDS=8)",
                    "9 - Pressure  &  Gamma Angle Survey + Toolface (CDS=9)",
                    "10 - Vectors + Pressure + Gamma (CDS=10)",
                    "11 - Toolface Only (CDS=11)",
                    "12 - Toolface Only + Gamma (CDS=12)",
                    "13 - River Crossing (CDS=13)",
                    "14 - Angles + Precision Gamma (CDS=14)",
                    "15 - Near Bit/Short Angle Survey (CDS=15)"});
            this.DataSequenceComboBox.Location = new System.Drawing.Point(78, 20);
            this.DataSequenceComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.DataSequenceComboBox.Name = "DataSequenceComboBox";
            this.DataSequenceComboBox.Size = new System.Drawing.Size(368, 24);
            this.DataSequenceComboBox.TabIndex = 0;
            this.DataSequenceComboBox.SelectedIndexChanged += new System.EventHandler(this.DataSequenceComboBox_SelectedIndexChanged);
            //
            // FreqLabel
            //
            this.FreqLabel.AutoSize = true;
            this.FreqLabel.Location = new System.Drawing.Point(646, 24);
            this.FreqLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.FreqLabel.Name = "FreqLabel";
            this.FreqLabel.Size = new System.Drawing.Size(102, 16);
            this.FreqLabel.TabIndex = 3;
            this.FreqLabel.Text = "Frequency (Hz):";
            //
            // FreqComboBox
            //
            this.FreqComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FreqComboBox.FormattingEnabled = true;
            this.FreqComboBox.Items.AddRange(new object[] {
                    "2",
                    "3",
                    "4",
                    "5",
                    "6",
                    "7",
                    "8",
                    "9",
                    "10",
                    "11",
                    "12",
                    "13",
                    "14",
                    "15"});
            this.FreqComboBox.Location = new System.Drawing.Point(751, 20);
            this.FreqComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.FreqComboBox.Name = "FreqComboBox";
            this.FreqComboBox.Size = new System.Drawing.Size(46, 24);
            this.FreqComboBox.TabIndex = 1;
            this.FreqComboBox.SelectedIndexChanged += new System.EventHandler(this.RotateButton_CheckedChanged);
            //
            // tabControl1
            //
            this.tabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabControl1.Controls.Add(this.tabBasic);
            this.tabControl1.Controls.Add(this.tabPulser);
            this.tabControl1.Controls.Add(this.tabSensors);
            this.tabControl1.Controls.Add(this.tabAdvanced);
            this.tabControl1.Controls.Add(this.tabCustomPackets);
            this.tabControl1.Controls.Add(this.tabCustomPackets2);
            this.tabControl1.Controls.Add(this.tabShortHopConfig);
            this.tabControl1.Controls.Add(this.tabShortHopTimers);
            this.tabControl1.Controls.Add(this.tabControl);
            this.tabControl1.Controls.Add(this.tabWITS);
            this.tabControl1.Controls.Add(this.tabTerminal);
            this.tabControl1.Location = new System.Drawing.Point(0, 64);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(840, 556);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            //
            // tabPulser
            //
            this.tabPulser.Controls.Add(this.groupBox9);
            this.tabPulser.Controls.Add(this.PulserGroupBox);
            this.tabPulser.Controls.Add(this.motorControlGroupBox);
            this.tabPulser.Location = new System.Drawing.Point(4, 25);
            this.tabPulser.Name = "tabPulser";
            this.tabPulser.Padding = new System.Windows.Forms.Padding(3);
            this.tabPulser.Size = new System.Drawing.Size(832, 527);
            this.tabPulser.TabIndex = 8;
            this.tabPulser.Text = "Rotary Pulser";
            this.tabPulser.UseVisualStyleBackColor = true;
            //
            // groupBox9
            //
            this.groupBox9.Controls.Add(this.flowStatusTextBox);
            this.groupBox9.Location = new System.Drawing.Point(9, 441);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(810, 80);
            this.groupBox9.TabIndex = 32;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Flow Status";
            this.groupBox9.Visible = false;
            //
            // PulserGroupBox
            //
            this.PulserGroupBox.Controls.Add(this.LogDelayNotPulsingDateTime);
            this.PulserGroupBox.Controls.Add(this.LogDelayNotPulsingLabel);
            this.PulserGroupBox.Controls.Add(this.PulserBaudRateComboBox);
            this.PulserGroupBox.Controls.Add(this.SurveySampleDelayTime);
            this.PulserGroupBox.Controls.Add(this.SurveySendDelayTime);
            this.PulserGroupBox.Controls.Add(this.label58);
            this.PulserGroupBox.Controls.Add(this.motorGap);
            this.PulserGroupBox.Controls.Add(this.label80);
            this.PulserGroupBox.Controls.Add(this.label59);
            this.PulserGroupBox.Controls.Add(this.label61);
            this.PulserGroupBox.Controls.Add(this.motorVibrationThreshold);
            this.PulserGroupBox.Controls.Add(this.label64);
            this.PulserGroupBox.Location = new System.Drawing.Point(9, 7);
            this.PulserGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this.PulserGroupBox.Name = "PulserGroupBox";
            this.PulserGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this.PulserGroupBox.Size = new System.Drawing.Size(805, 153);
            this.PulserGroupBox.TabIndex = 31;
            this.PulserGroupBox.TabStop = false;
            this.PulserGroupBox.Text = "Mud Pulse Settings";
            //
            // LogDelayNotPulsingDateTime
            //
            this.LogDelayNotPulsingDateTime.CustomFormat = "HH:mm:ss";
            this.LogDelayNotPulsingDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.LogDelayNotPulsingDateTime.Location = new System.Drawing.Point(619, 47);
            this.LogDelayNotPulsingDateTime.Name = "LogDelayNotPulsingDateTime";
            this.LogDelayNotPulsingDateTime.ShowUpDown = true;
            this.LogDelayNotPulsingDateTime.Size = new System.Drawing.Size(100, 22);
            this.LogDelayNotPulsingDateTime.TabIndex = 41;
            //
            // LogDelayNotPulsingLabel
            //
            this.LogDelayNotPulsingLabel.AutoSize = true;
            this.LogDelayNotPulsingLabel.Location = new System.Drawing.Point(360, 52);
            this.LogDelayNotPulsingLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LogDelayNotPulsingLabel.Name = "LogDelayNotPulsingLabel";
            this.LogDelayNotPulsingLabel.Size = new System.Drawing.Size(252, 16);
            this.LogDelayNotPulsingLabel.TabIndex = 40;
            this.LogDelayNotPulsingLabel.Text = "Log Delay When Not Pulsing (hh:mm:ss): ";
            //
            // PulserBaudRateComboBox
            //
            this.PulserBaudRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PulserBaudRateComboBox.FormattingEnabled = true;
            this.PulserBaudRateComboBox.Items.AddRange(new object[] { "0.625", "0.75" });
            this.PulserBaudRateComboBox.Location = new System.Drawing.Point(619, 19);
            this.PulserBaudRateComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.PulserBaudRateComboBox.Name = "PulserBaudRateComboBox";
            this.PulserBaudRateComboBox.Size = new System.Drawing.Size(132, 24);
            this.PulserBaudRateComboBox.TabIndex = 34;
            this.PulserBaudRateComboBox.Visible = false;
            //
            // label58
            //
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(568, 22);
            this.label58.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(43, 16);
            this.label58.TabIndex = 31;
            this.label58.Text = "Baud:";
            this.label58.Visible = false;
            //
            // motorGap
            //
            this.motorGap.Location = new System.Drawing.Point(201, 106);
            this.motorGap.Name = "motorGap";
            this.motorGap.Size = new System.Drawing.Size(132, 22);
            this.motorGap.TabIndex = 33;
            //
            // label80
            //
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(10, 109);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(60, 16);
            this.label80.TabIndex = 32;
            this.label80.Text = "Gap (%):";
            //
            // label59
            //
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(12, 22);
            this.label59.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(163, 16);
            this.label59.TabIndex = 6;
            this.label59.Text = "Survey Sample Delay (s): ";
            //
            // label61
            //
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(11, 53);
            this.label61.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(145, 16);
            this.label61.TabIndex = 9;
            this.label61.Text = "Survey Send Delay (s):";
            //
            // motorVibrationThreshold
            //
            this.motorVibrationThreshold.Location = new System.Drawing.Point(201, 78);
            this.motorVibrationThreshold.Name = "motorVibrationThreshold";
            this.motorVibrationThreshold.Size = new System.Drawing.Size(132, 22);
            this.motorVibrationThreshold.TabIndex = 12;
            //
            // label64
            //
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(10, 81);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(147, 16);
            this.label64.TabIndex = 4;
            this.label64.Text = "Vibration Threshold (g):";
            //
            // motorControlGroupBox
            //
            this.motorControlGroupBox.Controls.Add(this.mwidTextBox);
            this.motorControlGroupBox.Controls.Add(this.label68);
            this.motorControlGroupBox.Controls.Add(this.mgearComboBox);
            this.motorControlGroupBox.Controls.Add(this.label73);
            this.motorControlGroupBox.Controls.Add(this.motorHomeAfterPackets);
            this.motorControlGroupBox.Controls.Add(this.label81);
            this.motorControlGroupBox.Controls.Add(this.motorCurrent);
            this.motorControlGroupBox.Controls.Add(this.label78);
            this.motorControlGroupBox.Controls.Add(this.motorModeComboBox);
            this.motorControlGroupBox.Controls.Add(this.motorStallDuration);
            this.motorControlGroupBox.Controls.Add(this.motorGain);
            this.motorControlGroupBox.Controls.Add(this.motorHomingDutyCycle);
            this.motorControlGroupBox.Controls.Add(this.label63);
            this.motorControlGroupBox.Controls.Add(this.label62);
            this.motorControlGroupBox.Controls.Add(this.label60);
            this.motorControlGroupBox.Controls.Add(this.label54);
            this.motorControlGroupBox.Controls.Add(this.panel1);
            this.motorControlGroupBox.Location = new System.Drawing.Point(9, 167);
            this.motorControlGroupBox.Name = "motorControlGroupBox";
            this.motorControlGroupBox.Size = new System.Drawing.Size(810, 268);
            this.motorControlGroupBox.TabIndex = 0;
            this.motorControlGroupBox.TabStop = false;
            this.motorControlGroupBox.Text = "Motor Controls";
            //
            // mwidTextBox
            //
            this.mwidTextBox.Location = new System.Drawing.Point(619, 54);
            this.mwidTextBox.Name = "mwidTextBox";
            this.mwidTextBox.Size = new System.Drawing.Size(121, 22);
            this.mwidTextBox.TabIndex = 39;
            //
            // label68
            //
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(428, 54);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(93, 16);
            this.label68.TabIndex = 38;
            this.label68.Text = "Magnet Width:";
            //
            // mgearComboBox
            //
            this.mgearComboBox.FormattingEnabled = true;
            this.mgearComboBox.Items.AddRange(new object[] { "100:1", "200:1" });
            this.mgearComboBox.Location = new System.Drawing.Point(212, 54);
            this.mgearComboBox.Name = "mgearComboBox";
            this.mgearComboBox.Size = new System.Drawing.Size(121, 24);
            this.mgearComboBox.TabIndex = 37;
            //
            // label73
            //
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(22, 62);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(76, 16);
            this.label73.TabIndex = 36;
            this.label73.Text = "Gear Ratio:";
            //
            // motorHomeAfterPackets
            //
            this.motorHomeAfterPackets.Location = new System.Drawing.Point(213, 233);
            this.motorHomeAfterPackets.Name = "motorHomeAfterPackets";
            this.motorHomeAfterPackets.Size = new System.Drawing.Size(121, 22);
            this.motorHomeAfterPackets.TabIndex = 35;
            //
            // label81
            //
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(22, 236);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(154, 16);
            this.label81.TabIndex = 34;
            this.label81.Text = "Home After # of Packets:";
            //
            // motorCurrent
            //
            this.motorCurrent.Location = new System.Drawing.Point(212, 201);
            this.motorCurrent.Name = "motorCurrent";
            this.motorCurrent.Size = new System.Drawing.Size(121, 22);
            this.motorCurrent.TabIndex = 31;
            //
            // label78
            //
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(21, 204);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(161, 16);
            this.label78.TabIndex = 30;
            this.label78.Text = "Overcurrent (ADC counts):";
            //
            // motorModeComboBox
            //
            this.motorModeComboBox.FormattingEnabled = true;
            this.motorModeComboBox.Items.AddRange(new object[] {
                    "H : Move to Origin ",
                    "O : Move to Open Position",
                    "C : Move to Closed Position",
                    "M : Seek nearest Magnet",
                    "N : Run",
                    "W : Test Mode (Square Wave)",
                    "F : Forward",
                    "R : Reverse"});
            this.motorModeComboBox.Location = new System.Drawing.Point(101, 24);
            this.motorModeComboBox.Name = "motorModeComboBox";
            this.motorModeComboBox.Size = new System.Drawing.Size(232, 24);
            this.motorModeComboBox.TabIndex = 14;
            this.motorModeComboBox.SelectedIndexChanged += new System.EventHandler(this.motorModeComboBox_SelectedIndexChanged);
            //
            // motorStallDuration
            //
            this.motorStallDuration.Location = new System.Drawing.Point(213, 90);
            this.motorStallDuration.Name = "motorStallDuration";
            this.motorStallDuration.Size = new System.Drawing.Size(121, 22);
            this.motorStallDuration.TabIndex = 13;
            //
            // motorGain
            //
            this.motorGain.Location = new System.Drawing.Point(213, 164);
            this.motorGain.Name = "motorGain";
            this.motorGain.Size = new System.Drawing.Size(121, 22);
            this.motorGain.TabIndex = 7;
            //
            // motorHomingDutyCycle
            //
            this.motorHomingDutyCycle.Location = new System.Drawing.Point(213, 136);
            this.motorHomingDutyCycle.Name = "motorHomingDutyCycle";
            this.motorHomingDutyCycle.Size = new System.Drawing.Size(121, 22);
            this.motorHomingDutyCycle.TabIndex = 6;
            //
            // label63
            //
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(22, 93);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(119, 16);
            this.label63.TabIndex = 5;
            this.label63.Text = "Stall Duration (ms):";
            //
            // label62
            //
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(22, 164);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(76, 16);
            this.label62.TabIndex = 2;
            this.label62.Text = "Motor Gain:";
            //
            // label60
            //
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(21, 136);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(112, 16);
            this.label60.TabIndex = 1;
            this.label60.Text = "Motor Duty Cycle:";
            //
            // label54
            //
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(12, 27);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(83, 16);
            this.label54.TabIndex = 0;
            this.label54.Text = "Motor Mode:";
            //
            // panel1
            //
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.nextHomingButton);
            this.panel1.Controls.Add(this.currentStepLabel);
            this.panel1.Controls.Add(this.label67);
            this.panel1.Controls.Add(this.startHomingButton);
            this.panel1.Controls.Add(this.label66);
            this.panel1.Controls.Add(this.label79);
            this.panel1.Controls.Add(this.label65);
            this.panel1.Controls.Add(this.MotorSlowLeftButton);
            this.panel1.Controls.Add(this.MotorSlowRightButton);
            this.panel1.Controls.Add(this.motorPosition);
            this.panel1.Controls.Add(this.motorRightButton);
            this.panel1.Controls.Add(this.motorLeftButton);
            this.panel1.Location = new System.Drawing.Point(685, 214);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(119, 41);
            this.panel1.TabIndex = 29;
            this.panel1.Visible = false;
            //
            // nextHomingButton
            //
            this.nextHomingButton.Location = new System.Drawing.Point(280, 8);
            this.nextHomingButton.Name = "nextHomingButton";
            this.nextHomingButton.Size = new System.Drawing.Size(83, 23);
            this.nextHomingButton.TabIndex = 34;
            this.nextHomingButton.Text = "Next";
            this.nextHomingButton.UseVisualStyleBackColor = true;
            this.nextHomingButton.Visible = false;
            this.nextHomingButton.Click += new System.EventHandler(this.nextHomingButton_Click);
            //
            // currentStepLabel
            //
            this.currentStepLabel.Location = new System.Drawing.Point(103, 52);
            this.currentStepLabel.Multiline = true;
            this.currentStepLabel.Name = "currentStepLabel";
            this.currentStepLabel.Size = new System.Drawing.Size(260, 148);
            this.currentStepLabel.TabIndex = 33;
            //
            // label67
            //
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(10, 52);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(84, 16);
            this.label67.TabIndex = 31;
            this.label67.Text = "Current Step:";
            //
            // startHomingButton
            //
            this.startHomingButton.Location = new System.Drawing.Point(120, 7);
            this.startHomingButton.Name = "startHomingButton";
            this.startHomingButton.Size = new System.Drawing.Size(83, 23);
            this.startHomingButton.TabIndex = 30;
            this.startHomingButton.Text = "Start";
            this.startHomingButton.UseVisualStyleBackColor = true;
            this.startHomingButton.Click += new System.EventHandler(this.startHomingButton_Click);
            //
            // label66
            //
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(10, 11);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(104, 16);
            this.label66.TabIndex = 29;
            this.label66.Text = "Homing Routine";
            //
            // label79
            //
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(68, 203);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(45, 16);
            this.label79.TabIndex = 27;
            this.label79.Text = "Adjust";
            //
            // label65
            //
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(209, 224);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(96, 16);
            this.label65.TabIndex = 28;
            this.label65.Text = "Motor Position:";
            //
            // MotorSlowLeftButton
            //
            this.MotorSlowLeftButton.Location = new System.Drawing.Point(60, 222);
            this.MotorSlowLeftButton.Name = "MotorSlowLeftButton";
            this.MotorSlowLeftButton.Size = new System.Drawing.Size(33, 23);
            this.MotorSlowLeftButton.TabIndex = 18;
            this.MotorSlowLeftButton.Text = "<";
            this.MotorSlowLeftButton.UseVisualStyleBackColor = true;
            this.MotorSlowLeftButton.Click += new System.EventHandler(this.MotorSlowLeftButton_Click);
            //
            // MotorSlowRightButton
            //
            this.MotorSlowRightButton.Location = new System.Drawing.Point(99, 222);
            this.MotorSlowRightButton.Name = "MotorSlowRightButton";
            this.MotorSlowRightButton.Size = new System.Drawing.Size(33, 23);
            this.MotorSlowRightButton.TabIndex = 17;
            this.MotorSlowRightButton.Text = ">";
            this.MotorSlowRightButton.UseVisualStyleBackColor = true;
            this.MotorSlowRightButton.Click += new System.EventHandler(this.MotorSlowRightButton_Click);
            //
            // motorPosition
            //
            this.motorPosition.Location = new System.Drawing.Point(311, 221);
            this.motorPosition.Name = "motorPosition";
            this.motorPosition.Size = new System.Drawing.Size(67, 22);
            this.motorPosition.TabIndex = 8;
            //
            // motorRightButton
            //
            this.motorRightButton.Location = new System.Drawing.Point(138, 222);
            this.motorRightButton.Name = "motorRightButton";
            this.motorRightButton.Size = new System.Drawing.Size(33, 23);
            this.motorRightButton.TabIndex = 16;
            this.motorRightButton.Text = ">>";
            this.motorRightButton.UseVisualStyleBackColor = true;
            this.motorRightButton.Click += new System.EventHandler(this.motorRightButton_Click);
            //
            // motorLeftButton
            //
            this.motorLeftButton.Location = new System.Drawing.Point(21, 221);
            this.motorLeftButton.Name = "motorLeftButton";
            this.motorLeftButton.Size = new System.Drawing.Size(33, 23);
            this.motorLeftButton.TabIndex = 15;
            this.motorLeftButton.Text = "<<";
            this.motorLeftButton.UseVisualStyleBackColor = true;
            this.motorLeftButton.Click += new System.EventHandler(this.motorLeftButton_Click);
            //
            // tabCustomPackets2
            //
            this.tabCustomPackets2.Controls.Add(this.CustomPacketLabel);
            this.tabCustomPackets2.Controls.Add(this.label85);
            this.tabCustomPackets2.Controls.Add(this.unitLabel2);
            this.tabCustomPackets2.Controls.Add(this.TimeCount2);
            this.tabCustomPackets2.Controls.Add(this.label87);
            this.tabCustomPackets2.Controls.Add(this.BitCount2);
            this.tabCustomPackets2.Controls.Add(this.label86);
            this.tabCustomPackets2.Controls.Add(this.FieldCount2);
            this.tabCustomPackets2.Controls.Add(this.label89);
            this.tabCustomPackets2.Controls.Add(this.RestoreToDefaultButton);
            this.tabCustomPackets2.Controls.Add(this.RemoveFieldButton);
            this.tabCustomPackets2.Controls.Add(this.AddFieldButton);
            this.tabCustomPackets2.Controls.Add(this.RotateButton);
            this.tabCustomPackets2.Controls.Add(this.SlideButton);
            this.tabCustomPackets2.Controls.Add(this.SurveyButton);
            this.tabCustomPackets2.Controls.Add(this.SequenceSelectorComboBox);
            this.tabCustomPackets2.Controls.Add(this.label88);
            this.tabCustomPackets2.Controls.Add(this.ShiftFieldUpButton);
            this.tabCustomPackets2.Controls.Add(this.ShiftFieldDownButton);
            this.tabCustomPackets2.Controls.Add(this.RotatePacketBox);
            this.tabCustomPackets2.Controls.Add(this.SlidePacketBox);
            this.tabCustomPackets2.Controls.Add(this.SurveyPacketBox);
            this.tabCustomPackets2.Controls.Add(this.AvailableFieldsBox);
            this.tabCustomPackets2.Controls.Add(this.label84);
            this.tabCustomPackets2.Location = new System.Drawing.Point(4, 25);
            this.tabCustomPackets2.Name = "tabCustomPackets2";
            this.tabCustomPackets2.Padding = new System.Windows.Forms.Padding(3);
            this.tabCustomPackets2.Size = new System.Drawing.Size(832, 527);
            this.tabCustomPackets2.TabIndex = 10;
            this.tabCustomPackets2.Text = "Custom Packets";
            this.tabCustomPackets2.UseVisualStyleBackColor = true;
            //
            // CustomPacketLabel
            //
            this.CustomPacketLabel.AutoSize = true;
            this.CustomPacketLabel.Location = new System.Drawing.Point(9, 38);
            this.CustomPacketLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.CustomPacketLabel.Name = "CustomPacketLabel";
            this.CustomPacketLabel.Size = new System.Drawing.Size(154, 16);
            this.CustomPacketLabel.TabIndex = 36;
            this.CustomPacketLabel.Text = "Custom Packet #s: None";
            //
            // label85
            //
            this.label85.AutoSize = true;
            this.label85.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label85.Location = new System.Drawing.Point(190, 416);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(68, 16);
            this.label85.TabIndex = 35;
            this.label85.Text = "Transmit";
            //
            // unitLabel2
            //
            this.unitLabel2.AutoSize = true;
            this.unitLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel2.Location = new System.Drawing.Point(195, 472);
            this.unitLabel2.Name = "unitLabel2";
            this.unitLabel2.Size = new System.Drawing.Size(0, 16);
            this.unitLabel2.TabIndex = 34;
            //
            // TimeCount2
            //
            this.TimeCount2.AutoSize = true;
            this.TimeCount2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TimeCount2.Location = new System.Drawing.Point(195, 455);
            this.TimeCount2.Name = "TimeCount2";
            this.TimeCount2.Size = new System.Drawing.Size(16, 16);
            this.TimeCount2.TabIndex = 33;
            this.TimeCount2.Text = "0";
            //
            // label87
            //
            this.label87.AutoSize = true;
            this.label87.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label87.Location = new System.Drawing.Point(189, 433);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(65, 16);
            this.label87.TabIndex = 32;
            this.label87.Text = "Time(s):";
            //
            // BitCount2
            //
            this.BitCount2.AutoSize = true;
            this.BitCount2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BitCount2.Location = new System.Drawing.Point(195, 374);
            this.BitCount2.Name = "BitCount2";
            this.BitCount2.Size = new System.Drawing.Size(16, 16);
            this.BitCount2.TabIndex = 31;
            this.BitCount2.Text = "0";
            //
            // label86
            //
            this.label86.AutoSize = true;
            this.label86.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label86.Location = new System.Drawing.Point(189, 348);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(73, 16);
            this.label86.TabIndex = 30;
            this.label86.Text = "Bit Count:";
            //
            // FieldCount2
            //
            this.FieldCount2.AutoSize = true;
            this.FieldCount2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FieldCount2.Location = new System.Drawing.Point(195, 326);
            this.FieldCount2.Name = "FieldCount2";
            this.FieldCount2.Size = new System.Drawing.Size(16, 16);
            this.FieldCount2.TabIndex = 29;
            this.FieldCount2.Text = "0";
            //
            // label89
            //
            this.label89.AutoSize = true;
            this.label89.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label89.Location = new System.Drawing.Point(189, 301);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(90, 16);
            this.label89.TabIndex = 28;
            this.label89.Text = "Field Count:";
            //
            // RestoreToDefaultButton
            //
            this.RestoreToDefaultButton.Location = new System.Drawing.Point(192, 492);
            this.RestoreToDefaultButton.Margin = new System.Windows.Forms.Padding(4);
            this.RestoreToDefaultButton.Name = "RestoreToDefaultButton";
            this.RestoreToDefaultButton.Size = new System.Drawing.Size(80, 28);
            this.RestoreToDefaultButton.TabIndex = 25;
            this.RestoreToDefaultButton.Text = "Default";
            this.RestoreToDefaultButton.UseVisualStyleBackColor = true;
            this.RestoreToDefaultButton.Click += new System.EventHandler(this.RestoreToDefaultButton_Click);
            //
            // RemoveFieldButton
            //
            this.RemoveFieldButton.Location = new System.Drawing.Point(192, 134);
            this.RemoveFieldButton.Margin = new System.Windows.Forms.Padding(4);
            this.RemoveFieldButton.Name = "RemoveFieldButton";
            this.RemoveFieldButton.Size = new System.Drawing.Size(80, 28);
            this.RemoveFieldButton.TabIndex = 24;
            this.RemoveFieldButton.Text = "Remove ";
            this.RemoveFieldButton.UseVisualStyleBackColor = true;
            this.RemoveFieldButton.Click += new System.EventHandler(this.RemoveFieldButton_Click);
            //
            // AddFieldButton
            //
            this.AddFieldButton.Location = new System.Drawing.Point(192, 98);
            this.AddFieldButton.Margin = new System.Windows.Forms.Padding(4);
            this.AddFieldButton.Name = "AddFieldButton";
            this.AddFieldButton.Size = new System.Drawing.Size(80, 28);
            this.AddFieldButton.TabIndex = 23;
            this.AddFieldButton.Text = "Add (+) >>";
            this.AddFieldButton.UseVisualStyleBackColor = true;
            this.AddFieldButton.Click += new System.EventHandler(this.AddFieldButton_Click);
            //
            // RotateButton
            //
            this.RotateButton.AutoSize = true;
            this.RotateButton.Location = new System.Drawing.Point(644, 57);
            this.RotateButton.Name = "RotateButton";
            this.RotateButton.Size = new System.Drawing.Size(66, 20);
            this.RotateButton.TabIndex = 22;
            this.RotateButton.TabStop = true;
            this.RotateButton.Text = "Rotate";
            this.RotateButton.UseVisualStyleBackColor = true;
            this.RotateButton.CheckedChanged += new System.EventHandler(this.RotateButton_CheckedChanged);
            //
            // SlideButton
            //
            this.SlideButton.AutoSize = true;
            this.SlideButton.Location = new System.Drawing.Point(462, 57);
            this.SlideButton.Name = "SlideButton";
            this.SlideButton.Size = new System.Drawing.Size(57, 20);
            this.SlideButton.TabIndex = 21;
            this.SlideButton.TabStop = true;
            this.SlideButton.Text = "Slide";
            this.SlideButton.UseVisualStyleBackColor = true;
            this.SlideButton.CheckedChanged += new System.EventHandler(this.RotateButton_CheckedChanged);
            //
            // SurveyButton
            //
            this.SurveyButton.AutoSize = true;
            this.SurveyButton.Location = new System.Drawing.Point(280, 57);
            this.SurveyButton.Name = "SurveyButton";
            this.SurveyButton.Size = new System.Drawing.Size(68, 20);
            this.SurveyButton.TabIndex = 20;
            this.SurveyButton.TabStop = true;
            this.SurveyButton.Text = "Survey";
            this.SurveyButton.UseVisualStyleBackColor = true;
            this.SurveyButton.CheckedChanged += new System.EventHandler(this.RotateButton_CheckedChanged);
            //
            // SequenceSelectorComboBox
            //
            this.SequenceSelectorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SequenceSelectorComboBox.FormattingEnabled = true;
            this.SequenceSelectorComboBox.Items.AddRange(new object[] {
                    "1 - Angle Survey + Toolface (CDS=1)",
                    "2 - Vectors (CDS=2)",
                    "3 - Angles + Gamma (CDS=3)",
                    "4 - Gamma Vector Survey + Toolface (CDS=4)",
                    "5 - Angles Survey Only (CDS=5)",
                    "6 - Gamma Angles Survey Only (CDS=6)",
                    "7 - Angle + Pressure (CDS=7)",
                    "8 - Vectors + Pressure (CDS=8)",
                    "9 - Pressure  &  Gamma Angle Survey + Toolface (CDS=9)",
                    "10 - Vectors + Pressure + Gamma (CDS=10)",
                    "11 - Toolface Only (CDS=11)",
                    "12 - Toolface Only + Gamma (CDS=12)",
                    "13 - River Crossing (CDS=13)",
                    "14 - Angles + Precision Gamma (CDS=14)",
                    "15 - Near Bit/Short Angle Survey (CDS=15)",
                    "Edit Downlink Packets"});
            this.SequenceSelectorComboBox.Location = new System.Drawing.Point(224, 15);
            this.SequenceSelectorComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.SequenceSelectorComboBox.Name = "SequenceSelectorComboBox";
            this.SequenceSelectorComboBox.Size = new System.Drawing.Size(594, 24);
            this.SequenceSelectorComboBox.TabIndex = 19;
            this.SequenceSelectorComboBox.SelectedIndexChanged += new System.EventHandler(this.SequenceSelectorComboBox_SelectedIndexChanged);
            //
            // label88
            //
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(9, 15);
            this.label88.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(202, 16);
            this.label88.TabIndex = 18;
            this.label88.Text = "Choose Sequence to Customize:";
            //
            // ShiftFieldUpButton
            //
            this.ShiftFieldUpButton.Image = ((System.Drawing.Image)(resources.GetObject("ShiftFieldUpButton.Image")));
            this.ShiftFieldUpButton.Location = new System.Drawing.Point(214, 198);
            this.ShiftFieldUpButton.Margin = new System.Windows.Forms.Padding(4);
            this.ShiftFieldUpButton.MaximumSize = new System.Drawing.Size(39, 36);
            this.ShiftFieldUpButton.MinimumSize = new System.Drawing.Size(39, 36);
            this.ShiftFieldUpButton.Name = "ShiftFieldUpButton";
            this.ShiftFieldUpButton.Size = new System.Drawing.Size(39, 36);
            this.ShiftFieldUpButton.TabIndex = 27;
            this.ShiftFieldUpButton.UseVisualStyleBackColor = true;
            this.ShiftFieldUpButton.Click += new System.EventHandler(this.ShiftFieldUpButton_Click);
            //
            // ShiftFieldDownButton
            //
            this.ShiftFieldDownButton.Image = ((System.Drawing.Image)(resources.GetObject("ShiftFieldDownButton.Image")));
            this.ShiftFieldDownButton.Location = new System.Drawing.Point(214, 242);
            this.ShiftFieldDownButton.Margin = new System.Windows.Forms.Padding(4);
            this.ShiftFieldDownButton.Name = "ShiftFieldDownButton";
            this.ShiftFieldDownButton.Size = new System.Drawing.Size(39, 37);
            this.ShiftFieldDownButton.TabIndex = 26;
            this.ShiftFieldDownButton.UseVisualStyleBackColor = true;
            this.ShiftFieldDownButton.Click += new System.EventHandler(this.ShiftFieldDownButton_Click);
            //
            // RotatePacketBox
            //
            this.RotatePacketBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.RotatePacketBox.FormattingEnabled = true;
            this.RotatePacketBox.HorizontalScrollbar = true;
            this.RotatePacketBox.ItemHeight = 16;
            this.RotatePacketBox.Location = new System.Drawing.Point(644, 84);
            this.RotatePacketBox.Margin = new System.Windows.Forms.Padding(4);
            this.RotatePacketBox.Name = "RotatePacketBox";
            this.RotatePacketBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.RotatePacketBox.Size = new System.Drawing.Size(174, 436);
            this.RotatePacketBox.TabIndex = 16;
            //
            // SlidePacketBox
            //
            this.SlidePacketBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.SlidePacketBox.FormattingEnabled = true;
            this.SlidePacketBox.HorizontalScrollbar = true;
            this.SlidePacketBox.ItemHeight = 16;
            this.SlidePacketBox.Location = new System.Drawing.Point(462, 84);
            this.SlidePacketBox.Margin = new System.Windows.Forms.Padding(4);
            this.SlidePacketBox.Name = "SlidePacketBox";
            this.SlidePacketBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.SlidePacketBox.Size = new System.Drawing.Size(174, 436);
            this.SlidePacketBox.TabIndex = 14;
            //
            // SurveyPacketBox
            //
            this.SurveyPacketBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.SurveyPacketBox.FormattingEnabled = true;
            this.SurveyPacketBox.HorizontalScrollbar = true;
            this.SurveyPacketBox.ItemHeight = 16;
            this.SurveyPacketBox.Location = new System.Drawing.Point(280, 84);
            this.SurveyPacketBox.Margin = new System.Windows.Forms.Padding(4);
            this.SurveyPacketBox.Name = "SurveyPacketBox";
            this.SurveyPacketBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.SurveyPacketBox.Size = new System.Drawing.Size(174, 436);
            this.SurveyPacketBox.TabIndex = 12;
            //
            // AvailableFieldsBox
            //
            this.AvailableFieldsBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.AvailableFieldsBox.FormattingEnabled = true;
            this.AvailableFieldsBox.HorizontalScrollbar = true;
            this.AvailableFieldsBox.ItemHeight = 16;
            this.AvailableFieldsBox.Location = new System.Drawing.Point(4, 87);
            this.AvailableFieldsBox.Margin = new System.Windows.Forms.Padding(4);
            this.AvailableFieldsBox.Name = "AvailableFieldsBox";
            this.AvailableFieldsBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.AvailableFieldsBox.Size = new System.Drawing.Size(180, 436);
            this.AvailableFieldsBox.Sorted = true;
            this.AvailableFieldsBox.TabIndex = 10;
            //
            // label84
            //
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(7, 61);
            this.label84.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(153, 16);
            this.label84.TabIndex = 11;
            this.label84.Text = "Available Packet Fields:";
            //
            // tabShortHopConfig
            //
            this.tabShortHopConfig.Controls.Add(this.groupBox10);
            this.tabShortHopConfig.Controls.Add(this.groupBox8);
            this.tabShortHopConfig.Controls.Add(this.groupBox7);
            this.tabShortHopConfig.Controls.Add(this.groupBox6);
            this.tabShortHopConfig.Controls.Add(this.groupBox5);
            this.tabShortHopConfig.Controls.Add(this.groupBox4);
            this.tabShortHopConfig.Controls.Add(this.groupBox2);
            this.tabShortHopConfig.Location = new System.Drawing.Point(4, 25);
            this.tabShortHopConfig.Name = "tabShortHopConfig";
            this.tabShortHopConfig.Size = new System.Drawing.Size(832, 527);
            this.tabShortHopConfig.TabIndex = 7;
            this.tabShortHopConfig.Text = "Short Hop Basic";
            this.tabShortHopConfig.UseVisualStyleBackColor = true;
            //
            // groupBox10
            //
            this.groupBox10.Controls.Add(this.SHTransmitSequenceLabel);
            this.groupBox10.Controls.Add(this.SHTransmitSeqComboBox);
            this.groupBox10.Controls.Add(this.SHFrequencyBaudLabel);
            this.groupBox10.Controls.Add(this.SHFreqBaudComboBox);
            this.groupBox10.Controls.Add(this.SHHeadingDataComboBox);
            this.groupBox10.Controls.Add(this.SHNetBaudComboBox);
            this.groupBox10.Controls.Add(this.SHHeadingDataLabel);
            this.groupBox10.Controls.Add(this.SHGammaScalingTextBox);
            this.groupBox10.Controls.Add(this.label71);
            this.groupBox10.Controls.Add(this.SHGammaScalingLabel);
            this.groupBox10.Controls.Add(this.SHRotationThresholdTextBox);
            this.groupBox10.Controls.Add(this.SHRotationThresholdLabel);
            this.groupBox10.Location = new System.Drawing.Point(7, 277);
            this.groupBox10.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox10.Size = new System.Drawing.Size(808, 83);
            this.groupBox10.TabIndex = 12;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Misc";
            //
            // SHTransmitSequenceLabel
            //
            this.SHTransmitSequenceLabel.AutoSize = true;
            this.SHTransmitSequenceLabel.Location = new System.Drawing.Point(218, 23);
            this.SHTransmitSequenceLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SHTransmitSequenceLabel.Name = "SHTransmitSequenceLabel";
            this.SHTransmitSequenceLabel.Size = new System.Drawing.Size(128, 16);
            this.SHTransmitSequenceLabel.TabIndex = 16;
            this.SHTransmitSequenceLabel.Text = "Transmit Sequence:";
            //
            // SHTransmitSeqComboBox
            //
            this.SHTransmitSeqComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SHTransmitSeqComboBox.FormattingEnabled = true;
            this.SHTransmitSeqComboBox.Items.AddRange(new object[] {
                    "0 - Custom",
                    "1 - Standard",
                    "2 - Near Bit",
                    "3 - Test",
                    "4 - Rotary Steerable"});
            this.SHTransmitSeqComboBox.Location = new System.Drawing.Point(221, 43);
            this.SHTransmitSeqComboBox.Name = "SHTransmitSeqComboBox";
            this.SHTransmitSeqComboBox.Size = new System.Drawing.Size(133, 24);
            this.SHTransmitSeqComboBox.TabIndex = 15;
            //
            // SHFrequencyBaudLabel
            //
            this.SHFrequencyBaudLabel.AutoSize = true;
            this.SHFrequencyBaudLabel.Location = new System.Drawing.Point(531, 23);
            this.SHFrequencyBaudLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SHFrequencyBaudLabel.Name = "SHFrequencyBaudLabel";
            this.SHFrequencyBaudLabel.Size = new System.Drawing.Size(111, 16);
            this.SHFrequencyBaudLabel.TabIndex = 14;
            this.SHFrequencyBaudLabel.Text = "Frequency/Baud:";
            //
            // SHFreqBaudComboBox
            //
            this.SHFreqBaudComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SHFreqBaudComboBox.FormattingEnabled = true;
            this.SHFreqBaudComboBox.Items.AddRange(new object[] {
                    "A - 34.286 Hz / 10.5494 Baud",
                    "B - 20 Hz / 11.4286 Baud",
                    "C - 20 Hz / 8.8889 Baud",
                    "D - 30 Hz / 24.0 Baud",
                    "E - 10 Hz / 5.7143 Baud",
                    "F - 5 Hz / 2.857 Baud",
                    "G - 45 Hz / 20 Baud"});
            this.SHFreqBaudComboBox.Location = new System.Drawing.Point(534, 43);
            this.SHFreqBaudComboBox.Name = "SHFreqBaudComboBox";
            this.SHFreqBaudComboBox.Size = new System.Drawing.Size(188, 24);
            this.SHFreqBaudComboBox.TabIndex = 13;
            //
            // SHHeadingDataComboBox
            //
            this.SHHeadingDataComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SHHeadingDataComboBox.FormattingEnabled = true;
            this.SHHeadingDataComboBox.Items.AddRange(new object[] {
                    "Off",
                    "Print Angles",
                    "Normalized Accel",
                    "Normalized Mag"});
            this.SHHeadingDataComboBox.Location = new System.Drawing.Point(542, 43);
            this.SHHeadingDataComboBox.Name = "SHHeadingDataComboBox";
            this.SHHeadingDataComboBox.Size = new System.Drawing.Size(111, 24);
            this.SHHeadingDataComboBox.TabIndex = 12;
            //
            // SHNetBaudComboBox
            //
            this.SHNetBaudComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SHNetBaudComboBox.FormattingEnabled = true;
            this.SHNetBaudComboBox.Items.AddRange(new object[] {
                    "300",
                    "1200",
                    "2400",
                    "4800",
                    "9600",
                    "14400",
                    "38400"});
            this.SHNetBaudComboBox.Location = new System.Drawing.Point(398, 43);
            this.SHNetBaudComboBox.Name = "SHNetBaudComboBox";
            this.SHNetBaudComboBox.Size = new System.Drawing.Size(96, 24);
            this.SHNetBaudComboBox.TabIndex = 11;
            //
            // SHHeadingDataLabel
            //
            this.SHHeadingDataLabel.AutoSize = true;
            this.SHHeadingDataLabel.Location = new System.Drawing.Point(539, 23);
            this.SHHeadingDataLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SHHeadingDataLabel.Name = "SHHeadingDataLabel";
            this.SHHeadingDataLabel.Size = new System.Drawing.Size(95, 16);
            this.SHHeadingDataLabel.TabIndex = 10;
            this.SHHeadingDataLabel.Text = "Heading Data:";
            //
            // SHGammaScalingTextBox
            //
            this.SHGammaScalingTextBox.Location = new System.Drawing.Point(221, 43);
            this.SHGammaScalingTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.SHGammaScalingTextBox.Name = "SHGammaScalingTextBox";
            this.SHGammaScalingTextBox.Size = new System.Drawing.Size(133, 22);
            this.SHGammaScalingTextBox.TabIndex = 9;
            //
            // label71
            //
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(395, 23);
            this.label71.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(99, 16);
            this.label71.TabIndex = 8;
            this.label71.Text = "Net Baud Rate:";
            //
            // SHGammaScalingLabel
            //
            this.SHGammaScalingLabel.AutoSize = true;
            this.SHGammaScalingLabel.Location = new System.Drawing.Point(219, 21);
            this.SHGammaScalingLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SHGammaScalingLabel.Name = "SHGammaScalingLabel";
            this.SHGammaScalingLabel.Size = new System.Drawing.Size(148, 16);
            this.SHGammaScalingLabel.TabIndex = 7;
            this.SHGammaScalingLabel.Text = "Gamma Scaling Factor:";
            this.SHGammaScalingLabel.Visible = false;
            //
            // SHRotationThresholdTextBox
            //
            this.SHRotationThresholdTextBox.Location = new System.Drawing.Point(13, 43);
            this.SHRotationThresholdTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.SHRotationThresholdTextBox.Name = "SHRotationThresholdTextBox";
            this.SHRotationThresholdTextBox.Size = new System.Drawing.Size(140, 22);
            this.SHRotationThresholdTextBox.TabIndex = 5;
            //
            // SHRotationThresholdLabel
            //
            this.SHRotationThresholdLabel.AutoSize = true;
            this.SHRotationThresholdLabel.Location = new System.Drawing.Point(10, 23);
            this.SHRotationThresholdLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SHRotationThresholdLabel.Name = "SHRotationThresholdLabel";
            this.SHRotationThresholdLabel.Size = new System.Drawing.Size(166, 16);
            this.SHRotationThresholdLabel.TabIndex = 4;
            this.SHRotationThresholdLabel.Text = "Rotation Threshold (RPM):";
            //
            // groupBox8
            //
            this.groupBox8.Controls.Add(this.SHTimePicker);
            this.groupBox8.Controls.Add(this.SHDatePicker);
            this.groupBox8.Controls.Add(this.label47);
            this.groupBox8.Location = new System.Drawing.Point(625, 6);
            this.groupBox8.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox8.Size = new System.Drawing.Size(192, 58);
            this.groupBox8.TabIndex = 6;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Date and Time on Short Hop";
            //
            // SHTimePicker
            //
            this.SHTimePicker.CustomFormat = "HH:mm:ss";
            this.SHTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.SHTimePicker.Location = new System.Drawing.Point(110, 25);
            this.SHTimePicker.Name = "SHTimePicker";
            this.SHTimePicker.ShowUpDown = true;
            this.SHTimePicker.Size = new System.Drawing.Size(74, 22);
            this.SHTimePicker.TabIndex = 6;
            //
            // SHDatePicker
            //
            this.SHDatePicker.CustomFormat = "yyyy/MM/dd";
            this.SHDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.SHDatePicker.Location = new System.Drawing.Point(13, 25);
            this.SHDatePicker.Name = "SHDatePicker";
            this.SHDatePicker.Size = new System.Drawing.Size(91, 22);
            this.SHDatePicker.TabIndex = 5;
            //
            // label47
            //
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(20, 25);
            this.label47.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(0, 16);
            this.label47.TabIndex = 4;
            //
            // groupBox7
            //
            this.groupBox7.Controls.Add(this.SHDoNotSetScalesRadioButton);
            this.groupBox7.Controls.Add(this.SHSetPressureScalesIndividuallyRadioButton);
            this.groupBox7.Controls.Add(this.SHSetBothPressureScalesRadioButton);
            this.groupBox7.Controls.Add(this.SHSetPressureOffsetsCheckbox);
            this.groupBox7.Controls.Add(this.SHPressure2TextBox);
            this.groupBox7.Controls.Add(this.label40);
            this.groupBox7.Controls.Add(this.SHPressure1TextBox);
            this.groupBox7.Controls.Add(this.label46);
            this.groupBox7.Controls.Add(this.SHP2ScalingTextBox);
            this.groupBox7.Controls.Add(this.SHP1ScalingTextBox);
            this.groupBox7.Controls.Add(this.label41);
            this.groupBox7.Controls.Add(this.label42);
            this.groupBox7.Controls.Add(this.SHP2OffsetTextBox);
            this.groupBox7.Controls.Add(this.SHP1OffsetTextBox);
            this.groupBox7.Controls.Add(this.label43);
            this.groupBox7.Controls.Add(this.label44);
            this.groupBox7.Location = new System.Drawing.Point(9, 138);
            this.groupBox7.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox7.Size = new System.Drawing.Size(808, 131);
            this.groupBox7.TabIndex = 11;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Pressure";
            //
            // SHDoNotSetScalesRadioButton
            //
            this.SHDoNotSetScalesRadioButton.AutoSize = true;
            this.SHDoNotSetScalesRadioButton.Location = new System.Drawing.Point(667, 97);
            this.SHDoNotSetScalesRadioButton.Name = "SHDoNotSetScalesRadioButton";
            this.SHDoNotSetScalesRadioButton.Size = new System.Drawing.Size(136, 20);
            this.SHDoNotSetScalesRadioButton.TabIndex = 13;
        }
    }
}
