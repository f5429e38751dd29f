/*
 * Moves short-hop settings between the form's controls and SHSettings, checks the tool settings on
 * the form before they are used, starts a log download to a text file, and edits custom packet
 * layouts. SHSyncInternalDataStructure works in two directions: with true it copies the controls
 * into SHSettings, clamping or defaulting a few values; with false it rebuilds the tab pages for
 * the current short-hop mode and writes SHSettings back into the controls. ValidateFormData checks
 * each field against a range, colors the offending label or text box, gathers one hint per tab
 * into a single message and returns false if any check failed. After every change, each packet
 * editing handler replaces the selected entry of myPacketDefinitions.Packets with a new array
 * copied from CustomPacketListBox, so the stored layout always matches the list box.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.IO;

using System.Security.Cryptography;

namespace MelriTec
{
	public partial class DipoleForm : Form
	{
		/// <summary>
		/// With updateInternal true, values flow from the controls into SHSettings. With false,
		/// they flow from SHSettings into the controls, after the tab pages and field visibility
		/// have been set for Mode.
		/// </summary>
		private void SHSyncInternalDataStructure(bool updateInternal)
		{
			// Both directions enable the save menu item, the save button and the overlay writer,
			// so saving becomes available once any sync has run.
			saveConfigToolStripMenuItem1.Enabled = true;
			SaveDipoleConfigButton.Enabled = true;
			writeOnlyOverlaysToolStripMenuItem.Enabled = true;
			if(updateInternal)
			{
				SHSettings.Version = SHVersionTextBox.Text;
				SHSettings.SerialNumber = SHSerialNumberTextBox.Text;
				SHSettings.Date = SHDatePicker.Text;
				SHSettings.Time = SHTimePicker.Text;
				SHSettings.BatteryInUse = SHBatteryInUseComboBox.Text;
				SHSettings.Battery1Volts = SHBattery1VoltsTextBox.Text;
				SHSettings.Battery2Volts = SHBattery2VoltsTextBox.Text;
				SHSettings.BatteryThreshold = SHBatteryThresholdTextBox.Text;
				SHSettings.LogDelay = SHLogDelayTextBox.Text;
				// Keeps the log delay within 1 to 600. "750" becomes "600" and "0" becomes "1".
				// Text that Convert.ToInt32 cannot parse, such as "abc" or "12.5", throws and
				// falls back to "600".
				try
				{
					if (Convert.ToInt32(SHSettings.LogDelay) > 600)
						SHSettings.LogDelay = "600";
					else if (Convert.ToInt32(SHSettings.LogDelay) < 1)
						SHSettings.LogDelay = "1";
				}
				catch
				{
					SHSettings.LogDelay = "600";
				}

				SHSettings.LogRecordSize = SHSizeLogRecordTextBox.Text;
				SHSettings.TotalMemory = SHTotalMemoryTextBox.Text;
				SHSettings.LogRecordsUsed = SHLogRecordsUsedTextBox.Text;
				SHSettings.LogRecordsUnused = SHLogRecordsUnusedTextBox.Text;
				SHSettings.LogRecordsTotal = SHLogRecordsTotalTextBox.Text;
				SHSettings.PauseTime = SHPauseTimePicker.Text;
				SHSettings.RemaniningTime = SHPauseRemainingTextBox.Text;
				SHSettings.Pressure1 = SHPressure1TextBox.Text;
				SHSettings.Pressure2 = SHPressure2TextBox.Text;
				SHSettings.Pressure1Offset = SHP1OffsetTextBox.Text;
				SHSettings.Pressure2Offset = SHP2OffsetTextBox.Text;
				SHSettings.Pressure1Scale = SHP1ScalingTextBox.Text;
				SHSettings.Pressure2Scale = SHP2ScalingTextBox.Text;
				SHSettings.RotationThreshold = SHRotationThresholdTextBox.Text;
				SHSettings.GammScalingFactor = SHGammaScalingTextBox.Text;
				SHSettings.NetBaudRate = SHNetBaudComboBox.Text;
				SHSettings.Head = SHHeadingDataComboBox.SelectedIndex;
				// Only the first character of each combo box's text is stored. Empty text makes
				// Substring throw, and the catch then sets both values, so a failure on the
				// sequence box also resets an already read baud letter to "A".
				try
				{
					SHSettings.ShortHopBaud = SHFreqBaudComboBox.Text.Substring(0, 1);
					SHSettings.Sequence = SHTransmitSeqComboBox.Text.Substring(0, 1);
					

				}

				catch
				{
					SHSettings.ShortHopBaud = "A";
					SHSettings.Sequence = "1";
				}
				// The Timers tab's pickers are read from Value: their Text stays empty until the tab has been shown.
				SHSettings.QuietTime = SHQuietTimePicker.Value.ToString("HH:mm:ss");
				SHSettings.TerminalTime = SHTerminalTimePicker.Text;
				SHSettings.StartupDelayTime = SHStartupTimePicker.Value.ToString("HH:mm:ss");
				// The startup delay counts as off only when the picker reads exactly "00:00:00";
				// any other time leaves it on.
				SHSettings.StartupDelayOff = (SHSettings.StartupDelayTime == "00:00:00");
			}
			else
			{
				saveConfigToolStripMenuItem1.Enabled = true;
				SaveDipoleConfigButton.Enabled = true;
				writeOnlyOverlaysToolStripMenuItem.Enabled = true;
				// Under Mono a focused field on a removed page hands the focus to this TabControl while its
				// selected page is gone; it takes the focus before the pages are cleared.
				tabControl1.Focus();

				// Standard short hop gets the config, timers and terminal pages. The
				// frequency/baud, transmit sequence and terminal time controls are shown, and the
				// gamma, heading, serial number and pause time controls are hidden. After Clear,
				// the terminal page is added again as the last page.
				if (Mode == ComMode.ShortHopStandard)
				{
					tabControl1.TabPages.Clear();
					tabControl1.TabPages.Add(tabShortHopConfig);
					tabControl1.TabPages.Add(tabShortHopTimers);
					if (!tabControl1.TabPages.Contains(tabTerminal))
						tabControl1.TabPages.Add(tabTerminal);
					SHFrequencyBaudLabel.Visible = true;
					SHFreqBaudComboBox.Visible = true;
					SHTransmitSequenceLabel.Visible = true;
					SHTransmitSeqComboBox.Visible = true;
					SHTerminalTimePicker.Visible = true;
					SHGammaScalingLabel.Visible = false;
					SHGammaScalingTextBox.Visible = false;
					SHHeadingDataComboBox.Visible = false;
					SHHeadingDataLabel.Visible = false;
					SHSerialNumberTextBox.Visible = false;
					SHSerialNumberLabel.Visible = false;
					SHPauseTimePicker.Visible = false;
				}
				else if (Mode == ComMode.ShortHop485)
				{
					// RS-485 short hop gets only the config and terminal pages, with the
					// visibility of the same controls reversed. If Mode is neither short-hop mode,
					// the pages and visibility are left as they were.
					tabControl1.TabPages.Clear();
					tabControl1.TabPages.Add(tabShortHopConfig);
					if (!tabControl1.TabPages.Contains(tabTerminal))
						tabControl1.TabPages.Add(tabTerminal);
					SHFrequencyBaudLabel.Visible = false;
					SHFreqBaudComboBox.Visible = false;
					SHTransmitSequenceLabel.Visible = false;
					SHTransmitSeqComboBox.Visible = false;
					SHTerminalTimePicker.Visible = false;
					SHGammaScalingLabel.Visible = true;
					SHGammaScalingTextBox.Visible = true;
					SHHeadingDataComboBox.Visible = true;
					SHHeadingDataLabel.Visible = true;
					SHSerialNumberTextBox.Visible = true;
					SHSerialNumberLabel.Visible = true;
					SHPauseTimePicker.Visible = true;
				}
				SHVersionTextBox.Text = SHSettings.Version;
				SHSerialNumberTextBox.Text = SHSettings.SerialNumber;
				// The date and time pickers are written only when the stored date has at least 8
				// characters. An empty or shorter date leaves both pickers showing their current
				// values.
				if (SHSettings.Date.Length >= 8)
				{
					SHDatePicker.Text = SHSettings.Date;
					SHTimePicker.Text = SHSettings.Time;
				}
				SHLogDelayTextBox.Text = SHSettings.LogDelay;
				SHSizeLogRecordTextBox.Text = SHSettings.LogRecordSize;
				SHTotalMemoryTextBox.Text = SHSettings.TotalMemory;
				SHLogRecordsUsedTextBox.Text = SHSettings.LogRecordsUsed;
				SHLogRecordsUnusedTextBox.Text = SHSettings.LogRecordsUnused;
				SHLogRecordsTotalTextBox.Text = SHSettings.LogRecordsTotal;
				SHBatteryInUseComboBox.Text = SHSettings.BatteryInUse;
				SHBattery1VoltsTextBox.Text = SHSettings.Battery1Volts;
				SHBattery2VoltsTextBox.Text = SHSettings.Battery2Volts;
				SHBatteryThresholdTextBox.Text = SHSettings.BatteryThreshold;
				SHPauseTimePicker.Text = SHSettings.PauseTime;
				SHPauseRemainingTextBox.Text = SHSettings.RemaniningTime;
				SHPressure1TextBox.Text = SHSettings.Pressure1;
				SHPressure2TextBox.Text = SHSettings.Pressure2;
				SHP1OffsetTextBox.Text = SHSettings.Pressure1Offset;
				SHP2OffsetTextBox.Text = SHSettings.Pressure2Offset;
				SHP1ScalingTextBox.Text = SHSettings.Pressure1Scale;
				SHP2ScalingTextBox.Text = SHSettings.Pressure2Scale;
				SHRotationThresholdTextBox.Text = SHSettings.RotationThreshold;
				SHGammaScalingTextBox.Text = SHSettings.GammScalingFactor;
				SHNetBaudComboBox.Text = SHSettings.NetBaudRate;
				SHHeadingDataComboBox.SelectedIndex = SHSettings.Head;
				// The stored baud letter becomes a list index by subtracting 65, the character
				// code of 'A': "A" selects index 0 and "C" selects index 2. An empty ShortHopBaud
				// makes the indexer throw, and nothing here catches that.
				char val = SHSettings.ShortHopBaud[0];
				int freq = Convert.ToInt32(val) - 65;
				SHFreqBaudComboBox.SelectedIndex = freq;
				SHQuietTimePicker.Text = SHSettings.QuietTime;
				// The stored sequence text is used directly as the index, so "1" selects the
				// second item of the list.
				SHTransmitSeqComboBox.SelectedIndex = Convert.ToInt32(SHSettings.Sequence);
				SHTerminalTimePicker.Text = SHSettings.TerminalTime;
				SHStartupTimePicker.Text = SHSettings.StartupDelayTime;
				SHStartupDelayOffCheckBox.Checked = SHSettings.StartupDelayOff;
			}
		}

		/// <summary>
		/// Runs only when no command is in progress. After the user picks a file, it marks a
		/// command as running, shows progress, takes the terminal page away and stops WaitTimer,
		/// then hands the work to the LSFileDownloader background worker. The dialog is kept in the
		/// LSFileDialog field rather than in a local variable.
		/// </summary>
		private void saveLSLogToFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!CommandBeingSent)
			{ // Don't disturb anything by browsing around.

				LSFileDialog = new SaveFileDialog();
				LSFileDialog.Filter = "txt files (*.txt)|*.txt|Text File (*.txt)|*.txt";
				// FilterIndex is one-based, so 2 selects the second entry, "Text File (*.txt)".
				// Both entries match the same *.txt pattern.
				LSFileDialog.FilterIndex = 2;
				LSFileDialog.RestoreDirectory = true;
				LSFileDialog.AddExtension = true;

				if (LSFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// Set before the worker starts, so another click on this item while the
					// download runs fails the check at the top and does nothing.
					CommandBeingSent = true;
					StatusLabel1.Text = "Collecting logs to .txt file.  Please wait.";
					ProgressBar1.Visible = true;
					// If the terminal page is showing, the selection first moves to a page that
					// stays: the short-hop config page in short-hop modes, otherwise the Basic
					// page. Only then is the terminal page removed.
					if (tabControl1.SelectedTab == tabTerminal)
					{
						if (Mode == ComMode.ShortHopStandard || Mode == ComMode.ShortHop485)
							tabControl1.SelectedTab = tabShortHopConfig;
						else
							tabControl1.SelectedTab = tabBasic;
					}
					tabControl1.TabPages.Remove(tabTerminal);
					WaitTimer.Enabled = false;
					LSFileDownloader.RunWorkerAsync(null);
				}
			}
		}

		/// <summary>
		/// Runs every check even after one fails, so all bad fields are highlighted in a single
		/// pass. A passing check resets its highlight to Color.Empty. Returns true only if no check
		/// set invalidData. It also sets the motor mode for pulser modes and may ask the user a
		/// Yes/No question about the transmit timeout.
		/// </summary>
		private bool ValidateFormData()
		{
			bool invalidData = false;
			// Each tab hint is appended only if its tab word is not already in the message. Two
			// failures on the Basic tab therefore give one "Check the Basic Tab." and keep only
			// the detail text of the first failure.
			string ErrorMessage = "Please fix the highlighted fields.";
			int tempInt1;
			double tempDouble1, tempDouble2;

			if (Mode == ComMode.Pulser || Mode == ComMode.RotaryPulser)
			{
				// In both pulser modes the motor mode is forced to index 1 before any field is
				// checked.
				motorModeComboBox.SelectedIndex = 1;

				//LogDelayNotPulsingDateTime
				try
				{
					// TimeOfDay.ToString() gives text such as "00:01:30". TimeToCount turns that
					// into a count, which must lie from 0 to 180. A count outside that range, or
					// an exception, marks the label red.
					tempDouble1 = TimeToCount(LogDelayNotPulsingDateTime.Value.TimeOfDay.ToString());
					if (tempDouble1 >= 0 && tempDouble1 <= 180)
					{
						LogDelayNotPulsingLabel.ForeColor = Color.Empty;
					}
					else
					{
						LogDelayNotPulsingLabel.ForeColor = Color.Red;
						invalidData = true;
						if (!ErrorMessage.Contains("Basic"))
							ErrorMessage += " Check the Basic Tab.";
					}
				}
				catch (Exception ex)
				{
					Logger.Log.Error(ex);
					LogDelayNotPulsingLabel.ForeColor = Color.Red;
					invalidData = true;
					if (!ErrorMessage.Contains("Basic"))
						ErrorMessage += " Check the Basic Tab.";
				}
			}

			if (Mode == ComMode.Dipole)
			{
				// Rig Type
				try
				{
					// SelectedIndex is -1 when nothing is chosen, so an empty selection fails, as
					// does any index above 16.
					tempDouble1 = RigCodeComboBox.SelectedIndex;
					if (tempDouble1 >= 0 && tempDouble1 <= 16)
					{
						RigCodeLabel.ForeColor = Color.Empty;
					}
					else
					{
						RigCodeLabel.ForeColor = Color.Red;
						invalidData = true;
						if (!ErrorMessage.Contains("Basic"))
							ErrorMessage += " Check the Basic Tab. (Rig Code)";
					}
				}
				catch (Exception ex)
				{
					Logger.Log.Error(ex);
					StartupDelayLabel.ForeColor = Color.Red;
					invalidData = true;
					if (!ErrorMessage.Contains("Basic"))
						ErrorMessage += " Check the Basic Tab. (Rig Code)";
				}
				//STD and HI Power
				try
				{
					tempDouble1 = Convert.ToDouble(StandardPowerTextBox.Text);
					tempDouble2 = Convert.ToDouble(HighPowerTextBox.Text);
					// Standard power must be from 1 to 40 and no greater than high power. For
					// example, 10 and 20 pass; 25 and 20 take the second branch; 0 and 20 or 45
					// and 50 take the third. High power is checked only through this comparison.
					if (tempDouble1 <= tempDouble2 && tempDouble1 >= 1 && tempDouble1 <= 40)
					{
						StandardPowerSettingLabel.ForeColor = Color.Empty;
						HighPowerSettingLabel.ForeColor = Color.Empty;
					}
					else if (tempDouble1 > tempDouble2)
					{
						StandardPowerSettingLabel.ForeColor = Color.Red;
						HighPowerSettingLabel.ForeColor = Color.Red;
						invalidData = true;
						if (!ErrorMessage.Contains("Basic"))
							ErrorMessage += " Check the Basic Tab. (Standard Power cannot be greater than High Power)";
					}
					else
					{
						StandardPowerSettingLabel.ForeColor = Color.Red;
						HighPowerSettingLabel.ForeColor = Color.Red;
						invalidData = true;
						if (!ErrorMessage.Contains("Basic"))
							ErrorMessage += " Check the Basic Tab. (Standard Power must be between 1 and 40)";
					}
				}
				catch (Exception ex)
				{
					Logger.Log.Error(ex);
					StandardPowerSettingLabel.ForeColor = Color.Red;
					HighPowerSettingLabel.ForeColor = Color.Red;
					invalidData = true;
					if (!ErrorMessage.Contains("Basic"))
						ErrorMessage += " Check the Basic Tab. (Power Settings)";
				}

				//HighPowerDelayDateTime
				try
				{
					// The high power delay must give a count from 0 to 180.
					tempDouble1 = TimeToCount(HighPowerDelayDateTime.Value.TimeOfDay.ToString());
					if (tempDouble1 >= 0 && tempDouble1 <= 180)
					{
						HighPowerDelayLabel.ForeColor = Color.Empty;
					}
					else
					{
						HighPowerDelayLabel.ForeColor = Color.Red;
						invalidData = true;
						if (!ErrorMessage.Contains("Basic"))
							ErrorMessage += " Check the Basic Tab.";
					}
				}
				catch (Exception ex)
				{
					Logger.Log.Error(ex);
					HighPowerDelayLabel.ForeColor = Color.Red;
					invalidData = true;
					if (!ErrorMessage.Contains("Basic"))
						ErrorMessage += " Check the Basic Tab.";
				}

				//PowerIncreaseRotationTextBox
				try
				{
					// Rotation for the power increase must be from 0 to 150. Out-of-range or
					// unparsable text turns the box light pink rather than coloring a label.
					tempDouble1 = Convert.ToDouble(PowerIncreaseRotationTextBox.Text);
					if (tempDouble1 >= 0 && tempDouble1 <= 150)
					{
						PowerIncreaseRotationTextBox.BackColor = Color.Empty;
					}
					else
					{
						PowerIncreaseRotationTextBox.BackColor = Color.LightPink;
						invalidData = true;
						if (!ErrorMessage.Contains("Basic"))
							ErrorMessage += " Check the Basic Tab.";
					}
				}
				catch (Exception ex)
				{
					Logger.Log.Error(ex);
					PowerIncreaseRotationTextBox.BackColor = Color.LightPink;
					invalidData = true;
					if (!ErrorMessage.Contains("Basic"))
						ErrorMessage += " Check the Basic Tab.";
				}

				//StartupDelayDateTime
				try
				{
					// The startup delay allows counts up to 10000, much more than the 180 limit of
					// the other time pickers.
					tempDouble1 = TimeToCount(StartupDelayDateTime.Value.TimeOfDay.ToString());
					if (tempDouble1 >= 0 && tempDouble1 <= 10000)
					{
						StartupDelayLabel.ForeColor = Color.Empty;
					}
					else
					{
						StartupDelayLabel.ForeColor = Color.Red;
						invalidData = true;
						if (!ErrorMessage.Contains("Basic"))
							ErrorMessage += " Check the Basic Tab.";
					}
				}
				catch (Exception ex)
				{
					Logger.Log.Error(ex);
					StartupDelayLabel.ForeColor = Color.Red;
					invalidData = true;
					if (!ErrorMessage.Contains("Basic"))
						ErrorMessage += " Check the Basic Tab.";
				}
			}

			//LogDelayDateTime
			try
			{
				// From here on the checks apply in every mode, not only Dipole.
				tempDouble1 = TimeToCount(LogDelayDateTime.Value.TimeOfDay.ToString());
				if (tempDouble1 >= 0 && tempDouble1 <= 180)
				{
					LogDelayLabel.ForeColor = Color.Empty;
				}
				else
				{
					LogDelayLabel.ForeColor = Color.Red;
					invalidData = true;
					if (!ErrorMessage.Contains("Basic"))
						ErrorMessage += " Check the Basic Tab.";
				}
			}
			catch (Exception ex)
			{
				Logger.Log.Error(ex);
				LogDelayLabel.ForeColor = Color.Red;
				invalidData = true;
				if (!ErrorMessage.Contains("Basic"))
					ErrorMessage += " Check the Basic Tab.";
			}

			//StartRotationTimeDateTime
			try
			{
				tempDouble1 = TimeToCount(StartRotationTimeDateTime.Value.TimeOfDay.ToString());
				if (tempDouble1 >= 0 && tempDouble1 <= 180)
				{
					StartRotationLabel.ForeColor = Color.Empty;
				}
				else
				{
					StartRotationLabel.ForeColor = Color.Red;
					invalidData = true;
					if (!ErrorMessage.Contains("Basic"))
						ErrorMessage += " Check the Basic Tab.";
				}
			}
			catch (Exception ex)
			{
				Logger.Log.Error(ex);
				StartRotationLabel.ForeColor = Color.Red;
				invalidData = true;
				if (!ErrorMessage.Contains("Basic"))
					ErrorMessage += " Check the Basic Tab.";
			}

			//StopRotationTimeDateTime
			try
			{
				tempDouble1 = TimeToCount(StopRotationTimeDateTime.Value.TimeOfDay.ToString());
				if (tempDouble1 >= 0 && tempDouble1 <= 180)
				{
					StopRotationTimeLabel.ForeColor = Color.Empty;
				}
				else
				{
					StopRotationTimeLabel.ForeColor = Color.Red;
					invalidData = true;
					if (!ErrorMessage.Contains("Basic"))
						ErrorMessage += " Check the Basic Tab.";
				}
			}
			catch (Exception ex)
			{
				Logger.Log.Error(ex);
				StopRotationTimeLabel.ForeColor = Color.Red;
				invalidData = true;
				if (!ErrorMessage.Contains("Basic"))
					ErrorMessage += " Check the Basic Tab.";
			}

			//MinimumRotationRateTextBox
			try
			{
				// The minimum rotation rate must be from 0 to 600.
				tempDouble1 = Convert.ToDouble(MinimumRotationRateTextBox.Text);
				if (tempDouble1 >= 0 && tempDouble1 <= 600)
				{
					MinimumRotationRateTextBox.BackColor = Color.Empty;
				}
				else
				{
					MinimumRotationRateTextBox.BackColor = Color.LightPink;
					invalidData = true;
					if (!ErrorMessage.Contains("Basic"))
						ErrorMessage += " Check the Basic Tab.";
				}
			}
			catch (Exception ex)
			{
				Logger.Log.Error(ex);
				MinimumRotationRateTextBox.BackColor = Color.LightPink;
				invalidData = true;
				if (!ErrorMessage.Contains("Basic"))
					ErrorMessage += " Check the Basic Tab.";
			}

			//SurveyPacketInsertCountTextBox
			try
			{
				// Parsed as an integer, so "12.5" throws and is flagged. The allowed range is 0 to
				// 255.
				tempInt1 = Convert.ToInt32(SurveyPacketInsertCountTextBox.Text);
				if (tempInt1 >= 0 && tempInt1 <= 255)
				{
					SurveyPacketInsertCountTextBox.BackColor = Color.Empty;
				}
				else
				{
					SurveyPacketInsertCountTextBox.BackColor = Color.LightPink;
					invalidData = true;
					if (!ErrorMessage.Contains("Basic"))
						ErrorMessage += " Check the Basic Tab.";
				}
			}
			catch (Exception ex)
			{
				Logger.Log.Error(ex);
				SurveyPacketInsertCountTextBox.BackColor = Color.LightPink;
				invalidData = true;
				if (!ErrorMessage.Contains("Basic"))
					ErrorMessage += " Check the Basic Tab.";
			}

			//GammaAveragingTimeTextBox
			try
			{
				// Gamma averaging time accepts a decimal value from 0 to 255. A failure adds the
				// Sensor tab hint instead of the Basic one.
				tempDouble1 = Convert.ToDouble(GammaAveragingTimeTextBox.Text);
				if (tempDouble1 >= 0 && tempDouble1 <= 255)
				{
					GammaAveragingTimeTextBox.BackColor = Color.Empty;
				}
				else
				{
					GammaAveragingTimeTextBox.BackColor = Color.LightPink;
					invalidData = true;
					if (!ErrorMessage.Contains("Sensor"))
						ErrorMessage += " Check the Sensor Tab.";
				}
			}
			catch (Exception ex)
			{
				Logger.Log.Error(ex);
				GammaAveragingTimeTextBox.BackColor = Color.LightPink;
				invalidData = true;
				if (!ErrorMessage.Contains("Sensor"))
					ErrorMessage += " Check the Sensor Tab.";
			}

			//NBGammaScalingTextBox
			if (Version.Contains("Main-E"))
			{
				// Checked only when Version contains "Main-E". Only text that fails to parse is
				// flagged. The reciprocal is not range-checked, and double division by zero gives
				// infinity rather than throwing.
				try
				{
					tempDouble1 = 1.0 / Convert.ToDouble(NBGammaScalingTextBox.Text);
				}
				catch (Exception ex)
				{
					Logger.Log.Error(ex);
					NBSLabel.ForeColor = Color.Red;
					invalidData = true;
					if (!ErrorMessage.Contains("Sensor"))
						ErrorMessage += " Check the Sensor Tab.  Near Bit Gamma Scaling out of range.";
				}
			}

			//GammaErrorCountTextBox
			try
			{
				// The picker's time is turned into seconds, which must be from 60 to 1800 (1 to 30
				// minutes). For example, 00:05:00 gives 300 and passes, while 00:00:30 gives 30
				// and fails. A checked IgnoreGammaErrorsCheckBox accepts any value.
				tempInt1 = GammaErrorCountTextBox.Value.Hour * 3600 + GammaErrorCountTextBox.Value.Minute * 60 + GammaErrorCountTextBox.Value.Second;
				if ((tempInt1 >= 60 && tempInt1 <= 1800) || IgnoreGammaErrorsCheckBox.Checked)
				{
					GammaErrorCountLabel.ForeColor = Color.Empty;
				}
				else
				{
					GammaErrorCountLabel.ForeColor = Color.Red;
					invalidData = true;
					if (!ErrorMessage.Contains("Sensor"))
						ErrorMessage += " Check the Sensor Tab. (Gamma Reset Delay) must be between 1 and 30 minutes";
				}
			}
			catch (Exception ex)
			{
				Logger.Log.Error(ex);
				GammaErrorCountLabel.ForeColor = Color.Red;
				invalidData = true;
				if (!ErrorMessage.Contains("Sensor"))
					ErrorMessage += " Check the Sensor Tab.";
			}

			//DIErrorCountTextBox
			try
			{
				// Same 60 to 1800 second rule as the gamma reset delay. Here
				// IgnoreDIErrorsCheckBox is the bypass.
				tempInt1 = DIErrorCountTextBox.Value.Hour * 3600 + DIErrorCountTextBox.Value.Minute * 60 + DIErrorCountTextBox.Value.Second;
				if ((tempInt1 >= 60 && tempInt1 <= 1800) || IgnoreDIErrorsCheckBox.Checked)
				{
					DIErrorCountLabel.ForeColor = Color.Empty;
				}
				else
				{
					DIErrorCountLabel.ForeColor = Color.Red;
					invalidData = true;
					if (!ErrorMessage.Contains("Sensor"))
						ErrorMessage += " Check the Sensor Tab. (DI Reset Delay) must be between 1 and 30 minutes";
				}
			}
			catch (Exception ex)
			{
				Logger.Log.Error(ex);
				DIErrorCountLabel.ForeColor = Color.Red;
				invalidData = true;
				if (!ErrorMessage.Contains("Sensor"))
					ErrorMessage += " Check the Sensor Tab.";
			}

			//BatteryShutdownTextBox
			try
			{
				// The battery shutdown value must be from 13 to 23.
				tempDouble1 = Convert.ToDouble(BatteryShutdownTextBox.Text);
				if (tempDouble1 >= 13 && tempDouble1 <= 23)
				{
					BatteryShutdownTextBox.BackColor = Color.Empty;
				}
				else
				{
					BatteryShutdownTextBox.BackColor = Color.LightPink;
					invalidData = true;
					if (!ErrorMessage.Contains("Advanced"))
						ErrorMessage += " Check the Battery Tab.";
				}
			}
			catch (Exception ex)
			{
				Logger.Log.Error(ex);
				BatteryShutdownTextBox.BackColor = Color.LightPink;
				invalidData = true;
				if (!ErrorMessage.Contains("Advanced"))
					ErrorMessage += " Check the Battery Tab.";
			}
			if (Mode == ComMode.Dipole)
			{
				//TransmitTimeoutPicker
				try
				{

					// The transmit timeout in seconds must be from 120 to 7200. Outside that range
					// it is accepted only when the off checkbox is checked and the user answers
					// Yes. For example, 00:00:00 with the box checked prompts the user, and No
					// flags the field.
					tempDouble1 = TransmitTimeoutPicker.Value.Hour * 3600 + TransmitTimeoutPicker.Value.Minute * 60 + TransmitTimeoutPicker.Value.Second;
					if (tempDouble1 >= 120 && tempDouble1 <= 7200)
					{
						TransmitTimeoutLabel.ForeColor = Color.Empty;
					}
					else if (TransmitTimeoutOffCheckBox.Checked)
					{
						if (MessageBox.Show("Are you sure you want to disable Transmit Timeout?  This may cause the device to become unresponsive during drilling.", "Warning!", MessageBoxButtons.YesNo) == DialogResult.No)
						{
							TransmitTimeoutLabel.ForeColor = Color.Red;
							invalidData = true;
							if (!ErrorMessage.Contains("Dipole Control"))
								ErrorMessage += " Check the Dipole Control Tab. (Transmit Timeout)";
						}
					}
					else
					{
						TransmitTimeoutLabel.ForeColor = Color.Red;
						invalidData = true;
						if (!ErrorMessage.Contains("Dipole Control"))
							ErrorMessage += " Check the Dipole Control Tab. (Transmit Timeout)";
					}
				}
				catch (Exception ex)
				{
					Logger.Log.Error(ex);
					TransmitTimeoutLabel.ForeColor = Color.Red;
					invalidData = true;
					if (!ErrorMessage.Contains("Dipole Control"))
						ErrorMessage += " Check the Dipole Control Tab. (Transmit Timeout)";
				}
			}

			if (Mode == ComMode.Pulser)
			{
				//LogDelayNotPulsingDateTime
				try
				{
					tempDouble1 = TimeToCount(LogDelayNotPulsingDateTime.Value.TimeOfDay.ToString());
					if (tempDouble1 >= 0 && tempDouble1 <= 180)
					{
						LogDelayNotPulsingLabel.ForeColor = Color.Empty;
					}
					else
					{
						LogDelayNotPulsingLabel.ForeColor = Color.Red;
						invalidData = true;
						if (!ErrorMessage.Contains("Basic"))
							ErrorMessage += " Check the Basic Tab.";
					}
				}
				catch (Exception ex)
				{
					Logger.Log.Error(ex);
					LogDelayNotPulsingLabel.ForeColor = Color.Red;
					invalidData = true;
					if (!ErrorMessage.Contains("Basic"))
						ErrorMessage += " Check the Basic Tab.";
				}
			}
			// Every failure is reported in one message box, and the caller gets false.
			if (invalidData)
			{
				MessageBox.Show(ErrorMessage, "Invalid settings detected");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Refuses to add when one more field would exceed PacketSizeLimit. Otherwise it inserts
		/// the selected available field at Count - 2, so the last two entries stay at the end. The
		/// byte count is refreshed even when nothing was selected.
		/// </summary>
		private void AddToCustomPacketButton_Click(object sender, EventArgs e)
		{
			if (this.CurrentFieldCount + 1 > DipolePacketDefinitions.PacketSizeLimit)
			{
				string s = String.Format("Cannot add this field. Packet size limit is {0:d} fields. Current packet size is {1:d}", DipolePacketDefinitions.PacketSizeLimit, this.CurrentFieldCount);
				MessageBox.Show(s, "Packet Over Limit");
				return;
			}

			if (AvailablePacketFieldsListBox.SelectedIndex >= 0)
			{
				// A Toolface field without "Aux" in its name brings an extra entry: item 78 of the
				// available list is inserted first, and the selected field then goes right after
				// it.
				if (AvailablePacketFieldsListBox.SelectedItem.ToString().Contains("Toolface") && !AvailablePacketFieldsListBox.SelectedItem.ToString().Contains("Aux"))
				{
					this.CustomPacketListBox.Items.Insert(this.CustomPacketListBox.Items.Count - 2, this.AvailablePacketFieldsListBox.Items[78]);
					// A new array sized to the list box is stored and then filled by CopyTo, so
					// the stored packet never keeps old or extra slots.
					this.myPacketDefinitions.Packets[this.CustomPacketSelectorComboBox.SelectedIndex] = new object[this.CustomPacketListBox.Items.Count];
					this.CustomPacketListBox.Items.CopyTo(this.myPacketDefinitions.Packets[this.CustomPacketSelectorComboBox.SelectedIndex], 0);
				}
				this.CustomPacketListBox.Items.Insert(this.CustomPacketListBox.Items.Count - 2, this.AvailablePacketFieldsListBox.SelectedItem);
				this.myPacketDefinitions.Packets[this.CustomPacketSelectorComboBox.SelectedIndex] = new object[this.CustomPacketListBox.Items.Count];
				this.CustomPacketListBox.Items.CopyTo(this.myPacketDefinitions.Packets[this.CustomPacketSelectorComboBox.SelectedIndex], 0);
			}
			UpdateByteCount();
		}

		private void RemoveFieldFromPacketButton_Click(object sender, EventArgs e)
		{
			if (this.CustomPacketListBox.SelectedIndex >= 0)
			{
				// Fields reported as fixed by FieldCannotBeMoved cannot be removed. Any other
				// selected field is removed, and the stored packet is rebuilt from the list box.
				if (DipolePacketDefinitions.FieldCannotBeMoved(this.CustomPacketListBox.SelectedItem.ToString()))
				{
					MessageBox.Show("Cannot remove this field.", "Error");
					return;
				}
				this.CustomPacketListBox.Items.RemoveAt(this.CustomPacketListBox.SelectedIndex);
				this.myPacketDefinitions.Packets[this.CustomPacketSelectorComboBox.SelectedIndex] = new object[this.CustomPacketListBox.Items.Count];
				this.CustomPacketListBox.Items.CopyTo(this.myPacketDefinitions.Packets[this.CustomPacketSelectorComboBox.SelectedIndex], 0);
			}
			UpdateByteCount();
		}

		/// <summary>
		/// Moves the selected field one place earlier, and the selection follows it. Index 0 is
		/// ignored, fixed fields are refused, and index 1 is refused so the first two entries keep
		/// their place. For example, a field at index 3 is removed and reinserted at 2.
		/// </summary>
		private void ShiftUpButton_Click(object sender, EventArgs e)
		{
			if (this.CustomPacketListBox.SelectedIndex > 0)
			{
				if (DipolePacketDefinitions.FieldCannotBeMoved(this.CustomPacketListBox.SelectedItem.ToString()))
				{
					MessageBox.Show("Cannot move this field.", "Error");
					return;
				}
				if (this.CustomPacketListBox.SelectedIndex < 2)		// can't shift it up beyond type and frame number
				{
					MessageBox.Show("Cannot move this field further ahead in packet.", "Error");
					return;
				}
				object savedItem = this.CustomPacketListBox.SelectedItem;
				int i = this.CustomPacketListBox.SelectedIndex;
				this.CustomPacketListBox.Items.RemoveAt(i);
				this.CustomPacketListBox.Items.Insert(i - 1, savedItem);
				this.CustomPacketListBox.SelectedIndex = i - 1;
				this.myPacketDefinitions.Packets[this.CustomPacketSelectorComboBox.SelectedIndex] = new object[this.CustomPacketListBox.Items.Count];
				this.CustomPacketListBox.Items.CopyTo(this.myPacketDefinitions.Packets[this.CustomPacketSelectorComboBox.SelectedIndex], 0);
			}
		}

		private void ShiftDownButton_Click(object sender, EventArgs e)
		{
			// An upper bound of Count always holds for a valid selection, so only the refusal
			// checks below limit which fields move.
			if (this.CustomPacketListBox.SelectedIndex >= 0 && this.CustomPacketListBox.SelectedIndex < this.CustomPacketListBox.Items.Count)
			{
				if (DipolePacketDefinitions.FieldCannotBeMoved(this.CustomPacketListBox.SelectedItem.ToString()))
				{
					MessageBox.Show("Cannot move this field.", "Error");
					return;
				}
				// A field in the last two positions cannot move down, nor can one whose next entry
				// is "CRC (8-bit)". With 10 items, indexes 8 and 9 are refused, and index 7 moves
				// to 8 unless item 8 is the CRC.
				if (this.CustomPacketListBox.SelectedIndex > (this.CustomPacketListBox.Items.Count - 3) || this.CustomPacketListBox.Items[this.CustomPacketListBox.SelectedIndex + 1].Equals("CRC (8-bit)"))		// can't shift it down beneath the CRC
				{
					MessageBox.Show("Cannot move this field further forward in packet.", "Error");
					return;
				}
				object savedItem = this.CustomPacketListBox.SelectedItem;
				int i = this.CustomPacketListBox.SelectedIndex;
				this.CustomPacketListBox.Items.RemoveAt(i);
				// After RemoveAt the list is one shorter, so inserting at i + 1 places the field
				// just after the entry that followed it. The selection moves with it.
				if (i + 1 <= this.CustomPacketListBox.Items.Count)
				{
					this.CustomPacketListBox.Items.Insert(i + 1, savedItem);
					this.CustomPacketListBox.SelectedIndex = i + 1;
				}
				else
				{
					this.CustomPacketListBox.Items.Add(savedItem);
					this.CustomPacketListBox.SelectedIndex = i;
				}
				this.myPacketDefinitions.Packets[this.CustomPacketSelectorComboBox.SelectedIndex] = new object[this.CustomPacketListBox.Items.Count];
				this.CustomPacketListBox.Items.CopyTo(this.myPacketDefinitions.Packets[this.CustomPacketSelectorComboBox.SelectedIndex], 0);
			}
		}

		private void ResetDefaultPacketFieldsButton_Click(object sender, EventArgs e)
		{
			if (CustomPacketSelectorComboBox.SelectedIndex >= 0)
			{
				this.CustomPacketListBox.Items.Clear();
				// The list box is reloaded from the defaults, and myPacketDefinitions receives a
				// fresh copy of it.
				this.CustomPacketListBox.Items.AddRange(DefaultPacketDefinitions.Packets[this.CustomPacketSelectorComboBox.SelectedIndex]);
				this.myPacketDefinitions.Packets[this.CustomPacketSelectorComboBox.SelectedIndex] = new object[this.CustomPacketListBox.Items.Count];
				this.CustomPacketListBox.Items.CopyTo(this.myPacketDefinitions.Packets[this.CustomPacketSelectorComboBox.SelectedIndex], 0);
			}
			// The byte count is refreshed even when no packet is selected and nothing changed.
			UpdateByteCount();
		}

		/// <summary>
		/// Loads the stored, possibly edited layout of the chosen packet, not the defaults, into
		/// the list box. It then sets the packet type from the first two entries: Survey selects 0,
		/// Slide 1, Rotate 2 and Quiet 3, tested in that order. If none matches, the type is left
		/// unchanged. The layout must have at least two entries, or Items[1] throws.
		/// </summary>
		private void CustomPacketSelectorComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (CustomPacketSelectorComboBox.SelectedIndex >= 0)
			{
				CustomPacketListBox.Items.Clear();
				CustomPacketListBox.Items.AddRange(myPacketDefinitions.Packets[CustomPacketSelectorComboBox.SelectedIndex]);
				if (CustomPacketListBox.Items[0].ToString().Contains("Survey") || CustomPacketListBox.Items[1].ToString().Contains("Survey"))
					packetTypeComboBox.SelectedIndex = 0;
				else if (CustomPacketListBox.Items[0].ToString().Contains("Slide") || CustomPacketListBox.Items[1].ToString().Contains("Slide"))
					packetTypeComboBox.SelectedIndex = 1;
				else if (CustomPacketListBox.Items[0].ToString().Contains("Rotate") || CustomPacketListBox.Items[1].ToString().Contains("Rotate"))
					packetTypeComboBox.SelectedIndex = 2;
				else if (CustomPacketListBox.Items[0].ToString().Contains("Quiet") || CustomPacketListBox.Items[1].ToString().Contains("Quiet"))
					packetTypeComboBox.SelectedIndex = 3;
			}
			UpdateByteCount();
		}
	}
}
