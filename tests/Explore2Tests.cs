using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;

namespace MelriTec.Tests
{
    public class Explore2Tests
    {
        private readonly ITestOutputHelper o;
        public Explore2Tests(ITestOutputHelper o) { this.o = o; }
        static System.Collections.Generic.IEnumerable<Control> Flat(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Flat(x)));
        void Dump(Session s, string when)
        {
            o.WriteLine("== " + when + " dialogs: " + string.Join(" | ", s.Dialogs));
            s.Ui(() => { foreach (var c in Flat(s.Get<TabPage>("tabCustomPackets2")).Where(c => c is Label || c is ListBox || c is RadioButton || c is ComboBox))
                o.WriteLine(c.Name + " [" + c.Visible + "] = " + c.Text + (c is ListBox lb ? " {" + string.Join(",", lb.Items.Cast<object>()) + "} sel " + string.Join(",", lb.SelectedIndices.Cast<int>()) : "")); });
        }
        [Fact]
        public void Packets()
        {
            string f1 = Path.Combine(Session.Dir, "p1.cfg"); File.Delete(f1);
            using (var s = new Session("Dipole"))
            {
                s.Ui(() => s.Get<TabControl>("tabControl1").SelectedTab = s.Get<TabPage>("tabCustomPackets2"));
                Dump(s, "start");
                s.Ui(() => s.Get<ComboBox>("SequenceSelectorComboBox").SelectedIndex = 1);
                s.Click("SlideButton");
                Dump(s, "seq1 slide");
                s.Ui(() => { var a = s.Get<ListBox>("AvailableFieldsBox"); a.ClearSelected(); a.SetSelected(3, true); });
                s.Click("AddFieldButton");
                Dump(s, "added");
                s.FilePath = f1; s.Click("saveConfigToolStripMenuItem"); s.WaitIdle();
                o.WriteLine(File.ReadAllText(f1).Substring(File.ReadAllText(f1).IndexOf("Number of Overlays")));
            }
        }
    }
}
