/*
 * Drives the configuration and command jobs in the main window against the tool process that
 * Session starts, then compares the window's fields and status text with the settings the tool
 * holds, read from its state file through Session.Held. Each test clicks or raises controls
 * through the harness, and WaitIdle blocks until no background worker is busy and CommandBeingSent
 * is false, so later assertions see finished jobs. Collect and Write wrap the two
 * full-configuration menu items. Dialogs gathers every message box text, and tests expect it to be
 * empty or free of exception records.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MelriTec.Tests
{
    /// <summary>Dipole, Pulser and Rotary Pulser jobs, run from the menus, toolbar and tabs against the stand-in.</summary>
    public class DeviceJobTests
    {
        /// <summary>
        /// Clicks the full-configuration collect item and waits until the job and anything queued
        /// after it have ended.
        /// </summary>
        private static void Collect(Session s)
        {
            s.Click("loadConfigToolStripMenuItem1");
            s.WaitIdle();
        }

        /// <summary>
        /// Clicks the full-configuration write item and waits in the same way, so Held afterwards
        /// reflects the finished write.
        /// </summary>
        private static void Write(Session s)
        {
            s.Click("saveConfigToolStripMenuItem1");
            s.WaitIdle();
        }

        /// <summary>
        /// Each kind runs with no option and with "old", which Session hands to the tool process as
        /// an extra command-line argument.
        /// </summary>
        [Theory]
        [InlineData("Dipole", "")]
        [InlineData("Pulser", "")]
        [InlineData("RotaryPulser", "")]
        [InlineData("Dipole", "old")]
        [InlineData("Pulser", "old")]
        [InlineData("RotaryPulser", "old")]
        public void CollectAllConfigurationFillsTheTabs(string kind, string option)
        {
            using (var s = new Session(kind, option))
            {
                Collect(s);
                // Held re-reads the state file on each access, so one snapshot is taken after the
                // job.
                var held = s.Held;
                Assert.Empty(s.Dialogs);
                Assert.StartsWith("Current configuration displayed.", s.Status);
                // The time reported in the status must be the value the tool holds for CK.
                Assert.Contains("Time Set to: " + held["CK"], s.Status);
                // Both pulser kinds must report a version containing "Pulser".
                Assert.Contains(kind == "Dipole" ? "EM Dipole" : "Pulser", s.Text("VersionTextBox"));
                Assert.Equal(held["AVG"], s.Text("GammaAveragingTimeTextBox"));
                Assert.Equal(held["SPR"], s.Text("SurveyPacketRepeatCountComboBox"));
                // These four are checked against fixed texts rather than against the tool's held
                // settings.
                Assert.Equal("28.5", s.Text("Battery1vTextBox"));
                Assert.Equal(held["LOGUSED"], s.Text("LogRecordsUsedBox").Trim());
                Assert.Equal("00:01:00", s.Text("StartRotationTimeDateTime"));
                Assert.Equal("Custom Packet #s: None", s.Text("CustomPacketLabel"));
                if (kind == "Dipole")
                {
                    // Only the Dipole shows RC and CDF; the pulser kinds show TSAM in the sample
                    // delay field instead.
                    Assert.Equal(held["RC"], s.Text("RigCodeComboBox"));
                    Assert.Equal(held["CDF"], s.Text("FreqComboBox"));
                }
                else
                    Assert.Equal(held["TSAM"], s.Text("SurveySampleDelayTime"));
                // Collecting must leave the terminal tab in place.
                Assert.Contains(s.Ui(() => s.Get<TabControl>("tabControl1").TabPages.Cast<TabPage>().Select(p => p.Name).ToList()), n => n == "tabTerminal");
            }
        }

        /// <summary>
        /// With no option and with "noset", the write must end with the same held values.
        /// </summary>
        [Theory]
        [InlineData("Dipole", "")]
        [InlineData("Dipole", "noset")]
        [InlineData("Pulser", "")]
        [InlineData("Pulser", "noset")]
        public void WriteAllConfigurationThenCollectShowsTheWrittenValues(string kind, string option)
        {
            using (var s = new Session(kind, option))
            {
                Collect(s);
                s.SetText("GammaAveragingTimeTextBox", "20");
                // The "7" goes into the field that maps to RC for a Dipole or to TSAM for a
                // pulser, matching the key checked below.
                s.SetText(kind == "Dipole" ? "RigCodeComboBox" : "SurveySampleDelayTime", "7");
                Write(s);
                var held = s.Held;
                Assert.Empty(s.Dialogs);
                Assert.StartsWith("Download complete.", s.Status);
                Assert.Equal("20", held["AVG"]);
                Assert.Equal("7", held[kind == "Dipole" ? "RC" : "TSAM"]);
                // Both options must leave TT at this value after a full write.
                Assert.Equal("02:00:00", held["TT"]);
                // The averaging box is blanked first, so the "20" read after the next collect must
                // come from the tool and not from leftover text.
                s.SetText("GammaAveragingTimeTextBox", "");
                Collect(s);
                Assert.Equal("20", s.Text("GammaAveragingTimeTextBox"));
                Assert.Equal("7", s.Text(kind == "Dipole" ? "RigCodeComboBox" : "SurveySampleDelayTime"));
            }
        }

        [Fact]
        public void CustomPacketsAloneAreWrittenAndCollected()
        {
            using (var s = new Session("Dipole"))
            {
                Collect(s);
                s.Ui(() =>
                {
                    // The custom packet tab, sequence 0 and the survey list are chosen before a
                    // field is picked, so the add goes to that sequence's survey packet.
                    s.Get<TabControl>("tabControl1").SelectedTab = s.Get<TabPage>("tabCustomPackets2");
                    s.Get<ComboBox>("SequenceSelectorComboBox").SelectedIndex = 0;
                    s.Get<RadioButton>("SurveyButton").Checked = true;
                    s.Get<ListBox>("AvailableFieldsBox").SelectedIndex = 3;
                });
                // The picked field's text is kept so it can be found in, and later missed from,
                // the survey list.
                string added = s.Ui(() => s.Get<ListBox>("AvailableFieldsBox").SelectedItem.ToString());
                s.Click("AddFieldButton");
                Func<string> survey = () => s.Ui(() => string.Join(",", s.Get<ListBox>("SurveyPacketBox").Items.Cast<object>()));
                // This snapshot, in order, is what the overlay collect must restore.
                string edited = survey();
                Assert.Contains(added, edited);
                s.Click("writeOnlyOverlaysToolStripMenuItem");
                s.WaitIdle();
                // Writing only the overlays must set OLA to "P0" and leave DEFA non-empty.
                Assert.Equal("P0", s.Held["OLA"]);
                Assert.NotEqual("", s.Held["DEFA"]);
                // Restoring defaults removes the added field on screen only, so the collect below
                // can bring it back only if the write reached the tool.
                s.Click("RestoreToDefaultButton");
                Assert.DoesNotContain(added, survey());
                s.Click("collectOnlyOverlaysToolStripMenuItem");
                s.WaitIdle();
                Assert.StartsWith("Current configuration displayed.", s.Status);
                Assert.Equal(edited, survey());
                // The label lists sequence 0, the one edited, followed by a space.
                Assert.Equal("Custom Packet #s: 0 ", s.Text("CustomPacketLabel"));
                Assert.Empty(s.Dialogs);
            }
        }

        /// <summary>
        /// Each row names the control to click, text the status must contain, the held key to
        /// check, its expected value (null means the current time) and a first step: "write" does a
        /// full write with rig code 3, another name is clicked first, null does nothing.
        /// </summary>
        [Theory]
        [InlineData("loadDefaultConfigToolStripMenuItem", "Current configuration displayed.", "RC", "12", "write")]
        [InlineData("syncTimeToolStripMenuItem", "Device Time Set to:", "CK", null, null)]
        [InlineData("eraseLogButton", "Device Log has been erased.", "LOGUSED", "0", null)]
        [InlineData("startTransmissionButton", "Device Transmission has started.", "SENDING", "ON", "StopTransmissionButton")]
        [InlineData("StopTransmissionButton", "Device is now paused.", "SENDING", "OFF", null)]
        [InlineData("startTimersButton", "Device Timers Started.", "TIMERS", "ON", null)]
        [InlineData("stopTimersButton", "Timers have been stopped.", "TIMERS", "OFF", "startTimersButton")]
        [InlineData("turnOnWSRButton", "WSR is now on.", "WSR", "1", null)]
        [InlineData("turnOffWSRButton", "WSR is now off.", "WSR", "0", "turnOnWSRButton")]
        [InlineData("lowPowerButton", "Device is now in a low power state.", "TT", "OFF", null)]
        public void DipoleCommandReachesTheTool(string control, string status, string key, string value, string first)
        {
            using (var s = new Session("Dipole"))
            {
                // A five-minute startup delay is set, since a zero delay makes start timers
                // refuse, as StartTimersWithNoStartupDelayIsRefused shows.
                s.Ui(() => s.Get<DateTimePicker>("StartupDelayDateTime").Value = new DateTime(2020, 1, 1, 0, 5, 0));
                // The tool is first put in the other state, so the change is the job's own.
                if (first == "write") { Collect(s); s.SetText("RigCodeComboBox", "3"); Write(s); }
                else if (first != null) s.Click(first);
                // The first step's job must end and its dialogs are dropped, so the later checks
                // cover only the command under test.
                s.WaitIdle();
                s.Dialogs.Clear();
                // With the earlier value kept, the check below fails if the key already held the
                // expected value; for example, stopTimersButton first sees TIMERS at ON from
                // startTimersButton, then OFF.
                string before = s.Held[key];
                s.Click(control);
                s.WaitIdle();
                Assert.Contains(status, s.Status);
                // For the time sync, only the first five characters of CK are compared with the
                // local hour and minute.
                Assert.Equal(value ?? DateTime.Now.ToString("HH:mm"), value == null ? s.Held[key].Substring(0, 5) : s.Held[key]);
                Assert.NotEqual(before, s.Held[key]);
                // Message boxes may appear, but none may be an exception caught on the UI thread
                // or inside Click.
                Assert.All(s.Dialogs, d => Assert.DoesNotContain("EXCEPTION", d));
            }
        }

        [Fact]
        public void EraseAndStartOnASilentLineAreNotReportedDone()
        {
            using (var s = new Session("Silent"))
            {
                s.Click("eraseLogButton");
                s.WaitIdle();
                // With nothing answering, the erase must say the log was not erased.
                Assert.Equal("Device Log was not erased.", s.Status);
                s.Click("startTransmissionButton");
                s.WaitIdle();
                // The start must not claim the transmission began.
                Assert.DoesNotContain("has started", s.Status);
            }
        }

        [Fact]
        public void StartTimersWithNoStartupDelayIsRefused()
        {
            using (var s = new Session("Dipole"))
            {
                // A zero startup delay must be refused with exactly one message box, while TIMERS
                // stays OFF on the tool.
                s.Ui(() => s.Get<DateTimePicker>("StartupDelayDateTime").Value = new DateTime(2020, 1, 1, 0, 0, 0));
                s.Click("startTimersButton");
                s.WaitIdle();
                Assert.Single(s.Dialogs);
                Assert.Equal("OFF", s.Held["TIMERS"]);
            }
        }

        [Fact]
        public void RotaryPulserMotorHomingJogAndMode()
        {
            using (var s = new Session("RotaryPulser"))
            {
                Collect(s);
                // Homing's first step must show the held MOPEN as the motor position.
                s.Raise("startHomingButton");
                s.WaitIdle();
                Assert.Equal(s.Held["MOPEN"], s.Text("motorPosition"));
                s.Raise("nextHomingButton");
                s.WaitIdle();
                Assert.Equal("H", s.Held["MMODE"]);
                // The position shown after homing is the baseline for the jog arithmetic below.
                int position = int.Parse(s.Text("motorPosition"));
                s.Raise("motorLeftButton");
                s.WaitIdle();
                s.Raise("MotorSlowRightButton");
                s.WaitIdle();
                // A left jog followed by a slow right jog nets 90 below the baseline; from 180,
                // MOPEN becomes "90".
                Assert.Equal((position - 90).ToString(), s.Held["MOPEN"]);
                s.Raise("motorRightButton");
                s.WaitIdle();
                s.Raise("MotorSlowLeftButton");
                s.WaitIdle();
                // A right jog and a slow left jog must return both the shown and the held position
                // to the baseline.
                Assert.Equal((position).ToString(), s.Text("motorPosition"));
                Assert.Equal(position.ToString(), s.Held["MOPEN"]);
                s.Ui(() => s.Get<ComboBox>("motorModeComboBox").SelectedIndex = 2);
                s.WaitIdle();
                // Choosing mode index 2 must set MMODE to the first letter of the selected item's
                // text.
                Assert.Equal(s.Ui(() => s.Get<ComboBox>("motorModeComboBox").Text.Substring(0, 1)), s.Held["MMODE"]);
                Assert.Empty(s.Dialogs);
            }
        }

        [Fact]
        public void TerminalSendsTypedKeysAndShowsTheReplies()
        {
            using (var s = new Session("Dipole"))
            {
                s.Ui(() => s.Get<TabControl>("tabControl1").SelectedTab = s.Get<TabPage>("tabTerminal"));
                var box = s.Get<RichTextBox>("TerminalTextBox");
                // Each character of "TV KEYS" and a carriage return is fed through Control's
                // protected OnKeyPress as typed input; the tool must then hold TV as "KEYS".
                foreach (char key in "TV KEYS\r")
                    s.Ui(() => typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyPressEventArgs(key) }));
                Assert.Equal("KEYS", s.Held["TV"]);
                // Mono never raises DataReceived; the test raises it from its own thread as the runtime's serial thread does.
                var port = s.Get<SerialPort>("serialPort1");
                // Polls up to 50 times at 100 ms, about five seconds, raising DataReceived only
                // when bytes are waiting, until the reply text appears in the terminal box.
                for (int i = 0; i < 50 && !s.Ui(() => box.Text).Contains("Text Version: KEYS"); i++, Thread.Sleep(100))
                    if (port.BytesToRead > 0)
                        typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(SerialDataReceivedEventArgs) }, null).Invoke(port, new object[] { null });
                Assert.Contains("Text Version: KEYS", s.Ui(() => box.Text));
                Assert.Empty(s.Dialogs);
            }
        }
    }
}
