using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelriTec.Tests
{
    /// <summary>
    /// The tool stand-in (stubs/tool) on a socat pseudo-terminal linked as a COM name in a fresh folder, and the
    /// program's main window on its own UI thread, started as Program.Main starts it. Message boxes are answered
    /// by Answer and their texts kept in Dialogs.
    /// </summary>
    public sealed class Session : IDisposable
    {
        public static readonly string Dir = Environment.GetEnvironmentVariable("MELRITEC_TEST_DIR") ?? Path.Combine(Path.GetTempPath(), "melritec-tests");
        public readonly List<string> Dialogs = new List<string>();
        public Func<string, DialogResult> Answer = text => DialogResult.Yes;
        /// <summary>The path that the next Open or Save dialog takes; null cancels it.</summary>
        public string FilePath;
        /// <summary>Called once, on the UI thread, for any other form that opens beside the main window.</summary>
        public Action<Form> OnDialog;
        public DipoleForm Form;
        public string StateFile;
        private Process socat;
        private static Session current;

        /// <summary>
        /// One UI thread for every session: Mono posts the background workers' completions to the first
        /// thread that ran a message loop.
        /// </summary>
        private static readonly Control Pump = StartPump();

        private static Control StartPump()
        {
            Control pump = null;
            var ready = new ManualResetEvent(false);
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            var ui = new Thread(() =>
            {
                pump = new Control();
                pump.CreateControl();
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => current?.AnswerDialogs();
                timer.Start();
                Application.ThreadException += (s, e) => { lock (current.Dialogs) current.Dialogs.Add("EXCEPTION: " + e.Exception); };
                ready.Set();
                Application.Run();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            ready.WaitOne();
            return pump;
        }

        public Session(string kind, params string[] options) : this(kind, "COM1", true, options) { }

        public Session(string kind, string link, bool openForm, params string[] options)
        {
            current = this;
            Directory.CreateDirectory(Dir);
            Environment.CurrentDirectory = Dir;
            if (kind != null)
                StartTool(kind, link, options);
            if (!openForm)
                return;
            Form = (DipoleForm)Pump.Invoke((Func<DipoleForm>)(() =>
            {
                var form = new DipoleForm();
                form.Show();
                return form;
            }));
            try
            {
                WaitIdle();
            }
            catch (Exception)
            {
                Dispose();
                throw;
            }
        }

        public void StartTool(string kind, string link, params string[] options)
        {
            StopTool();
            StateFile = Path.Combine(Dir, "state-" + link + ".txt");
            File.Delete(StateFile);
            File.Delete(Path.Combine(Dir, link));
            string tool = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool.exe");
            // "Silent" is a line on which nothing answers.
            string program = kind == "Silent" ? "sleep 3600" : $"mono {tool} {kind} {StateFile} {string.Join(" ", options)}";
            socat = Process.Start(new ProcessStartInfo("socat", $"PTY,link={link},rawer \"EXEC:{program}\"")
            { UseShellExecute = false, WorkingDirectory = Dir });
            for (int i = 0; i < 100 && !(File.Exists(Path.Combine(Dir, link)) && (kind == "Silent" || File.Exists(StateFile))); i++)
                Thread.Sleep(100);
            Assert.True(File.Exists(Path.Combine(Dir, link)), "tool stand-in did not start");
        }

        public void StopTool()
        {
            if (socat == null) return;
            if (!socat.HasExited) { socat.Kill(); socat.WaitForExit(5000); }
            socat = null;
        }

        /// <summary>The settings the tool holds now.</summary>
        public Dictionary<string, string> Held
        {
            get
            {
                return File.ReadAllLines(StateFile).Where(l => l.Contains("="))
                    .ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
            }
        }

        public T Ui<T>(Func<T> f) { return (T)Form.Invoke(f); }
        public void Ui(Action a) { Form.Invoke(a); }

        /// <summary>A private field of the form, such as a control.</summary>
        public T Get<T>(string name)
        {
            return Ui(() => (T)typeof(DipoleForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form));
        }

        public void Set(string name, object value)
        {
            Ui(() => typeof(DipoleForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(Form, value));
        }

        /// <summary>Clicks a menu item, button or other control by its field name, as a user does: on its tab.</summary>
        public void Click(string control)
        {
            object c = Get<object>(control);
            Form.BeginInvoke((Action)(() =>
            {
                for (Control p = c as Control; p != null; p = p.Parent)
                    if (p is TabPage page && page.Parent is TabControl tabs)
                        tabs.SelectedTab = page;
                // Mono keeps an exception thrown by a BeginInvoke delegate for EndInvoke, so it is recorded here.
                try
                {
                    if (c is ToolStripItem item) item.PerformClick();
                    else if (c is Button button) button.PerformClick();
                    else if (c is RadioButton radio) radio.Checked = true;
                    else throw new ArgumentException(control);
                }
                catch (Exception e) { lock (Dialogs) Dialogs.Add("EXCEPTION: " + e); }
            }));
            Thread.Sleep(300);
        }

        /// <summary>Raises a control's Click as its wiring does, for controls in a group the designer hides.</summary>
        public void Raise(string control)
        {
            Control c = Get<Control>(control);
            Form.BeginInvoke((Action)(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty })));
            Thread.Sleep(300);
        }

        /// <summary>Gives the first editable text box on the shown tab the focus, as a click into it does.</summary>
        public void FocusField()
        {
            Assert.True(Ui(() => Flatten(Get<TabControl>("tabControl1").SelectedTab).OfType<TextBox>().First(t => t.Visible && t.Enabled && !t.ReadOnly).Focus()), "no field took the focus");
        }

        public string Status { get { return Get<ToolStripStatusLabel>("StatusLabel1").Text; } }

        public string Text(string control) { return Get<Control>(control).Text; }

        public void SetText(string control, string text) { Ui(() => Get<Control>(control).Text = text); }

        /// <summary>Waits until no job runs and none is queued for a second.</summary>
        public void WaitIdle(int seconds = 180)
        {
            var watch = Stopwatch.StartNew();
            int quiet = 0;
            while (quiet < 10)
            {
                Thread.Sleep(100);
                string busy = Ui(() => string.Join(",", typeof(DipoleForm).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(f => f.FieldType == typeof(BackgroundWorker) && ((BackgroundWorker)f.GetValue(Form)).IsBusy
                        || f.Name == "CommandBeingSent" && (bool)f.GetValue(Form)).Select(f => f.Name)));
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "job did not end: " + busy + "; status: " + Status + "; dialogs: " + string.Join(" | ", Dialogs));
                quiet = busy.Length > 0 ? 0 : quiet + 1;
            }
        }

        private void AnswerDialogs()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.GetType().Name == "DialogForm" && f.Visible && f.Tag as string != "answered"
                    && Flatten(f).OfType<Button>().Any(b => b.Text == "Save" || b.Text == "Open"))
                {
                    f.Tag = "answered";
                    var all = Flatten(f).ToList();
                    string path = FilePath;
                    FilePath = null;
                    all.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path ?? "";
                    all.OfType<Button>().First(b => path == null ? b.Text == "Cancel" : (b.Text == "Save" || b.Text == "Open")).PerformClick();
                    continue;
                }
                if (f.Visible && f != Form && f.Tag as string != "answered" && !f.GetType().FullName.Contains("MessageBox") && OnDialog != null)
                {
                    f.Tag = "answered";
                    OnDialog(f);
                    continue;
                }
                if (!f.GetType().FullName.Contains("MessageBox") || f.Tag as string == "answered") continue;
                var field = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                string text = (string)field?.GetValue(f) ?? f.Text;
                f.Tag = "answered";
                lock (Dialogs) Dialogs.Add(text);
                DialogResult result = Answer(text);
                f.BeginInvoke((Action)(() => f.DialogResult = result));
            }
        }

        private static IEnumerable<Control> Flatten(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Flatten(x)));
        }

        public void Dispose()
        {
            if (Form != null)
                Pump.Invoke((Action)(() => { Form.Close(); Form.Dispose(); }));
            StopTool();
        }
    }
}
