using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelriTec
{
    public partial class DipoleForm : Form
    {

        private void InitializeComponentPart3()
        {
            this.BatterySwitchingTextBox.TabIndex = 15;
            // 
            // BatteryTypeRadioGroup
            // 
            this.BatteryTypeRadioGroup.Location = new System.Drawing.Point(219, 70);
            this.BatteryTypeRadioGroup.Name = "BatteryTypeRadioGroup";
            this.BatteryTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Lithium"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Alkaline")});
            this.BatteryTypeRadioGroup.Size = new System.Drawing.Size(133, 22);
            this.BatteryTypeRadioGroup.TabIndex = 14;
            this.BatteryTypeRadioGroup.SelectedIndexChanged += new System.EventHandler(this.BatteryTypeRadioGroup_SelectedIndexChanged);
            // 
            // BatterySelectedComboBox
            // 
            this.BatterySelectedComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BatterySelectedComboBox.FormattingEnabled = true;
            this.BatterySelectedComboBox.Items.AddRange(new object[] {
            "Battery 1",
            "Battery 2",
            "Allow Auto Switching",
            "Both Batteries"});
            this.BatterySelectedComboBox.Location = new System.Drawing.Point(127, 24);
            this.BatterySelectedComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.BatterySelectedComboBox.Name = "BatterySelectedComboBox";
            this.BatterySelectedComboBox.Size = new System.Drawing.Size(171, 24);
            this.BatterySelectedComboBox.TabIndex = 13;
            // 
            // battery2vlabel
            // 
            this.battery2vlabel.AutoSize = true;
            this.battery2vlabel.Location = new System.Drawing.Point(551, 27);
            this.battery2vlabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.battery2vlabel.Name = "battery2vlabel";
            this.battery2vlabel.Size = new System.Drawing.Size(63, 16);
            this.battery2vlabel.TabIndex = 10;
            this.battery2vlabel.Text = "Battery 2:";
            // 
            // battery1VLabel
            // 
            this.battery1VLabel.AutoSize = true;
            this.battery1VLabel.Location = new System.Drawing.Point(317, 27);
            this.battery1VLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.battery1VLabel.Name = "battery1VLabel";
            this.battery1VLabel.Size = new System.Drawing.Size(63, 16);
            this.battery1VLabel.TabIndex = 9;
            this.battery1VLabel.Text = "Battery 1:";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(9, 30);
            this.label22.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(110, 16);
            this.label22.TabIndex = 7;
            this.label22.Text = "Battery Selected:";
            // 
            // BatterySwitchingLabel
            // 
            this.BatterySwitchingLabel.AutoSize = true;
            this.BatterySwitchingLabel.Location = new System.Drawing.Point(9, 75);
            this.BatterySwitchingLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.BatterySwitchingLabel.Name = "BatterySwitchingLabel";
            this.BatterySwitchingLabel.Size = new System.Drawing.Size(196, 16);
            this.BatterySwitchingLabel.TabIndex = 6;
            this.BatterySwitchingLabel.Text = "Battery Switching Threshold (V):";
            // 
            // BatteryShutdownLabel
            // 
            this.BatteryShutdownLabel.AutoSize = true;
            this.BatteryShutdownLabel.Location = new System.Drawing.Point(463, 74);
            this.BatteryShutdownLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.BatteryShutdownLabel.Name = "BatteryShutdownLabel";
            this.BatteryShutdownLabel.Size = new System.Drawing.Size(134, 16);
            this.BatteryShutdownLabel.TabIndex = 4;
            this.BatteryShutdownLabel.Text = "Battery Shutdown (V):";
            // 
            // tabSensors
            // 
            this.tabSensors.Controls.Add(this.txCPUGroupBox);
            this.tabSensors.Controls.Add(this.NearBitGroupBox);
            this.tabSensors.Controls.Add(this.OtherSensorGroupBox);
            this.tabSensors.Controls.Add(this.OrientationSensorGroupBox);
            this.tabSensors.Controls.Add(this.PressureGroupBox);
            this.tabSensors.Controls.Add(this.GammaGroupBox);
            this.tabSensors.Location = new System.Drawing.Point(4, 25);
            this.tabSensors.Margin = new System.Windows.Forms.Padding(4);
            this.tabSensors.Name = "tabSensors";
            this.tabSensors.Padding = new System.Windows.Forms.Padding(4);
            this.tabSensors.Size = new System.Drawing.Size(832, 527);
            this.tabSensors.TabIndex = 1;
            this.tabSensors.Text = "Sensors";
            this.tabSensors.UseVisualStyleBackColor = true;
            // 
            // txCPUGroupBox
            // 
            this.txCPUGroupBox.Controls.Add(this.TXCPUVersionTextBox);
            this.txCPUGroupBox.Controls.Add(this.label99);
            this.txCPUGroupBox.Location = new System.Drawing.Point(7, 7);
            this.txCPUGroupBox.Name = "txCPUGroupBox";
            this.txCPUGroupBox.Size = new System.Drawing.Size(806, 49);
            this.txCPUGroupBox.TabIndex = 12;
            this.txCPUGroupBox.TabStop = false;
            this.txCPUGroupBox.Text = "TX CPU";
            // 
            // TXCPUVersionTextBox
            // 
            this.TXCPUVersionTextBox.Location = new System.Drawing.Point(507, 20);
            this.TXCPUVersionTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.TXCPUVersionTextBox.Name = "TXCPUVersionTextBox";
            this.TXCPUVersionTextBox.ReadOnly = true;
            this.TXCPUVersionTextBox.Size = new System.Drawing.Size(282, 22);
            this.TXCPUVersionTextBox.TabIndex = 27;
            // 
            // label99
            // 
            this.label99.AutoSize = true;
            this.label99.Location = new System.Drawing.Point(439, 20);
            this.label99.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(60, 16);
            this.label99.TabIndex = 26;
            this.label99.Text = "Version: ";
            // 
            // NearBitGroupBox
            // 
            this.NearBitGroupBox.Controls.Add(this.NBGammaScalingTextBox);
            this.NearBitGroupBox.Controls.Add(this.NBSLabel);
            this.NearBitGroupBox.Controls.Add(this.NBCancelRotate);
            this.NearBitGroupBox.Controls.Add(this.NBCancelSlide);
            this.NearBitGroupBox.Controls.Add(this.NBCancelSurvey);
            this.NearBitGroupBox.Controls.Add(this.label72);
            this.NearBitGroupBox.Controls.Add(this.NBLTextBox);
            this.NearBitGroupBox.Controls.Add(this.NBEComboBox);
            this.NearBitGroupBox.Controls.Add(this.label48);
            this.NearBitGroupBox.Controls.Add(this.label70);
            this.NearBitGroupBox.Location = new System.Drawing.Point(8, 345);
            this.NearBitGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this.NearBitGroupBox.Name = "NearBitGroupBox";
            this.NearBitGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this.NearBitGroupBox.Size = new System.Drawing.Size(805, 115);
            this.NearBitGroupBox.TabIndex = 11;
            this.NearBitGroupBox.TabStop = false;
            this.NearBitGroupBox.Text = "Near Bit";
            // 
            // NBSLabel
            // 
            this.NBSLabel.AutoSize = true;
            this.NBSLabel.Location = new System.Drawing.Point(412, 66);
            this.NBSLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.NBSLabel.Name = "NBSLabel";
            this.NBSLabel.Size = new System.Drawing.Size(158, 16);
            this.NBSLabel.TabIndex = 31;
            this.NBSLabel.Text = "Near Bit Gamma Scaling:";
            // 
            // NBCancelRotate
            // 
            this.NBCancelRotate.AutoSize = true;
            this.NBCancelRotate.Location = new System.Drawing.Point(314, 64);
            this.NBCancelRotate.Margin = new System.Windows.Forms.Padding(4);
            this.NBCancelRotate.Name = "NBCancelRotate";
            this.NBCancelRotate.Size = new System.Drawing.Size(67, 20);
            this.NBCancelRotate.TabIndex = 29;
            this.NBCancelRotate.Text = "Rotate";
            this.NBCancelRotate.UseVisualStyleBackColor = true;
            this.NBCancelRotate.CheckedChanged += new System.EventHandler(this.NBCancelSurvey_CheckedChanged);
            // 
            // NBCancelSlide
            // 
            this.NBCancelSlide.AutoSize = true;
            this.NBCancelSlide.Location = new System.Drawing.Point(246, 65);
            this.NBCancelSlide.Margin = new System.Windows.Forms.Padding(4);
            this.NBCancelSlide.Name = "NBCancelSlide";
            this.NBCancelSlide.Size = new System.Drawing.Size(58, 20);
            this.NBCancelSlide.TabIndex = 28;
            this.NBCancelSlide.Text = "Slide";
            this.NBCancelSlide.UseVisualStyleBackColor = true;
            this.NBCancelSlide.CheckedChanged += new System.EventHandler(this.NBCancelSurvey_CheckedChanged);
            // 
            // NBCancelSurvey
            // 
            this.NBCancelSurvey.AutoSize = true;
            this.NBCancelSurvey.Location = new System.Drawing.Point(165, 64);
            this.NBCancelSurvey.Margin = new System.Windows.Forms.Padding(4);
            this.NBCancelSurvey.Name = "NBCancelSurvey";
            this.NBCancelSurvey.Size = new System.Drawing.Size(69, 20);
            this.NBCancelSurvey.TabIndex = 27;
            this.NBCancelSurvey.Text = "Survey";
            this.NBCancelSurvey.UseVisualStyleBackColor = true;
            this.NBCancelSurvey.CheckedChanged += new System.EventHandler(this.NBCancelSurvey_CheckedChanged);
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(23, 65);
            this.label72.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(134, 16);
            this.label72.TabIndex = 26;
            this.label72.Text = "Cancel Listen Before:";
            // 
            // NBEComboBox
            // 
            this.NBEComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NBEComboBox.FormattingEnabled = true;
            this.NBEComboBox.Items.AddRange(new object[] {
            "0 - Disabled",
            "1 - One-way",
            "2 - Two-way (Bidirectional)"});
            this.NBEComboBox.Location = new System.Drawing.Point(182, 20);
            this.NBEComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.NBEComboBox.Name = "NBEComboBox";
            this.NBEComboBox.Size = new System.Drawing.Size(197, 24);
            this.NBEComboBox.TabIndex = 1;
            this.NBEComboBox.SelectedIndexChanged += new System.EventHandler(this.NBEComboBox_SelectedIndexChanged);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(23, 23);
            this.label48.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(141, 16);
            this.label48.TabIndex = 10;
            this.label48.Text = "Communication Mode:";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(470, 23);
            this.label70.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(98, 16);
            this.label70.TabIndex = 9;
            this.label70.Text = "Listen Time (s):";
            // 
            // OtherSensorGroupBox
            // 
            this.OtherSensorGroupBox.Controls.Add(this.NetBusBaudRateComboBox);
            this.OtherSensorGroupBox.Controls.Add(this.NetBusLabel);
            this.OtherSensorGroupBox.Controls.Add(this.TemperatureSourceLabel);
            this.OtherSensorGroupBox.Controls.Add(this.TemperatureSourceComboBox);
            this.OtherSensorGroupBox.Location = new System.Drawing.Point(9, 461);
            this.OtherSensorGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this.OtherSensorGroupBox.Name = "OtherSensorGroupBox";
            this.OtherSensorGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this.OtherSensorGroupBox.Size = new System.Drawing.Size(805, 58);
            this.OtherSensorGroupBox.TabIndex = 3;
            this.OtherSensorGroupBox.TabStop = false;
            this.OtherSensorGroupBox.Text = "Other";
            // 
            // NetBusBaudRateComboBox
            // 
            this.NetBusBaudRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NetBusBaudRateComboBox.FormattingEnabled = true;
            this.NetBusBaudRateComboBox.Items.AddRange(new object[] {
            "300",
            "2400"});
            this.NetBusBaudRateComboBox.Location = new System.Drawing.Point(203, 20);
            this.NetBusBaudRateComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.NetBusBaudRateComboBox.Name = "NetBusBaudRateComboBox";
            this.NetBusBaudRateComboBox.Size = new System.Drawing.Size(175, 24);
            this.NetBusBaudRateComboBox.TabIndex = 1;
            this.NetBusBaudRateComboBox.SelectedIndexChanged += new System.EventHandler(this.NetBusBaudRateComboBox_SelectedIndexChanged);
            // 
            // NetBusLabel
            // 
            this.NetBusLabel.AutoSize = true;
            this.NetBusLabel.Location = new System.Drawing.Point(40, 20);
            this.NetBusLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.NetBusLabel.Name = "NetBusLabel";
            this.NetBusLabel.Size = new System.Drawing.Size(125, 16);
            this.NetBusLabel.TabIndex = 10;
            this.NetBusLabel.Text = "Net Bus Baud Rate:";
            // 
            // TemperatureSourceLabel
            // 
            this.TemperatureSourceLabel.AutoSize = true;
            this.TemperatureSourceLabel.Location = new System.Drawing.Point(411, 19);
            this.TemperatureSourceLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.TemperatureSourceLabel.Name = "TemperatureSourceLabel";
            this.TemperatureSourceLabel.Size = new System.Drawing.Size(135, 16);
            this.TemperatureSourceLabel.TabIndex = 9;
            this.TemperatureSourceLabel.Text = "Temperature Source:";
            // 
            // TemperatureSourceComboBox
            // 
            this.TemperatureSourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TemperatureSourceComboBox.FormattingEnabled = true;
            this.TemperatureSourceComboBox.Items.AddRange(new object[] {
            "Local (Dipole Sensor)",
            "External (Default; DI Sensor)"});
            this.TemperatureSourceComboBox.Location = new System.Drawing.Point(554, 20);
            this.TemperatureSourceComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.TemperatureSourceComboBox.Name = "TemperatureSourceComboBox";
            this.TemperatureSourceComboBox.Size = new System.Drawing.Size(233, 24);
            this.TemperatureSourceComboBox.TabIndex = 0;
            // 
            // OrientationSensorGroupBox
            // 
            this.OrientationSensorGroupBox.Controls.Add(this.DIVersionTextBox);
            this.OrientationSensorGroupBox.Controls.Add(this.label97);
            this.OrientationSensorGroupBox.Controls.Add(this.DIErrorCountBox);
            this.OrientationSensorGroupBox.Controls.Add(this.DIErrorCountTextBox);
            this.OrientationSensorGroupBox.Controls.Add(this.IgnoreDIErrorsCheckBox);
            this.OrientationSensorGroupBox.Controls.Add(this.CrossoverAngleComboBox);
            this.OrientationSensorGroupBox.Controls.Add(this.CrossoverAngleLabel);
            this.OrientationSensorGroupBox.Controls.Add(this.DIErrorCountLabel);
            this.OrientationSensorGroupBox.Controls.Add(this.ToolfaceSourceComboBox);
            this.OrientationSensorGroupBox.Controls.Add(this.ToolfaceSourceLabel);
            this.OrientationSensorGroupBox.Location = new System.Drawing.Point(8, 254);
            this.OrientationSensorGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this.OrientationSensorGroupBox.Name = "OrientationSensorGroupBox";
            this.OrientationSensorGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this.OrientationSensorGroupBox.Size = new System.Drawing.Size(805, 86);
            this.OrientationSensorGroupBox.TabIndex = 2;
            this.OrientationSensorGroupBox.TabStop = false;
            this.OrientationSensorGroupBox.Text = "Directional";
            // 
            // DIVersionTextBox
            // 
            this.DIVersionTextBox.Location = new System.Drawing.Point(79, 51);
            this.DIVersionTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.DIVersionTextBox.Name = "DIVersionTextBox";
            this.DIVersionTextBox.ReadOnly = true;
            this.DIVersionTextBox.Size = new System.Drawing.Size(282, 22);
            this.DIVersionTextBox.TabIndex = 26;
            // 
            // label97
            // 
            this.label97.AutoSize = true;
            this.label97.Location = new System.Drawing.Point(11, 54);
            this.label97.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label97.Name = "label97";
            this.label97.Size = new System.Drawing.Size(60, 16);
            this.label97.TabIndex = 25;
            this.label97.Text = "Version: ";
            // 
            // DIErrorCountTextBox
            // 
            this.DIErrorCountTextBox.CustomFormat = "HH:mm:ss";
            this.DIErrorCountTextBox.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DIErrorCountTextBox.Location = new System.Drawing.Point(578, 16);
            this.DIErrorCountTextBox.Name = "DIErrorCountTextBox";
            this.DIErrorCountTextBox.ShowUpDown = true;
            this.DIErrorCountTextBox.Size = new System.Drawing.Size(132, 22);
            this.DIErrorCountTextBox.TabIndex = 21;
            // 
            // IgnoreDIErrorsCheckBox
            // 
            this.IgnoreDIErrorsCheckBox.AutoSize = true;
            this.IgnoreDIErrorsCheckBox.Location = new System.Drawing.Point(725, 18);
            this.IgnoreDIErrorsCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.IgnoreDIErrorsCheckBox.Name = "IgnoreDIErrorsCheckBox";
            this.IgnoreDIErrorsCheckBox.Size = new System.Drawing.Size(43, 20);
            this.IgnoreDIErrorsCheckBox.TabIndex = 6;
            this.IgnoreDIErrorsCheckBox.Text = "Off";
            this.IgnoreDIErrorsCheckBox.UseVisualStyleBackColor = true;
            this.IgnoreDIErrorsCheckBox.Visible = false;
            this.IgnoreDIErrorsCheckBox.CheckStateChanged += new System.EventHandler(this.IgnoreDIErrorsCheckBox_CheckStateChanged);
            // 
            // CrossoverAngleComboBox
            // 
            this.CrossoverAngleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CrossoverAngleComboBox.FormattingEnabled = true;
            this.CrossoverAngleComboBox.Items.AddRange(new object[] {
            "2 degrees",
            "3 degrees",
            "4 degrees",
            "5 degrees",
            "6 degrees",
            "10 degrees",
            "15 degrees",
            "Magnetic",
            "Gravitational"});
            this.CrossoverAngleComboBox.Location = new System.Drawing.Point(222, 14);
            this.CrossoverAngleComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.CrossoverAngleComboBox.Name = "CrossoverAngleComboBox";
            this.CrossoverAngleComboBox.Size = new System.Drawing.Size(192, 24);
            this.CrossoverAngleComboBox.TabIndex = 5;
            // 
            // CrossoverAngleLabel
            // 
            this.CrossoverAngleLabel.AutoSize = true;
            this.CrossoverAngleLabel.Location = new System.Drawing.Point(8, 21);
            this.CrossoverAngleLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.CrossoverAngleLabel.Name = "CrossoverAngleLabel";
            this.CrossoverAngleLabel.Size = new System.Drawing.Size(206, 16);
            this.CrossoverAngleLabel.TabIndex = 4;
            this.CrossoverAngleLabel.Text = "Toolface Crossover Angle Mode:";
            // 
            // DIErrorCountLabel
            // 
            this.DIErrorCountLabel.AutoSize = true;
            this.DIErrorCountLabel.Location = new System.Drawing.Point(425, 18);
            this.DIErrorCountLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.DIErrorCountLabel.Name = "DIErrorCountLabel";
            this.DIErrorCountLabel.Size = new System.Drawing.Size(144, 16);
            this.DIErrorCountLabel.TabIndex = 2;
            this.DIErrorCountLabel.Text = "DI Reset Delay (h:m:s):";
            // 
            // ToolfaceSourceComboBox
            // 
            this.ToolfaceSourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ToolfaceSourceComboBox.FormattingEnabled = true;
            this.ToolfaceSourceComboBox.Items.AddRange(new object[] {
            "Both",
            "Directional Sensor Only",
            "Short Hop Only"});
            this.ToolfaceSourceComboBox.Location = new System.Drawing.Point(222, 15);
            this.ToolfaceSourceComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.ToolfaceSourceComboBox.Name = "ToolfaceSourceComboBox";
            this.ToolfaceSourceComboBox.Size = new System.Drawing.Size(192, 24);
            this.ToolfaceSourceComboBox.TabIndex = 1;
            this.ToolfaceSourceComboBox.Visible = false;
            // 
            // ToolfaceSourceLabel
            // 
            this.ToolfaceSourceLabel.AutoSize = true;
            this.ToolfaceSourceLabel.Location = new System.Drawing.Point(11, 18);
            this.ToolfaceSourceLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ToolfaceSourceLabel.Name = "ToolfaceSourceLabel";
            this.ToolfaceSourceLabel.Size = new System.Drawing.Size(111, 16);
            this.ToolfaceSourceLabel.TabIndex = 0;
            this.ToolfaceSourceLabel.Text = "Toolface Source:";
            this.ToolfaceSourceLabel.Visible = false;
            // 
            // PressureGroupBox
            // 
            this.PressureGroupBox.Controls.Add(this.labelControl2);
            this.PressureGroupBox.Controls.Add(this.labelControl1);
            this.PressureGroupBox.Controls.Add(this.CalibratePressureButton);
            this.PressureGroupBox.Controls.Add(this.PressureSensorSelectComboBox);
            this.PressureGroupBox.Controls.Add(this.PressureSensorSelectLabel);
            this.PressureGroupBox.Controls.Add(this.Pressure2ScalingTextBox);
            this.PressureGroupBox.Controls.Add(this.Pressure1ScalingTextBox);
            this.PressureGroupBox.Controls.Add(this.Pressure2ScalingLabel);
            this.PressureGroupBox.Controls.Add(this.Pressure1ScalingLabel);
            this.PressureGroupBox.Controls.Add(this.Pressure2OffsetTextBox);
            this.PressureGroupBox.Controls.Add(this.Pressure1OffsetTextBox);
            this.PressureGroupBox.Controls.Add(this.Pressure2OffsetLabel);
            this.PressureGroupBox.Controls.Add(this.Pressure1OffsetLabel);
            this.PressureGroupBox.Location = new System.Drawing.Point(8, 126);
            this.PressureGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this.PressureGroupBox.Name = "PressureGroupBox";
            this.PressureGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this.PressureGroupBox.Size = new System.Drawing.Size(805, 127);
            this.PressureGroupBox.TabIndex = 1;
            this.PressureGroupBox.TabStop = false;
            this.PressureGroupBox.Text = "Pressure";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(471, 39);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(271, 18);
            this.labelControl2.TabIndex = 11;
            this.labelControl2.Text = " Values will not be written to Dipole.";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(443, 16);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(310, 18);
            this.labelControl1.TabIndex = 10;
            this.labelControl1.Text = "Offsets and scales are for reference only.";
            // 
            // CalibratePressureButton
            // 
            this.CalibratePressureButton.Location = new System.Drawing.Point(691, 90);
            this.CalibratePressureButton.Margin = new System.Windows.Forms.Padding(4);
            this.CalibratePressureButton.Name = "CalibratePressureButton";
            this.CalibratePressureButton.Size = new System.Drawing.Size(97, 28);
            this.CalibratePressureButton.TabIndex = 9;
            this.CalibratePressureButton.Text = "Calibrate";
            this.CalibratePressureButton.UseVisualStyleBackColor = true;
            this.CalibratePressureButton.Visible = false;
            this.CalibratePressureButton.Click += new System.EventHandler(this.CalibratePressureButton_Click);
            // 
            // PressureSensorSelectComboBox
            // 
            this.PressureSensorSelectComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PressureSensorSelectComboBox.FormattingEnabled = true;
            this.PressureSensorSelectComboBox.Items.AddRange(new object[] {
            "Local",
            "External"});
            this.PressureSensorSelectComboBox.Location = new System.Drawing.Point(203, 20);
            this.PressureSensorSelectComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.PressureSensorSelectComboBox.Name = "PressureSensorSelectComboBox";
            this.PressureSensorSelectComboBox.Size = new System.Drawing.Size(132, 24);
            this.PressureSensorSelectComboBox.TabIndex = 0;
            // 
            // PressureSensorSelectLabel
            // 
            this.PressureSensorSelectLabel.AutoSize = true;
            this.PressureSensorSelectLabel.Location = new System.Drawing.Point(13, 24);
            this.PressureSensorSelectLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.PressureSensorSelectLabel.Name = "PressureSensorSelectLabel";
            this.PressureSensorSelectLabel.Size = new System.Drawing.Size(157, 16);
            this.PressureSensorSelectLabel.TabIndex = 8;
            this.PressureSensorSelectLabel.Text = "Pressure Sensor Source:";
            // 
            // Pressure2ScalingLabel
            // 
            this.Pressure2ScalingLabel.AutoSize = true;
            this.Pressure2ScalingLabel.Location = new System.Drawing.Point(398, 93);
            this.Pressure2ScalingLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Pressure2ScalingLabel.Name = "Pressure2ScalingLabel";
            this.Pressure2ScalingLabel.Size = new System.Drawing.Size(123, 16);
            this.Pressure2ScalingLabel.TabIndex = 5;
            this.Pressure2ScalingLabel.Text = "Pressure 2 Scaling:";
            // 
            // Pressure1ScalingLabel
            // 
            this.Pressure1ScalingLabel.AutoSize = true;
            this.Pressure1ScalingLabel.Location = new System.Drawing.Point(14, 93);
            this.Pressure1ScalingLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Pressure1ScalingLabel.Name = "Pressure1ScalingLabel";
            this.Pressure1ScalingLabel.Size = new System.Drawing.Size(123, 16);
            this.Pressure1ScalingLabel.TabIndex = 4;
            this.Pressure1ScalingLabel.Text = "Pressure 1 Scaling:";
            // 
            // Pressure2OffsetLabel
            // 
            this.Pressure2OffsetLabel.AutoSize = true;
            this.Pressure2OffsetLabel.Location = new System.Drawing.Point(407, 66);
            this.Pressure2OffsetLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Pressure2OffsetLabel.Name = "Pressure2OffsetLabel";
            this.Pressure2OffsetLabel.Size = new System.Drawing.Size(112, 16);
            this.Pressure2OffsetLabel.TabIndex = 1;
            this.Pressure2OffsetLabel.Text = "Pressure 2 Offset:";
            // 
            // Pressure1OffsetLabel
            // 
            this.Pressure1OffsetLabel.AutoSize = true;
            this.Pressure1OffsetLabel.Location = new System.Drawing.Point(13, 66);
            this.Pressure1OffsetLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Pressure1OffsetLabel.Name = "Pressure1OffsetLabel";
            this.Pressure1OffsetLabel.Size = new System.Drawing.Size(112, 16);
            this.Pressure1OffsetLabel.TabIndex = 0;
            this.Pressure1OffsetLabel.Text = "Pressure 1 Offset:";
            // 
            // GammaGroupBox
            // 
            this.GammaGroupBox.Controls.Add(this.GammaVersionTextBox);
            this.GammaGroupBox.Controls.Add(this.label95);
            this.GammaGroupBox.Controls.Add(this.GammaErrorCountBox);
            this.GammaGroupBox.Controls.Add(this.GammaErrorCountTextBox);
            this.GammaGroupBox.Controls.Add(this.GammaScalingComboBox);
            this.GammaGroupBox.Controls.Add(this.IgnoreGammaErrorsCheckBox);
            this.GammaGroupBox.Controls.Add(this.GammaErrorCountLabel);
            this.GammaGroupBox.Controls.Add(this.GammaAveragingTimeTextBox);
            this.GammaGroupBox.Controls.Add(this.GammaAveragingTimeLabel);
            this.GammaGroupBox.Controls.Add(this.GammaScalingLabel);
            this.GammaGroupBox.Location = new System.Drawing.Point(8, 53);
            this.GammaGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this.GammaGroupBox.Name = "GammaGroupBox";
            this.GammaGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this.GammaGroupBox.Size = new System.Drawing.Size(805, 77);
            this.GammaGroupBox.TabIndex = 0;
            this.GammaGroupBox.TabStop = false;
            this.GammaGroupBox.Text = "Gamma";
            // 
            // GammaVersionTextBox
            // 
            this.GammaVersionTextBox.Location = new System.Drawing.Point(506, 44);
            this.GammaVersionTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.GammaVersionTextBox.Name = "GammaVersionTextBox";
            this.GammaVersionTextBox.ReadOnly = true;
            this.GammaVersionTextBox.Size = new System.Drawing.Size(282, 22);
            this.GammaVersionTextBox.TabIndex = 25;
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(438, 44);
            this.label95.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(60, 16);
            this.label95.TabIndex = 24;
            this.label95.Text = "Version: ";
            // 
            // GammaErrorCountTextBox
            // 
            this.GammaErrorCountTextBox.CustomFormat = "HH:mm:ss";
            this.GammaErrorCountTextBox.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.GammaErrorCountTextBox.Location = new System.Drawing.Point(204, 45);
            this.GammaErrorCountTextBox.Name = "GammaErrorCountTextBox";
            this.GammaErrorCountTextBox.ShowUpDown = true;
            this.GammaErrorCountTextBox.Size = new System.Drawing.Size(132, 22);
            this.GammaErrorCountTextBox.TabIndex = 22;
            // 
            // GammaScalingComboBox
            // 
            this.GammaScalingComboBox.FormattingEnabled = true;
            this.GammaScalingComboBox.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.GammaScalingComboBox.Location = new System.Drawing.Point(204, 16);
            this.GammaScalingComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.GammaScalingComboBox.Name = "GammaScalingComboBox";
            this.GammaScalingComboBox.Size = new System.Drawing.Size(132, 24);
            this.GammaScalingComboBox.TabIndex = 6;
            // 
            // IgnoreGammaErrorsCheckBox
            // 
            this.IgnoreGammaErrorsCheckBox.AutoSize = true;
            this.IgnoreGammaErrorsCheckBox.Location = new System.Drawing.Point(347, 49);
            this.IgnoreGammaErrorsCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.IgnoreGammaErrorsCheckBox.Name = "IgnoreGammaErrorsCheckBox";
            this.IgnoreGammaErrorsCheckBox.Size = new System.Drawing.Size(43, 20);
            this.IgnoreGammaErrorsCheckBox.TabIndex = 5;
            this.IgnoreGammaErrorsCheckBox.Text = "Off";
            this.IgnoreGammaErrorsCheckBox.UseVisualStyleBackColor = true;
            this.IgnoreGammaErrorsCheckBox.Visible = false;
            this.IgnoreGammaErrorsCheckBox.CheckStateChanged += new System.EventHandler(this.IgnoreGammaErrorsCheckBox_CheckStateChanged);
            // 
            // GammaErrorCountLabel
            // 
            this.GammaErrorCountLabel.AutoSize = true;
            this.GammaErrorCountLabel.Location = new System.Drawing.Point(13, 47);
            this.GammaErrorCountLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.GammaErrorCountLabel.Name = "GammaErrorCountLabel";
            this.GammaErrorCountLabel.Size = new System.Drawing.Size(179, 16);
            this.GammaErrorCountLabel.TabIndex = 4;
            this.GammaErrorCountLabel.Text = "Gamma Reset Delay (h:m:s):";
            // 
            // GammaAveragingTimeLabel
            // 
            this.GammaAveragingTimeLabel.AutoSize = true;
            this.GammaAveragingTimeLabel.Location = new System.Drawing.Point(407, 20);
            this.GammaAveragingTimeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.GammaAveragingTimeLabel.Name = "GammaAveragingTimeLabel";
            this.GammaAveragingTimeLabel.Size = new System.Drawing.Size(142, 16);
            this.GammaAveragingTimeLabel.TabIndex = 2;
            this.GammaAveragingTimeLabel.Text = "Gamma Averaging (s):";
            // 
            // GammaScalingLabel
            // 
            this.GammaScalingLabel.AutoSize = true;
            this.GammaScalingLabel.Location = new System.Drawing.Point(13, 20);
            this.GammaScalingLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.GammaScalingLabel.Name = "GammaScalingLabel";
            this.GammaScalingLabel.Size = new System.Drawing.Size(107, 16);
            this.GammaScalingLabel.TabIndex = 0;
            this.GammaScalingLabel.Text = "Gamma Scaling:";
            // 
            // tabBasic
            // 
            this.tabBasic.Controls.Add(this.DownlinkSettingsGroupBox);
            this.tabBasic.Controls.Add(this.DipoleInformationGroupControl);
            this.tabBasic.Controls.Add(this.LogSettingsGroupBox);
            this.tabBasic.Controls.Add(this.RotationGroupBox);
            this.tabBasic.Controls.Add(this.PowerGroupBox);
            this.tabBasic.Controls.Add(this.DataTransmissionGroupBox);
            this.tabBasic.Location = new System.Drawing.Point(4, 25);
            this.tabBasic.Margin = new System.Windows.Forms.Padding(4);
            this.tabBasic.Name = "tabBasic";
            this.tabBasic.Padding = new System.Windows.Forms.Padding(4);
            this.tabBasic.Size = new System.Drawing.Size(832, 527);
            this.tabBasic.TabIndex = 0;
            this.tabBasic.Text = "Basic";
            this.tabBasic.UseVisualStyleBackColor = true;
            // 
            // DownlinkSettingsGroupBox
            // 
            this.DownlinkSettingsGroupBox.Controls.Add(this.DownlinkOffButton);
            this.DownlinkSettingsGroupBox.Controls.Add(this.DAR1Button);
            this.DownlinkSettingsGroupBox.Controls.Add(this.DAR2Button);
            this.DownlinkSettingsGroupBox.Controls.Add(this.DAROFFButton);
            this.DownlinkSettingsGroupBox.Controls.Add(this.CustomDL3);
            this.DownlinkSettingsGroupBox.Controls.Add(this.RepeatPacket3CheckBox);
            this.DownlinkSettingsGroupBox.Controls.Add(this.CustomDL2);
            this.DownlinkSettingsGroupBox.Controls.Add(this.DownlinkDelayTimeLabel);
            this.DownlinkSettingsGroupBox.Controls.Add(this.CustomDL1);
            this.DownlinkSettingsGroupBox.Controls.Add(this.RepeatPacket3Label);
            this.DownlinkSettingsGroupBox.Controls.Add(this.CustomDL0);
            this.DownlinkSettingsGroupBox.Controls.Add(this.DownlinkDelayComboBox);
            this.DownlinkSettingsGroupBox.Controls.Add(this.label49);
            this.DownlinkSettingsGroupBox.Controls.Add(this.label53);
            this.DownlinkSettingsGroupBox.Controls.Add(this.label50);
            this.DownlinkSettingsGroupBox.Controls.Add(this.label52);
            this.DownlinkSettingsGroupBox.Controls.Add(this.label51);
            this.DownlinkSettingsGroupBox.Location = new System.Drawing.Point(11, 153);
            this.DownlinkSettingsGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this.DownlinkSettingsGroupBox.Name = "DownlinkSettingsGroupBox";
            this.DownlinkSettingsGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this.DownlinkSettingsGroupBox.Size = new System.Drawing.Size(805, 83);
            this.DownlinkSettingsGroupBox.TabIndex = 28;
            this.DownlinkSettingsGroupBox.TabStop = false;
            this.DownlinkSettingsGroupBox.Text = "Downlink Settings";
            // 
            // DownlinkOffButton
            // 
            this.DownlinkOffButton.AutoSize = true;
            this.DownlinkOffButton.Location = new System.Drawing.Point(15, 19);
            this.DownlinkOffButton.Name = "DownlinkOffButton";
            this.DownlinkOffButton.Size = new System.Drawing.Size(73, 20);
            this.DownlinkOffButton.TabIndex = 31;
            this.DownlinkOffButton.TabStop = true;
            this.DownlinkOffButton.Text = "NEVER";
            this.DownlinkOffButton.UseVisualStyleBackColor = true;
            this.DownlinkOffButton.CheckedChanged += new System.EventHandler(this.DownlinkOffButton_CheckedChanged);
            // 
            // DAR1Button
            // 
            this.DAR1Button.AutoSize = true;
            this.DAR1Button.Location = new System.Drawing.Point(197, 19);
            this.DAR1Button.Name = "DAR1Button";
            this.DAR1Button.Size = new System.Drawing.Size(106, 20);
            this.DAR1Button.TabIndex = 33;
            this.DAR1Button.TabStop = true;
            this.DAR1Button.Text = "After Rotation";
            this.DAR1Button.UseVisualStyleBackColor = true;
            this.DAR1Button.CheckedChanged += new System.EventHandler(this.DAR1Button_CheckedChanged);
            // 
            // DAR2Button
            // 
            this.DAR2Button.AutoSize = true;
            this.DAR2Button.Location = new System.Drawing.Point(312, 19);
            this.DAR2Button.Name = "DAR2Button";
            this.DAR2Button.Size = new System.Drawing.Size(105, 20);
            this.DAR2Button.TabIndex = 34;
            this.DAR2Button.TabStop = true;
            this.DAR2Button.Text = "After Surveys";
            this.DAR2Button.UseVisualStyleBackColor = true;
            this.DAR2Button.CheckedChanged += new System.EventHandler(this.DAR2Button_CheckedChanged);
            // 
            // DAROFFButton
            // 
            this.DAROFFButton.AutoSize = true;
            this.DAROFFButton.Location = new System.Drawing.Point(90, 19);
            this.DAROFFButton.Name = "DAROFFButton";
            this.DAROFFButton.Size = new System.Drawing.Size(91, 20);
            this.DAROFFButton.TabIndex = 32;
            this.DAROFFButton.TabStop = true;
            this.DAROFFButton.Text = "Scheduled";
            this.DAROFFButton.UseVisualStyleBackColor = true;
            this.DAROFFButton.CheckedChanged += new System.EventHandler(this.DAROFFButton_CheckedChanged);
            // 
            // CustomDL3
            // 
            this.CustomDL3.CustomFormat = "HH:mm:ss";
            this.CustomDL3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.CustomDL3.Location = new System.Drawing.Point(681, 49);
            this.CustomDL3.Name = "CustomDL3";
            this.CustomDL3.ShowUpDown = true;
            this.CustomDL3.Size = new System.Drawing.Size(113, 22);
            this.CustomDL3.TabIndex = 23;
            this.CustomDL3.MouseLeave += new System.EventHandler(this.CustomDL0_Leave);
            // 
            // RepeatPacket3CheckBox
            // 
            this.RepeatPacket3CheckBox.AutoSize = true;
            this.RepeatPacket3CheckBox.Location = new System.Drawing.Point(537, 22);
            this.RepeatPacket3CheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.RepeatPacket3CheckBox.Name = "RepeatPacket3CheckBox";
            this.RepeatPacket3CheckBox.Size = new System.Drawing.Size(15, 14);
            this.RepeatPacket3CheckBox.TabIndex = 27;
            this.RepeatPacket3CheckBox.UseVisualStyleBackColor = true;
            this.RepeatPacket3CheckBox.Visible = false;
            // 
            // CustomDL2
            // 
            this.CustomDL2.CustomFormat = "HH:mm:ss";
            this.CustomDL2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.CustomDL2.Location = new System.Drawing.Point(541, 49);
            this.CustomDL2.Name = "CustomDL2";
            this.CustomDL2.ShowUpDown = true;
            this.CustomDL2.Size = new System.Drawing.Size(113, 22);
            this.CustomDL2.TabIndex = 22;
            this.CustomDL2.MouseLeave += new System.EventHandler(this.CustomDL0_Leave);
            // 
            // DownlinkDelayTimeLabel
            // 
            this.DownlinkDelayTimeLabel.AutoSize = true;
            this.DownlinkDelayTimeLabel.Location = new System.Drawing.Point(418, 21);
            this.DownlinkDelayTimeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.DownlinkDelayTimeLabel.Name = "DownlinkDelayTimeLabel";
            this.DownlinkDelayTimeLabel.Size = new System.Drawing.Size(231, 16);
            this.DownlinkDelayTimeLabel.TabIndex = 6;
            this.DownlinkDelayTimeLabel.Text = "Time Between Downlinks (hh:mm:ss): ";
            // 
            // CustomDL1
            // 
            this.CustomDL1.CustomFormat = "HH:mm:ss";
            this.CustomDL1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.CustomDL1.Location = new System.Drawing.Point(393, 49);
            this.CustomDL1.Name = "CustomDL1";
            this.CustomDL1.ShowUpDown = true;
            this.CustomDL1.Size = new System.Drawing.Size(113, 22);
            this.CustomDL1.TabIndex = 21;
            this.CustomDL1.MouseLeave += new System.EventHandler(this.CustomDL0_Leave);
            // 
            // RepeatPacket3Label
            // 
            this.RepeatPacket3Label.AutoSize = true;
            this.RepeatPacket3Label.Location = new System.Drawing.Point(418, 22);
            this.RepeatPacket3Label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.RepeatPacket3Label.Name = "RepeatPacket3Label";
            this.RepeatPacket3Label.Size = new System.Drawing.Size(111, 16);
            this.RepeatPacket3Label.TabIndex = 26;
            this.RepeatPacket3Label.Text = "Repeat Packet 3:";
            this.RepeatPacket3Label.Visible = false;
            // 
            // CustomDL0
            // 
            this.CustomDL0.CustomFormat = "HH:mm:ss";
            this.CustomDL0.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.CustomDL0.Location = new System.Drawing.Point(252, 49);
            this.CustomDL0.Name = "CustomDL0";
            this.CustomDL0.ShowUpDown = true;
            this.CustomDL0.Size = new System.Drawing.Size(113, 22);
            this.CustomDL0.TabIndex = 20;
            this.CustomDL0.MouseLeave += new System.EventHandler(this.CustomDL0_Leave);
            this.CustomDL0.Leave += new System.EventHandler(this.CustomDL0_Leave);
            // 
            // DownlinkDelayComboBox
            // 
            this.DownlinkDelayComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DownlinkDelayComboBox.FormattingEnabled = true;
            this.DownlinkDelayComboBox.Location = new System.Drawing.Point(648, 19);
            this.DownlinkDelayComboBox.Name = "DownlinkDelayComboBox";
            this.DownlinkDelayComboBox.Size = new System.Drawing.Size(146, 24);
            this.DownlinkDelayComboBox.TabIndex = 8;
            this.DownlinkDelayComboBox.Enter += new System.EventHandler(this.CustomDL0_Leave);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(5, 51);
            this.label49.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(226, 16);
            this.label49.TabIndex = 9;
            this.label49.Text = "Custom Downlink Delays (hh:mm:ss):";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(665, 52);
            this.label53.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(18, 16);
            this.label53.TabIndex = 17;
            this.label53.Text = "3:";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(232, 52);
            this.label50.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(18, 16);
            this.label50.TabIndex = 14;
            this.label50.Text = "0:";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(519, 52);
            this.label52.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(18, 16);
            this.label52.TabIndex = 16;
            this.label52.Text = "2:";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(375, 52);
            this.label51.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(18, 16);
            this.label51.TabIndex = 15;
            this.label51.Text = "1:";
            // 
            // DipoleInformationGroupControl
            // 
            this.DipoleInformationGroupControl.Controls.Add(this.RadioModemLabel);
            this.DipoleInformationGroupControl.Controls.Add(this.RadioModemTextBox);
            this.DipoleInformationGroupControl.Controls.Add(this.MudPulseCPUTextBox);
            this.DipoleInformationGroupControl.Controls.Add(this.MudPulseLabel);
            this.DipoleInformationGroupControl.Controls.Add(this.RigCodeComboBox);
            this.DipoleInformationGroupControl.Controls.Add(this.VersionTextBox);
            this.DipoleInformationGroupControl.Controls.Add(this.RigCodeLabel);
            this.DipoleInformationGroupControl.Controls.Add(this.VersionLabel);
            this.DipoleInformationGroupControl.Location = new System.Drawing.Point(11, 8);
            this.DipoleInformationGroupControl.Margin = new System.Windows.Forms.Padding(4);
            this.DipoleInformationGroupControl.Name = "DipoleInformationGroupControl";
            this.DipoleInformationGroupControl.Padding = new System.Windows.Forms.Padding(4);
            this.DipoleInformationGroupControl.Size = new System.Drawing.Size(803, 55);
            this.DipoleInformationGroupControl.TabIndex = 25;
            this.DipoleInformationGroupControl.TabStop = false;
            this.DipoleInformationGroupControl.Text = "Device Information";
            // 
            // RadioModemLabel
            // 
            this.RadioModemLabel.AutoSize = true;
            this.RadioModemLabel.Location = new System.Drawing.Point(413, 23);
            this.RadioModemLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.RadioModemLabel.Name = "RadioModemLabel";
            this.RadioModemLabel.Size = new System.Drawing.Size(97, 16);
            this.RadioModemLabel.TabIndex = 9;
            this.RadioModemLabel.Text = "Radio Modem:";
            this.RadioModemLabel.Visible = false;
            // 
            // RadioModemTextBox
            // 
            this.RadioModemTextBox.Location = new System.Drawing.Point(514, 18);
            this.RadioModemTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.RadioModemTextBox.Name = "RadioModemTextBox";
            this.RadioModemTextBox.ReadOnly = true;
            this.RadioModemTextBox.Size = new System.Drawing.Size(111, 22);
            this.RadioModemTextBox.TabIndex = 8;
            this.RadioModemTextBox.Visible = false;
            // 
            // MudPulseCPUTextBox
            // 
            this.MudPulseCPUTextBox.Location = new System.Drawing.Point(740, 18);
            this.MudPulseCPUTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.MudPulseCPUTextBox.Name = "MudPulseCPUTextBox";
            this.MudPulseCPUTextBox.ReadOnly = true;
            this.MudPulseCPUTextBox.Size = new System.Drawing.Size(58, 22);
            this.MudPulseCPUTextBox.TabIndex = 7;
            this.MudPulseCPUTextBox.Visible = false;
            // 
            // MudPulseLabel
            // 
            this.MudPulseLabel.AutoSize = true;
            this.MudPulseLabel.Location = new System.Drawing.Point(627, 24);
            this.MudPulseLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.MudPulseLabel.Name = "MudPulseLabel";
            this.MudPulseLabel.Size = new System.Drawing.Size(105, 16);
            this.MudPulseLabel.TabIndex = 6;
            this.MudPulseLabel.Text = "Mud Pulse CPU:";
            this.MudPulseLabel.Visible = false;
            // 
            // RigCodeComboBox
            // 
            this.RigCodeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RigCodeComboBox.FormattingEnabled = true;
            this.RigCodeComboBox.Items.AddRange(new object[] {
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
            this.RigCodeComboBox.Location = new System.Drawing.Point(663, 21);
            this.RigCodeComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.RigCodeComboBox.Name = "RigCodeComboBox";
            this.RigCodeComboBox.Size = new System.Drawing.Size(132, 24);
            this.RigCodeComboBox.TabIndex = 1;
            // 
            // VersionTextBox
            // 
            this.VersionTextBox.Location = new System.Drawing.Point(71, 19);
            this.VersionTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.VersionTextBox.Name = "VersionTextBox";
            this.VersionTextBox.ReadOnly = true;
            this.VersionTextBox.Size = new System.Drawing.Size(335, 22);
            this.VersionTextBox.TabIndex = 5;
            // 
            // RigCodeLabel
            // 
            this.RigCodeLabel.AutoSize = true;
            this.RigCodeLabel.Location = new System.Drawing.Point(535, 24);
            this.RigCodeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.RigCodeLabel.Name = "RigCodeLabel";
            this.RigCodeLabel.Size = new System.Drawing.Size(104, 16);
            this.RigCodeLabel.TabIndex = 3;
            this.RigCodeLabel.Text = "Rig Code (1-16):";
            // 
            // VersionLabel
            // 
            this.VersionLabel.AutoSize = true;
            this.VersionLabel.Location = new System.Drawing.Point(8, 24);
            this.VersionLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.Size = new System.Drawing.Size(60, 16);
            this.VersionLabel.TabIndex = 4;
            this.VersionLabel.Text = "Version: ";
            // 
            // LogSettingsGroupBox
            // 
            this.LogSettingsGroupBox.Controls.Add(this.LogRecordsAvailableBox);
            this.LogSettingsGroupBox.Controls.Add(this.LogRecordsUsedBox);
            this.LogSettingsGroupBox.Controls.Add(this.label57);
            this.LogSettingsGroupBox.Controls.Add(this.label56);
            this.LogSettingsGroupBox.Controls.Add(this.LogDelayDateTime);
            this.LogSettingsGroupBox.Controls.Add(this.eraseLogButton);
            this.LogSettingsGroupBox.Controls.Add(this.LogAlwaysCheckBox);
            this.LogSettingsGroupBox.Controls.Add(this.VersionTextStringTextBox);
            this.LogSettingsGroupBox.Controls.Add(this.LogDelayLabel);
            this.LogSettingsGroupBox.Controls.Add(this.VersionTextStringLabel);
            this.LogSettingsGroupBox.Location = new System.Drawing.Point(11, 300);
            this.LogSettingsGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this.LogSettingsGroupBox.Name = "LogSettingsGroupBox";
            this.LogSettingsGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this.LogSettingsGroupBox.Size = new System.Drawing.Size(805, 81);
            this.LogSettingsGroupBox.TabIndex = 9;
            this.LogSettingsGroupBox.TabStop = false;
            this.LogSettingsGroupBox.Text = "Log Settings";
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(264, 53);
            this.label57.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(123, 16);
            this.label57.TabIndex = 25;
            this.label57.Text = "Records Available:";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(14, 53);
            this.label56.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(99, 16);
            this.label56.TabIndex = 24;
            this.label56.Text = "Records Used:";
            // 
            // LogDelayDateTime
            // 
            this.LogDelayDateTime.CustomFormat = "HH:mm:ss";
            this.LogDelayDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.LogDelayDateTime.Location = new System.Drawing.Point(155, 22);
            this.LogDelayDateTime.Name = "LogDelayDateTime";
            this.LogDelayDateTime.ShowUpDown = true;
            this.LogDelayDateTime.Size = new System.Drawing.Size(100, 22);
            this.LogDelayDateTime.TabIndex = 23;
            // 
            // eraseLogButton
            // 
            this.eraseLogButton.Location = new System.Drawing.Point(690, 18);
            this.eraseLogButton.Name = "eraseLogButton";
            this.eraseLogButton.Size = new System.Drawing.Size(106, 26);
            this.eraseLogButton.TabIndex = 2;
            this.eraseLogButton.Text = "Erase Log";
            this.eraseLogButton.UseVisualStyleBackColor = true;
            this.eraseLogButton.Click += new System.EventHandler(this.eraseLogButton_Click);
            // 
            // LogDelayLabel
            // 
            this.LogDelayLabel.AutoSize = true;
            this.LogDelayLabel.Location = new System.Drawing.Point(12, 25);
            this.LogDelayLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LogDelayLabel.Name = "LogDelayLabel";
            this.LogDelayLabel.Size = new System.Drawing.Size(143, 16);
            this.LogDelayLabel.TabIndex = 0;
            this.LogDelayLabel.Text = "Log Delay (hh:mm:ss): ";
            // 
            // VersionTextStringLabel
            // 
            this.VersionTextStringLabel.AutoSize = true;
            this.VersionTextStringLabel.Location = new System.Drawing.Point(258, 25);
            this.VersionTextStringLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.VersionTextStringLabel.Name = "VersionTextStringLabel";
            this.VersionTextStringLabel.Size = new System.Drawing.Size(100, 16);
            this.VersionTextStringLabel.TabIndex = 0;
            this.VersionTextStringLabel.Text = "Text to Header:";
            // 
            // RotationGroupBox
            // 
            this.RotationGroupBox.Controls.Add(this.StopRotationTimeDateTime);
            this.RotationGroupBox.Controls.Add(this.StartRotationTimeDateTime);
            this.RotationGroupBox.Controls.Add(this.SurveyPacketInsertCountTextBox);
            this.RotationGroupBox.Controls.Add(this.SurveyPacketInsertCountOffCheckBox);
            this.RotationGroupBox.Controls.Add(this.label55);
            this.RotationGroupBox.Controls.Add(this.RotationSenseModeComboBox);
            this.RotationGroupBox.Controls.Add(this.SurveyPacketRepeatCountComboBox);
            this.RotationGroupBox.Controls.Add(this.SurveyPacketRepeatCountLabel);
            this.RotationGroupBox.Controls.Add(this.MinimumRotationRateTextBox);
            this.RotationGroupBox.Controls.Add(this.StopRotationTimeLabel);
            this.RotationGroupBox.Controls.Add(this.StartRotationLabel);
            this.RotationGroupBox.Controls.Add(this.PowerIncreaseRotationTextBox);
            this.RotationGroupBox.Controls.Add(this.RotationSenseModeLabel);
            this.RotationGroupBox.Controls.Add(this.PowerIncreaseRotationLabel);
            this.RotationGroupBox.Controls.Add(this.MinimumRotationRateLabel);
            this.RotationGroupBox.Controls.Add(this.RotationSensingCheckBox);
            this.RotationGroupBox.Location = new System.Drawing.Point(11, 381);
            this.RotationGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this.RotationGroupBox.Name = "RotationGroupBox";
            this.RotationGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this.RotationGroupBox.Size = new System.Drawing.Size(805, 144);
            this.RotationGroupBox.TabIndex = 7;
            this.RotationGroupBox.TabStop = false;
            this.RotationGroupBox.Text = "Rotation Sensing";
            // 
            // StopRotationTimeDateTime
            // 
            this.StopRotationTimeDateTime.CustomFormat = "HH:mm:ss";
            this.StopRotationTimeDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.StopRotationTimeDateTime.Location = new System.Drawing.Point(664, 15);
            this.StopRotationTimeDateTime.Name = "StopRotationTimeDateTime";
            this.StopRotationTimeDateTime.ShowUpDown = true;
            this.StopRotationTimeDateTime.Size = new System.Drawing.Size(132, 22);
            this.StopRotationTimeDateTime.TabIndex = 24;
            // 
            // StartRotationTimeDateTime
            // 
            this.StartRotationTimeDateTime.CustomFormat = "HH:mm:ss";
            this.StartRotationTimeDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.StartRotationTimeDateTime.Location = new System.Drawing.Point(356, 17);
            this.StartRotationTimeDateTime.Name = "StartRotationTimeDateTime";
            this.StartRotationTimeDateTime.ShowUpDown = true;
            this.StartRotationTimeDateTime.Size = new System.Drawing.Size(132, 22);
            this.StartRotationTimeDateTime.TabIndex = 23;
            // 
            // SurveyPacketInsertCountOffCheckBox
            // 
            this.SurveyPacketInsertCountOffCheckBox.AutoSize = true;
            this.SurveyPacketInsertCountOffCheckBox.Location = new System.Drawing.Point(387, 85);
            this.SurveyPacketInsertCountOffCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.SurveyPacketInsertCountOffCheckBox.Name = "SurveyPacketInsertCountOffCheckBox";
            this.SurveyPacketInsertCountOffCheckBox.Size = new System.Drawing.Size(43, 20);
            this.SurveyPacketInsertCountOffCheckBox.TabIndex = 12;
            this.SurveyPacketInsertCountOffCheckBox.Text = "Off";
            this.SurveyPacketInsertCountOffCheckBox.UseVisualStyleBackColor = true;
            this.SurveyPacketInsertCountOffCheckBox.CheckedChanged += new System.EventHandler(this.SurveyPacketInsertCountOffCheckBox_CheckedChanged);
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(20, 82);
            this.label55.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(213, 16);
            this.label55.TabIndex = 13;
            this.label55.Text = "Survey Packet Insert Count (1-255):";
            // 
            // RotationSenseModeComboBox
            // 
            this.RotationSenseModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RotationSenseModeComboBox.FormattingEnabled = true;
            this.RotationSenseModeComboBox.Items.AddRange(new object[] {
            "0 - Uplink and downlink permitted during rotation",
            "1 - No uplink during rotation",
            "2 - No uplink or downlink during rotation",
            "3 - If gamma, no downlink during rotation"});
            this.RotationSenseModeComboBox.Location = new System.Drawing.Point(162, 112);
            this.RotationSenseModeComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.RotationSenseModeComboBox.Name = "RotationSenseModeComboBox";
            this.RotationSenseModeComboBox.Size = new System.Drawing.Size(337, 24);
            this.RotationSenseModeComboBox.TabIndex = 12;
            this.RotationSenseModeComboBox.SelectedIndexChanged += new System.EventHandler(this.RotationSenseModeComboBox_SelectedIndexChanged);
            // 
            // SurveyPacketRepeatCountComboBox
            // 
            this.SurveyPacketRepeatCountComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SurveyPacketRepeatCountComboBox.FormattingEnabled = true;
            this.SurveyPacketRepeatCountComboBox.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.SurveyPacketRepeatCountComboBox.Location = new System.Drawing.Point(245, 47);
            this.SurveyPacketRepeatCountComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.SurveyPacketRepeatCountComboBox.Name = "SurveyPacketRepeatCountComboBox";
            this.SurveyPacketRepeatCountComboBox.Size = new System.Drawing.Size(132, 24);
            this.SurveyPacketRepeatCountComboBox.TabIndex = 6;
            // 
            // SurveyPacketRepeatCountLabel
            // 
            this.SurveyPacketRepeatCountLabel.AutoSize = true;
            this.SurveyPacketRepeatCountLabel.Location = new System.Drawing.Point(20, 50);
            this.SurveyPacketRepeatCountLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SurveyPacketRepeatCountLabel.Name = "SurveyPacketRepeatCountLabel";
            this.SurveyPacketRepeatCountLabel.Size = new System.Drawing.Size(212, 16);
            this.SurveyPacketRepeatCountLabel.TabIndex = 11;
            this.SurveyPacketRepeatCountLabel.Text = "Survey Packet Repeat Count (1-9):";
            // 
            // StopRotationTimeLabel
            // 
            this.StopRotationTimeLabel.AutoSize = true;
            this.StopRotationTimeLabel.Location = new System.Drawing.Point(497, 20);
            this.StopRotationTimeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.StopRotationTimeLabel.Name = "StopRotationTimeLabel";
            this.StopRotationTimeLabel.Size = new System.Drawing.Size(159, 16);
            this.StopRotationTimeLabel.TabIndex = 7;
            this.StopRotationTimeLabel.Text = "Stop Rotation (hh:mm:ss):";
            // 
            // StartRotationLabel
            // 
            this.StartRotationLabel.AutoSize = true;
            this.StartRotationLabel.Location = new System.Drawing.Point(191, 21);
            this.StartRotationLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.StartRotationLabel.Name = "StartRotationLabel";
            this.StartRotationLabel.Size = new System.Drawing.Size(158, 16);
            this.StartRotationLabel.TabIndex = 6;
            this.StartRotationLabel.Text = "Start Rotation (hh:mm:ss):";
            // 
            // RotationSenseModeLabel
            // 
            this.RotationSenseModeLabel.AutoSize = true;
            this.RotationSenseModeLabel.Location = new System.Drawing.Point(9, 116);
            this.RotationSenseModeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.RotationSenseModeLabel.Name = "RotationSenseModeLabel";
            this.RotationSenseModeLabel.Size = new System.Drawing.Size(141, 16);
            this.RotationSenseModeLabel.TabIndex = 4;
            this.RotationSenseModeLabel.Text = "Rotation Sense Mode:";
            // 
            // PowerIncreaseRotationLabel
            // 
            this.PowerIncreaseRotationLabel.AutoSize = true;
            this.PowerIncreaseRotationLabel.Location = new System.Drawing.Point(438, 50);
            this.PowerIncreaseRotationLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.PowerIncreaseRotationLabel.Name = "PowerIncreaseRotationLabel";
            this.PowerIncreaseRotationLabel.Size = new System.Drawing.Size(218, 16);
            this.PowerIncreaseRotationLabel.TabIndex = 3;
            this.PowerIncreaseRotationLabel.Text = "Power Increase When Rotating (%):";
            // 
            // MinimumRotationRateLabel
            // 
            this.MinimumRotationRateLabel.AutoSize = true;
            this.MinimumRotationRateLabel.Location = new System.Drawing.Point(475, 85);
            this.MinimumRotationRateLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.MinimumRotationRateLabel.Name = "MinimumRotationRateLabel";
            this.MinimumRotationRateLabel.Size = new System.Drawing.Size(181, 16);
            this.MinimumRotationRateLabel.TabIndex = 1;
            this.MinimumRotationRateLabel.Text = "Minimum Rotation Rate (RM):";
            // 
            // RotationSensingCheckBox
            // 
            this.RotationSensingCheckBox.AutoSize = true;
            this.RotationSensingCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.RotationSensingCheckBox.Location = new System.Drawing.Point(9, 21);
            this.RotationSensingCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.RotationSensingCheckBox.Name = "RotationSensingCheckBox";
            this.RotationSensingCheckBox.Size = new System.Drawing.Size(160, 20);
        }
    }
}
