using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using MelriTec.Properties;

namespace MelriTec
{
    public partial class DipoleForm : Form
    {
        /// <summary>
        /// Finishes control setup; layout resumes only at the end, so containers lay out once.
        /// </summary>
        private void InitializeComponentPart5() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DipoleForm));
            this.SHDoNotSetScalesRadioButton.TabStop = true;
            this.SHDoNotSetScalesRadioButton.Text = "Do Not Set Scales";
            this.SHDoNotSetScalesRadioButton.UseVisualStyleBackColor = true;
            this.SHDoNotSetScalesRadioButton.CheckedChanged += new System.EventHandler(this.SHDoNotSetScalesRadioButton_CheckedChanged);
            // 
            // SHSetPressureScalesIndividuallyRadioButton
            // 
            this.SHSetPressureScalesIndividuallyRadioButton.AutoSize = true;
            this.SHSetPressureScalesIndividuallyRadioButton.Location = new System.Drawing.Point(448, 97);
            this.SHSetPressureScalesIndividuallyRadioButton.Name = "SHSetPressureScalesIndividuallyRadioButton";
            this.SHSetPressureScalesIndividuallyRadioButton.Size = new System.Drawing.Size(218, 20);
            this.SHSetPressureScalesIndividuallyRadioButton.TabIndex = 12;
            this.SHSetPressureScalesIndividuallyRadioButton.TabStop = true;
            this.SHSetPressureScalesIndividuallyRadioButton.Text = "Set Pressure Scales Individually";
            this.SHSetPressureScalesIndividuallyRadioButton.UseVisualStyleBackColor = true;
            this.SHSetPressureScalesIndividuallyRadioButton.CheckedChanged += new System.EventHandler(this.SHSetPressureScalesIndividuallyRadioButton_CheckedChanged);
            // 
            // SHSetBothPressureScalesRadioButton
            // 
            this.SHSetBothPressureScalesRadioButton.AutoSize = true;
            this.SHSetBothPressureScalesRadioButton.Location = new System.Drawing.Point(268, 97);
            this.SHSetBothPressureScalesRadioButton.Name = "SHSetBothPressureScalesRadioButton";
            this.SHSetBothPressureScalesRadioButton.Size = new System.Drawing.Size(178, 20);
            this.SHSetBothPressureScalesRadioButton.TabIndex = 11;
            this.SHSetBothPressureScalesRadioButton.TabStop = true;
            this.SHSetBothPressureScalesRadioButton.Text = "Set Both Pressure Scales";
            this.SHSetBothPressureScalesRadioButton.UseVisualStyleBackColor = true;
            this.SHSetBothPressureScalesRadioButton.CheckedChanged += new System.EventHandler(this.SHSetBothPressureScalesRadioButton_CheckedChanged);
            // 
            // SHSetPressureOffsetsCheckbox
            // 
            this.SHSetPressureOffsetsCheckbox.AutoSize = true;
            this.SHSetPressureOffsetsCheckbox.Location = new System.Drawing.Point(34, 97);
            this.SHSetPressureOffsetsCheckbox.Name = "SHSetPressureOffsetsCheckbox";
            this.SHSetPressureOffsetsCheckbox.Size = new System.Drawing.Size(178, 20);
            this.SHSetPressureOffsetsCheckbox.TabIndex = 10;
            this.SHSetPressureOffsetsCheckbox.Text = "Set Both Pressure Offsets";
            this.SHSetPressureOffsetsCheckbox.UseVisualStyleBackColor = true;
            this.SHSetPressureOffsetsCheckbox.CheckedChanged += new System.EventHandler(this.SHSetPressureOffsetsCheckbox_CheckedChanged);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(31, 66);
            this.label40.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(75, 16);
            this.label40.TabIndex = 9;
            this.label40.Text = "Pressure 2:";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(31, 27);
            this.label46.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(75, 16);
            this.label46.TabIndex = 6;
            this.label46.Text = "Pressure 1:";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(538, 67);
            this.label41.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(123, 16);
            this.label41.TabIndex = 5;
            this.label41.Text = "Pressure 2 Scaling:";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(537, 26);
            this.label42.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(123, 16);
            this.label42.TabIndex = 4;
            this.label42.Text = "Pressure 1 Scaling:";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(268, 66);
            this.label43.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(112, 16);
            this.label43.TabIndex = 1;
            this.label43.Text = "Pressure 2 Offset:";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(268, 27);
            this.label44.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(112, 16);
            this.label44.TabIndex = 0;
            this.label44.Text = "Pressure 1 Offset:";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.SHBatteryThresholdTextBox);
            this.groupBox6.Controls.Add(this.label69);
            this.groupBox6.Controls.Add(this.SHBattery2VoltsTextBox);
            this.groupBox6.Controls.Add(this.label39);
            this.groupBox6.Controls.Add(this.label38);
            this.groupBox6.Controls.Add(this.SHBatteryInUseComboBox);
            this.groupBox6.Controls.Add(this.SHBattery1VoltsTextBox);
            this.groupBox6.Controls.Add(this.label37);
            this.groupBox6.Location = new System.Drawing.Point(9, 72);
            this.groupBox6.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox6.Size = new System.Drawing.Size(808, 58);
            this.groupBox6.TabIndex = 7;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Battery";
            // 
            // SHBatteryThresholdTextBox
            // 
            this.SHBatteryThresholdTextBox.Location = new System.Drawing.Point(600, 20);
            this.SHBatteryThresholdTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.SHBatteryThresholdTextBox.Name = "SHBatteryThresholdTextBox";
            this.SHBatteryThresholdTextBox.Size = new System.Drawing.Size(61, 22);
            this.SHBatteryThresholdTextBox.TabIndex = 11;
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(510, 23);
            this.label69.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(92, 16);
            this.label69.TabIndex = 10;
            this.label69.Text = "Threshold (V):";
            // 
            // SHBattery2VoltsTextBox
            // 
            this.SHBattery2VoltsTextBox.Location = new System.Drawing.Point(432, 20);
            this.SHBattery2VoltsTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.SHBattery2VoltsTextBox.Name = "SHBattery2VoltsTextBox";
            this.SHBattery2VoltsTextBox.ReadOnly = true;
            this.SHBattery2VoltsTextBox.Size = new System.Drawing.Size(61, 22);
            this.SHBattery2VoltsTextBox.TabIndex = 9;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(343, 23);
            this.label39.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(83, 16);
            this.label39.TabIndex = 8;
            this.label39.Text = "Battery 2 (V):";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(182, 23);
            this.label38.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(83, 16);
            this.label38.TabIndex = 7;
            this.label38.Text = "Battery 1 (V):";
            // 
            // SHBatteryInUseComboBox
            // 
            this.SHBatteryInUseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SHBatteryInUseComboBox.FormattingEnabled = true;
            this.SHBatteryInUseComboBox.Items.AddRange(new object[] {
            "1",
            "2",
            "Both"});
            this.SHBatteryInUseComboBox.Location = new System.Drawing.Point(104, 20);
            this.SHBatteryInUseComboBox.Name = "SHBatteryInUseComboBox";
            this.SHBatteryInUseComboBox.Size = new System.Drawing.Size(68, 24);
            this.SHBatteryInUseComboBox.TabIndex = 6;
            // 
            // SHBattery1VoltsTextBox
            // 
            this.SHBattery1VoltsTextBox.Location = new System.Drawing.Point(268, 20);
            this.SHBattery1VoltsTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.SHBattery1VoltsTextBox.Name = "SHBattery1VoltsTextBox";
            this.SHBattery1VoltsTextBox.ReadOnly = true;
            this.SHBattery1VoltsTextBox.Size = new System.Drawing.Size(67, 22);
            this.SHBattery1VoltsTextBox.TabIndex = 5;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(8, 23);
            this.label37.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(94, 16);
            this.label37.TabIndex = 4;
            this.label37.Text = "Battery In Use:";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.SHTerminalTimePicker);
            this.groupBox5.Controls.Add(this.SHPauseTransmissionButton);
            this.groupBox5.Controls.Add(this.SHStartTransmissionButton);
            this.groupBox5.Controls.Add(this.SHPauseTimePicker);
            this.groupBox5.Controls.Add(this.label45);
            this.groupBox5.Controls.Add(this.label36);
            this.groupBox5.Controls.Add(this.SHPauseRemainingTextBox);
            this.groupBox5.Location = new System.Drawing.Point(8, 361);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox5.Size = new System.Drawing.Size(806, 58);
            this.groupBox5.TabIndex = 6;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Transmission";
            // 
            // SHTerminalTimePicker
            // 
            this.SHTerminalTimePicker.CustomFormat = "HH:mm:ss";
            this.SHTerminalTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.SHTerminalTimePicker.Location = new System.Drawing.Point(381, 23);
            this.SHTerminalTimePicker.Name = "SHTerminalTimePicker";
            this.SHTerminalTimePicker.ShowUpDown = true;
            this.SHTerminalTimePicker.Size = new System.Drawing.Size(112, 22);
            this.SHTerminalTimePicker.TabIndex = 15;
            this.SHTerminalTimePicker.Value = new System.DateTime(2010, 2, 17, 1, 4, 0, 0);
            // 
            // SHPauseTransmissionButton
            // 
            this.SHPauseTransmissionButton.Location = new System.Drawing.Point(143, 17);
            this.SHPauseTransmissionButton.Name = "SHPauseTransmissionButton";
            this.SHPauseTransmissionButton.Size = new System.Drawing.Size(93, 34);
            this.SHPauseTransmissionButton.TabIndex = 13;
            this.SHPauseTransmissionButton.Text = "Pause";
            this.SHPauseTransmissionButton.UseVisualStyleBackColor = true;
            this.SHPauseTransmissionButton.Click += new System.EventHandler(this.SHPauseTransmissionButton_Click);
            // 
            // SHStartTransmissionButton
            // 
            this.SHStartTransmissionButton.Location = new System.Drawing.Point(57, 17);
            this.SHStartTransmissionButton.Name = "SHStartTransmissionButton";
            this.SHStartTransmissionButton.Size = new System.Drawing.Size(80, 34);
            this.SHStartTransmissionButton.TabIndex = 14;
            this.SHStartTransmissionButton.Text = "Start";
            this.SHStartTransmissionButton.UseVisualStyleBackColor = true;
            this.SHStartTransmissionButton.Click += new System.EventHandler(this.SHStartTransmissionButton_Click);
            // 
            // SHPauseTimePicker
            // 
            this.SHPauseTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.SHPauseTimePicker.Location = new System.Drawing.Point(381, 23);
            this.SHPauseTimePicker.Name = "SHPauseTimePicker";
            this.SHPauseTimePicker.ShowUpDown = true;
            this.SHPauseTimePicker.Size = new System.Drawing.Size(112, 22);
            this.SHPauseTimePicker.TabIndex = 12;
            this.SHPauseTimePicker.Value = new System.DateTime(2010, 2, 17, 1, 4, 0, 0);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(509, 26);
            this.label45.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(143, 16);
            this.label45.TabIndex = 11;
            this.label45.Text = "Remaining (hh:mm:ss):";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(241, 26);
            this.label36.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(140, 16);
            this.label36.TabIndex = 10;
            this.label36.Text = "Set Pause (hh:mm:ss):";
            // 
            // SHPauseRemainingTextBox
            // 
            this.SHPauseRemainingTextBox.Location = new System.Drawing.Point(660, 23);
            this.SHPauseRemainingTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.SHPauseRemainingTextBox.Name = "SHPauseRemainingTextBox";
            this.SHPauseRemainingTextBox.ReadOnly = true;
            this.SHPauseRemainingTextBox.Size = new System.Drawing.Size(109, 22);
            this.SHPauseRemainingTextBox.TabIndex = 5;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.SHLogRecordsUsedTextBox);
            this.groupBox4.Controls.Add(this.SHLogRecordsUnusedTextBox);
            this.groupBox4.Controls.Add(this.SHLogRecordsTotalTextBox);
            this.groupBox4.Controls.Add(this.SHTotalMemoryTextBox);
            this.groupBox4.Controls.Add(this.label35);
            this.groupBox4.Controls.Add(this.label34);
            this.groupBox4.Controls.Add(this.SHSizeLogRecordTextBox);
            this.groupBox4.Controls.Add(this.label33);
            this.groupBox4.Controls.Add(this.label31);
            this.groupBox4.Controls.Add(this.SHLogEraseButton);
            this.groupBox4.Controls.Add(this.SHLogDelayTextBox);
            this.groupBox4.Controls.Add(this.label29);
            this.groupBox4.Controls.Add(this.label30);
            this.groupBox4.Location = new System.Drawing.Point(4, 427);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox4.Size = new System.Drawing.Size(808, 90);
            this.groupBox4.TabIndex = 10;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Log Settings";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(515, 55);
            this.label35.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(42, 16);
            this.label35.TabIndex = 6;
            this.label35.Text = "Total:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(256, 28);
            this.label34.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(143, 16);
            this.label34.TabIndex = 5;
            this.label34.Text = "Size of Record (bytes):";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(8, 55);
            this.label33.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(125, 16);
            this.label33.TabIndex = 4;
            this.label33.Text = "Log Records Used:";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(515, 28);
            this.label31.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(138, 16);
            this.label31.TabIndex = 3;
            this.label31.Text = "Total Memory (bytes):";
            // 
            // SHLogEraseButton
            // 
            this.SHLogEraseButton.Location = new System.Drawing.Point(688, 50);
            this.SHLogEraseButton.Name = "SHLogEraseButton";
            this.SHLogEraseButton.Size = new System.Drawing.Size(106, 26);
            this.SHLogEraseButton.TabIndex = 2;
            this.SHLogEraseButton.Text = "Erase Log";
            this.SHLogEraseButton.UseVisualStyleBackColor = true;
            this.SHLogEraseButton.Click += new System.EventHandler(this.SHLogEraseButton_Click);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(8, 25);
            this.label29.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(94, 16);
            this.label29.TabIndex = 0;
            this.label29.Text = "Log Delay (s): ";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(256, 55);
            this.label30.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(58, 16);
            this.label30.TabIndex = 0;
            this.label30.Text = "Unused:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.SHSerialNumberTextBox);
            this.groupBox2.Controls.Add(this.SHSerialNumberLabel);
            this.groupBox2.Controls.Add(this.SHVersionTextBox);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Location = new System.Drawing.Point(9, 6);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(608, 58);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Short Hop Identification";
            // 
            // SHSerialNumberTextBox
            // 
            this.SHSerialNumberTextBox.Location = new System.Drawing.Point(432, 23);
            this.SHSerialNumberTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.SHSerialNumberTextBox.Name = "SHSerialNumberTextBox";
            this.SHSerialNumberTextBox.ReadOnly = true;
            this.SHSerialNumberTextBox.Size = new System.Drawing.Size(172, 22);
            this.SHSerialNumberTextBox.TabIndex = 7;
            // 
            // SHSerialNumberLabel
            // 
            this.SHSerialNumberLabel.AutoSize = true;
            this.SHSerialNumberLabel.Location = new System.Drawing.Point(396, 25);
            this.SHSerialNumberLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SHSerialNumberLabel.Name = "SHSerialNumberLabel";
            this.SHSerialNumberLabel.Size = new System.Drawing.Size(34, 16);
            this.SHSerialNumberLabel.TabIndex = 6;
            this.SHSerialNumberLabel.Text = "S/N:";
            // 
            // SHVersionTextBox
            // 
            this.SHVersionTextBox.Location = new System.Drawing.Point(92, 23);
            this.SHVersionTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.SHVersionTextBox.Name = "SHVersionTextBox";
            this.SHVersionTextBox.ReadOnly = true;
            this.SHVersionTextBox.Size = new System.Drawing.Size(296, 22);
            this.SHVersionTextBox.TabIndex = 5;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(20, 25);
            this.label26.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(66, 16);
            this.label26.TabIndex = 4;
            this.label26.Text = "Firmware:";
            // 
            // tabShortHopTimers
            // 
            this.tabShortHopTimers.Controls.Add(this.groupbox13);
            this.tabShortHopTimers.Location = new System.Drawing.Point(4, 25);
            this.tabShortHopTimers.Name = "tabShortHopTimers";
            this.tabShortHopTimers.Padding = new System.Windows.Forms.Padding(3);
            this.tabShortHopTimers.Size = new System.Drawing.Size(832, 527);
            this.tabShortHopTimers.TabIndex = 11;
            this.tabShortHopTimers.Text = "Short Hop Timers";
            this.tabShortHopTimers.UseVisualStyleBackColor = true;
            // 
            // groupbox13
            // 
            this.groupbox13.Controls.Add(this.SHStartupDelayOffCheckBox);
            this.groupbox13.Controls.Add(this.SHStartupDelayPauseButton);
            this.groupbox13.Controls.Add(this.SHStartupDelayStartButton);
            this.groupbox13.Controls.Add(this.SHStartupTimePicker);
            this.groupbox13.Controls.Add(this.label96);
            this.groupbox13.Controls.Add(this.SHQuietTimePicker);
            this.groupbox13.Controls.Add(this.label94);
            this.groupbox13.Location = new System.Drawing.Point(7, 7);
            this.groupbox13.Margin = new System.Windows.Forms.Padding(4);
            this.groupbox13.Name = "groupbox13";
            this.groupbox13.Padding = new System.Windows.Forms.Padding(4);
            this.groupbox13.Size = new System.Drawing.Size(811, 127);
            this.groupbox13.TabIndex = 7;
            this.groupbox13.TabStop = false;
            this.groupbox13.Text = "Timers";
            // 
            // SHStartupDelayOffCheckBox
            // 
            this.SHStartupDelayOffCheckBox.AutoSize = true;
            this.SHStartupDelayOffCheckBox.Location = new System.Drawing.Point(488, 92);
            this.SHStartupDelayOffCheckBox.Name = "SHStartupDelayOffCheckBox";
            this.SHStartupDelayOffCheckBox.Size = new System.Drawing.Size(43, 20);
            this.SHStartupDelayOffCheckBox.TabIndex = 19;
            this.SHStartupDelayOffCheckBox.Text = "Off";
            this.SHStartupDelayOffCheckBox.UseVisualStyleBackColor = true;
            this.SHStartupDelayOffCheckBox.CheckedChanged += new System.EventHandler(this.SHStartupDelayOffCheckBox_CheckedChanged);
            // 
            // SHStartupDelayPauseButton
            // 
            this.SHStartupDelayPauseButton.Location = new System.Drawing.Point(389, 81);
            this.SHStartupDelayPauseButton.Name = "SHStartupDelayPauseButton";
            this.SHStartupDelayPauseButton.Size = new System.Drawing.Size(93, 34);
            this.SHStartupDelayPauseButton.TabIndex = 17;
            this.SHStartupDelayPauseButton.Text = "Pause";
            this.SHStartupDelayPauseButton.UseVisualStyleBackColor = true;
            // 
            // SHStartupDelayStartButton
            // 
            this.SHStartupDelayStartButton.Location = new System.Drawing.Point(303, 81);
            this.SHStartupDelayStartButton.Name = "SHStartupDelayStartButton";
            this.SHStartupDelayStartButton.Size = new System.Drawing.Size(80, 34);
            this.SHStartupDelayStartButton.TabIndex = 18;
            this.SHStartupDelayStartButton.Text = "Start";
            this.SHStartupDelayStartButton.UseVisualStyleBackColor = true;
            // 
            // SHStartupTimePicker
            // 
            this.SHStartupTimePicker.CustomFormat = "HH:mm:ss";
            this.SHStartupTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.SHStartupTimePicker.Location = new System.Drawing.Point(180, 87);
            this.SHStartupTimePicker.Name = "SHStartupTimePicker";
            this.SHStartupTimePicker.ShowUpDown = true;
            this.SHStartupTimePicker.Size = new System.Drawing.Size(112, 22);
            this.SHStartupTimePicker.TabIndex = 16;
            this.SHStartupTimePicker.Value = new System.DateTime(2010, 2, 17, 1, 4, 0, 0);
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(20, 91);
            this.label96.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(159, 16);
            this.label96.TabIndex = 15;
            this.label96.Text = "Startup Delay (hh:mm:ss):";
            // 
            // SHQuietTimePicker
            // 
            this.SHQuietTimePicker.CustomFormat = "HH:mm:ss";
            this.SHQuietTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.SHQuietTimePicker.Location = new System.Drawing.Point(180, 25);
            this.SHQuietTimePicker.Name = "SHQuietTimePicker";
            this.SHQuietTimePicker.ShowUpDown = true;
            this.SHQuietTimePicker.Size = new System.Drawing.Size(112, 22);
            this.SHQuietTimePicker.TabIndex = 12;
            this.SHQuietTimePicker.Value = new System.DateTime(2010, 2, 17, 1, 4, 0, 0);
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.Location = new System.Drawing.Point(20, 29);
            this.label94.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(143, 16);
            this.label94.TabIndex = 10;
            this.label94.Text = "Quiet Time (hh:mm:ss):";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.lowPowerButton);
            this.tabControl.Controls.Add(this.WakeOnRotationGroupBox);
            this.tabControl.Controls.Add(this.StopTransmissionButton);
            this.tabControl.Controls.Add(this.startTransmissionButton);
            this.tabControl.Controls.Add(this.transmissionGroupBox);
            this.tabControl.Location = new System.Drawing.Point(4, 25);
            this.tabControl.Name = "tabControl";
            this.tabControl.Size = new System.Drawing.Size(832, 527);
            this.tabControl.TabIndex = 6;
            this.tabControl.Text = "Dipole Control";
            this.tabControl.UseVisualStyleBackColor = true;
            // 
            // lowPowerButton
            // 
            this.lowPowerButton.Location = new System.Drawing.Point(693, 16);
            this.lowPowerButton.Name = "lowPowerButton";
            this.lowPowerButton.Size = new System.Drawing.Size(110, 56);
            this.lowPowerButton.TabIndex = 4;
            this.lowPowerButton.Text = "Start Long-term Sleep Mode";
            this.lowPowerButton.UseVisualStyleBackColor = true;
            this.lowPowerButton.Click += new System.EventHandler(this.lowPowerButton_Click);
            // 
            // WakeOnRotationGroupBox
            // 
            this.WakeOnRotationGroupBox.AutoSize = true;
            this.WakeOnRotationGroupBox.Controls.Add(this.turnOffWSRButton);
            this.WakeOnRotationGroupBox.Controls.Add(this.turnOnWSRButton);
            this.WakeOnRotationGroupBox.Location = new System.Drawing.Point(8, 360);
            this.WakeOnRotationGroupBox.Name = "WakeOnRotationGroupBox";
            this.WakeOnRotationGroupBox.Size = new System.Drawing.Size(812, 82);
            this.WakeOnRotationGroupBox.TabIndex = 3;
            this.WakeOnRotationGroupBox.TabStop = false;
            this.WakeOnRotationGroupBox.Text = "Wake On Rotation";
            // 
            // turnOffWSRButton
            // 
            this.turnOffWSRButton.Location = new System.Drawing.Point(16, 21);
            this.turnOffWSRButton.Name = "turnOffWSRButton";
            this.turnOffWSRButton.Size = new System.Drawing.Size(110, 40);
            this.turnOffWSRButton.TabIndex = 4;
            this.turnOffWSRButton.Text = "Turn Off";
            this.turnOffWSRButton.UseVisualStyleBackColor = true;
            this.turnOffWSRButton.Click += new System.EventHandler(this.turnOffWSRButton_Click);
            // 
            // turnOnWSRButton
            // 
            this.turnOnWSRButton.Location = new System.Drawing.Point(144, 21);
            this.turnOnWSRButton.Name = "turnOnWSRButton";
            this.turnOnWSRButton.Size = new System.Drawing.Size(110, 40);
            this.turnOnWSRButton.TabIndex = 5;
            this.turnOnWSRButton.Text = "Turn On";
            this.turnOnWSRButton.UseVisualStyleBackColor = true;
            this.turnOnWSRButton.Click += new System.EventHandler(this.turnOnWSRButton_Click);
            // 
            // StopTransmissionButton
            // 
            this.StopTransmissionButton.Location = new System.Drawing.Point(24, 71);
            this.StopTransmissionButton.Name = "StopTransmissionButton";
            this.StopTransmissionButton.Size = new System.Drawing.Size(110, 40);
            this.StopTransmissionButton.TabIndex = 3;
            this.StopTransmissionButton.Text = "Stop Transmission";
            this.StopTransmissionButton.UseVisualStyleBackColor = true;
            this.StopTransmissionButton.Click += new System.EventHandler(this.StopTransmissionButton_Click);
            // 
            // startTransmissionButton
            // 
            this.startTransmissionButton.Location = new System.Drawing.Point(24, 16);
            this.startTransmissionButton.Name = "startTransmissionButton";
            this.startTransmissionButton.Size = new System.Drawing.Size(110, 40);
            this.startTransmissionButton.TabIndex = 0;
            this.startTransmissionButton.Text = "Start Transmission";
            this.startTransmissionButton.UseVisualStyleBackColor = true;
            this.startTransmissionButton.Click += new System.EventHandler(this.startTransmissionButton_Click_1);
            // 
            // transmissionGroupBox
            // 
            this.transmissionGroupBox.Controls.Add(this.TransmitTimeoutPicker);
            this.transmissionGroupBox.Controls.Add(this.TransmitTimeoutOffCheckBox);
            this.transmissionGroupBox.Controls.Add(this.TransmitTimeoutLabel);
            this.transmissionGroupBox.Controls.Add(this.startTimersButton);
            this.transmissionGroupBox.Controls.Add(this.stopTimersButton);
            this.transmissionGroupBox.Location = new System.Drawing.Point(8, 445);
            this.transmissionGroupBox.Name = "transmissionGroupBox";
            this.transmissionGroupBox.Size = new System.Drawing.Size(812, 79);
            this.transmissionGroupBox.TabIndex = 1;
            this.transmissionGroupBox.TabStop = false;
            this.transmissionGroupBox.Text = "Final Setup";
            // 
            // TransmitTimeoutPicker
            // 
            this.TransmitTimeoutPicker.CustomFormat = "HH:mm:ss";
            this.TransmitTimeoutPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.TransmitTimeoutPicker.Location = new System.Drawing.Point(632, 33);
            this.TransmitTimeoutPicker.Name = "TransmitTimeoutPicker";
            this.TransmitTimeoutPicker.ShowUpDown = true;
            this.TransmitTimeoutPicker.Size = new System.Drawing.Size(113, 22);
            this.TransmitTimeoutPicker.TabIndex = 21;
            this.TransmitTimeoutPicker.Value = new System.DateTime(2012, 8, 1, 0, 0, 0, 0);
            // 
            // TransmitTimeoutOffCheckBox
            // 
            this.TransmitTimeoutOffCheckBox.AutoSize = true;
            this.TransmitTimeoutOffCheckBox.Location = new System.Drawing.Point(752, 31);
            this.TransmitTimeoutOffCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.TransmitTimeoutOffCheckBox.Name = "TransmitTimeoutOffCheckBox";
            this.TransmitTimeoutOffCheckBox.Size = new System.Drawing.Size(43, 20);
            this.TransmitTimeoutOffCheckBox.TabIndex = 4;
            this.TransmitTimeoutOffCheckBox.Text = "Off";
            this.TransmitTimeoutOffCheckBox.UseVisualStyleBackColor = true;
            this.TransmitTimeoutOffCheckBox.CheckedChanged += new System.EventHandler(this.TransmitTimeoutOffCheckBox_CheckedChanged);
            // 
            // TransmitTimeoutLabel
            // 
            this.TransmitTimeoutLabel.AutoSize = true;
            this.TransmitTimeoutLabel.Location = new System.Drawing.Point(448, 36);
            this.TransmitTimeoutLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.TransmitTimeoutLabel.Name = "TransmitTimeoutLabel";
            this.TransmitTimeoutLabel.Size = new System.Drawing.Size(182, 16);
            this.TransmitTimeoutLabel.TabIndex = 22;
            this.TransmitTimeoutLabel.Text = "Transmit Timeout (hh:mm:ss):";
            // 
            // startTimersButton
            // 
            this.startTimersButton.Location = new System.Drawing.Point(16, 33);
            this.startTimersButton.Name = "startTimersButton";
            this.startTimersButton.Size = new System.Drawing.Size(110, 40);
            this.startTimersButton.TabIndex = 2;
            this.startTimersButton.Text = "Start Timers";
            this.startTimersButton.UseVisualStyleBackColor = true;
            this.startTimersButton.Click += new System.EventHandler(this.startTimersButton_Click);
            // 
            // stopTimersButton
            // 
            this.stopTimersButton.Location = new System.Drawing.Point(144, 33);
            this.stopTimersButton.Name = "stopTimersButton";
            this.stopTimersButton.Size = new System.Drawing.Size(110, 40);
            this.stopTimersButton.TabIndex = 1;
            this.stopTimersButton.Text = "Stop Timers";
            this.stopTimersButton.UseVisualStyleBackColor = true;
            this.stopTimersButton.Click += new System.EventHandler(this.stopTimersButton_Click);
            // 
            // tabWITS
            // 
            this.tabWITS.Controls.Add(this.dataGridView1);
            this.tabWITS.Location = new System.Drawing.Point(4, 25);
            this.tabWITS.Name = "tabWITS";
            this.tabWITS.Padding = new System.Windows.Forms.Padding(3);
            this.tabWITS.Size = new System.Drawing.Size(832, 527);
            this.tabWITS.TabIndex = 12;
            this.tabWITS.Text = "WITS Config";
            this.tabWITS.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Item,
            this.DefaultCode,
            this.UsedWITSCode});
            this.dataGridView1.Location = new System.Drawing.Point(2, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(342, 530);
            this.dataGridView1.TabIndex = 1;
            // 
            // Item
            // 
            this.Item.HeaderText = "Item";
            this.Item.Name = "Item";
            this.Item.ReadOnly = true;
            // 
            // DefaultCode
            // 
            this.DefaultCode.HeaderText = "Default WITS Code";
            this.DefaultCode.Name = "DefaultCode";
            this.DefaultCode.ReadOnly = true;
            // 
            // UsedWITSCode
            // 
            this.UsedWITSCode.HeaderText = "Code to Use";
            this.UsedWITSCode.Name = "UsedWITSCode";
            // 
            // CustomPacketsToolTip
            // 
            this.CustomPacketsToolTip.AutoPopDelay = 500000;
            this.CustomPacketsToolTip.InitialDelay = 100000;
            this.CustomPacketsToolTip.ReshowDelay = 10000;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(101, 20);
            this.textBox1.Margin = new System.Windows.Forms.Padding(4);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(356, 20);
            this.textBox1.TabIndex = 5;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(29, 22);
            this.label24.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(48, 13);
            this.label24.TabIndex = 4;
            this.label24.Text = "Version: ";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(544, 18);
            this.label25.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(84, 13);
            this.label25.TabIndex = 3;
            this.label25.Text = "Rig Code (1-16):";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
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
            "15",
            "16"});
            this.comboBox1.Location = new System.Drawing.Point(664, 18);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(132, 21);
            this.comboBox1.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(690, 18);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(106, 26);
            this.button1.TabIndex = 2;
            this.button1.Text = "Erase Log";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(12, 25);
            this.label27.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(87, 13);
            this.label27.TabIndex = 0;
            this.label27.Text = "Log Delay(sec.): ";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(258, 25);
            this.label28.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(81, 13);
            this.label28.TabIndex = 0;
            this.label28.Text = "Text to Header:";
            // 
            // yearlyRecurrenceControl1
            // 
            this.yearlyRecurrenceControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.yearlyRecurrenceControl1.Appearance.Options.UseBackColor = true;
            this.yearlyRecurrenceControl1.Location = new System.Drawing.Point(0, 0);
            this.yearlyRecurrenceControl1.Name = "yearlyRecurrenceControl1";
            this.yearlyRecurrenceControl1.Size = new System.Drawing.Size(368, 96);
            this.yearlyRecurrenceControl1.TabIndex = 0;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(143, 17);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(93, 34);
            this.button2.TabIndex = 13;
            this.button2.Text = "Pause";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(57, 17);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(80, 34);
            this.button3.TabIndex = 14;
            this.button3.Text = "Start";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(393, 26);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ShowUpDown = true;
            this.dateTimePicker1.Size = new System.Drawing.Size(112, 20);
            this.dateTimePicker1.TabIndex = 12;
            this.dateTimePicker1.Value = new System.DateTime(2010, 2, 17, 1, 4, 0, 0);
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(585, 26);
            this.label91.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(60, 13);
            this.label91.TabIndex = 11;
            this.label91.Text = "Remaining:";
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(279, 29);
            this.label92.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(85, 13);
            this.label92.TabIndex = 10;
            this.label92.Text = "Set Pause Time:";
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(674, 23);
            this.textBox4.Margin = new System.Windows.Forms.Padding(4);
            this.textBox4.Name = "textBox4";
            this.textBox4.ReadOnly = true;
            this.textBox4.Size = new System.Drawing.Size(109, 20);
            this.textBox4.TabIndex = 5;
            // 
            // groupBox15
            // 
            this.groupBox15.Location = new System.Drawing.Point(0, 0);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(200, 100);
            this.groupBox15.TabIndex = 0;
            this.groupBox15.TabStop = false;
            // 
            // label98
            // 
            this.label98.AutoSize = true;
            this.label98.Location = new System.Drawing.Point(438, 14);
            this.label98.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label98.Name = "label98";
            this.label98.Size = new System.Drawing.Size(48, 13);
            this.label98.TabIndex = 26;
            this.label98.Text = "Version: ";
            // 
            // pauseTerminalCheckBox
            // 
            this.pauseTerminalCheckBox.AutoSize = true;
            this.pauseTerminalCheckBox.Location = new System.Drawing.Point(701, 27);
            this.pauseTerminalCheckBox.Name = "pauseTerminalCheckBox";
            this.pauseTerminalCheckBox.Size = new System.Drawing.Size(122, 20);
            this.pauseTerminalCheckBox.TabIndex = 10;
            this.pauseTerminalCheckBox.Text = "Pause Terminal";
            this.pauseTerminalCheckBox.UseVisualStyleBackColor = true;
            // 
            // LoadConfigButton
            // 
            this.LoadConfigButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.LoadConfigButton.Image = ((System.Drawing.Image)(resources.GetObject("LoadConfigButton.Image")));
            this.LoadConfigButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.LoadConfigButton.Name = "LoadConfigButton";
            this.LoadConfigButton.Size = new System.Drawing.Size(23, 22);
            this.LoadConfigButton.Text = "&Open";
            this.LoadConfigButton.ToolTipText = "Load Configuration From File";
            this.LoadConfigButton.Click += new System.EventHandler(this.loadConfigToolStripMenuItem_Click);
            // 
            // SaveConfigButton
            // 
            this.SaveConfigButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveConfigButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveConfigButton.Image")));
            this.SaveConfigButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveConfigButton.Name = "SaveConfigButton";
            this.SaveConfigButton.Size = new System.Drawing.Size(23, 22);
            this.SaveConfigButton.Text = "&Save";
            this.SaveConfigButton.ToolTipText = "Save Configuration To File";
            this.SaveConfigButton.Click += new System.EventHandler(this.saveConfigToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // LoadDipoleConfig
            // 
            this.LoadDipoleConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.LoadDipoleConfig.Image = MelriTec.Properties.Resources.Arrow_Up;
            this.LoadDipoleConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.LoadDipoleConfig.Name = "LoadDipoleConfig";
            this.LoadDipoleConfig.Size = new System.Drawing.Size(23, 22);
            this.LoadDipoleConfig.Text = "Collect Config";
            this.LoadDipoleConfig.ToolTipText = "Collect All Configuration";
            this.LoadDipoleConfig.Click += new System.EventHandler(this.loadConfigToolStripMenuItem1_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Padding = new System.Windows.Forms.Padding(30, 0, 0, 0);
            this.toolStripLabel1.Size = new System.Drawing.Size(30, 22);
            this.toolStripLabel1.Tag = "         ";
            // 
            // SaveDipoleConfigButton
            // 
            this.SaveDipoleConfigButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveDipoleConfigButton.Enabled = false;
            this.SaveDipoleConfigButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveDipoleConfigButton.Image")));
            this.SaveDipoleConfigButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveDipoleConfigButton.Name = "SaveDipoleConfigButton";
            this.SaveDipoleConfigButton.Size = new System.Drawing.Size(23, 22);
            this.SaveDipoleConfigButton.Text = "Write Config";
            this.SaveDipoleConfigButton.ToolTipText = "Write All Configuration";
            this.SaveDipoleConfigButton.Click += new System.EventHandler(this.saveConfigToolStripMenuItem1_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // LoadDefaultConfigButton
            // 
            this.LoadDefaultConfigButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.LoadDefaultConfigButton.Image = ((System.Drawing.Image)(resources.GetObject("LoadDefaultConfigButton.Image")));
            this.LoadDefaultConfigButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.LoadDefaultConfigButton.Name = "LoadDefaultConfigButton";
            this.LoadDefaultConfigButton.Size = new System.Drawing.Size(23, 22);
            this.LoadDefaultConfigButton.Text = "Reset to Factory Defaults";
            this.LoadDefaultConfigButton.Click += new System.EventHandler(this.loadDefaultConfigToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // SyncTimeButton
            // 
            this.SyncTimeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SyncTimeButton.Image = ((System.Drawing.Image)(resources.GetObject("SyncTimeButton.Image")));
            this.SyncTimeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SyncTimeButton.Name = "SyncTimeButton";
            this.SyncTimeButton.Size = new System.Drawing.Size(23, 22);
            this.SyncTimeButton.Text = "Sync Device Time with System Time";
            this.SyncTimeButton.Click += new System.EventHandler(this.syncTimeToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripTerminalFontSizeComboBox
            // 
            this.toolStripTerminalFontSizeComboBox.Items.AddRange(new object[] {
            "8",
            "10",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "30"});
            this.toolStripTerminalFontSizeComboBox.Name = "toolStripTerminalFontSizeComboBox";
            this.toolStripTerminalFontSizeComboBox.Size = new System.Drawing.Size(99, 25);
            this.toolStripTerminalFontSizeComboBox.Text = "10";
            this.toolStripTerminalFontSizeComboBox.ToolTipText = "Terminal Font Size";
            this.toolStripTerminalFontSizeComboBox.SelectedIndexChanged += new System.EventHandler(this.toolStripTerminalFontSizeComboBox_SelectedIndexChanged);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // ActivateToolTipsButton
            // 
            this.ActivateToolTipsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ActivateToolTipsButton.Image = ((System.Drawing.Image)(resources.GetObject("ActivateToolTipsButton.Image")));
            this.ActivateToolTipsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ActivateToolTipsButton.Name = "ActivateToolTipsButton";
            this.ActivateToolTipsButton.Size = new System.Drawing.Size(23, 22);
            this.ActivateToolTipsButton.Text = "He&lp";
            this.ActivateToolTipsButton.ToolTipText = "Activate Tool Tips";
            this.ActivateToolTipsButton.Click += new System.EventHandler(this.ActivateToolTipsButton_Click_1);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LoadConfigButton,
            this.SaveConfigButton,
            this.toolStripSeparator1,
            this.LoadDipoleConfig,
            this.toolStripLabel1,
            this.SaveDipoleConfigButton,
            this.toolStripSeparator2,
            this.LoadDefaultConfigButton,
            this.toolStripSeparator3,
            this.SyncTimeButton,
            this.toolStripSeparator5,
            this.toolStripTerminalFontSizeComboBox,
            this.toolStripSeparator6,
            this.ActivateToolTipsButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(835, 25);
            this.toolStrip1.TabIndex = 9;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // DipoleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(835, 650);
            this.Controls.Add(this.pauseTerminalCheckBox);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.tabControl1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(836, 683);
            this.Name = "DipoleForm";
            this.Text = "Configuration Utility 4.4 -Released with Dipole Firmware Version 2.08c Detect Sof" +
                "tware Version 6.6";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBoxOverlayType.ResumeLayout(false);
            this.groupBoxOverlayType.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabTerminal.ResumeLayout(false);
            this.tabCustomPackets.ResumeLayout(false);
            this.packetGroupBox.ResumeLayout(false);
            this.packetGroupBox.PerformLayout();
            this.sequenceGroupBox.ResumeLayout(false);
            this.sequenceGroupBox.PerformLayout();
            this.tabAdvanced.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ActionsGroupBox.ResumeLayout(false);
            this.Battery1GroupBox.ResumeLayout(false);
            this.Battery1GroupBox.PerformLayout();
            this.BatteryGroupBox.ResumeLayout(false);
            this.BatteryGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BatterySwitchingTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BatteryTypeRadioGroup.Properties)).EndInit();
            this.tabSensors.ResumeLayout(false);
            this.txCPUGroupBox.ResumeLayout(false);
            this.txCPUGroupBox.PerformLayout();
            this.NearBitGroupBox.ResumeLayout(false);
            this.NearBitGroupBox.PerformLayout();
            this.OtherSensorGroupBox.ResumeLayout(false);
            this.OtherSensorGroupBox.PerformLayout();
            this.OrientationSensorGroupBox.ResumeLayout(false);
            this.OrientationSensorGroupBox.PerformLayout();
            this.PressureGroupBox.ResumeLayout(false);
            this.PressureGroupBox.PerformLayout();
            this.GammaGroupBox.ResumeLayout(false);
            this.GammaGroupBox.PerformLayout();
            this.tabBasic.ResumeLayout(false);
            this.DownlinkSettingsGroupBox.ResumeLayout(false);
            this.DownlinkSettingsGroupBox.PerformLayout();
            this.DipoleInformationGroupControl.ResumeLayout(false);
            this.DipoleInformationGroupControl.PerformLayout();
            this.LogSettingsGroupBox.ResumeLayout(false);
            this.LogSettingsGroupBox.PerformLayout();
            this.RotationGroupBox.ResumeLayout(false);
            this.RotationGroupBox.PerformLayout();
            this.PowerGroupBox.ResumeLayout(false);
            this.PowerGroupBox.PerformLayout();
            this.DataTransmissionGroupBox.ResumeLayout(false);
            this.DataTransmissionGroupBox.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPulser.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.PulserGroupBox.ResumeLayout(false);
            this.PulserGroupBox.PerformLayout();
            this.motorControlGroupBox.ResumeLayout(false);
            this.motorControlGroupBox.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabCustomPackets2.ResumeLayout(false);
            this.tabCustomPackets2.PerformLayout();
            this.tabShortHopConfig.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabShortHopTimers.ResumeLayout(false);
            this.groupbox13.ResumeLayout(false);
            this.groupbox13.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabControl.PerformLayout();
            this.WakeOnRotationGroupBox.ResumeLayout(false);
            this.transmissionGroupBox.ResumeLayout(false);
            this.transmissionGroupBox.PerformLayout();
            this.tabWITS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
