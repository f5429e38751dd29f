/*
 * Drives the Short Hop configuration screen through a Session for each tool kind and checks that
 * collecting, writing and the basic-tab commands leave the shown fields, the status line, the
 * dialog record and the tool's held values in agreement. Each test opens a Session for one kind,
 * clicks controls by name and calls WaitIdle after each action that reaches the tool, before it
 * asserts. Held is read as a map from field codes to the strings the tool keeps, and Dialogs as
 * the texts of the prompts shown. The write test collects first, then writes, then collects again
 * to read the values back.
 */
using System.Windows.Forms;
using Xunit;

namespace MelriTec.Tests
{
    public class ShortHopJobTests
    {
        /// <summary>
        /// Both kinds share the common fields; the kind picks the version string and the block of
        /// kind-specific fields that is checked.
        /// </summary>
        [Theory]
        [InlineData("ShortHop")]
        [InlineData("ShortHop485")]
        public void CollectShowsWhatTheToolHolds(string kind)
        {
            using (var s = new Session(kind))
            {
                s.FilePath = null; // a cancelled Load keeps the detected kind
                s.Click("LoadConfigButton");
                s.FocusField();
                s.Click("loadConfigToolStripMenuItem1");
                s.WaitIdle();
                Assert.Equal("Current Short Hop Configuration Displayed.", s.Status);
                Assert.Empty(s.Dialogs);
                Assert.Equal(kind == "ShortHop" ? "ShortHop v3.1" : "ShortHop Dipole 485 v2.1 build 10:42:07", s.Text("SHVersionTextBox"));
                Assert.Equal("2024/01/01 12:00:00", s.Text("SHDatePicker") + " " + s.Text("SHTimePicker"));
                Assert.Equal("12.50 12.40 1 11.5", s.Text("SHBattery1VoltsTextBox") + " " + s.Text("SHBattery2VoltsTextBox") + " " + s.Text("SHBatteryInUseComboBox") + " " + s.Text("SHBatteryThresholdTextBox"));
                // The used and unused record counts add up to the total: 100 + 16000 = 16100.
                Assert.Equal("10 32 524288 100 16000 16100", string.Join(" ", s.Text("SHLogDelayTextBox"), s.Text("SHSizeLogRecordTextBox"), s.Text("SHTotalMemoryTextBox"),
                    s.Text("SHLogRecordsUsedTextBox"), s.Text("SHLogRecordsUnusedTextBox"), s.Text("SHLogRecordsTotalTextBox")));
                Assert.Equal("14.7 14.6 0.50 0.40 1.000 1.000", string.Join(" ", s.Text("SHPressure1TextBox"), s.Text("SHPressure2TextBox"), s.Text("SHP1OffsetTextBox"),
                    s.Text("SHP2OffsetTextBox"), s.Text("SHP1ScalingTextBox"), s.Text("SHP2ScalingTextBox")));
                Assert.Equal("9600 60", s.Text("SHNetBaudComboBox") + " " + s.Text("SHRotationThresholdTextBox"));
                if (kind == "ShortHop")
                {
                    Assert.Equal("C - 20 Hz / 8.8889 Baud|1 - Standard|00:10:00", s.Text("SHFreqBaudComboBox") + "|" + s.Text("SHTransmitSeqComboBox") + "|" + s.Text("SHTerminalTimePicker"));
                    // Quiet time is taken from the picker's Value, formatted as 24-hour time
                    // through Ui, not from its Text.
                    Assert.Equal("05:00:00", s.Ui(() => s.Get<DateTimePicker>("SHQuietTimePicker").Value.ToString("HH:mm:ss")));
                    Assert.True(s.Get<CheckBox>("SHStartupDelayOffCheckBox").Checked);
                }
                else
                    Assert.Equal("12345 01:30:00 1.25 Off", string.Join(" ", s.Text("SHSerialNumberTextBox"), s.Text("SHPauseTimePicker"), s.Text("SHGammaScalingTextBox"), s.Text("SHHeadingDataComboBox")));
            }
        }

        /// <summary>Collect (it enables the write), change the tabs (the Timers tab left unopened), write; a log delay of 900 is cut to 600.</summary>
        [Theory]
        [InlineData("ShortHop")]
        [InlineData("ShortHop485")]
        public void WriteMakesTheToolHoldTheTabs(string kind)
        {
            using (var s = new Session(kind))
            {
                s.Click("loadConfigToolStripMenuItem1");
                s.WaitIdle();
                if (kind == "ShortHop")
                {
                    s.SetText("SHQuietTimePicker", "12:30:00");
                    s.SetText("SHStartupTimePicker", "01:15:00");
                }
                // "Both" on the battery combo is held as code 3, as the first assertion after the
                // write shows.
                s.SetText("SHBatteryInUseComboBox", "Both");
                s.SetText("SHBatteryThresholdTextBox", "12.5");
                s.SetText("SHLogDelayTextBox", "900");
                s.SetText("SHNetBaudComboBox", "4800");
                s.SetText("SHRotationThresholdTextBox", "45");
                s.SetText("SHTerminalTimePicker", "00:20:00");
                s.SetText("SHPauseTimePicker", "02:45:00");
                s.SetText("SHGammaScalingTextBox", "2.5");
                s.SetText("SHP1ScalingTextBox", "1.5");
                s.SetText("SHP2ScalingTextBox", "2");
                s.Ui(() => s.Get<CheckBox>("SHSetPressureOffsetsCheckbox").Checked = true);
                // The ShortHop kind clicks the set-both radio, so the P1 scale 1.5 lands in both
                // PS1 and PS2; the 485 kind sets them one by one, keeping 1.5 and 2.
                s.Click(kind == "ShortHop" ? "SHSetBothPressureScalesRadioButton" : "SHSetPressureScalesIndividuallyRadioButton");
                // Frequency index 4 reads back as "E - 10 Hz / 5.7143 Baud" and is held as BAUD
                // "E"; sequence index 3 is "3 - Test", held as SEQ "3"; heading index 2 is held as
                // HEAD "2".
                s.Ui(() => { s.Get<ComboBox>("SHFreqBaudComboBox").SelectedIndex = 4; s.Get<ComboBox>("SHTransmitSeqComboBox").SelectedIndex = 3; s.Get<ComboBox>("SHHeadingDataComboBox").SelectedIndex = 2; });
                s.Click("saveConfigToolStripMenuItem1");
                s.WaitIdle();
                Assert.Equal("Configuration written to Short Hop.", s.Status);
                Assert.Empty(s.Dialogs);
                var held = s.Held;
                // With the offsets box checked, POS1 holds 14.7, the pressure that the collect
                // showed.
                Assert.Equal("3 12.5 600 4800 45 14.7", string.Join(" ", held["BAT"], held["BATTH"], held["LD"], held["NB"], held["RPM"], held["POS1"]));
                Assert.Equal(kind == "ShortHop" ? "1.5 1.5" : "1.5 2", held["PS1"] + " " + held["PS2"]);
                // DATE and TIME held by the tool equal what the two pickers show after the write.
                Assert.Equal(s.Text("SHDatePicker") + " " + s.Text("SHTimePicker"), held["DATE"] + " " + held["TIME"]);
                if (kind == "ShortHop")
                {
                    Assert.Equal("E 3 12:30:00 00:20:00 01:15:00", string.Join(" ", held["BAUD"], held["SEQ"], held["QT"], held["TT"], held["WS"]));
                }
                else
                    Assert.Equal("02:45:00 2.5 2", string.Join(" ", held["SP"], held["GS"], held["HEAD"]));

                // The log delay box is emptied, so a 600 after the next collect can only come from
                // the tool.
                s.SetText("SHLogDelayTextBox", "");
                s.Click("loadConfigToolStripMenuItem1");
                s.WaitIdle();
                // The Timers tab is selected before its fields are read back.
                s.Ui(() => s.Get<TabControl>("tabControl1").SelectedTab = s.Get<TabPage>("tabShortHopTimers"));
                Assert.Equal("Both 12.5 600 4800 45", string.Join(" ", s.Text("SHBatteryInUseComboBox"), s.Text("SHBatteryThresholdTextBox"), s.Text("SHLogDelayTextBox"),
                    s.Text("SHNetBaudComboBox"), s.Text("SHRotationThresholdTextBox")));
                Assert.Equal(kind == "ShortHop" ? "E - 10 Hz / 5.7143 Baud|3 - Test|12:30:00|00:20:00|01:15:00" : "02:45:00|2.5",
                    kind == "ShortHop" ? string.Join("|", s.Text("SHFreqBaudComboBox"), s.Text("SHTransmitSeqComboBox"), s.Text("SHQuietTimePicker"), s.Text("SHTerminalTimePicker"), s.Text("SHStartupTimePicker"))
                        : s.Text("SHPauseTimePicker") + "|" + s.Text("SHGammaScalingTextBox"));
            }
        }

        [Fact]
        public void BasicTabErasesLogStartsAndPauses()
        {
            using (var s = new Session("ShortHop"))
            {
                // Answer supplies the reply to each confirmation; No leaves the log alone, so
                // LOGUSED stays at the 100 records the collect test also shows as used.
                s.Answer = text => DialogResult.No;
                s.Click("SHLogEraseButton");
                s.WaitIdle();
                Assert.Equal("100", s.Held["LOGUSED"]);
                s.Answer = text => DialogResult.Yes;
                s.Click("SHLogEraseButton");
                s.WaitIdle();
                Assert.Equal("Device Log has been erased.", s.Status);
                // A confirmed erase empties the log and leaves SENDING off.
                Assert.Equal("0 OFF", s.Held["LOGUSED"] + " " + s.Held["SENDING"]);
                s.Click("SHStartTransmissionButton");
                s.WaitIdle();
                // Only the opening of this status text is fixed.
                Assert.StartsWith("Device Transmission has started.", s.Status);
                Assert.Equal("ON", s.Held["SENDING"]);
                s.Click("SHPauseTransmissionButton");
                s.WaitIdle();
                Assert.Equal("Device is now paused.", s.Status);
                Assert.Equal("OFF", s.Held["SENDING"]);
                s.Click("loadConfigToolStripMenuItem1");
                s.WaitIdle();
                Assert.Equal("Current Short Hop Configuration Displayed.", s.Status);
                // Dialogs keeps every prompt's text, the declined one included, and the final
                // collect adds none.
                Assert.Equal(new[] { "Really delete?", "Really delete?" }, s.Dialogs);
            }
        }
    }
}
