/*
 * Loads a saved tool configuration from a chosen .cfg text file into the form. The first line
 * picks the route. A Short Hop header sets Mode, and every line then goes through a key scan into
 * SHSettings that ends with SHSyncInternalDataStructure. Otherwise the lines go to an overlay-only
 * scan ending with SyncOnlyOverlays when OnlyOverlays is set, or to a full scan that fills fields
 * and controls through one first-match else-if chain. Each line splits on ':' and '/' into a key
 * and value parts. After the reader closes, a full load rebuilds the tab pages for the detected
 * Mode and syncs non-Short-Hop settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.IO.Ports;
#region MagMod
#endregion
#region DynaNet
#endregion
using System.Resources;
using System.Linq;
using System.Security.Permissions;

namespace MelriTec
{
    public partial class DipoleForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// OnlyOverlays is read as it stands when the menu item is clicked. True limits the load to
        /// the overlay block and keeps the current Mode and tabs. The flag is reset at the end of
        /// the method, so it applies to one load only.
        /// </summary>
        private void loadConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string configFileLine;
            // ':' separates a key from its value and also the parts of a time, and '/' separates
            // the parts of a date. So "Quiet Time: 00:05:00" splits into four words: the key, "
            // 00", "05" and "00". The value of a single-word key is therefore cut at the first ':'
            // or '/' it contains.
            char[] delimiterChars = { ':', '/' };
            // Used only to trim spaces off values; other whitespace such as tabs is kept.
            char[] delimiterChars2 = { ' ' };

            DateTime starttime = DateTime.Now;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "cfg files (*.cfg)|*.cfg|Dipole Config files (*.cfg)|*.cfg";
            // FilterIndex is one-based, so 2 preselects the second entry of the filter string;
            // both entries match *.cfg.
            openFileDialog1.FilterIndex = 2;
            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // so browsing for the file does not change where relative paths resolve.
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.AddExtension = true;
            // When the dialog is cancelled no setting changes; only the two steps at the end of
            // the method run.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {             
                // Mode is cleared only for a full load, so cancelling the dialog or loading
                // overlays only keeps the detected tool's mode.
                if (!OnlyOverlays)
                    Mode = ComMode.NotSet;
                // The tab set is rebuilt below: under Mono a focused field on a removed page hands the focus
                // to this TabControl while its selected page is gone, so it takes the focus first.
                tabControl1.Focus();
                string[] words;
                StreamReader sr;
                // The second argument lets the reader choose the encoding from a byte order mark,
                // falling back to UTF-8 when there is none.
                if ((sr = new StreamReader(openFileDialog1.FileName, true)) != null)
                {
                    try
                    {
                        // The first line is both the format header and, for non-Short-Hop files,
                        // the first data line. It stays in configFileLine, and the loops below
                        // parse it before reading on. An empty file makes it null, so the Contains
                        // call throws and the catch below reports a bad file format.
                        configFileLine = sr.ReadLine();
                        // The header text is matched anywhere in the first line. Each Short Hop
                        // header sets Mode and SHSettings.Type (0 for standard, 1 for 485) and
                        // refreshes the display before any value is read. Any other first line
                        // leaves Mode as cleared or kept above.
                        if (configFileLine.Contains("Short Hop Standard Configuration File"))
                        {
                            Mode = ComMode.ShortHopStandard;
                            SHSettings.Type = 0;
                            ChangeDisplay();
                        }
                        else if (configFileLine.Contains("Short Hop 485 Configuration File"))
                        {
                            Mode = ComMode.ShortHop485;
                            SHSettings.Type = 1;
                            ChangeDisplay();
                        }

                        // The test is on Mode, not on the header. When OnlyOverlays kept a Short
                        // Hop Mode from before, this loop therefore also runs for a file without
                        // the header. The do-while parses the header line too; with no ':' or '/'
                        // it splits into one word and is skipped.
                        if ((Mode == ComMode.ShortHop485) || (Mode == ComMode.ShortHopStandard))
                        {
                            do
                            {
                                // The line is trimmed so that the space the writer leaves after a
                                // value does not reach the date and time pickers.
                                words = configFileLine.Trim().Split(delimiterChars);
                                // A line with no ':' or '/' gives a single word and is ignored.
                                // Every key test below is a separate if rather than an else-if, so
                                // a line whose text contains several keys sets every one of them.
                                if (words.Length > 1)
                                {
                                    // Matching uses Contains, so a key that contains another key
                                    // also matches it. The pressure keys therefore include the ':'
                                    // so that the Offset and Scale lines do not match them.
                                    if (configFileLine.Contains("Short Hop Date"))
                                    {
                                        // A date or time needs exactly three parts after the key:
                                        // "Short Hop Date: 01/02/03" splits into the key, " 01",
                                        // "02" and "03". Any other count, such as an empty value,
                                        // stores "00:00:00", for the date as well. Only the ends
                                        // of the whole line were trimmed, so words[1] keeps its
                                        // leading space.
                                        if (words.Length == 4)
                                            SHSettings.Date = words[1] + "/" + words[2] + "/" + words[3];
                                        else
                                            SHSettings.Date = "00:00:00";
                                    }
                                    if (configFileLine.Contains("Short Hop Time"))
                                    {
                                        if (words.Length == 4)
                                            SHSettings.Time = words[1] + ":" + words[2] + ":" + words[3];
                                        else
                                            SHSettings.Time = "00:00:00";
                                    }
                                    if (configFileLine.Contains("Short Hop Version"))
                                    {
                                        // A single-value key takes only words[1], the text between
                                        // the first delimiter and the next one. A value such as
                                        // "1.2/3" would keep only " 1.2".
                                        SHSettings.Version = words[1];
                                    }
                                    if (configFileLine.Contains("Short Hop Serial Number"))
                                    {
                                        SHSettings.SerialNumber = words[1];
                                    }
                                    if (configFileLine.Contains("Short Hop Head"))
                                    {
                                        // Head is the only Short Hop value converted to a number.
                                        // Convert.ToInt32 accepts the surrounding spaces but
                                        // throws on other text. The outer catch then stops reading
                                        // at this line, keeps what was already set, skips
                                        // SHSyncInternalDataStructure and shows the bad format
                                        // message.
                                        SHSettings.Head = Convert.ToInt32(words[1]);
                                    }
                                    if (configFileLine.Contains("Short Hop Gamma Scaling"))
                                    {
                                        SHSettings.GammScalingFactor = words[1];
                                    }
                                    if (configFileLine.Contains("Short Hop Baud"))
                                    {
                                        SHSettings.ShortHopBaud = words[1];
                                    }
                                    if (configFileLine.Contains("Short Hop Sequence"))
                                    {
                                        SHSettings.Sequence = words[1];
                                    }
                                    if (configFileLine.Contains("Short Hop Quiet Time"))
                                    {
                                        if (words.Length == 4)
                                            SHSettings.QuietTime = words[1] + ":" + words[2] + ":" + words[3];
                                        else
                                            SHSettings.QuietTime = "00:00:00";
                                    }
                                    if (configFileLine.Contains("Short Hop Terminal Time"))
                                    {
                                        if (words.Length == 4)
                                            SHSettings.TerminalTime = words[1] + ":" + words[2] + ":" + words[3];
                                        else
                                            SHSettings.TerminalTime = "00:00:00";
                                    }
                                    if (configFileLine.Contains("Short Hop Startup Delay"))
                                    {
                                        if (words.Length == 4)
                                            SHSettings.StartupDelayTime = words[1] + ":" + words[2] + ":" + words[3];
                                        else
                                            SHSettings.StartupDelayTime = "00:00:00";
                                    }
                                    if (configFileLine.Contains("Short Hop Log Delay"))
                                    {
                                        SHSettings.LogDelay = words[1];
                                    }
                                    // The "Log Record Size" key and the three "Log Records" keys
                                    // differ past their shared prefix, so each of these lines
                                    // matches only its own key.
                                    if (configFileLine.Contains("Short Hop Log Record Size"))
                                    {
                                        SHSettings.LogRecordSize = words[1];
                                    }
                                    if (configFileLine.Contains("Short Hop Total Memory"))
                                    {
                                        SHSettings.TotalMemory = words[1];
                                    }
                                    if (configFileLine.Contains("Short Hop Log Records Used"))
                                    {
                                        SHSettings.LogRecordsUsed = words[1];
                                    }
                                    if (configFileLine.Contains("Short Hop Log Records Unused"))
                                    {
                                        SHSettings.LogRecordsUnused = words[1];
                                    }
                                    if (configFileLine.Contains("Short Hop Log Records Total"))
                                    {
                                        SHSettings.LogRecordsTotal = words[1];
                                    }
                                    if (configFileLine.Contains("Short Hop Battery In Use"))
                                    {
                                        SHSettings.BatteryInUse = words[1];
                                    }
                                    if (configFileLine.Contains("Short Hop Battery 1 Volts"))
                                    {
                                        SHSettings.Battery1Volts = words[1];
                                    }
                                    if (configFileLine.Contains("Short Hop Battery 2 Volts"))
                                    {
                                        SHSettings.Battery2Volts = words[1];
                                    }
                                    if (configFileLine.Contains("Short Hop Battery Threshold"))
                                    {
                                        SHSettings.BatteryThreshold = words[1];
                                    }
                                    if (configFileLine.Contains("Short Hop Pressure 1:"))
                                    {
                                        SHSettings.Pressure1 = words[1];
                                    }
                                    if (configFileLine.Contains("Short Hop Pressure 2:"))
                                    {
                                        SHSettings.Pressure2 = words[1];
                                    }
                                    if (configFileLine.Contains("Short Hop Pressure 1 Offset"))
                                    {
                                        SHSettings.Pressure1Offset = words[1];
                                    }
                                    if (configFileLine.Contains("Short Hop Pressure 2 Offset"))
                                    {
                                        SHSettings.Pressure2Offset = words[1];
                                    }
                                    if (configFileLine.Contains("Short Hop Pressure 1 Scale"))
                                    {
                                        SHSettings.Pressure1Scale = words[1];
                                    }
                                    if (configFileLine.Contains("Short Hop Pressure 2 Scale"))
                                    {
                                        SHSettings.Pressure2Scale = words[1];
                                    }
                                    if (configFileLine.Contains("Short Hop Pause Time"))
                                    {
                                        if (words.Length == 4)
                                            SHSettings.PauseTime = words[1] + ":" + words[2] + ":" + words[3];
                                        else
                                            SHSettings.PauseTime = "00:00:00";
                                    }
                                    if (configFileLine.Contains("Short Hop Remaining Time"))
                                    {
                                        if (words.Length == 4)
                                            SHSettings.RemaniningTime = words[1] + ":" + words[2] + ":" + words[3];
                                        else
                                            SHSettings.RemaniningTime = "00:00:00";
                                    }
                                    // "Short Hop Baud" is not a substring of this key, so a net
                                    // baud line sets only NetBaudRate and leaves ShortHopBaud
                                    // alone.
                                    if (configFileLine.Contains("Short Hop Net Baud Rate"))
                                    {
                                        SHSettings.NetBaudRate = words[1];
                                    }
                                    if (configFileLine.Contains("Short Hop Rotation Threshold"))
                                    {
                                        SHSettings.RotationThreshold = words[1];
                                    }
                                }
                                // ReadLine returns null at the end of the file, which ends the
                                // loop. configFileLine is then null, so neither loop below reads
                                // anything for a Short Hop file.
                                configFileLine = sr.ReadLine();
                            } while (configFileLine != null);
                            // Called once after every line has been read, so the settings gathered
                            // in SHSettings are handed on together rather than one key at a time.
                            SHSyncInternalDataStructure(false);
                        }

                        
                    // An overlay-only load acts on no key but "Number of Overlays" and leaves the
                    // tool's other settings as they are. Unlike the other loops, this one splits
                    // the untrimmed line.
                    if (OnlyOverlays)
                    {
                        while (configFileLine != null)
                        {
                            words = configFileLine.Split(delimiterChars);
                            if (words.Length > 1)
                            {
                                if (configFileLine.Contains("Number of Overlays"))
                                {
                                    // The overlay set is rebuilt from scratch. All 16 slots get a
                                    // new Overlay, and the combo box gets one entry per slot from
                                    // alphabet, whatever count NumOverlays reads. NumOverlays
                                    // comes from words[1]; a value that is not a number throws,
                                    // ends the load through the outer catch and skips
                                    // SyncOnlyOverlays.
                                    Overlays = new Overlay[16];
                                    NumOverlays = Convert.ToInt32(words[1]);
                                    overlayComboBox.Items.Clear();
                                    Overlays = new Overlay[16];
                                    for (int i = 0; i < Overlays.Length; i++)
                                    {
                                        Overlays[i] = new Overlay();
                                        overlayComboBox.Items.Add(alphabet[i]);
                                    }
                                    // All 16 blocks are read, whatever NumOverlays holds. In this
                                    // path a block is found by reading forward to a line
                                    // containing "Definition". The next line names the type and
                                    // number, such as "Sequence: 3", matched in either initial
                                    // case. For Sequence and Packet, the line after that holds the
                                    // definition text passed to SetOverlay.
                                    for (int i = 0; i < Overlays.Length; i++)
                                    {
                                        configFileLine = sr.ReadLine();//Overlay Text
                                        if (configFileLine != null)
                                        {
                                            while (configFileLine.Contains("Definition") == false)
                                            {
                                                configFileLine = sr.ReadLine();//Overlay Text
                                            }
                                        }
                                        configFileLine = sr.ReadLine();
                                        if (configFileLine != null)
                                        {
                                            words = configFileLine.Split(delimiterChars);

                                            if ((words[0].Contains("Sequence")) || (words[0].Contains("sequence")))
                                            {
                                                words[1] = words[1].Trim(delimiterChars2);
                                                Overlays[i].Type = Overlay.OverlayType.Sequence;
                                                configFileLine = sr.ReadLine();
                                                configFileLine.Trim(delimiterChars2);
                                                Overlays[i].OverlayNumber = i;
                                                Overlays[i].BasedOffNumber = i;
                                                // SetOverlay first receives the slot index as both
                                                // numbers. The try then replaces OverlayNumber with
                                                // the number from the file and, for a sequence,
                                                // derives BasedOffNumber from the parsed definition.
                                                // If the file number is not an integer, the
                                                // exception is only logged, both numbers keep the
                                                // slot index and loading goes on.
                                                Overlays[i].SetOverlay(Overlays[i].Type, Overlays[i].OverlayNumber, Overlays[i].BasedOffNumber, configFileLine);
                                                try
                                                {
                                                    Overlays[i].OverlayNumber = Convert.ToInt32(words[1]);
                                                    Overlays[i].BasedOffNumber = DipoleSequenceDefinitions.GetBaseSequenceType(Overlays[i].NewDefinition);

                                                    // GetBaseSequenceType returns -1 when it cannot
                                                    // match the definition to a base sequence. The
                                                    // message names the slot by letter, (char)(0 + 'A')
                                                    // = 'A' for the first slot and 'C' for the third.
                                                    // The overlay is then treated as Unassigned.
                                                    if (Overlays[i].BasedOffNumber == -1)
                                                    {
                                                        MessageBox.Show("Error reading Overlay " + (char)(i + 'A'), "Error!");
                                                        Overlays[i].Type = Overlay.OverlayType.Unassigned;
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    Logger.Log.Error(ex);
                                                }
                                                // Reads the line after the definition, which ends
                                                // this block; the next block's search for
                                                // "Definition" starts after it.
                                                configFileLine = sr.ReadLine();
                                            }
                                            else if ((words[0].Contains("Packet")) || (words[0].Contains("packet")))
                                            {
                                                words[1] = words[1].Trim(delimiterChars2);
                                                Overlays[i].Type = Overlay.OverlayType.Packet;
                                                configFileLine = sr.ReadLine();
                                                configFileLine.Trim(delimiterChars2);
                                                Overlays[i].OverlayNumber = i;
                                                Overlays[i].BasedOffNumber = i;
                                                Overlays[i].SetOverlay(Overlays[i].Type, Overlays[i].OverlayNumber, Overlays[i].BasedOffNumber, configFileLine);
                                                try
                                                {
                                                    Overlays[i].OverlayNumber = Convert.ToInt32(words[1]);
                                                    // In this path a packet overlay's base is its own
                                                    // file number. It is set only after SetOverlay was
                                                    // called with the slot index for both numbers.
                                                    Overlays[i].BasedOffNumber = Overlays[i].OverlayNumber;
                                                }
                                                catch (Exception ex)
                                                {
                                                    Logger.Log.Error(ex);
                                                }
                                                configFileLine = sr.ReadLine();
                                            }
                                            else if ((words[0].Contains("Unassigned")) || (words[0].Contains("unassigned")))
                                            {
                                                // An Unassigned block reads one more line here and
                                                // leaves the slot's Type as the new Overlay set it.
                                                configFileLine = sr.ReadLine();
                                            }
                                        }
                                    }
                                    // The upper bound is Length - 1, so the last of the 16 slots
                                    // is never copied. Packet overlays are stored under their base
                                    // packet number, as in the full load, and every other type
                                    // resets that slot to a copy of the default sequence.
                                    for (int i = 0; i < Overlays.Length - 1; i++)
                                    {
                                        if (Overlays[i].Type == Overlay.OverlayType.Packet)
                                        {
                                            myPacketDefinitions.Packets[Overlays[i].BasedOffNumber] = new object[Overlays[i].NewDefinition.Length];
                                            Overlays[i].NewDefinition.CopyTo(myPacketDefinitions.Packets[Overlays[i].BasedOffNumber], 0);
                                        }
                                        else
                                        {
                                            mySequenceDefinitions.Sequences[i] = new object[DefaultSequenceDefinitions.Sequences[i].Count()];
                                            DefaultSequenceDefinitions.Sequences[i].CopyTo(mySequenceDefinitions.Sequences[i], 0);
                                        }
                                    }
                                    // this adds all the definitions to the array, useful for cloning, when the uplink is connected,
                                    SequenceSelectorComboBox_SelectedIndexChanged(null, null);
                                }
                            }
                            // This read also moves past the last line read inside the overlay
                            // blocks, so that line is never matched as a key.
                            configFileLine = sr.ReadLine();
                        }
                        // Runs at the end of the file even when no "Number of Overlays" line was
                        // found, so the overlay state is synced either way.
                        SyncOnlyOverlays(false);

                    }
                    else
                    {
                        // Full load: each line goes through one first-match else-if chain. Order
                        // matters wherever one key contains another: "Log Delay Not Pulsing" comes
                        // before "Log Delay", "Downlink Delay0" to "3" before "Downlink Delay:",
                        // and "Gamma Error Count" before the plain "Error Count". A new key must
                        // be placed above any shorter key it contains.
                        while (configFileLine != null)
                        {
                            // Trimmed as in the Short Hop loop, so a time such as "Log Delay: 00:02:00 "
                            // reaches its picker without the trailing space.
                            words = configFileLine.Trim().Split(delimiterChars);
                            if (words.Length > 1)
                            {
                                // A key with nothing after its delimiter gives an empty words[1],
                                // so its setting keeps its current value instead of being cleared.
                                // words[1] is then trimmed of spaces, but words[2] and words[3]
                                // are not.
                                if (words[1] != "")
                                {
                                    words[1] = words[1].Trim(delimiterChars2);
                                    // Only the main firmware line counts as the tool version. The
                                    // other version lines also contain "Version: ", so they are
                                    // excluded here and reach their own branches below.
                                    if (configFileLine.Contains("Version: ") && (configFileLine.Contains("Mud Version") == false) && (configFileLine.Contains("TX CPU Version") == false) && (configFileLine.Contains("DI Version") == false) && (configFileLine.Contains("Gamma Version") == false) && (configFileLine.Contains("Radio Modem") == false))
                                    {
                                        Version = words[1];
                                        // Mode follows the version text. "Dipole" is tested first,
                                        // then "Pulser", and "Rotary" narrows a pulser to
                                        // RotaryPulser. A version with neither word leaves Mode as
                                        // it was, which for a full load is NotSet until the end of
                                        // the method turns it into Dipole. The tabs are built here
                                        // and built again after the file is read.
                                        if (Version.Contains("Dipole"))
                                        {
                                            tabControl1.TabPages.Clear();
                                            tabControl1.TabPages.Add(tabBasic);
                                            tabControl1.TabPages.Add(tabSensors);
                                            tabControl1.TabPages.Add(tabAdvanced);
                                            tabControl1.TabPages.Add(tabCustomPackets2);
                                            tabControl1.TabPages.Add(tabControl);
                                            if (!tabControl1.TabPages.Contains(tabTerminal))
                                                tabControl1.TabPages.Add(tabTerminal);
                                            Mode = ComMode.Dipole;
                                            ChangeDisplay();
                                        }
                                        else if (Version.Contains("Pulser"))
                                        {
                                            Mode = ComMode.Pulser;

                                            if (Version.Contains("Rotary"))
                                                Mode = ComMode.RotaryPulser;

                                            string mTemp;
                                            if (Mode == ComMode.Pulser)
                                                mTemp = string.Format("Pulser Detected.");
                                            else
                                                mTemp = string.Format("Rotary Pulser Detected.");

                                            tabControl1.TabPages.Clear();
                                            tabControl1.TabPages.Add(tabBasic);
                                            tabControl1.TabPages.Add(tabPulser);
                                            tabControl1.TabPages.Add(tabSensors);
                                            tabControl1.TabPages.Add(tabAdvanced);
                                            tabControl1.TabPages.Add(tabCustomPackets2);
                                            if (!tabControl1.TabPages.Contains(tabTerminal))
                                                tabControl1.TabPages.Add(tabTerminal);
                                            ChangeDisplay();
                                        }
                                    }
                                    else if (configFileLine.Contains("Rig Code"))
                                    {
                                        RigCode = words[1];
                                    }
                                    else if (configFileLine.Contains("Radio Modem Version"))
                                    {
                                        RadioModemVersion = words[1];
                                    }
                                    else if (configFileLine.Contains("Mud Version"))
                                    {
                                        MudPulseCPUVersion = words[1];
                                    }
                                    else if (configFileLine.Contains("Log Delay Not Pulsing"))
                                    {
                                        // Like every "h:m:s" key in this chain, the value needs
                                        // its two ':' separators to fill words[2] and words[3]. A
                                        // value without them throws and ends the load through the
                                        // outer catch.
                                        LogDelayNotPulsing = words[1] + ":" + words[2] + ":" + words[3];
                                    }
                                    else if (configFileLine.Contains("TX CPU Version"))
                                    {
                                        TXCPUVersion = words[1];
                                    }
                                    else if (configFileLine.Contains("DI Version"))
                                    {
                                        DIVersion = words[1];
                                    }
                                    else if (configFileLine.Contains("Gamma Version"))
                                    {
                                        GammaVersion = words[1];
                                    }
                                    else if (configFileLine.Contains("Quiet Before Survey"))
                                    {
                                        QSSSetting = words[1];
                                    }
                                    else if (configFileLine.Contains("Data Sequence"))
                                    {
                                        // Takes the number before the first '-'. For "3 - X",
                                        // IndexOf gives 1, Substring(0, 1) is "3" and DataSequence
                                        // becomes 3. Without a '-' the value is ignored and
                                        // DataSequence keeps its old value.
                                        int temp = words[1].IndexOf("-");
                                        if (temp > -1)
                                            DataSequence = Convert.ToInt32(words[1].Substring(0, temp));
                                    }
                                    else if (configFileLine.Contains("Frequency"))
                                    {
                                        // Any line containing "Frequency" that no earlier branch
                                        // took lands here.
                                        Frequency = words[1];
                                    }
                                    else if (configFileLine.Contains("Use Downlink"))
                                    {
                                        // Only the exact text "Yes" enables the downlink delay;
                                        // any other value, "yes" included, sets DownlinkDelayOff.
                                        DownlinkDelayOff = (words[1] == "Yes") ? false : true;
                                    }
                                    else if (configFileLine.Contains("Downlink Delay0"))
                                    {
                                        DownlinkDelay0 = words[1] + ":" + words[2] + ":" + words[3];
                                    }
                                    else if (configFileLine.Contains("Downlink Delay1"))
                                    {
                                        DownlinkDelay1 = words[1] + ":" + words[2] + ":" + words[3];
                                    }
                                    else if (configFileLine.Contains("Downlink Delay2"))
                                    {
                                        DownlinkDelay2 = words[1] + ":" + words[2] + ":" + words[3];
                                    }
                                    else if (configFileLine.Contains("Downlink Delay3"))
                                    {
                                        DownlinkDelay3 = words[1] + ":" + words[2] + ":" + words[3];
                                    }
                                    else if (configFileLine.Contains("Downlink Delay:"))
                                    {
                                        // The chosen delay is stored as an index, found by
                                        // comparing the time as text with DownlinkDelay1 to 3. So
                                        // the Delay1 to 3 lines must come earlier in the file. For
                                        // example, with DownlinkDelay2 at "00:10:00", "Downlink
                                        // Delay: 00:10:00" gives 2. A time that matches none of
                                        // them, or only DownlinkDelay0, gives 0. Fewer than four
                                        // words leaves DownlinkDelay unchanged.
                                        if (words.Length >= 4)
                                        {
                                            string delay = words[1] + ":" + words[2] + ":" + words[3];
                                            if (delay == DownlinkDelay1)
                                                DownlinkDelay = 1;
                                            else if (delay == DownlinkDelay2)
                                                DownlinkDelay = 2;
                                            else if (delay == DownlinkDelay3)
                                                DownlinkDelay = 3;
                                            else
                                                DownlinkDelay = 0;
                                        }
                                    }
                                    else if (configFileLine.Contains("Encoding"))
                                    {

                                        // Pulser files state the encoding rate in words[2], such
                                        // as "0.625", "0.75" or "1.5". Other tools state a name in
                                        // words[1]. Any other value leaves EncodingState
                                        // unchanged. Mode must already have been set by the
                                        // Version line.
                                        if ((Mode == ComMode.Pulser) || (Mode == ComMode.RotaryPulser))
                                        {
                                            if (words[2].Contains("0.625"))
                                                EncodingState = 2;
                                            else if (words[2].Contains("0.75"))
                                                EncodingState = 1;
                                            else if (words[2].Contains("1.5"))
                                                EncodingState = 3;
                                        }
                                        else
                                        {
                                            // The names are compared exactly, so case and extra
                                            // words matter. "Standard" and "Old" both give 0.
                                            if (words[1] == "Error Correction")
                                                EncodingState = 1;
                                            else if (words[1] == "Chirp")
                                                EncodingState = 2;
                                            else if ((words[1] == "Standard") || (words[1] == "Old"))
                                                EncodingState = 0;
                                        }
                                    }
                                    else if (configFileLine.Contains("Repeat Packet 3"))
                                    {
                                        // Only the exact text "Yes" turns this on; anything else
                                        // turns it off.
                                        RepeatPacket3 = (words[1] == "Yes") ? true : false;
                                    }
                                    else if (configFileLine.Contains("Downlink When Rotation Stops"))
                                    {
                                        // DAR holds a text code: "1" when downlink on rotation
                                        // stop is on, "2" when only downlink after surveys is on,
                                        // and "0" otherwise. The surveys line leaves an existing
                                        // "1" alone, so "1" wins when the rotation line comes
                                        // first. A rotation line that comes later overwrites
                                        // either code.
                                        DAR = (words[1] == "Yes") ? "1" : "0";
                                    }
                                    else if (configFileLine.Contains("Downlink After Surveys"))
                                    {
                                        if (DAR != "1")
                                        {
                                            DAR = (words[1] == "Yes") ? "2" : "0";
                                        }
                                    }
                                    else if (configFileLine.Contains("Standard Power Setting"))
                                    {
                                        StandardPower = words[1];
                                    }
                                    else if (configFileLine.Contains("High Power Setting"))
                                    {
                                        HighPower = words[1];
                                    }
                                    else if (configFileLine.Contains("High Power Delay"))
                                    {
                                        // The Off flag is derived from the text, so only the exact
                                        // "00:00:00" sets HighPowerDelayOff; a value such as
                                        // "00:00:30" clears it.
                                        HighPowerDelay = words[1] + ":" + words[2] + ":" + words[3];

                                        if (HighPowerDelay != "00:00:00")
                                            HighPowerDelayOff = false;
                                        else
                                            HighPowerDelayOff = true;
                                    }
                                    else if (configFileLine.Contains("Startup Delay"))
                                    {
                                        // StartupDelayOff follows the same exact-text rule as the
                                        // high power delay.
                                        StartupDelay = words[1] + ":" + words[2] + ":" + words[3];

                                        if (StartupDelay != "00:00:00")
                                            StartupDelayOff = false;
                                        else
                                            StartupDelayOff = true;
                                    }
                                    else if (configFileLine.Contains("Log Delay") && !(configFileLine.Contains("Not Pulsing")))
                                    {
                                        LogDelay = words[1] + ":" + words[2] + ":" + words[3];
                                    }
                                    else if (configFileLine.Contains("Version Text String"))
                                    {
                                        VersionText = words[1];
                                    }
                                    else if (configFileLine.Contains("Log Always"))
                                    {
                                        LogAlways = (words[1] == "Yes") ? true : false;
                                    }
                                    else if (configFileLine.Contains("Use Rotation Sensing"))
                                    {
                                        RotationSensingCheck = (words[1] == "Yes") ? true : false;
                                    }
                                    else if (configFileLine.Contains("Start Rotation"))
                                    {
                                        StartRotation = words[1] + ":" + words[2] + ":" + words[3];
                                    }
                                    else if (configFileLine.Contains("Stop Rotation"))
                                    {
                                        StopRotation = words[1] + ":" + words[2] + ":" + words[3];
                                    }
                                    else if (configFileLine.Contains("Min Rotation Rate"))
                                    {
                                        MinRotationRate = words[1];
                                    }
                                    else if (configFileLine.Contains("Power Increase When Rotating"))
                                    {
                                        PowerIncrease = words[1];
                                    }
                                    else if (configFileLine.Contains("Rotation Sense Mode"))
                                    {
                                        int temp = words[1].IndexOf("-");
                                        if (temp > -1)
                                            RotationMode = Convert.ToInt32(words[1].Substring(0, temp));
                                    }
                                    else if (configFileLine.Contains("Survey Packet Repeat Count"))
                                    {
                                        SurveyPacketRepeat = words[1];
                                    }
                                    else if (configFileLine.Contains("Packet Insert Count"))
                                    {
                                        SurveyPacketInsert = words[1];
                                    }
                                    else if (configFileLine.Contains("Gamma Scaling") && !(configFileLine.Contains("Near")))
                                    {
                                        // Near-bit gamma scaling lines also contain "Gamma
                                        // Scaling". The Near test passes them on to the Near Bit
                                        // Gamma Scaling branch further down.
                                        GammaScaling = words[1];
                                    }
                                    else if (configFileLine.Contains("Gamma Averaging Time"))
                                    {
                                        GammaAveragingTime = words[1];
                                    }
                                    else if (configFileLine.Contains("Gamma Error Count"))
                                    {
                                        if (words.Length > 2)
                                        {
                                            // A time value gives more than two words and is
                                            // rebuilt directly. A plain count is in 20-second
                                            // units. For example, 200 gives 4000 seconds: 4000 /
                                            // 3600 = 1 hour, (4000 % 3600) / 60 = 6 minutes and 40
                                            // seconds left, stored without padding as "1:6:40". A
                                            // count of 255 stores "00:00:00".
                                            GammaErrorCount = words[1] + ":" + words[2] + ":" + words[3];
                                        }
                                        else
                                        {
                                            int t = Convert.ToInt32(words[1]);
                                            if (t != 255)
                                            {
                                                t = t * 20;
                                                int hrs = t / 3600;
                                                int min = (t % 3600) / 60;
                                                int seg = (t % 3600) % 60;
                                                GammaErrorCount = hrs.ToString() + ":" + min.ToString() + ":" + seg.ToString();
                                            }
                                            else
                                            {
                                                GammaErrorCount = "00:00:00";
                                            }
                                        }

                                        // IgnoreGammaErrors is set only when the text is exactly
                                        // "00:00:00", as a count of 255 or an all-zero time
                                        // produces.
                                        if (GammaErrorCount != "00:00:00")
                                            IgnoreGammaErrors = false;
                                        else
                                            IgnoreGammaErrors = true;
                                    }
                                    else if (configFileLine.Contains("Pressure Sensor"))
                                    {
                                        // Any value containing "External" selects 1; every other
                                        // value selects 0.
                                        if (words[1].Contains("External"))
                                            PressureSensor = 1;
                                        else
                                            PressureSensor = 0;
                                    }
                                    else if (configFileLine.Contains("Pressure 1 Offset"))
                                    {
                                        Pressure1Offset = words[1];
                                    }
                                    else if (configFileLine.Contains("Pressure 2 Offset"))
                                    {
                                        Pressure2Offset = words[1];
                                    }
                                    else if (configFileLine.Contains("Pressure 1 Scaling"))
                                    {
                                        // The text box is set first and the field read back from
                                        // it, so the field always equals the box's text after the
                                        // assignment.
                                        Pressure1ScalingTextBox.Text = words[1];
                                        Pressure1Scaling = Pressure1ScalingTextBox.Text;
                                    }
                                    else if (configFileLine.Contains("Pressure 2 Scaling"))
                                    {
                                        Pressure2ScalingTextBox.Text = words[1];
                                        Pressure2Scaling = Pressure2ScalingTextBox.Text;
                                    }
                                    else if (configFileLine.Contains("Toolface Source"))
                                    {
                                        ToolfaceSourceComboBox.Text = words[1];
                                        // SelectedIndex is read after Text is set, so
                                        // ToolfaceSource takes the index of whichever item the
                                        // combo box selected for that text. The two lines must
                                        // stay in this order.
                                        ToolfaceSource = ToolfaceSourceComboBox.SelectedIndex;
                                    }
                                    else if (configFileLine.Contains("DI Error Count") || configFileLine.Contains("Error Count"))
                                    {
                                        // Gamma error lines are already taken by the earlier
                                        // branch. This branch handles the DI key and any other
                                        // line containing "Error Count" that nothing above
                                        // matched, and skips lines naming Gamma. Counts and times
                                        // convert exactly as for the gamma error count, and
                                        // IgnoreDIErrors is set only for "00:00:00".
                                        if (!configFileLine.Contains("Gamma"))
                                        {
                                            if (words.Length > 2)
                                            {
                                                DIErrorCount = words[1] + ":" + words[2] + ":" + words[3];
                                            }
                                            else
                                            {
                                                int t = Convert.ToInt32(words[1]);
                                                if (t != 255)
                                                {
                                                    t = t * 20;
                                                    int hrs = t / 3600;
                                                    int min = (t % 3600) / 60;
                                                    int seg = (t % 3600) % 60;
                                                    DIErrorCount = hrs.ToString() + ":" + min.ToString() + ":" + seg.ToString();
                                                }
                                                else
                                                {
                                                    DIErrorCount = "00:00:00";
                                                }
                                            }
                                            if (DIErrorCount != "00:00:00")
                                                IgnoreDIErrors = false;
                                            else
                                                IgnoreDIErrors = true;

                                        }
                                    }
                                    else if (configFileLine.Contains("Crossover Angle Mode"))
                                    {
                                        CrossoverAngle = words[1];
                                    }
                                    else if (configFileLine.Contains("Near Bit Enable"))
                                    {
                                        NearBitEnable = words[1];
                                    }
                                    else if (configFileLine.Contains("Near Bit Listen"))
                                    {
                                        NearBitListen = words[1];
                                    }
                                    else if (configFileLine.Contains("Near Bit Mode"))
                                    {
                                        NearBitMode = words[1];
                                    }
                                    else if (configFileLine.Contains("System Type"))
                                    {
                                        SysType = words[1];
                                    }
                                    else if (configFileLine.Contains("Near Bit Gamma Scaling"))
                                    {
                                        NearBitGammaScaling = words[1];
                                    }
                                    else if (configFileLine.Contains("Temperature Source"))
                                    {
                                        // A value containing "Local" selects 0; any other value
                                        // selects 1.
                                        if (words[1].Contains("Local"))
                                            TemperatureSource = 0;
                                        else
                                            TemperatureSource = 1;
                                    }
                                    else if (configFileLine.Contains("Net Bus Baud Rate"))
                                    {
                                        NetBusBaudRate = words[1];
                                    }
                                    else if (configFileLine.Contains("Battery Selected"))
                                    {
                                        // The tests run in the order "1", "2", "B". A value
                                        // containing both digits gives 0, a value containing only
                                        // "2" gives 1, and one with neither digit nor an
                                        // upper-case 'B' gives 2.
                                        if (words[1].Contains("1"))
                                            BatterySelected = 0;
                                        else if (words[1].Contains("2"))
                                            BatterySelected = 1;
                                        else if (words[1].Contains("B"))
                                            BatterySelected = 3;
                                        else
                                            BatterySelected = 2;
                                    }
                                    else if (configFileLine.Contains("Battery Threshold Voltage"))
                                    {
                                        BatteryShutdown = words[1];
                                    }
                                    else if (configFileLine.Contains("Battery Type"))
                                    {
                                        // A non-numeric battery type is caught here and stored as
                                        // 0, so unlike Head or the overlay count it does not end
                                        // the load.
                                        try
                                        {
                                            BatteryType = Convert.ToInt32(words[1]);
                                        }
                                        catch
                                        {
                                            BatteryType = 0;
                                        }
                                    }
                                    else if (configFileLine.Contains("Battery Switching"))
                                    {
                                        BatterySwitching = words[1];
                                    }
                                    else if (configFileLine.Contains("Battery 1 Serial Number"))
                                    {
                                        // The battery serial and energy values go only into their
                                        // text boxes; no field is set by these keys.
                                        Bat1SerialNumberTextBox.Text = words[1];
                                    }
                                    else if (configFileLine.Contains("Battery 1 Starting Joules"))
                                    {
                                        Bat1StartingJoulesTextBox.Text = words[1];
                                    }
                                    else if (configFileLine.Contains("Battery 1 Joules Used"))
                                    {
                                        Bat1JoulesUsedTextBox.Text = words[1];
                                    }
                                    else if (configFileLine.Contains("Battery 1 End Joules"))
                                    {
                                        Bat1EndJoulesTextBox.Text = words[1];
                                    }
                                    else if (configFileLine.Contains("Battery 2 Serial Number"))
                                    {
                                        Bat2SerialNumberTextBox.Text = words[1];
                                    }
                                    else if (configFileLine.Contains("Battery 2 Starting Joules"))
                                    {
                                        Bat2StartingJoulesTextBox.Text = words[1];
                                    }
                                    else if (configFileLine.Contains("Battery 2 Joules Used"))
                                    {
                                        Bat2JoulesUsedTextBox.Text = words[1];
                                    }
                                    else if (configFileLine.Contains("Battery 2 End Joules"))
                                    {
                                        Bat2EndJoulesTextBox.Text = words[1];
                                    }
                                    else if (configFileLine.Contains("Transmit Timeout"))
                                    {
                                        // Only a full "h:m:s" value is taken; a shorter one leaves
                                        // TransmitTimeout unchanged.
                                        if (words.Length >= 4)
                                        {
                                            words[1] = words[1].Trim(delimiterChars2);
                                            string interval = words[1] + ":" + words[2] + ":" + words[3];
                                            TransmitTimeout = interval;
                                        }
                                    }
                                    else if (configFileLine.Contains("Number of Overlays"))
                                    {
                                        // Same rebuild of all 16 slots and combo box entries as in
                                        // the overlay-only path, but each block here has a fixed
                                        // layout rather than being found by searching for
                                        // "Definition". Blocks are read for every slot even when
                                        // NumOverlays is smaller.
                                        Overlays = new Overlay[16];
                                        NumOverlays = Convert.ToInt32(words[1]);
                                        overlayComboBox.Items.Clear();
                                        Overlays = new Overlay[16];
                                        for (int i = 0; i < Overlays.Length; i++)
                                        {
                                            Overlays[i] = new Overlay();
                                            overlayComboBox.Items.Add(alphabet[i]);
                                        }
                                        for (int i = 0; i < Overlays.Length; i++)
                                        {
                                            // Two reads per block: the first is discarded as the
                                            // overlay text, and the second is the type line. If a
                                            // type line matches no branch, nothing more is read
                                            // for that slot and the next block starts on the
                                            // following line.
                                            configFileLine = sr.ReadLine();//Overlay Text
                                            configFileLine = sr.ReadLine();
                                            if (configFileLine != null)
                                            {
                                                words = configFileLine.Split(delimiterChars);

                                                if ((words[0].Contains("Sequence")) || (words[0].Contains("sequence")))
                                                {
                                                    words[1] = words[1].Trim(delimiterChars2);
                                                    Overlays[i].Type = Overlay.OverlayType.Sequence;
                                                    configFileLine = sr.ReadLine();
                                                    configFileLine.Trim(delimiterChars2);
                                                    Overlays[i].OverlayNumber = i;
                                                    Overlays[i].BasedOffNumber = i;
                                                    Overlays[i].SetOverlay(Overlays[i].Type, Overlays[i].OverlayNumber, Overlays[i].BasedOffNumber, configFileLine);
                                                    try
                                                    {
                                                        Overlays[i].OverlayNumber = Convert.ToInt32(words[1]);
                                                        Overlays[i].BasedOffNumber = DipoleSequenceDefinitions.GetBaseSequenceType(Overlays[i].NewDefinition);

                                                        if (Overlays[i].BasedOffNumber == -1)
                                                        {
                                                            MessageBox.Show("Error reading Overlay " + (char)(i + 'A'), "Error!");
                                                            Overlays[i].Type = Overlay.OverlayType.Unassigned;
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        Logger.Log.Error(ex);
                                                    }
                                                    configFileLine = sr.ReadLine();
                                                }
                                                else if ((words[0].Contains("Packet")) || (words[0].Contains("packet")))
                                                {
                                                    words[1] = words[1].Trim(delimiterChars2);
                                                    Overlays[i].Type = Overlay.OverlayType.Packet;
                                                    configFileLine = sr.ReadLine();
                                                    configFileLine.Trim(delimiterChars2);
                                                    Overlays[i].OverlayNumber = i;
                                                    // Here the base packet is the file number, with the
                                                    // slot index as the fallback when that number is not
                                                    // an integer. SetOverlay receives that base.
                                                    // OverlayNumber then takes the same file number, so
                                                    // a bad number leaves OverlayNumber at the slot
                                                    // index and only logs the error.
                                                    try
                                                    {
                                                        Overlays[i].BasedOffNumber = Convert.ToInt32(words[1]);
                                                    }
                                                    catch
                                                    {
                                                        Overlays[i].BasedOffNumber = i;
                                                    }
                                                    Overlays[i].SetOverlay(Overlays[i].Type, Overlays[i].OverlayNumber, Overlays[i].BasedOffNumber, configFileLine);
                                                    try
                                                    {
                                                        Overlays[i].OverlayNumber = Convert.ToInt32(words[1]);
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        Logger.Log.Error(ex);
                                                    }
                                                    configFileLine = sr.ReadLine();
                                                }
                                                else if ((words[0].Contains("Unassigned")) || (words[0].Contains("unassigned")))
                                                {
                                                    // An Unassigned block here carries two more lines,
                                                    // both skipped, and the slot is marked Unassigned
                                                    // explicitly.
                                                    configFileLine = sr.ReadLine();
                                                    configFileLine = sr.ReadLine();
                                                    Overlays[i].Type = Overlay.OverlayType.Unassigned;
                                                }
                                            }
                                        }
                                        // Each target array is allocated at the source's length
                                        // before CopyTo, which needs room for every element. Two
                                        // packet overlays with the same base number write the same
                                        // entry in myPacketDefinitions, and the later slot wins.
                                        for (int i = 0; i < Overlays.Length - 1; i++)
                                        {
                                            if (Overlays[i].Type == Overlay.OverlayType.Packet)
                                            {
                                                // Base Off number means that this overlay is based off a default packet
                                                myPacketDefinitions.Packets[Overlays[i].BasedOffNumber] = new object[Overlays[i].NewDefinition.Length];
                                                Overlays[i].NewDefinition.CopyTo(myPacketDefinitions.Packets[Overlays[i].BasedOffNumber], 0);
                                            }
                                            else
                                            {
                                                // Sequence overlays are not copied into
                                                // mySequenceDefinitions here. Their slot is reset
                                                // from DefaultSequenceDefinitions, just as an
                                                // unassigned slot is.
                                                mySequenceDefinitions.Sequences[i] = new object[DefaultSequenceDefinitions.Sequences[i].Count()];
                                                DefaultSequenceDefinitions.Sequences[i].CopyTo(mySequenceDefinitions.Sequences[i], 0);
                                            }
                                        }
                                        // this adds all the definitions to the array, useful for cloning, when the uplink is connected,
                                        SequenceSelectorComboBox_SelectedIndexChanged(null, null);
                                    }
                                    else if (configFileLine.Contains("SurveySend"))
                                    {
                                        // Each pulser and motor key below sets its control first
                                        // and then copies the control's text into the matching
                                        // field, so the field always equals what the control shows
                                        // after the assignment.
                                        SurveySendDelayTime.Text = words[1];
                                        SurveySendDelay = SurveySendDelayTime.Text;
                                    }
                                    else if (configFileLine.Contains("SurveySample"))
                                    {
                                        SurveySampleDelayTime.Text = words[1];
                                        SurveySampleDelay = SurveySampleDelayTime.Text;
                                    }
                                    else if (configFileLine.Contains("PulserBaud"))
                                    {
                                        PulserBaudRateComboBox.Text = words[1];
                                        PulserBaudRate = PulserBaudRateComboBox.Text;
                                    }
                                    else if (configFileLine.Contains("MotorMode"))
                                    {
                                        motorModeComboBox.Text = words[1];
                                        MotorMode = motorModeComboBox.Text;
                                    }
                                    else if (configFileLine.Contains("HomingDutyCycle"))
                                    {
                                        motorHomingDutyCycle.Text = words[1];
                                        HomingDutyCycle = motorHomingDutyCycle.Text;
                                    }
                                    else if (configFileLine.Contains("MagnetWidth"))
                                    {
                                        mwidTextBox.Text = words[1];
                                        MagnetWidth = mwidTextBox.Text;
                                    }
                                    else if (configFileLine.Contains("HomeAfterPackets"))
                                    {
                                        motorHomeAfterPackets.Text = words[1];
                                        HomeAfterPackets = motorHomeAfterPackets.Text;
                                    }
                                    else if (configFileLine.Contains("MotorGain"))
                                    {
                                        motorGain.Text = words[1];
                                        MotorGain = motorGain.Text;
                                    }
                                    else if (configFileLine.Contains("LogicalPosition"))
                                    {
                                        motorPosition.Text = words[1];
                                        LogicalPosition = motorPosition.Text;
                                    }
                                    else if (configFileLine.Contains("VibrationThreshold"))
                                    {
                                        motorVibrationThreshold.Text = words[1];
                                        VibrationThreshold = motorVibrationThreshold.Text;
                                    }
                                    else if (configFileLine.Contains("JammingParameter"))
                                    {
                                        motorStallDuration.Text = words[1];
                                        PulserStall = motorStallDuration.Text;
                                    }
                                    else if (configFileLine.Contains("Overcurrent"))
                                    {
                                        motorCurrent.Text = words[1];
                                        PulserCurrent = motorCurrent.Text;
                                    }
                                    else if (configFileLine.Contains("GapPercentage"))
                                    {
                                        motorGap.Text = words[1];
                                        PulserGap = motorGap.Text;
                                    }
                                    else if (configFileLine.Contains("GearRatio"))
                                    {
                                        mgearComboBox.Text = words[1];
                                        PulserGearRatio = mgearComboBox.Text;
                                    }
                                }

                            }
                            // Advances the full-load loop. After a "Number of Overlays" line, this
                            // also skips the last line read by the overlay blocks.
                            configFileLine = sr.ReadLine();
                        }
                    }
                    }
                    catch (Exception ex)
                    {
                        // A parse error stops reading at the failing line. Settings already
                        // applied stay, and the code below still closes the file and rebuilds the
                        // display for whatever Mode was reached.
                        Logger.Log.Error(ex);
                        MessageBox.Show("Bad file format :: " + ex.Message, "Error!");
                    }
                    // Runs after the catch, so the file is closed after a reported format error as
                    // well.
                    sr.Close();

                    // An overlay-only load keeps the current tabs and Mode. A full load shows the
                    // page set for the Mode the file produced.
                    if (!OnlyOverlays)
                    {
                        if (Mode == ComMode.ShortHopStandard)
                        {
                            string mTemp = string.Format("Standard Short Hop Dipole Detected.");
                            tabControl1.TabPages.Clear();
                            tabControl1.TabPages.Add(tabShortHopConfig);
                            tabControl1.TabPages.Add(tabShortHopTimers);
                            if (!tabControl1.TabPages.Contains(tabTerminal))
                                tabControl1.TabPages.Add(tabTerminal);
                            // Standard Short Hop shows the frequency and baud, transmit sequence
                            // and terminal time controls, and hides the gamma scaling, heading,
                            // serial number and pause time ones. The 485 branch below does the
                            // opposite and has one config tab instead of two.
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
                            string mTemp = string.Format("Short Hop 485 Detected.");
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
                        else if ((Mode == ComMode.Pulser) || (Mode == ComMode.RotaryPulser))
                        {
                            string mTemp;
                            if (Mode == ComMode.Pulser)
                                mTemp = string.Format("Pulser Detected.");
                            else
                                mTemp = string.Format("Rotary Pulser Detected.");
                            // Repeats the page set chosen when the Version line was read, then
                            // refreshes the display now that every setting is loaded.
                            tabControl1.TabPages.Clear();
                            tabControl1.TabPages.Add(tabBasic);
                            tabControl1.TabPages.Add(tabPulser);
                            tabControl1.TabPages.Add(tabSensors);
                            tabControl1.TabPages.Add(tabAdvanced);
                            tabControl1.TabPages.Add(tabCustomPackets2);
                            if (!tabControl1.TabPages.Contains(tabTerminal))
                                tabControl1.TabPages.Add(tabTerminal);
                            ChangeDisplay();
                        }
                        else
                        {
                            // Any other Mode, including Dipole and a NotSet left by a file whose
                            // version named no tool, gets the EM dipole page set.
                            string mTemp = string.Format("EM Dipole Detected.");
                            tabControl1.TabPages.Clear();
                            tabControl1.TabPages.Add(tabBasic);
                            tabControl1.TabPages.Add(tabSensors);
                            tabControl1.TabPages.Add(tabAdvanced);
                            tabControl1.TabPages.Add(tabCustomPackets2);
                            tabControl1.TabPages.Add(tabControl);
                            if (!tabControl1.TabPages.Contains(tabTerminal))
                                tabControl1.TabPages.Add(tabTerminal);
                            ChangeDisplay();
                        }

                        if (Mode != ComMode.ShortHopStandard && Mode != ComMode.ShortHop485)
                        {
                            // A full load whose file never set the tool type is treated as a
                            // Dipole before the internal data is synced. Short Hop files were
                            // already synced by SHSyncInternalDataStructure and skip this step.
                            // Overlay slot 0 is then selected in the combo box.
                            if (Mode == ComMode.NotSet)
                                Mode = ComMode.Dipole;

                            SyncInternalDataStructure(false);
                            overlayComboBox.SelectedIndex = 0;
                            OnlyOverlays = false;
                        }

                    }
                }
            }

            // Cleared on every path through the method, including a cancelled dialog, so an
            // overlay-only request covers a single load.
            OnlyOverlays = false;
            // Recomputes the survey byte count from the settings now in place; this also runs
            // after a cancelled dialog.
            UpdateByteCount(PacketType.SurveyType);
        }
    }
}
