/*
 * Checks that the main window's start-up detection sets the status text and the visible tabs for
 * each kind of tool, and that a reconnect after swapping tools on the same link detects the new
 * one. Tabs reads the tab names on the form's UI thread through Session.Ui.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MelriTec.Tests
{
    public class DetectionTests
    {
        /// <summary>
        /// Joins the tab page names in their display order, so the expected strings check order as
        /// well as which tabs remain.
        /// </summary>
        private static string Tabs(Session s)
        {
            return s.Ui(() => string.Join(",", s.Get<TabControl>("tabControl1").TabPages.Cast<TabPage>().Select(p => p.Name)));
        }

        /// <summary>
        /// Each row gives the kind of tool to start, the exact status expected once detection ends,
        /// and the tabs left in place.
        /// </summary>
        [Theory]
        [InlineData("Dipole", "EM Dipole Detected.", "tabBasic,tabSensors,tabAdvanced,tabCustomPackets2,tabControl,tabTerminal")]
        [InlineData("Pulser", "Pulser Detected.", "tabBasic,tabPulser,tabSensors,tabAdvanced,tabCustomPackets2,tabTerminal")]
        [InlineData("RotaryPulser", "Rotary Pulser Detected.", "tabBasic,tabPulser,tabSensors,tabAdvanced,tabCustomPackets2,tabTerminal")]
        [InlineData("ShortHop", "Standard Short Hop Dipole Detected.", "tabShortHopConfig,tabShortHopTimers,tabTerminal")]
        [InlineData("ShortHop485", "Short Hop 485 Detected.", "tabShortHopConfig,tabTerminal")]
        public void StartDetectsEachKind(string kind, string status, string tabs)
        {
            using (var s = new Session(kind))
            {
                Assert.Equal(status, s.Status);
                Assert.Equal(tabs, Tabs(s));
                // Dialogs holds every message box text answered during start-up, so detection must
                // raise none.
                Assert.Empty(s.Dialogs);
            }
        }

        [Fact]
        public void ReconnectDetectsAgainAndSilenceIsNoDipole()
        {
            using (var s = new Session("Silent"))
            {
                Assert.StartsWith("No Dipole Detected", s.Status);
                // The tool is replaced on the same COM1 link without reopening the form, so only
                // the reconnect can show the Pulser.
                s.StartTool("Pulser", "COM1");
                // Boxes raised by the silent start are dropped, so the check at the end covers
                // only the reconnect.
                s.Dialogs.Clear();
                // The reconnect runs while an editable field on the shown tab holds the focus, as
                // after a user clicks into it.
                s.FocusField();
                s.Click("reconnectToolStripMenuItem");
                s.WaitIdle();
                Assert.Equal("Pulser Detected.", s.Status);
                Assert.Empty(s.Dialogs);
                Assert.Equal("tabBasic,tabPulser,tabSensors,tabAdvanced,tabCustomPackets2,tabTerminal", Tabs(s));
            }
        }
    }
}
