using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;

namespace MelriTec.Tests
{
    public class ExploreTests
    {
        private readonly ITestOutputHelper o;
        public ExploreTests(ITestOutputHelper o) { this.o = o; }

        [Theory]
        [InlineData("Dipole")]
        [InlineData("Pulser")]
        [InlineData("ShortHop")]
        [InlineData("ShortHop485")]
        
        public void Explore(string kind)
        {
            string f1 = Path.Combine(Session.Dir, "x1-" + kind + ".cfg"), f2 = Path.Combine(Session.Dir, "x2-" + kind + ".cfg");
            File.Delete(f1); File.Delete(f2);
            using (var s = new Session(kind))
            {
                s.Click("loadConfigToolStripMenuItem1"); s.WaitIdle();
                o.WriteLine("after collect: " + s.Status + " dialogs: " + string.Join(" | ", s.Dialogs));
                o.WriteLine("CTRL pb=" + s.Text("PulserBaudRateComboBox") + " enc=" + s.Text("EncodingStateComboBox") + " shp1=" + s.Text("SHPressure1TextBox") + " shp1o=" + s.Text("SHP1OffsetTextBox")+ " sn=" + s.Text("SHSerialNumberTextBox") + " ldnp=" + s.Text("LogDelayNotPulsingDateTime") + " ld=" + s.Text("LogDelayDateTime") + " dlg=" + string.Join("|", s.Dialogs)); s.FilePath = f1; s.Click("saveConfigToolStripMenuItem"); s.WaitIdle();
            }
            using (var s = new Session(kind == "Dipole" ? "Pulser" : "Dipole"))
            {
                s.FilePath = f1; s.Click("loadConfigToolStripMenuItem"); s.WaitIdle(); o.WriteLine("mode1 " + s.Get<object>("Mode") + " fp " + s.FilePath); System.Threading.Thread.Sleep(3000); o.WriteLine("mode2 " + s.Get<object>("Mode")+ " forms " + s.Ui(() => string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + ":" + f.Visible))));
                o.WriteLine("after load: " + s.Status + " mode " + s.Get<object>("Mode") + " dialogs: " + string.Join(" | ", s.Dialogs));
                o.WriteLine("write enabled " + s.Ui(() => s.Get<ToolStripMenuItem>("saveConfigToolStripMenuItem1").Enabled) + " overl " + s.Ui(() => s.Get<ToolStripMenuItem>("writeOnlyOverlaysToolStripMenuItem").Enabled));
                foreach (var n in new[]{"StandardPower","QSSSetting","MinRotationRate","LogDelay","StartRotation"}) o.WriteLine(n + "=" + s.Get<object>(n));
                o.WriteLine("box " + s.Text("StandardPowerTextBox") + " qss " + s.Text("QSSSettingTextBox"));
o.WriteLine("CTRL pb=" + s.Text("PulserBaudRateComboBox") + " enc=" + s.Text("EncodingStateComboBox") + " shp1=" + s.Text("SHPressure1TextBox") + " shp1o=" + s.Text("SHP1OffsetTextBox")+ " sn=" + s.Text("SHSerialNumberTextBox") + " ldnp=" + s.Text("LogDelayNotPulsingDateTime") + " ld=" + s.Text("LogDelayDateTime") + " dlg=" + string.Join("|", s.Dialogs));                s.FilePath = f2; s.Click("saveConfigToolStripMenuItem"); s.WaitIdle();
            }
            o.WriteLine(File.ReadAllText(f1));
            var a = File.ReadAllLines(f1); var b = File.ReadAllLines(f2);
            for (int i = 0; i < System.Math.Max(a.Length, b.Length); i++)
                if (i >= a.Length || i >= b.Length || a[i] != b[i]) o.WriteLine("DIFF " + i + ": [" + (i < a.Length ? a[i] : "") + "] -> [" + (i < b.Length ? b[i] : "") + "]");
        }
    }
}
