namespace MelriTec
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    
partial class DipoleForm
{
	private void InitializeComponentPart2()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DipoleForm));
		this.textBox2.Location = new System.Drawing.Point(118, 22);
		this.textBox2.Margin = new System.Windows.Forms.Padding(4);
		this.textBox2.Name = "textBox2";
		this.textBox2.Size = new System.Drawing.Size(132, 20);
		this.textBox2.TabIndex = 0;
		this.DipoleToolTip.SetToolTip(this.textBox2, "Value must be a number (in serconds) Log delay is stored in units of ticks, 113 tick" +
				"s per second.");
		this.textBox3.Location = new System.Drawing.Point(359, 22);
		this.textBox3.Margin = new System.Windows.Forms.Padding(4);
		this.textBox3.Name = "textBox3";
		this.textBox3.Size = new System.Drawing.Size(201, 20);
		this.textBox3.TabIndex = 0;
		this.DipoleToolTip.SetToolTip(this.textBox3, "Can only be twenty (20) characters long.");
		this.SHLogDelayTextBox.Location = new System.Drawing.Point(136, 22);
		this.SHLogDelayTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.SHLogDelayTextBox.Name = "SHLogDelayTextBox";
		this.SHLogDelayTextBox.Size = new System.Drawing.Size(110, 22);
		this.SHLogDelayTextBox.TabIndex = 0;
		this.DipoleToolTip.SetToolTip(this.SHLogDelayTextBox, "Value must be a number (in serconds) Log delay is stored in units of ticks, 113 tick" +
				"s per second.");
		this.SHSizeLogRecordTextBox.Location = new System.Drawing.Point(399, 22);
		this.SHSizeLogRecordTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.SHSizeLogRecordTextBox.Name = "SHSizeLogRecordTextBox";
		this.SHSizeLogRecordTextBox.ReadOnly = true;
		this.SHSizeLogRecordTextBox.Size = new System.Drawing.Size(109, 22);
		this.SHSizeLogRecordTextBox.TabIndex = 0;
		this.DipoleToolTip.SetToolTip(this.SHSizeLogRecordTextBox, "Can only be twenty (20) characters long.");
		this.SHTotalMemoryTextBox.AcceptsReturn = true;
		this.SHTotalMemoryTextBox.Location = new System.Drawing.Point(661, 23);
		this.SHTotalMemoryTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.SHTotalMemoryTextBox.Name = "SHTotalMemoryTextBox";
		this.SHTotalMemoryTextBox.ReadOnly = true;
		this.SHTotalMemoryTextBox.Size = new System.Drawing.Size(133, 22);
		this.SHTotalMemoryTextBox.TabIndex = 7;
		this.DipoleToolTip.SetToolTip(this.SHTotalMemoryTextBox, "Can only be twenty (20) characters long.");
		this.SHLogRecordsTotalTextBox.Location = new System.Drawing.Point(565, 52);
		this.SHLogRecordsTotalTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.SHLogRecordsTotalTextBox.Name = "SHLogRecordsTotalTextBox";
		this.SHLogRecordsTotalTextBox.ReadOnly = true;
		this.SHLogRecordsTotalTextBox.Size = new System.Drawing.Size(109, 22);
		this.SHLogRecordsTotalTextBox.TabIndex = 8;
		this.DipoleToolTip.SetToolTip(this.SHLogRecordsTotalTextBox, "Can only be twenty (20) characters long.");
		this.SHLogRecordsUnusedTextBox.Location = new System.Drawing.Point(399, 52);
		this.SHLogRecordsUnusedTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.SHLogRecordsUnusedTextBox.Name = "SHLogRecordsUnusedTextBox";
		this.SHLogRecordsUnusedTextBox.ReadOnly = true;
		this.SHLogRecordsUnusedTextBox.Size = new System.Drawing.Size(109, 22);
		this.SHLogRecordsUnusedTextBox.TabIndex = 9;
		this.DipoleToolTip.SetToolTip(this.SHLogRecordsUnusedTextBox, "Can only be twenty (20) characters long.");
		this.SHLogRecordsUsedTextBox.Location = new System.Drawing.Point(136, 52);
		this.SHLogRecordsUsedTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.SHLogRecordsUsedTextBox.Name = "SHLogRecordsUsedTextBox";
		this.SHLogRecordsUsedTextBox.ReadOnly = true;
		this.SHLogRecordsUsedTextBox.Size = new System.Drawing.Size(110, 22);
		this.SHLogRecordsUsedTextBox.TabIndex = 10;
		this.DipoleToolTip.SetToolTip(this.SHLogRecordsUsedTextBox, "Value must be a number (in serconds) Log delay is stored in units of ticks, 113 tick" +
				"s per second.");
		this.SHP2ScalingTextBox.Location = new System.Drawing.Point(674, 62);
		this.SHP2ScalingTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.SHP2ScalingTextBox.Name = "SHP2ScalingTextBox";
		this.SHP2ScalingTextBox.Size = new System.Drawing.Size(109, 22);
		this.SHP2ScalingTextBox.TabIndex = 4;
		this.DipoleToolTip.SetToolTip(this.SHP2ScalingTextBox, "Value must be a number.");
		this.SHP1ScalingTextBox.AcceptsReturn = true;
		this.SHP1ScalingTextBox.Location = new System.Drawing.Point(673, 20);
		this.SHP1ScalingTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.SHP1ScalingTextBox.Name = "SHP1ScalingTextBox";
		this.SHP1ScalingTextBox.Size = new System.Drawing.Size(112, 22);
		this.SHP1ScalingTextBox.TabIndex = 3;
		this.DipoleToolTip.SetToolTip(this.SHP1ScalingTextBox, "Value must be a number.");
		this.SHP2OffsetTextBox.Enabled = false;
		this.SHP2OffsetTextBox.Location = new System.Drawing.Point(395, 67);
		this.SHP2OffsetTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.SHP2OffsetTextBox.Name = "SHP2OffsetTextBox";
		this.SHP2OffsetTextBox.Size = new System.Drawing.Size(110, 22);
		this.SHP2OffsetTextBox.TabIndex = 2;
		this.DipoleToolTip.SetToolTip(this.SHP2OffsetTextBox, "Value must be a number.");
		this.SHP1OffsetTextBox.Enabled = false;
		this.SHP1OffsetTextBox.Location = new System.Drawing.Point(393, 23);
		this.SHP1OffsetTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.SHP1OffsetTextBox.Name = "SHP1OffsetTextBox";
		this.SHP1OffsetTextBox.Size = new System.Drawing.Size(112, 22);
		this.SHP1OffsetTextBox.TabIndex = 1;
		this.DipoleToolTip.SetToolTip(this.SHP1OffsetTextBox, "Value must be a number.");
		this.SHPressure2TextBox.AcceptsReturn = true;
		this.SHPressure2TextBox.Location = new System.Drawing.Point(114, 62);
		this.SHPressure2TextBox.Margin = new System.Windows.Forms.Padding(4);
		this.SHPressure2TextBox.Name = "SHPressure2TextBox";
		this.SHPressure2TextBox.ReadOnly = true;
		this.SHPressure2TextBox.Size = new System.Drawing.Size(112, 22);
		this.SHPressure2TextBox.TabIndex = 8;
		this.DipoleToolTip.SetToolTip(this.SHPressure2TextBox, "Value must be a number.");
		this.SHPressure1TextBox.AcceptsReturn = true;
		this.SHPressure1TextBox.Location = new System.Drawing.Point(114, 23);
		this.SHPressure1TextBox.Margin = new System.Windows.Forms.Padding(4);
		this.SHPressure1TextBox.Name = "SHPressure1TextBox";
		this.SHPressure1TextBox.ReadOnly = true;
		this.SHPressure1TextBox.Size = new System.Drawing.Size(112, 22);
		this.SHPressure1TextBox.TabIndex = 7;
		this.DipoleToolTip.SetToolTip(this.SHPressure1TextBox, "Value must be a number.");
		this.SurveyPacketInsertCountTextBox.Location = new System.Drawing.Point(245, 82);
		this.SurveyPacketInsertCountTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.SurveyPacketInsertCountTextBox.Name = "SurveyPacketInsertCountTextBox";
		this.SurveyPacketInsertCountTextBox.Size = new System.Drawing.Size(132, 22);
		this.SurveyPacketInsertCountTextBox.TabIndex = 14;
		this.DipoleToolTip.SetToolTip(this.SurveyPacketInsertCountTextBox, "Must be a number between 0 and 65,000 (seconds)");
		this.LogRecordsUsedBox.Location = new System.Drawing.Point(155, 51);
		this.LogRecordsUsedBox.Margin = new System.Windows.Forms.Padding(4);
		this.LogRecordsUsedBox.Name = "LogRecordsUsedBox";
		this.LogRecordsUsedBox.ReadOnly = true;
		this.LogRecordsUsedBox.Size = new System.Drawing.Size(100, 22);
		this.LogRecordsUsedBox.TabIndex = 26;
		this.DipoleToolTip.SetToolTip(this.LogRecordsUsedBox, "Can only be twenty (20) characters long.");
		this.LogRecordsAvailableBox.Location = new System.Drawing.Point(387, 48);
		this.LogRecordsAvailableBox.Margin = new System.Windows.Forms.Padding(4);
		this.LogRecordsAvailableBox.Name = "LogRecordsAvailableBox";
		this.LogRecordsAvailableBox.ReadOnly = true;
		this.LogRecordsAvailableBox.Size = new System.Drawing.Size(132, 22);
		this.LogRecordsAvailableBox.TabIndex = 27;
		this.DipoleToolTip.SetToolTip(this.LogRecordsAvailableBox, "Can only be twenty (20) characters long.");
		this.GammaErrorCountBox.Location = new System.Drawing.Point(204, 44);
		this.GammaErrorCountBox.Margin = new System.Windows.Forms.Padding(4);
		this.GammaErrorCountBox.Name = "GammaErrorCountBox";
		this.GammaErrorCountBox.Size = new System.Drawing.Size(132, 22);
		this.GammaErrorCountBox.TabIndex = 23;
		this.DipoleToolTip.SetToolTip(this.GammaErrorCountBox, "Value must be a number between 0 and 255 (seconds)\r\n0 value means gamma averaging " +
				"is OFF.");
		this.GammaErrorCountBox.Visible = false;
		this.DIErrorCountBox.Location = new System.Drawing.Point(578, 16);
		this.DIErrorCountBox.Margin = new System.Windows.Forms.Padding(4);
		this.DIErrorCountBox.Name = "DIErrorCountBox";
		this.DIErrorCountBox.Size = new System.Drawing.Size(132, 22);
		this.DIErrorCountBox.TabIndex = 24;
		this.DipoleToolTip.SetToolTip(this.DIErrorCountBox, "Value must be a number between 0 and 255 (seconds)\r\n0 value means gamma averaging " +
				"is OFF.");
		this.DIErrorCountBox.Visible = false;
		this.SurveySampleDelayTime.Location = new System.Drawing.Point(201, 19);
		this.SurveySampleDelayTime.Margin = new System.Windows.Forms.Padding(4);
		this.SurveySampleDelayTime.Name = "SurveySampleDelayTime";
		this.SurveySampleDelayTime.Size = new System.Drawing.Size(132, 22);
		this.SurveySampleDelayTime.TabIndex = 33;
		this.DipoleToolTip.SetToolTip(this.SurveySampleDelayTime, "Must be a number between 1 and 40.  Standard Power Setting must be less than or eq" +
				"ual to High Power Setting.");
		this.SurveySendDelayTime.Location = new System.Drawing.Point(201, 49);
		this.SurveySendDelayTime.Margin = new System.Windows.Forms.Padding(4);
		this.SurveySendDelayTime.Name = "SurveySendDelayTime";
		this.SurveySendDelayTime.Size = new System.Drawing.Size(132, 22);
		this.SurveySendDelayTime.TabIndex = 32;
		this.DipoleToolTip.SetToolTip(this.SurveySendDelayTime, "Must be a number between 1 and 40.  Standard Power Setting must be less than or eq" +
				"ual to High Power Setting.");
		this.flowStatusTextBox.Location = new System.Drawing.Point(15, 20);
		this.flowStatusTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.flowStatusTextBox.Multiline = true;
		this.flowStatusTextBox.Name = "flowStatusTextBox";
		this.flowStatusTextBox.Size = new System.Drawing.Size(777, 53);
		this.flowStatusTextBox.TabIndex = 35;
		this.DipoleToolTip.SetToolTip(this.flowStatusTextBox, "Must be a number between 1 and 40.  Standard Power Setting must be less than or eq" +
				"ual to High Power Setting.");
		this.QSSSettingTextBox.Location = new System.Drawing.Point(650, 52);
		this.QSSSettingTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.QSSSettingTextBox.Name = "QSSSettingTextBox";
		this.QSSSettingTextBox.Size = new System.Drawing.Size(146, 22);
		this.QSSSettingTextBox.TabIndex = 23;
		this.DipoleToolTip.SetToolTip(this.QSSSettingTextBox, "Must be a number between 1 and 30.");
		this.NBLTextBox.Location = new System.Drawing.Point(579, 20);
		this.NBLTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.NBLTextBox.Name = "NBLTextBox";
		this.NBLTextBox.Size = new System.Drawing.Size(132, 22);
		this.NBLTextBox.TabIndex = 25;
		this.DipoleToolTip.SetToolTip(this.NBLTextBox, "Value must be a number between 0 and 255 (seconds)\r\n0 value means gamma averaging " +
				"is OFF.");
		this.NBGammaScalingTextBox.Location = new System.Drawing.Point(579, 62);
		this.NBGammaScalingTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.NBGammaScalingTextBox.Name = "NBGammaScalingTextBox";
		this.NBGammaScalingTextBox.Size = new System.Drawing.Size(132, 22);
		this.NBGammaScalingTextBox.TabIndex = 30;
		this.DipoleToolTip.SetToolTip(this.NBGammaScalingTextBox, "Value must be a number between 0 and 255 (seconds)\r\n0 value means gamma averaging " +
				"is OFF.");
		this.NBGammaScalingTextBox.Enter += new System.EventHandler(this.NBGammaScalingTextBox_Enter);
		this.printDialog1.UseEXDialog = true;
		this.tabCustomPackets.Controls.Add(this.groupBoxOverlayType);
		this.tabCustomPackets.Controls.Add(this.packetGroupBox);
		this.tabCustomPackets.Controls.Add(this.groupBox3);
		this.tabCustomPackets.Controls.Add(this.sequenceGroupBox);
		this.tabCustomPackets.Location = new System.Drawing.Point(4, 25);
		this.tabCustomPackets.Margin = new System.Windows.Forms.Padding(4);
		this.tabCustomPackets.Name = "tabCustomPackets";
		this.tabCustomPackets.Size = new System.Drawing.Size(832, 527);
		this.tabCustomPackets.TabIndex = 3;
		this.tabCustomPackets.Text = "Custom Packets";
		this.tabCustomPackets.UseVisualStyleBackColor = true;
		this.tabCustomPackets.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawDiagram);
		this.tabTerminal.Controls.Add(this.TerminalTextBox);
		this.tabTerminal.ForeColor = System.Drawing.SystemColors.ControlText;
		this.tabTerminal.Location = new System.Drawing.Point(4, 25);
		this.tabTerminal.Margin = new System.Windows.Forms.Padding(4);
		this.tabTerminal.Name = "tabTerminal";
		this.tabTerminal.Size = new System.Drawing.Size(832, 527);
		this.tabTerminal.TabIndex = 4;
		this.tabTerminal.Text = "Terminal";
		this.tabTerminal.UseVisualStyleBackColor = true;
		this.TerminalTextBox.BackColor = System.Drawing.Color.Navy;
		this.TerminalTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
		this.TerminalTextBox.Font = new System.Drawing.Font("Book Antiqua", (float)(9.75), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.TerminalTextBox.ForeColor = System.Drawing.Color.Yellow;
		this.TerminalTextBox.Location = new System.Drawing.Point(0, 0);
		this.TerminalTextBox.Name = "TerminalTextBox";
		this.TerminalTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
		this.TerminalTextBox.Size = new System.Drawing.Size(832, 527);
		this.TerminalTextBox.TabIndex = 0;
		this.TerminalTextBox.Text = "";
		this.TerminalTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TerminalTextBox_KeyPress);
		this.packetGroupBox.BackColor = System.Drawing.Color.WhiteSmoke;
		this.packetGroupBox.Controls.Add(this.packetTypeComboBox);
		this.packetGroupBox.Controls.Add(this.packetTypeLabel);
		this.packetGroupBox.Controls.Add(this.BitCountNumber);
		this.packetGroupBox.Controls.Add(this.BitCountLabel);
		this.packetGroupBox.Controls.Add(this.FieldCountNumber);
		this.packetGroupBox.Controls.Add(this.FieldCountLabel);
		this.packetGroupBox.Controls.Add(this.ShiftUpButton);
		this.packetGroupBox.Controls.Add(this.AvailablePacketFieldsListBox);
		this.packetGroupBox.Controls.Add(this.ResetDefaultPacketFieldsButton);
		this.packetGroupBox.Controls.Add(this.RemoveFieldFromPacketButton);
		this.packetGroupBox.Controls.Add(this.AvailablePacketFieldsLabel);
		this.packetGroupBox.Controls.Add(this.CustomPacketSelectorLabel);
		this.packetGroupBox.Controls.Add(this.CustomPacketSelectorComboBox);
		this.packetGroupBox.Controls.Add(this.ShiftDownButton);
		this.packetGroupBox.Controls.Add(this.AddToCustomPacketButton);
		this.packetGroupBox.Controls.Add(this.CustomPacketListBox);
		this.packetGroupBox.Controls.Add(this.CustomPacketFieldsLabel);
		this.packetGroupBox.Location = new System.Drawing.Point(11, 87);
		this.packetGroupBox.Name = "packetGroupBox";
		this.packetGroupBox.Size = new System.Drawing.Size(804, 440);
		this.packetGroupBox.TabIndex = 14;
		this.packetGroupBox.TabStop = false;
		this.packetGroupBox.Text = "Overlay With Custom Packet";
		this.packetTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.packetTypeComboBox.FormattingEnabled = true;
		this.packetTypeComboBox.Items.AddRange(new object[] {
            "Survey",
            "Slide",
            "Rotate",
            "Quiet"});
		this.packetTypeComboBox.Location = new System.Drawing.Point(650, 22);
		this.packetTypeComboBox.Name = "packetTypeComboBox";
		this.packetTypeComboBox.Size = new System.Drawing.Size(130, 24);
		this.packetTypeComboBox.TabIndex = 24;
		this.packetTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.packetTypeComboBox_SelectedIndexChanged);
		this.packetTypeLabel.AutoSize = true;
		this.packetTypeLabel.Location = new System.Drawing.Point(600, 25);
		this.packetTypeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.packetTypeLabel.Name = "packetTypeLabel";
		this.packetTypeLabel.Size = new System.Drawing.Size(43, 16);
		this.packetTypeLabel.TabIndex = 16;
		this.packetTypeLabel.Text = "Type:";
		this.BitCountNumber.AutoSize = true;
		this.BitCountNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)(9.75), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.BitCountNumber.Location = new System.Drawing.Point(715, 219);
		this.BitCountNumber.Name = "BitCountNumber";
		this.BitCountNumber.Size = new System.Drawing.Size(16, 16);
		this.BitCountNumber.TabIndex = 15;
		this.BitCountNumber.Text = "0";
		this.BitCountLabel.AutoSize = true;
		this.BitCountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)(9.75), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.BitCountLabel.Location = new System.Drawing.Point(707, 201);
		this.BitCountLabel.Name = "BitCountLabel";
		this.BitCountLabel.Size = new System.Drawing.Size(73, 16);
		this.BitCountLabel.TabIndex = 14;
		this.BitCountLabel.Text = "Bit Count:";
		this.FieldCountNumber.AutoSize = true;
		this.FieldCountNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)(9.75), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.FieldCountNumber.Location = new System.Drawing.Point(715, 172);
		this.FieldCountNumber.Name = "FieldCountNumber";
		this.FieldCountNumber.Size = new System.Drawing.Size(16, 16);
		this.FieldCountNumber.TabIndex = 13;
		this.FieldCountNumber.Text = "0";
		this.FieldCountLabel.AutoSize = true;
		this.FieldCountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)(9.75), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.FieldCountLabel.Location = new System.Drawing.Point(708, 155);
		this.FieldCountLabel.Name = "FieldCountLabel";
		this.FieldCountLabel.Size = new System.Drawing.Size(90, 16);
		this.FieldCountLabel.TabIndex = 12;
		this.FieldCountLabel.Text = "Field Count:";
		this.ShiftUpButton.Image = ((System.Drawing.Image)(resources.GetObject("ShiftUpButton.Image")));
		this.ShiftUpButton.Location = new System.Drawing.Point(710, 66);
		this.ShiftUpButton.Margin = new System.Windows.Forms.Padding(4);
		this.ShiftUpButton.MaximumSize = new System.Drawing.Size(39, 36);
		this.ShiftUpButton.MinimumSize = new System.Drawing.Size(39, 36);
		this.ShiftUpButton.Name = "ShiftUpButton";
		this.ShiftUpButton.Size = new System.Drawing.Size(39, 36);
		this.ShiftUpButton.TabIndex = 11;
		this.ShiftUpButton.UseVisualStyleBackColor = true;
		this.ShiftUpButton.Click += new System.EventHandler(this.ShiftUpButton_Click);
		this.AvailablePacketFieldsListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)));
		this.AvailablePacketFieldsListBox.FormattingEnabled = true;
		this.AvailablePacketFieldsListBox.ItemHeight = 16;
		this.AvailablePacketFieldsListBox.Items.AddRange(new object[] {
            "ACCX_12",
            "ACCY_12",
            "ACCZ_12",
            "AZI_12",
            "BATA_VOLTAGE8BIT",
            "BATB_VOLTAGE8BIT",
            "CALC_DMROLL_START",
            "CRC8_ON",
            "DELTA_MROLL_5",
            "FORMATION_RES",
            "GAMMA_COUNT_9",
            "GAMMA_COUNTVB",
            "HALF_CYCLES_DEF",
            "IN_PRESSURE_10",
            "INCL_12",
            "JUMP_NOROT",
            "JUMP_ROT",
            "JUMPFLAG1",
            "JUMPFLAG2",
            "JUMPFLAG3",
            "MACRO_RETURN",
            "MAGX_12",
            "MAGX_16",
            "MAGY_12",
            "MAGY_16",
            "MAGZ_12",
            "MAGZ_16",
            "OUT_PRESSURE_10",
            "PKNUM_TFT",
            "POWER_FREQ_TEMP",
            "QUIET_DATA",
            "QUIET_DATA_AMP",
            "QUIET_DATA2",
            "QUIET_DATA3",
            "QUIET_DATA4",
            "RIG_CODE",
            "SAVE_DATA_LATER",
            "SEND_CRC8",
            "SET_TF_FLAG",
            "START_PACKET",
            "TEMP_POWER",
            "TEMPERATURE_7",
            "TOOLFACE_6",
            "TOT_GRAV_8",
            "TOT_MAG_10",
            "TRANS_POWER",
            "VIB_FROM_GAMXY8BIT",
            "VIBRATIONYZ8BIT",
            "ZEROES_8"});
		this.AvailablePacketFieldsListBox.Location = new System.Drawing.Point(7, 66);
		this.AvailablePacketFieldsListBox.Margin = new System.Windows.Forms.Padding(4);
		this.AvailablePacketFieldsListBox.Name = "AvailablePacketFieldsListBox";
		this.AvailablePacketFieldsListBox.Size = new System.Drawing.Size(283, 372);
		this.AvailablePacketFieldsListBox.Sorted = true;
		this.AvailablePacketFieldsListBox.TabIndex = 2;
		this.AvailablePacketFieldsListBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CustomPacketListBox_MouseMove);
		this.AvailablePacketFieldsListBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AvailablePacketFieldsListBox_KeyPress);
		this.ResetDefaultPacketFieldsButton.Location = new System.Drawing.Point(298, 215);
		this.ResetDefaultPacketFieldsButton.Margin = new System.Windows.Forms.Padding(4);
		this.ResetDefaultPacketFieldsButton.Name = "ResetDefaultPacketFieldsButton";
		this.ResetDefaultPacketFieldsButton.Size = new System.Drawing.Size(113, 28);
		this.ResetDefaultPacketFieldsButton.TabIndex = 6;
		this.ResetDefaultPacketFieldsButton.Text = "Reset to Default";
		this.ResetDefaultPacketFieldsButton.UseVisualStyleBackColor = true;
		this.ResetDefaultPacketFieldsButton.Click += new System.EventHandler(this.ResetDefaultPacketFieldsButton_Click);
		this.RemoveFieldFromPacketButton.Location = new System.Drawing.Point(298, 106);
		this.RemoveFieldFromPacketButton.Margin = new System.Windows.Forms.Padding(4);
		this.RemoveFieldFromPacketButton.Name = "RemoveFieldFromPacketButton";
		this.RemoveFieldFromPacketButton.Size = new System.Drawing.Size(113, 28);
		this.RemoveFieldFromPacketButton.TabIndex = 5;
		this.RemoveFieldFromPacketButton.Text = "<< Remove (-)";
		this.RemoveFieldFromPacketButton.UseVisualStyleBackColor = true;
		this.RemoveFieldFromPacketButton.Click += new System.EventHandler(this.RemoveFieldFromPacketButton_Click);
		this.AvailablePacketFieldsLabel.AutoSize = true;
		this.AvailablePacketFieldsLabel.Location = new System.Drawing.Point(4, 48);
		this.AvailablePacketFieldsLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.AvailablePacketFieldsLabel.Name = "AvailablePacketFieldsLabel";
		this.AvailablePacketFieldsLabel.Size = new System.Drawing.Size(153, 16);
		this.AvailablePacketFieldsLabel.TabIndex = 9;
		this.AvailablePacketFieldsLabel.Text = "Available Packet Fields:";
		this.CustomPacketSelectorLabel.AutoSize = true;
		this.CustomPacketSelectorLabel.Location = new System.Drawing.Point(16, 22);
		this.CustomPacketSelectorLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.CustomPacketSelectorLabel.Name = "CustomPacketSelectorLabel";
		this.CustomPacketSelectorLabel.Size = new System.Drawing.Size(119, 16);
		this.CustomPacketSelectorLabel.TabIndex = 0;
		this.CustomPacketSelectorLabel.Text = "Base off of Packet:";
		this.CustomPacketSelectorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.CustomPacketSelectorComboBox.FormattingEnabled = true;
		this.CustomPacketSelectorComboBox.Items.AddRange(new object[] {
            "0 - Angle Survey",
            "1 - Angle Survey with Gamma",
            "2 - Downlink Quiet Time Begin",
            "3 - Downlink Quiet Time End",
            "4 - Vector Survey",
            "5 - Vector Survey with Gamma",
            "6 - River Crossing",
            "7 - Angle Survey with Gamma (short form)",
            "8 - Toolface (slide)",
            "9 - Toolface and Gamma (slide)",
            "10 - Gamma only (rotate)",
            "11 - Pressure, Vibration, and Gamma (rotate)",
            "12 - Pressure, Vibration, and Toolface (slide)",
            "13 - Pressure, Vibration, Gamma, and Toolface (slide)",
            "14 - Precision Gamma",
            "15 - Spare Packet"});
		this.CustomPacketSelectorComboBox.Location = new System.Drawing.Point(143, 22);
		this.CustomPacketSelectorComboBox.Margin = new System.Windows.Forms.Padding(4);
		this.CustomPacketSelectorComboBox.Name = "CustomPacketSelectorComboBox";
		this.CustomPacketSelectorComboBox.Size = new System.Drawing.Size(447, 24);
		this.CustomPacketSelectorComboBox.TabIndex = 1;
		this.CustomPacketSelectorComboBox.SelectedIndexChanged += new System.EventHandler(this.CustomPacketSelectorComboBox_SelectedIndexChanged);
		this.ShiftDownButton.Image = ((System.Drawing.Image)(resources.GetObject("ShiftDownButton.Image")));
		this.ShiftDownButton.Location = new System.Drawing.Point(710, 110);
		this.ShiftDownButton.Margin = new System.Windows.Forms.Padding(4);
		this.ShiftDownButton.Name = "ShiftDownButton";
		this.ShiftDownButton.Size = new System.Drawing.Size(39, 37);
		this.ShiftDownButton.TabIndex = 10;
		this.ShiftDownButton.UseVisualStyleBackColor = true;
		this.ShiftDownButton.Click += new System.EventHandler(this.ShiftDownButton_Click);
		this.AddToCustomPacketButton.Location = new System.Drawing.Point(298, 70);
		this.AddToCustomPacketButton.Margin = new System.Windows.Forms.Padding(4);
		this.AddToCustomPacketButton.Name = "AddToCustomPacketButton";
		this.AddToCustomPacketButton.Size = new System.Drawing.Size(113, 28);
		this.AddToCustomPacketButton.TabIndex = 4;
		this.AddToCustomPacketButton.Text = "Add (+) >>";
		this.AddToCustomPacketButton.UseVisualStyleBackColor = true;
		this.AddToCustomPacketButton.Click += new System.EventHandler(this.AddToCustomPacketButton_Click);
		this.CustomPacketListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)));
		this.CustomPacketListBox.FormattingEnabled = true;
		this.CustomPacketListBox.ItemHeight = 16;
		this.CustomPacketListBox.Location = new System.Drawing.Point(419, 66);
		this.CustomPacketListBox.Margin = new System.Windows.Forms.Padding(4);
		this.CustomPacketListBox.Name = "CustomPacketListBox";
		this.CustomPacketListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
		this.CustomPacketListBox.Size = new System.Drawing.Size(283, 372);
		this.CustomPacketListBox.TabIndex = 3;
		this.CustomPacketListBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CustomPacketListBox_MouseMove);
		this.CustomPacketListBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CustomPacketListBox_KeyPress);
		this.CustomPacketListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CustomPacketListBox_KeyDown);
		this.CustomPacketFieldsLabel.AutoSize = true;
		this.CustomPacketFieldsLabel.Location = new System.Drawing.Point(416, 50);
		this.CustomPacketFieldsLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.CustomPacketFieldsLabel.Name = "CustomPacketFieldsLabel";
		this.CustomPacketFieldsLabel.Size = new System.Drawing.Size(141, 16);
		this.CustomPacketFieldsLabel.TabIndex = 7;
		this.CustomPacketFieldsLabel.Text = "Custom Packet Fields:";
		this.sequenceGroupBox.Controls.Add(this.altSurveyLabel);
		this.sequenceGroupBox.Controls.Add(this.rotateLabel);
		this.sequenceGroupBox.Controls.Add(this.slideLabel);
		this.sequenceGroupBox.Controls.Add(this.surveyLabel);
		this.sequenceGroupBox.Controls.Add(this.altSurveyComboBox);
		this.sequenceGroupBox.Controls.Add(this.quietTimeLabel);
		this.sequenceGroupBox.Controls.Add(this.surveyComboBox);
		this.sequenceGroupBox.Controls.Add(this.rotateComboBox);
		this.sequenceGroupBox.Controls.Add(this.slideComboBox);
		this.sequenceGroupBox.Controls.Add(this.CustomSequenceSelectorComboBox);
		this.sequenceGroupBox.Controls.Add(this.label23);
		this.sequenceGroupBox.Location = new System.Drawing.Point(11, 84);
		this.sequenceGroupBox.Name = "sequenceGroupBox";
		this.sequenceGroupBox.Size = new System.Drawing.Size(804, 190);
		this.sequenceGroupBox.TabIndex = 12;
		this.sequenceGroupBox.TabStop = false;
		this.sequenceGroupBox.Text = "Overlay With Custom Sequence";
		this.altSurveyLabel.AutoSize = true;
		this.altSurveyLabel.Location = new System.Drawing.Point(331, 84);
		this.altSurveyLabel.Name = "altSurveyLabel";
		this.altSurveyLabel.Size = new System.Drawing.Size(119, 16);
		this.altSurveyLabel.TabIndex = 23;
		this.altSurveyLabel.Text = "Alternating Survey:";
		this.rotateLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
		this.rotateLabel.AutoSize = true;
		this.rotateLabel.Location = new System.Drawing.Point(104, 140);
		this.rotateLabel.Name = "rotateLabel";
		this.rotateLabel.Size = new System.Drawing.Size(51, 16);
		this.rotateLabel.TabIndex = 22;
		this.rotateLabel.Text = "Rotate:";
		this.slideLabel.AutoSize = true;
		this.slideLabel.Location = new System.Drawing.Point(104, 29);
		this.slideLabel.Name = "slideLabel";
		this.slideLabel.Size = new System.Drawing.Size(42, 16);
		this.slideLabel.TabIndex = 21;
		this.slideLabel.Text = "Slide:";
		this.surveyLabel.AutoSize = true;
		this.surveyLabel.Location = new System.Drawing.Point(104, 84);
		this.surveyLabel.Name = "surveyLabel";
		this.surveyLabel.Size = new System.Drawing.Size(53, 16);
		this.surveyLabel.TabIndex = 20;
		this.surveyLabel.Text = "Survey:";
		this.altSurveyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.altSurveyComboBox.FormattingEnabled = true;
		this.altSurveyComboBox.Items.AddRange(new object[] {
            "0",
            "1",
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
		this.altSurveyComboBox.Location = new System.Drawing.Point(371, 103);
		this.altSurveyComboBox.Name = "altSurveyComboBox";
		this.altSurveyComboBox.Size = new System.Drawing.Size(79, 24);
		this.altSurveyComboBox.TabIndex = 19;
		this.altSurveyComboBox.SelectedIndexChanged += new System.EventHandler(this.altSurveyComboBox_SelectedIndexChanged);
		this.quietTimeLabel.AutoSize = true;
		this.quietTimeLabel.BackColor = System.Drawing.Color.White;
		this.quietTimeLabel.Location = new System.Drawing.Point(517, 104);
		this.quietTimeLabel.Name = "quietTimeLabel";
		this.quietTimeLabel.Size = new System.Drawing.Size(73, 16);
		this.quietTimeLabel.TabIndex = 18;
		this.quietTimeLabel.Text = "Quiet Time";
		this.surveyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.surveyComboBox.FormattingEnabled = true;
		this.surveyComboBox.Items.AddRange(new object[] {
            "0",
            "1",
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
		this.surveyComboBox.Location = new System.Drawing.Point(98, 103);
		this.surveyComboBox.Name = "surveyComboBox";
		this.surveyComboBox.Size = new System.Drawing.Size(79, 24);
		this.surveyComboBox.TabIndex = 17;
		this.surveyComboBox.SelectedIndexChanged += new System.EventHandler(this.surveyComboBox_SelectedIndexChanged);
		this.rotateComboBox.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
		this.rotateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.rotateComboBox.FormattingEnabled = true;
		this.rotateComboBox.Items.AddRange(new object[] {
            "none",
            "0",
            "1",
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
		this.rotateComboBox.Location = new System.Drawing.Point(98, 159);
		this.rotateComboBox.Name = "rotateComboBox";
		this.rotateComboBox.Size = new System.Drawing.Size(79, 24);
		this.rotateComboBox.TabIndex = 16;
		this.rotateComboBox.SelectedIndexChanged += new System.EventHandler(this.rotateComboBox_SelectedIndexChanged);
		this.slideComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.slideComboBox.FormattingEnabled = true;
		this.slideComboBox.Items.AddRange(new object[] {
            "0",
            "1",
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
		this.slideComboBox.Location = new System.Drawing.Point(98, 48);
		this.slideComboBox.Name = "slideComboBox";
		this.slideComboBox.Size = new System.Drawing.Size(79, 24);
		this.slideComboBox.TabIndex = 15;
		this.slideComboBox.SelectedIndexChanged += new System.EventHandler(this.slideComboBox_SelectedIndexChanged);
		this.CustomSequenceSelectorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.CustomSequenceSelectorComboBox.FormattingEnabled = true;
		this.CustomSequenceSelectorComboBox.Items.AddRange(new object[] {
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
		this.CustomSequenceSelectorComboBox.Location = new System.Drawing.Point(392, 27);
		this.CustomSequenceSelectorComboBox.Margin = new System.Windows.Forms.Padding(4);
		this.CustomSequenceSelectorComboBox.Name = "CustomSequenceSelectorComboBox";
		this.CustomSequenceSelectorComboBox.Size = new System.Drawing.Size(331, 24);
		this.CustomSequenceSelectorComboBox.TabIndex = 13;
		this.CustomSequenceSelectorComboBox.SelectedIndexChanged += new System.EventHandler(this.CustomSequenceSelectorComboBox_SelectedIndexChanged);
		this.label23.AutoSize = true;
		this.label23.Location = new System.Drawing.Point(246, 30);
		this.label23.Name = "label23";
		this.label23.Size = new System.Drawing.Size(139, 16);
		this.label23.TabIndex = 0;
		this.label23.Text = "Base off of Sequence:";
		this.tabAdvanced.Controls.Add(this.groupBox12);
		this.tabAdvanced.Controls.Add(this.groupBox1);
		this.tabAdvanced.Controls.Add(this.ActionsGroupBox);
		this.tabAdvanced.Controls.Add(this.Battery1GroupBox);
		this.tabAdvanced.Controls.Add(this.BatteryGroupBox);
		this.tabAdvanced.Location = new System.Drawing.Point(4, 25);
		this.tabAdvanced.Margin = new System.Windows.Forms.Padding(4);
		this.tabAdvanced.Name = "tabAdvanced";
		this.tabAdvanced.Size = new System.Drawing.Size(832, 527);
		this.tabAdvanced.TabIndex = 2;
		this.tabAdvanced.Text = "Battery";
		this.tabAdvanced.UseVisualStyleBackColor = true;
		this.groupBox12.Controls.Add(this.label90);
		this.groupBox12.Location = new System.Drawing.Point(13, 115);
		this.groupBox12.Name = "groupBox12";
		this.groupBox12.Size = new System.Drawing.Size(795, 115);
		this.groupBox12.TabIndex = 11;
		this.groupBox12.TabStop = false;
		this.groupBox12.Text = "Auto Depassivation";
		this.groupBox12.Visible = false;
		this.label90.AutoSize = true;
		this.label90.Location = new System.Drawing.Point(36, 48);
		this.label90.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label90.Name = "label90";
		this.label90.Size = new System.Drawing.Size(92, 16);
		this.label90.TabIndex = 16;
		this.label90.Text = "Coming Soon!";
		this.groupBox1.Controls.Add(this.label12);
		this.groupBox1.Controls.Add(this.label13);
		this.groupBox1.Controls.Add(this.label14);
		this.groupBox1.Controls.Add(this.label15);
		this.groupBox1.Controls.Add(this.label16);
		this.groupBox1.Controls.Add(this.label17);
		this.groupBox1.Controls.Add(this.Bat2EndAmpHrsTextBox);
		this.groupBox1.Controls.Add(this.Bat2EndJoulesTextBox);
		this.groupBox1.Controls.Add(this.Bat2UsedAmpHrsTextBox);
		this.groupBox1.Controls.Add(this.label18);
		this.groupBox1.Controls.Add(this.Bat2StartingAmpHrsTextBox);
		this.groupBox1.Controls.Add(this.label19);
		this.groupBox1.Controls.Add(this.Bat2JoulesUsedTextBox);
		this.groupBox1.Controls.Add(this.Bat2StartingJoulesTextBox);
		this.groupBox1.Controls.Add(this.label20);
		this.groupBox1.Controls.Add(this.Bat2SerialNumberTextBox);
		this.groupBox1.Controls.Add(this.label21);
		this.groupBox1.Location = new System.Drawing.Point(412, 237);
		this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
		this.groupBox1.Size = new System.Drawing.Size(396, 204);
		this.groupBox1.TabIndex = 9;
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = "Battery 2";
		this.groupBox1.Visible = false;
		this.label12.AutoSize = true;
		this.label12.Location = new System.Drawing.Point(361, 171);
		this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label12.Name = "label12";
		this.label12.Size = new System.Drawing.Size(24, 16);
		this.label12.TabIndex = 22;
		this.label12.Text = "Ah";
		this.label12.Visible = false;
		this.label13.AutoSize = true;
		this.label13.Location = new System.Drawing.Point(361, 121);
		this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label13.Name = "label13";
		this.label13.Size = new System.Drawing.Size(24, 16);
		this.label13.TabIndex = 21;
		this.label13.Text = "Ah";
		this.label13.Visible = false;
		this.label14.AutoSize = true;
		this.label14.Location = new System.Drawing.Point(361, 75);
		this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label14.Name = "label14";
		this.label14.Size = new System.Drawing.Size(24, 16);
		this.label14.TabIndex = 20;
		this.label14.Text = "Ah";
		this.label14.Visible = false;
		this.label15.AutoSize = true;
		this.label15.Location = new System.Drawing.Point(195, 171);
		this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label15.Name = "label15";
		this.label15.Size = new System.Drawing.Size(15, 16);
		this.label15.TabIndex = 16;
		this.label15.Text = "J";
		this.label15.Visible = false;
		this.label16.AutoSize = true;
		this.label16.Location = new System.Drawing.Point(195, 121);
		this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label16.Name = "label16";
		this.label16.Size = new System.Drawing.Size(15, 16);
		this.label16.TabIndex = 15;
		this.label16.Text = "J";
		this.label16.Visible = false;
		this.label17.AutoSize = true;
		this.label17.Location = new System.Drawing.Point(195, 75);
		this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label17.Name = "label17";
		this.label17.Size = new System.Drawing.Size(15, 16);
		this.label17.TabIndex = 14;
		this.label17.Text = "J";
		this.label17.Visible = false;
		this.Bat2EndAmpHrsTextBox.Location = new System.Drawing.Point(247, 162);
		this.Bat2EndAmpHrsTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.Bat2EndAmpHrsTextBox.Name = "Bat2EndAmpHrsTextBox";
		this.Bat2EndAmpHrsTextBox.ReadOnly = true;
		this.Bat2EndAmpHrsTextBox.Size = new System.Drawing.Size(108, 22);
		this.Bat2EndAmpHrsTextBox.TabIndex = 13;
		this.Bat2EndAmpHrsTextBox.Visible = false;
		this.Bat2EndJoulesTextBox.Location = new System.Drawing.Point(77, 162);
		this.Bat2EndJoulesTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.Bat2EndJoulesTextBox.Name = "Bat2EndJoulesTextBox";
		this.Bat2EndJoulesTextBox.ReadOnly = true;
		this.Bat2EndJoulesTextBox.Size = new System.Drawing.Size(108, 22);
		this.Bat2EndJoulesTextBox.TabIndex = 8;
		this.Bat2EndJoulesTextBox.Visible = false;
		this.Bat2UsedAmpHrsTextBox.Location = new System.Drawing.Point(247, 112);
		this.Bat2UsedAmpHrsTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.Bat2UsedAmpHrsTextBox.Name = "Bat2UsedAmpHrsTextBox";
		this.Bat2UsedAmpHrsTextBox.ReadOnly = true;
		this.Bat2UsedAmpHrsTextBox.Size = new System.Drawing.Size(108, 22);
		this.Bat2UsedAmpHrsTextBox.TabIndex = 12;
		this.Bat2UsedAmpHrsTextBox.Visible = false;
		this.label18.AutoSize = true;
		this.label18.Location = new System.Drawing.Point(8, 171);
		this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label18.Name = "label18";
		this.label18.Size = new System.Drawing.Size(35, 16);
		this.label18.TabIndex = 7;
		this.label18.Text = "End:";
		this.label18.Visible = false;
		this.Bat2StartingAmpHrsTextBox.Location = new System.Drawing.Point(247, 66);
		this.Bat2StartingAmpHrsTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.Bat2StartingAmpHrsTextBox.Name = "Bat2StartingAmpHrsTextBox";
		this.Bat2StartingAmpHrsTextBox.Size = new System.Drawing.Size(108, 22);
		this.Bat2StartingAmpHrsTextBox.TabIndex = 11;
		this.Bat2StartingAmpHrsTextBox.Visible = false;
		this.Bat2StartingAmpHrsTextBox.Leave += new System.EventHandler(this.Bat2StartingAmpHrsTextBox_Leave);
		this.label19.AutoSize = true;
		this.label19.Location = new System.Drawing.Point(8, 121);
		this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label19.Name = "label19";
		this.label19.Size = new System.Drawing.Size(44, 16);
		this.label19.TabIndex = 6;
		this.label19.Text = "Used:";
		this.label19.Visible = false;
		this.Bat2JoulesUsedTextBox.Location = new System.Drawing.Point(77, 112);
		this.Bat2JoulesUsedTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.Bat2JoulesUsedTextBox.Name = "Bat2JoulesUsedTextBox";
		this.Bat2JoulesUsedTextBox.ReadOnly = true;
		this.Bat2JoulesUsedTextBox.Size = new System.Drawing.Size(108, 22);
		this.Bat2JoulesUsedTextBox.TabIndex = 6;
		this.Bat2JoulesUsedTextBox.Visible = false;
		this.Bat2StartingJoulesTextBox.Location = new System.Drawing.Point(77, 66);
		this.Bat2StartingJoulesTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.Bat2StartingJoulesTextBox.Name = "Bat2StartingJoulesTextBox";
		this.Bat2StartingJoulesTextBox.ReadOnly = true;
		this.Bat2StartingJoulesTextBox.Size = new System.Drawing.Size(108, 22);
		this.Bat2StartingJoulesTextBox.TabIndex = 4;
		this.Bat2StartingJoulesTextBox.Visible = false;
		this.label20.AutoSize = true;
		this.label20.Location = new System.Drawing.Point(8, 75);
		this.label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label20.Name = "label20";
		this.label20.Size = new System.Drawing.Size(56, 16);
		this.label20.TabIndex = 3;
		this.label20.Text = "Starting:";
		this.label20.Visible = false;
		this.Bat2SerialNumberTextBox.Location = new System.Drawing.Point(77, 21);
		this.Bat2SerialNumberTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.Bat2SerialNumberTextBox.Name = "Bat2SerialNumberTextBox";
		this.Bat2SerialNumberTextBox.Size = new System.Drawing.Size(292, 22);
		this.Bat2SerialNumberTextBox.TabIndex = 2;
		this.Bat2SerialNumberTextBox.Visible = false;
		this.label21.AutoSize = true;
		this.label21.Location = new System.Drawing.Point(8, 30);
		this.label21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label21.Name = "label21";
		this.label21.Size = new System.Drawing.Size(56, 16);
		this.label21.TabIndex = 1;
		this.label21.Text = "Serial #:";
		this.label21.Visible = false;
		this.ActionsGroupBox.Controls.Add(this.BatteryPrintStatsButton);
		this.ActionsGroupBox.Location = new System.Drawing.Point(13, 450);
		this.ActionsGroupBox.Margin = new System.Windows.Forms.Padding(4);
		this.ActionsGroupBox.Name = "ActionsGroupBox";
		this.ActionsGroupBox.Padding = new System.Windows.Forms.Padding(4);
		this.ActionsGroupBox.Size = new System.Drawing.Size(795, 70);
		this.ActionsGroupBox.TabIndex = 10;
		this.ActionsGroupBox.TabStop = false;
		this.ActionsGroupBox.Text = "Actions";
		this.ActionsGroupBox.Visible = false;
		this.BatteryPrintStatsButton.Location = new System.Drawing.Point(324, 23);
		this.BatteryPrintStatsButton.Margin = new System.Windows.Forms.Padding(4);
		this.BatteryPrintStatsButton.Name = "BatteryPrintStatsButton";
		this.BatteryPrintStatsButton.Size = new System.Drawing.Size(144, 28);
		this.BatteryPrintStatsButton.TabIndex = 2;
		this.BatteryPrintStatsButton.Text = "Print Battery Statistics";
		this.BatteryPrintStatsButton.UseVisualStyleBackColor = true;
		this.BatteryPrintStatsButton.Click += new System.EventHandler(this.BatteryPrintStatsButton_Click);
		this.Battery1GroupBox.Controls.Add(this.label8);
		this.Battery1GroupBox.Controls.Add(this.label7);
		this.Battery1GroupBox.Controls.Add(this.label6);
		this.Battery1GroupBox.Controls.Add(this.label2);
		this.Battery1GroupBox.Controls.Add(this.label1);
		this.Battery1GroupBox.Controls.Add(this.JoulesLabel);
		this.Battery1GroupBox.Controls.Add(this.Bat1EndAmpHrsTextBox);
		this.Battery1GroupBox.Controls.Add(this.Bat1UsedAmpHrsTextBox);
		this.Battery1GroupBox.Controls.Add(this.Bat1StartingAmpHrsTextBox);
		this.Battery1GroupBox.Controls.Add(this.Bat1EndJoulesTextBox);
		this.Battery1GroupBox.Controls.Add(this.Bat1EndJoulesLabel);
		this.Battery1GroupBox.Controls.Add(this.Bat1JoulesUsedTextBox);
		this.Battery1GroupBox.Controls.Add(this.Bat1JoulesUsedLabel);
		this.Battery1GroupBox.Controls.Add(this.Bat1StartingJoulesTextBox);
		this.Battery1GroupBox.Controls.Add(this.Bat1StartingLabel);
		this.Battery1GroupBox.Controls.Add(this.Bat1SerialNumberTextBox);
		this.Battery1GroupBox.Controls.Add(this.SerialNo1Label);
		this.Battery1GroupBox.Location = new System.Drawing.Point(13, 237);
		this.Battery1GroupBox.Margin = new System.Windows.Forms.Padding(4);
		this.Battery1GroupBox.Name = "Battery1GroupBox";
		this.Battery1GroupBox.Padding = new System.Windows.Forms.Padding(4);
		this.Battery1GroupBox.Size = new System.Drawing.Size(391, 204);
		this.Battery1GroupBox.TabIndex = 8;
		this.Battery1GroupBox.TabStop = false;
		this.Battery1GroupBox.Text = "Battery 1";
		this.Battery1GroupBox.Visible = false;
		this.label8.AutoSize = true;
		this.label8.Location = new System.Drawing.Point(356, 171);
		this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label8.Name = "label8";
		this.label8.Size = new System.Drawing.Size(24, 16);
		this.label8.TabIndex = 19;
		this.label8.Text = "Ah";
		this.label7.AutoSize = true;
		this.label7.Location = new System.Drawing.Point(356, 126);
		this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label7.Name = "label7";
		this.label7.Size = new System.Drawing.Size(24, 16);
		this.label7.TabIndex = 18;
		this.label7.Text = "Ah";
		this.label6.AutoSize = true;
		this.label6.Location = new System.Drawing.Point(356, 71);
		this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label6.Name = "label6";
		this.label6.Size = new System.Drawing.Size(24, 16);
		this.label6.TabIndex = 17;
		this.label6.Text = "Ah";
		this.label2.AutoSize = true;
		this.label2.Location = new System.Drawing.Point(199, 171);
		this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(15, 16);
		this.label2.TabIndex = 13;
		this.label2.Text = "J";
		this.label1.AutoSize = true;
		this.label1.Location = new System.Drawing.Point(199, 126);
		this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(15, 16);
		this.label1.TabIndex = 12;
		this.label1.Text = "J";
		this.JoulesLabel.AutoSize = true;
		this.JoulesLabel.Location = new System.Drawing.Point(199, 71);
		this.JoulesLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.JoulesLabel.Name = "JoulesLabel";
		this.JoulesLabel.Size = new System.Drawing.Size(15, 16);
		this.JoulesLabel.TabIndex = 11;
		this.JoulesLabel.Text = "J";
		this.Bat1EndAmpHrsTextBox.Location = new System.Drawing.Point(239, 162);
		this.Bat1EndAmpHrsTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.Bat1EndAmpHrsTextBox.Name = "Bat1EndAmpHrsTextBox";
		this.Bat1EndAmpHrsTextBox.ReadOnly = true;
		this.Bat1EndAmpHrsTextBox.Size = new System.Drawing.Size(108, 22);
		this.Bat1EndAmpHrsTextBox.TabIndex = 10;
		this.Bat1UsedAmpHrsTextBox.Location = new System.Drawing.Point(239, 117);
		this.Bat1UsedAmpHrsTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.Bat1UsedAmpHrsTextBox.Name = "Bat1UsedAmpHrsTextBox";
		this.Bat1UsedAmpHrsTextBox.ReadOnly = true;
		this.Bat1UsedAmpHrsTextBox.Size = new System.Drawing.Size(108, 22);
		this.Bat1UsedAmpHrsTextBox.TabIndex = 9;
		this.Bat1StartingAmpHrsTextBox.Location = new System.Drawing.Point(239, 63);
		this.Bat1StartingAmpHrsTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.Bat1StartingAmpHrsTextBox.Name = "Bat1StartingAmpHrsTextBox";
		this.Bat1StartingAmpHrsTextBox.Size = new System.Drawing.Size(108, 22);
		this.Bat1StartingAmpHrsTextBox.TabIndex = 8;
		this.Bat1StartingAmpHrsTextBox.Leave += new System.EventHandler(this.Bat1StartingAmpHrsTextBox_Leave);
		this.Bat1EndJoulesTextBox.Location = new System.Drawing.Point(81, 162);
		this.Bat1EndJoulesTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.Bat1EndJoulesTextBox.Name = "Bat1EndJoulesTextBox";
		this.Bat1EndJoulesTextBox.ReadOnly = true;
		this.Bat1EndJoulesTextBox.Size = new System.Drawing.Size(108, 22);
		this.Bat1EndJoulesTextBox.TabIndex = 7;
		this.Bat1EndJoulesLabel.AutoSize = true;
		this.Bat1EndJoulesLabel.Location = new System.Drawing.Point(16, 171);
		this.Bat1EndJoulesLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.Bat1EndJoulesLabel.Name = "Bat1EndJoulesLabel";
		this.Bat1EndJoulesLabel.Size = new System.Drawing.Size(35, 16);
		this.Bat1EndJoulesLabel.TabIndex = 6;
		this.Bat1EndJoulesLabel.Text = "End:";
		this.Bat1JoulesUsedTextBox.Location = new System.Drawing.Point(81, 117);
		this.Bat1JoulesUsedTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.Bat1JoulesUsedTextBox.Name = "Bat1JoulesUsedTextBox";
		this.Bat1JoulesUsedTextBox.ReadOnly = true;
		this.Bat1JoulesUsedTextBox.Size = new System.Drawing.Size(108, 22);
		this.Bat1JoulesUsedTextBox.TabIndex = 5;
		this.Bat1JoulesUsedLabel.AutoSize = true;
		this.Bat1JoulesUsedLabel.Location = new System.Drawing.Point(16, 126);
		this.Bat1JoulesUsedLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.Bat1JoulesUsedLabel.Name = "Bat1JoulesUsedLabel";
		this.Bat1JoulesUsedLabel.Size = new System.Drawing.Size(44, 16);
		this.Bat1JoulesUsedLabel.TabIndex = 4;
		this.Bat1JoulesUsedLabel.Text = "Used:";
		this.Bat1StartingJoulesTextBox.Location = new System.Drawing.Point(81, 63);
		this.Bat1StartingJoulesTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.Bat1StartingJoulesTextBox.Name = "Bat1StartingJoulesTextBox";
		this.Bat1StartingJoulesTextBox.ReadOnly = true;
		this.Bat1StartingJoulesTextBox.Size = new System.Drawing.Size(108, 22);
		this.Bat1StartingJoulesTextBox.TabIndex = 3;
		this.Bat1StartingLabel.AutoSize = true;
		this.Bat1StartingLabel.Location = new System.Drawing.Point(12, 71);
		this.Bat1StartingLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.Bat1StartingLabel.Name = "Bat1StartingLabel";
		this.Bat1StartingLabel.Size = new System.Drawing.Size(56, 16);
		this.Bat1StartingLabel.TabIndex = 2;
		this.Bat1StartingLabel.Text = "Starting:";
		this.Bat1SerialNumberTextBox.Location = new System.Drawing.Point(81, 21);
		this.Bat1SerialNumberTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.Bat1SerialNumberTextBox.Name = "Bat1SerialNumberTextBox";
		this.Bat1SerialNumberTextBox.Size = new System.Drawing.Size(292, 22);
		this.Bat1SerialNumberTextBox.TabIndex = 1;
		this.SerialNo1Label.AutoSize = true;
		this.SerialNo1Label.Location = new System.Drawing.Point(12, 30);
		this.SerialNo1Label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.SerialNo1Label.Name = "SerialNo1Label";
		this.SerialNo1Label.Size = new System.Drawing.Size(56, 16);
		this.SerialNo1Label.TabIndex = 0;
		this.SerialNo1Label.Text = "Serial #:";
		this.BatteryGroupBox.Controls.Add(this.BatterySwitchingTextBox);
		this.BatteryGroupBox.Controls.Add(this.BatteryTypeRadioGroup);
		this.BatteryGroupBox.Controls.Add(this.BatterySelectedComboBox);
		this.BatteryGroupBox.Controls.Add(this.Battery2vTextBox);
		this.BatteryGroupBox.Controls.Add(this.Battery1vTextBox);
		this.BatteryGroupBox.Controls.Add(this.battery2vlabel);
		this.BatteryGroupBox.Controls.Add(this.battery1VLabel);
		this.BatteryGroupBox.Controls.Add(this.label22);
		this.BatteryGroupBox.Controls.Add(this.BatterySwitchingLabel);
		this.BatteryGroupBox.Controls.Add(this.BatteryShutdownTextBox);
		this.BatteryGroupBox.Controls.Add(this.BatteryShutdownLabel);
		this.BatteryGroupBox.Location = new System.Drawing.Point(13, 4);
		this.BatteryGroupBox.Margin = new System.Windows.Forms.Padding(4);
		this.BatteryGroupBox.Name = "BatteryGroupBox";
		this.BatteryGroupBox.Padding = new System.Windows.Forms.Padding(4);
		this.BatteryGroupBox.Size = new System.Drawing.Size(795, 104);
		this.BatteryGroupBox.TabIndex = 7;
		this.BatteryGroupBox.TabStop = false;
		this.BatteryGroupBox.Text = "Battery";
		// 
		// BatterySwitchingTextBox
		// 
		this.BatterySwitchingTextBox.Location = new System.Drawing.Point(358, 71);
		this.BatterySwitchingTextBox.Name = "BatterySwitchingTextBox";
		this.BatterySwitchingTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.BatterySwitchingTextBox.Properties.Items.AddRange(new object[] {
            "22.0",
            "22.5",
            "23.0",
            "23.5",
            "24.0",
            "24.5",
            "25.0",
            "25.5",
            "26.0",
            "26.5",
            "27.0"});
		this.BatterySwitchingTextBox.Size = new System.Drawing.Size(93, 20);
	}
}
}
