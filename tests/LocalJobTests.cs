using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MelriTec.Tests
{
    /// <summary>Jobs that need no tool: config files, the Custom Packets tab, the battery report, tooltips, About, Config Help, Connection Settings.</summary>
    public class LocalJobTests
    {
        /// <summary>
        /// Walks the control tree depth first, listing each control before its children; Session's
        /// copy of this walk is private, so the tests carry their own.
        /// </summary>
        private static IEnumerable<Control> Flatten(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Flatten(x)));
        }

        /// <summary>
        /// Deletes any file left from an earlier run, so a later File.Exists check proves that this
        /// run wrote it.
        /// </summary>
        private static string NewFile(string name)
        {
            string path = Path.Combine(Session.Dir, name);
            File.Delete(path);
            return path;
        }

        /// <summary>
        /// FilePath must be set before the click: the harness hands it to the next Save dialog and
        /// resets it to null, and a null cancels the dialog.
        /// </summary>
        private static void Save(Session s, string path)
        {
            s.FilePath = path;
            s.Click("SaveConfigButton");
            s.WaitIdle();
            Assert.True(File.Exists(path), "no file written");
        }

        /// <summary>
        /// Has no file check, unlike Save, because some tests load files the form rejects; callers
        /// pass a menu item to load through File instead of the tab's button.
        /// </summary>
        private static void Load(Session s, string path, string item = "LoadConfigButton")
        {
            s.FilePath = path;
            s.Click(item);
            s.WaitIdle();
        }

        /// <summary>The file's lines without the header, whose time differs between saves.</summary>
        private static string[] Body(string path)
        {
            // Collapsing whitespace makes "Transmit Timeout:   02:00:00" and "Transmit Timeout:
            // 02:00:00" compare equal; no trimming is done.
            return File.ReadAllLines(path).Skip(1).Select(l => System.Text.RegularExpressions.Regex.Replace(l, @"\s+", " ")).ToArray();
        }

        private static void AssertSameBody(string expected, string actual)
        {
            // Compares line by line and lists each differing pair as "expected -> actual"; when
            // one file is longer, its extra lines pair with "", so three lines against two report
            // "third ->".
            string[] a = Body(expected), b = Body(actual);
            var differ = Enumerable.Range(0, Math.Max(a.Length, b.Length))
                .Where(i => i >= a.Length || i >= b.Length || a[i] != b[i])
                .Select(i => (i < a.Length ? a[i] : "") + " -> " + (i < b.Length ? b[i] : "")).ToList();
            Assert.True(differ.Count == 0, string.Join("\n", differ));
        }

        // Job 1: settings collected from each kind of tool (or not, as Save is offered from start), saved from the
        // toolbar (with the pickers of tabs not yet opened), load back from File into a window that detected another
        // kind and has a field focused, with that kind's tabs, and a second save writes the same file (after a Collect).
        [Theory]
        [InlineData("Dipole", "ShortHop", "Dipole", "EM Dipole Configuration File", "Transmit Timeout: 02:00:00")]
        [InlineData("Pulser", "Dipole", "Pulser", "Pulser Configuration File", "Log Delay Not Pulsing: 00:05:00")]
        [InlineData("ShortHop", "Dipole", "ShortHopStandard", "Short Hop Standard Configuration File", "Short Hop Quiet Time:05:00:00|Short Hop Startup Delay:00:00:00")]
        [InlineData("ShortHop485", "Silent", "ShortHop485", "Short Hop 485 Configuration File", "Short Hop Pause Time:01:30:00")]
        [InlineData("Dipole", "Pulser", "Dipole", "EM Dipole Configuration File", @"Gamma Error Count: \d\d:\d\d:\d\d|DI Error Count: \d\d:\d\d:\d\d", false)]
        public void SavedFileLoadsBackIntoTheSameSettingsAndKind(string kind, string other, string mode, string header, string lines, bool collect = true)
        {
            // Both paths are cleared first, so neither the first save nor the second can pass on a
            // stale file.
            string first = NewFile("first-" + kind + ".cfg"), second = NewFile("second-" + kind + ".cfg");
            string tabs;
            using (var s = new Session(kind))
            {
                // With collect false, nothing is read from the tool, so Save runs on the window
                // exactly as it opened.
                if (collect)
                    s.Click("loadConfigToolStripMenuItem1");
                s.WaitIdle();
                // The tab names are kept as one string to compare with the tabs of the window the
                // file is later loaded into.
                tabs = s.Ui(() => string.Join(",", s.Get<TabControl>("tabControl1").TabPages.Cast<TabPage>().Select(p => p.Name)));
                Save(s, first);
                Assert.Empty(s.Dialogs);
            }
            Assert.StartsWith(header, File.ReadLines(first).First());
            // Each '|'-separated entry is a regex anchored at both ends against a trimmed file
            // line, so "Short Hop Quiet Time:05:00:00" must match a whole line.
            Assert.All(lines.Split('|'), l => Assert.Contains(File.ReadAllLines(first), x => System.Text.RegularExpressions.Regex.IsMatch(x.Trim(), "^" + l + "$")));
            // The other kind makes the second window detect a different tool, or none at all for
            // "Silent", so the load has to switch the mode and tabs itself.
            using (var s = new Session(other))
            {
                s.Dialogs.Clear(); // a silent line reports its read timeout at start
                // A text box holds the focus during the load, as it would after a user clicked
                // into it.
                s.FocusField();
                Load(s, first, "loadConfigToolStripMenuItem");
                Assert.Empty(s.Dialogs);
                // Mode comes from the file, not the tool: a "ShortHop" save loads back as
                // "ShortHopStandard".
                Assert.Equal(mode, s.Get<object>("Mode").ToString());
                Assert.Equal(tabs, s.Ui(() => string.Join(",", s.Get<TabControl>("tabControl1").TabPages.Cast<TabPage>().Select(p => p.Name))));
                // Both save entries, in the menu and on the toolbar, must be enabled after the
                // load alone.
                Assert.True(s.Ui(() => s.Get<ToolStripMenuItem>("saveConfigToolStripMenuItem1").Enabled && s.Get<ToolStripButton>("SaveDipoleConfigButton").Enabled));
                s.FilePath = second;
                s.Click("saveConfigToolStripMenuItem");
                s.WaitIdle();
            }
            // The body is read before the rewrite; the empty first line takes the header's place,
            // so Body of the rewritten file still drops exactly one line.
            string[] body = Body(first);
            // The stand-in's 485 version holds a ':' and the loader keeps only the text before it (DipoleForm.LoadConfig.cs, Short Hop Version).
            if (kind == "ShortHop485")
                File.WriteAllLines(first, new[] { "" }.Concat(body.Select(l => l.StartsWith("Short Hop Version:") ? l.Substring(0, l.LastIndexOf(" build")) + " build 10 " : l)));
            if (collect) // before a Collect the fields are empty, and the window loaded into keeps its own picks
                AssertSameBody(first, second);
        }

        // The save/load rules: each value a user sets is written and comes back into its control ("control=value;...").
        [Theory]
        [InlineData("Pulser", "EncodingStateComboBox=3: 1.5 Baud;PulserBaudRateComboBox=0.625;RadioModemTextBox=3.10;ToolfaceSourceComboBox=Directional Sensor Only;LogDelayDateTime=01:02:03")]
        [InlineData("Pulser", "EncodingStateComboBox=2: 0.625 Baud;PulserBaudRateComboBox=0.75")]
        [InlineData("Dipole", "EncodingStateComboBox=Chirp;ToolfaceSourceComboBox=Directional Sensor Only;LogDelayDateTime=01:02:03;TransmitTimeoutPicker=13:30:00")]
        [InlineData("ShortHop", "SHPressure1TextBox=21.5;SHPressure2TextBox=22.5;SHP1OffsetTextBox=0.7;SHP2ScalingTextBox=1.2;SHTimePicker=10:20:30;SHQuietTimePicker=00:03:00")]
        [InlineData("ShortHop485", "SHSerialNumberTextBox=777;SHGammaScalingTextBox=2.5;SHHeadingDataComboBox=1;SHPressure1TextBox=21.5")]
        public void EachSavedValueLoadsBack(string kind, string settings)
        {
            // Splitting at the first '=' only keeps the value whole, so "EncodingStateComboBox=3:
            // 1.5 Baud" gives the name and "3: 1.5 Baud".
            var values = settings.Split(';').Select(p => p.Split(new[] { '=' }, 2)).ToList();
            string path = NewFile("rule-" + kind + ".cfg");
            using (var s = new Session(kind))
            {
                // Collecting first fills every field from the tool, so the save also writes values
                // the test does not set.
                s.Click("loadConfigToolStripMenuItem1");
                s.WaitIdle();
                s.Ui(() =>
                {
                    foreach (var v in values)
                    {
                        var c = s.Get<Control>(v[0]);
                        // A drop-down list takes no free text, so its value is chosen as an item;
                        // when the value is not an item, it is read as an index, so
                        // "SHHeadingDataComboBox=1" selects index 1.
                        if (c is ComboBox box && box.DropDownStyle == ComboBoxStyle.DropDownList)
                            box.SelectedIndex = box.Items.IndexOf(v[1]) >= 0 ? box.Items.IndexOf(v[1]) : int.Parse(v[1]);
                        else c.Text = v[1];
                    }
                });
                // The expected string is read back from the controls after they are set, so the
                // check compares what they display rather than the raw input.
                string before = s.Ui(() => string.Join(";", values.Select(v => v[0] + "=" + s.Get<Control>(v[0]).Text)));
                Save(s, path);
                // Every value is blanked before the load, so only the load can bring them back;
                // pickers are set to midnight instead of empty text.
                s.Ui(() =>
                {
                    foreach (var v in values)
                    {
                        var c = s.Get<Control>(v[0]);
                        if (c is DateTimePicker) c.Text = "00:00:00";
                        else if (c is ComboBox box && box.DropDownStyle == ComboBoxStyle.DropDownList) box.SelectedIndex = -1;
                        else c.Text = "";
                    }
                });
                Load(s, path);
                Assert.Empty(s.Dialogs);
                Assert.Equal(before, s.Ui(() => string.Join(";", values.Select(v => v[0] + "=" + s.Get<Control>(v[0]).Text))));
            }
        }

        // A harmless mistake: a file that is not a config file.
        [Fact]
        public void NonConfigFileGivesBadFileFormat()
        {
            string path = NewFile("notes.cfg");
            // An empty file has no header line, so the loader must reject it with its own message
            // rather than throw.
            File.WriteAllText(path, "");
            using (var s = new Session("Dipole"))
            {
                Load(s, path);
                Assert.StartsWith("Bad file format :: ", s.Dialogs.First());
                Assert.DoesNotContain(s.Dialogs, d => d.StartsWith("EXCEPTION"));
            }
        }

        // Jobs 2 and 3: packets edited on the Custom Packets tab (add, move, remove, Default) go into the saved file; its overlay block loads
        // into a fresh window through Load Only Custom Packets and Write Only Custom Packets sends it to the tool.
        [Fact]
        public void EditedPacketsSaveLoadAsCustomPacketsAndWrite()
        {
            string path = NewFile("packets.cfg");
            using (var s = new Session("Dipole"))
            {
                // The tab is selected directly because its controls are driven through the UI
                // thread, not through Click.
                s.Ui(() => s.Get<TabControl>("tabControl1").SelectedTab = s.Get<TabPage>("tabCustomPackets2"));
                s.Ui(() => s.Get<ComboBox>("FreqComboBox").SelectedIndex = s.Get<ComboBox>("FreqComboBox").Items.IndexOf("4"));
                // With 4 Hz chosen, the second sequence entry makes the survey button name packet
                // 4.
                s.Ui(() => s.Get<ComboBox>("SequenceSelectorComboBox").SelectedIndex = 1);
                Assert.Equal("Survey: Packet 4", s.Text("SurveyButton"));
                s.Click("SlideButton");
                string bits = s.Text("BitCount2"), fields = s.Text("FieldCount2");
                // The shown time is the bit count halved to two decimals, so 50 bits shows
                // "25.00".
                Assert.Equal((int.Parse(bits) / 2.0).ToString("F2"), s.Text("TimeCount2"));
                Assert.Equal("at 4Hz", s.Text("unitLabel2"));
                // Clearing the selection first makes the add take exactly one field.
                s.Ui(() => { var a = s.Get<ListBox>("AvailableFieldsBox"); a.ClearSelected(); a.SetSelected(a.Items.IndexOf("Accelerometer Y (12-bit)"), true); });
                s.Click("AddFieldButton");
                Assert.Equal(int.Parse(fields) + 1, int.Parse(s.Text("FieldCount2")));
                Assert.True(int.Parse(s.Text("BitCount2")) > int.Parse(bits));
                Assert.Equal((int.Parse(s.Text("BitCount2")) / 2.0).ToString("F2"), s.Text("TimeCount2"));
                // Reads the slide packet list afresh on each call, so later moves can be compared
                // with this snapshot.
                Func<string[]> slide = () => s.Ui(() => s.Get<ListBox>("SlidePacketBox").Items.Cast<object>().Select(x => x.ToString()).ToArray());
                string[] added = slide();
                // LastIndexOf finds the newly added entry even if the packet already held that
                // field.
                int at = Array.LastIndexOf(added, "Accelerometer Y (12-bit)");
                s.Ui(() => { var b = s.Get<ListBox>("SlidePacketBox"); b.ClearSelected(); b.SelectedIndex = at; });
                // Moving up and then down must give back the exact order, which the snapshot
                // checks.
                s.Click("ShiftFieldUpButton");
                Assert.Equal("Accelerometer Y (12-bit)", slide()[at - 1]);
                s.Click("ShiftFieldDownButton");
                Assert.Equal(added, slide());
                // The file is saved while the added field is still in, so it holds an override of
                // packet 8.
                Save(s, path);
                s.Ui(() => { var b = s.Get<ListBox>("SlidePacketBox"); b.ClearSelected(); b.SelectedIndex = at; });
                s.Click("RemoveFieldButton");
                Assert.Equal(fields, s.Text("FieldCount2"));
                s.Ui(() => { var a = s.Get<ListBox>("AvailableFieldsBox"); a.ClearSelected(); a.SetSelected(a.Items.IndexOf("Flow Indicator (5-bits)"), true); });
                s.Click("AddFieldButton");
                // After the removal, adding the 5-bit flow field raises the count by 7 in all, so
                // 50 bits becomes 57.
                Assert.Equal(int.Parse(bits) + 5 + 2, int.Parse(s.Text("BitCount2")));
                s.Click("RestoreToDefaultButton");
                Assert.Equal(bits, s.Text("BitCount2"));
                Assert.Equal(fields, s.Text("FieldCount2"));
                Assert.Empty(s.Dialogs);
            }
            Assert.Contains("Override Packet: 8", File.ReadAllText(path));
            // The override is moved to overlay A, as a file may hold it: it still replaces packet 8 alone.
            string file = File.ReadAllText(path), packet = System.Text.RegularExpressions.Regex.Match(file, @"Override Packet: 8\r\n\w+").Value;
            // The override is replaced by "Unassigned" first and only then copied into overlay A;
            // in the other order the first Replace would also wipe the copy. The regex expects
            // CRLF line ends.
            File.WriteAllText(path, file.Replace(packet, "Unassigned").Replace("Overlay A Definition\r\nUnassigned", "Overlay A Definition\r\n" + packet));
            using (var s = new Session("Dipole"))
            {
                // Writing overlays stays disabled until some are loaded.
                Assert.False(s.Ui(() => s.Get<ToolStripMenuItem>("writeOnlyOverlaysToolStripMenuItem").Enabled));
                Load(s, path, "loadOnlyOverlaysToolStripMenuItem");
                Assert.Empty(s.Dialogs);
                Assert.Contains("8", s.Text("CustomPacketLabel"));
                // Packet 0 still equals the default definitions, so the overlay changed packet 8
                // alone.
                Assert.Equal(new DipolePacketDefinitions(true).Packets[0], s.Get<DipolePacketDefinitions>("myPacketDefinitions").Packets[0]);
                Assert.True(s.Ui(() => s.Get<ToolStripMenuItem>("writeOnlyOverlaysToolStripMenuItem").Enabled));
                s.Click("writeOnlyOverlaysToolStripMenuItem");
                s.WaitIdle();
                Assert.Empty(s.Dialogs);
                Assert.Contains(s.Held, kv => kv.Key.StartsWith("OL") && kv.Value.Contains("8"));
            }
        }
    

        /// <summary>
        /// Button texts lose their '&amp;' mnemonic marks before matching, and the first button
        /// matching any of the given texts is pressed.
        /// </summary>
        private static void Press(Form f, params string[] texts)
        {
            Flatten(f).OfType<Button>().First(b => texts.Contains(b.Text.Replace("&", ""))).PerformClick();
        }

        // Job 4: Print Battery Statistics through the print dialog to the PDF printer; the page is the PrintPage handler's.
        [Fact]
        public void BatteryReportPrintsToThePdfPrinter()
        {
            // Files already in the folder are recorded, so only a new, non-empty file counts as
            // the report.
            string pdfDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            Directory.CreateDirectory(pdfDir);
            var old = new HashSet<string>(Directory.GetFiles(pdfDir));
            using (var s = new Session("Dipole"))
            {
                s.Click("loadConfigToolStripMenuItem1");
                s.WaitIdle();
                s.SetText("Bat1SerialNumberTextBox", "BAT-4711");
                s.SetText("Bat2EndJoulesTextBox", "98765");
                var seen = new List<string>();
                // The print dialog is answered with OK or Print, and its title is kept to prove
                // that exactly one such form appeared.
                s.OnDialog = f => { seen.Add(f.Text); Press(f, "OK", "Print"); };
                // The button's group box is hidden in the designer (2.Designer.cs:830), so PerformClick does nothing;
                // its Click event, joined to BatteryPrintStatsButton_Click, is raised directly.
                s.Raise("BatteryPrintStatsButton");
                s.WaitIdle();
                Assert.Empty(s.Dialogs);
                Assert.Single(seen);
            }
            string pdf = null;
            // Polls for up to 30 seconds, 300 tries at 100 ms each.
            for (int i = 0; i < 300 && pdf == null; i++, System.Threading.Thread.Sleep(100))
                pdf = Directory.GetFiles(pdfDir).FirstOrDefault(f => !old.Contains(f) && new FileInfo(f).Length > 0);
            Assert.True(pdf != null, "no PDF in " + pdfDir);
            System.Threading.Thread.Sleep(500);
            // pdftotext writes the page text to standard output ("-"), keeping the layout, for the
            // checks below.
            var text = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -")
            { UseShellExecute = false, RedirectStandardOutput = true }).StandardOutput.ReadToEnd();
            Assert.Contains("EM Dipole Battery Report", text);
            Assert.Contains("Serial Number: BAT-4711", text);
            Assert.Contains("End Joules: 98765", text);
        }

        // Job 5: the toolbar's tooltips button switches the form's tooltips and names the next action; Help > About and Config Help.
        [Fact]
        public void TooltipsButtonTogglesAndAboutShowsTheVersion()
        {
            using (var s = new Session("Dipole"))
            {
                // Reading the state first makes the test hold whichever way the tooltips start.
                bool before = s.Ui(() => s.Get<ToolTip>("DipoleToolTip").Active);
                s.Click("ActivateToolTipsButton");
                Assert.Equal(!before, s.Ui(() => s.Get<ToolTip>("DipoleToolTip").Active));
                // The button names the next action: after switching tooltips off it reads
                // "Activate Tool Tips".
                Assert.Equal(before ? "Activate Tool Tips" : "Deactivate Tool Tips", s.Ui(() => s.Get<ToolStripButton>("ActivateToolTipsButton").ToolTipText));
                s.Click("ActivateToolTipsButton");
                Assert.Equal(before, s.Ui(() => s.Get<ToolTip>("DipoleToolTip").Active));

                string about = null;
                // The About form's title and all its labels are joined into one string, which is
                // matched below.
                s.OnDialog = f => { about = f.Text + ": " + string.Join(" ", Flatten(f).OfType<Label>().Select(l => l.Text)); Press(f, "OK"); };
                s.Click("aboutToolStripMenuItem");
                for (int i = 0; i < 30 && about == null; i++) System.Threading.Thread.Sleep(100);
                // (?s) lets .* cross the line breaks inside the label texts.
                Assert.Matches(@"(?s)^About: .*Version \d+\.\d+", about);

                // Help > Config Help hands the help file's name to Mono's help viewer, here a recorder.
                string viewer = Path.Combine(Session.Dir, "viewer.sh"), asked = Path.Combine(Session.Dir, "viewer.txt");
                // The recorder script writes the arguments it gets into viewer.txt.
                File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" > " + asked + "\n");
                File.Delete(asked);
                System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
                // The variable is set for the whole test process, not only for this test.
                Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
                s.Click("configHelpToolStripMenuItem");
                for (int i = 0; i < 30 && !File.Exists(asked); i++) System.Threading.Thread.Sleep(100);
                Assert.Empty(s.Dialogs);
                string name = File.ReadAllText(asked).Trim();
                Assert.Equal("ConfigurationUtility.chm", name);
                Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name)));
            }
        }

        /// <summary>
        /// Fills the dialog's private port and baud fields by name and then presses OK.
        /// </summary>
        private static Action<Form> ComSettings(string port, string baud)
        {
            return f =>
            {
                var fields = f.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                ((Control)fields.First(x => x.Name == "comPortBox").GetValue(f)).Text = port;
                ((Control)fields.First(x => x.Name == "baudRateBox").GetValue(f)).Text = baud;
                Press(f, "OK");
            };
        }

        // Job 6: Tools > Connection Settings reopens the port named in the dialog and detects the tool on it.
        [Fact]
        public void ConnectionSettingsReopensThePortAndDetects()
        {
            using (var s = new Session("Dipole"))
            {
                s.StartTool("Pulser", "COM2");
                // The port is given as a bare "2", and the form must open it as COM2.
                s.OnDialog = ComSettings("2", "9600");
                s.Click("connectionSettingsToolStripMenuItem");
                s.WaitIdle();
                Assert.Empty(s.Dialogs);
                Assert.Equal("Pulser Detected.", s.Status);
                Assert.Equal("COM2", s.Ui(() => s.Get<System.IO.Ports.SerialPort>("serialPort1").PortName));
            }
        }

        // A harmless mistake: a baud rate that is not a number.
        [Fact]
        public void NonNumericBaudGivesTheHandlersErrorAndLeavesThePortClosed()
        {
            using (var s = new Session("Dipole"))
            {
                // A baud text that is not a number must come back as the handler's own error
                // message, leaving the port closed.
                s.OnDialog = ComSettings("COM1", "fast");
                s.Click("connectionSettingsToolStripMenuItem");
                s.WaitIdle();
                // Exactly one message box means the error was not followed by a second report or
                // an exception.
                Assert.Single(s.Dialogs);
                Assert.StartsWith("Error opening/writing to serial port :: ", s.Dialogs[0]);
                Assert.False(s.Ui(() => s.Get<System.IO.Ports.SerialPort>("serialPort1").IsOpen));
            }
        }
    }
}
