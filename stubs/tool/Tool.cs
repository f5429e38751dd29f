// A plain stand-in for the real down-hole tool: it plays a device, it is not a rebuilt copy of
// the tool's firmware. The tests and the README's start command run it behind a pseudo-terminal:
//     socat PTY,link=COM1,rawer EXEC:"mono Tool.exe Dipole state.txt"
// Usage: Tool.exe <Dipole|Pulser|RotaryPulser|ShortHop|ShortHop485> <statefile> [old] [noset]
//   old    the "get all" reply leaves out CDS, LT0, QRS and MSTL, so the reader takes its long path
//   noset  the batched SET is refused ("Command Not Found"), so the writer sends one command at a time
// It reads raw bytes from stdin and answers each incoming chunk with one write to stdout. After
// every change of a held setting it rewrites <statefile> as sorted KEY=VALUE lines.
// Each reply shape below is the one the program's parser for that command accepts (src/DipoleForm.*).

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace MelriTec.Stubs
{
    static class Program
    {
        static readonly string[] Kinds = { "Dipole", "Pulser", "RotaryPulser", "ShortHop", "ShortHop485" };

        static int Main(string[] args)
        {
            if (args.Length < 2 || !Kinds.Contains(args[0]))
            {
                Console.Error.WriteLine("usage: Tool.exe <" + string.Join("|", Kinds) + "> <statefile> [old] [noset]");
                return 2;
            }
            new Tool(args[0], args[1], args.Contains("old"), args.Contains("noset")).Run();
            return 0;
        }
    }

    class Tool
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        const string Slots = "ABCDEFGHIJKLMNOP";

        // Keys of the "get all" reply, in order (CDE before CDF, whose parse depends on it: DipoleForm.DipoleReader.cs:218-1060).
        static readonly string[] GetAllKeys = ("API AVG B BT BTS CDE CDF CDP CDR CDS LD LA LT0 LT1 LT2 LT3 LTI PL PLH " +
            "QRS RC RE SPR SPI SYS WSR PX TF TX DAR RM RQ RT DRD RRD GRD TFXO NBE NBL NBM NB QSS TT POF1 POF2 PR " +
            "PS1 PS2 GS GSN WP WS HOME BR MCUR MGEAR MWID MDUTY MGAIN MGAP MMODE MSTL MVIB TSUR TSAM LDQ MOPEN").Split(' ');
        // Newer keys that older firmware does not list; any of them sends the reader to its overlay path.
        static readonly string[] NewerKeys = { "CDS", "LT0", "QRS", "MSTL", "MSTALL" };
        // Command names that are another spelling of a held key.
        static readonly Dictionary<string, string> Alias = new Dictionary<string, string>
        {
            ["#AVG"] = "AVG", ["#BTS"] = "BTS", ["#TF"] = "TF", ["#NB"] = "NB", ["#T"] = "TX", ["POM"] = "PX",
            ["MSTALL"] = "MSTL", ["MPOS"] = "MOPEN",
        };

        readonly string kind, statePath;
        readonly bool old, noSet;
        readonly SortedDictionary<string, string> held = new SortedDictionary<string, string>(StringComparer.Ordinal);
        readonly char[] slotType = new char[Slots.Length];   // 'P' or 'S' from the last pop/sop of a slot
        readonly Stream output = Console.OpenStandardOutput();
        readonly object outLock = new object();
        readonly StringBuilder pending = new StringBuilder();  // the line being received
        bool lastCR, afterLine, batchNext, eraseAsked, dirty;

        public Tool(string kind, string statePath, bool old, bool noSet)
        {
            this.kind = kind; this.statePath = statePath; this.old = old; this.noSet = noSet;
        }

        bool ShortHop => kind.StartsWith("ShortHop");
        bool Pulser => kind.EndsWith("Pulser");

        string VersionLine =>
            kind == "Dipole" ? "EM Dipole Main-E 2.08c" :
            kind == "Pulser" ? "Mud Pulser Main-E 2.08c" :
            kind == "RotaryPulser" ? "Rotary Pulser Main-E 2.08c" :
            kind == "ShortHop" ? "ShortHop v3.1" :
            "ShortHop Dipole 485 v2.1 build 10:42:07";   // DipoleForm.ShortHopReader.cs:134 joins this token with the next two

        public void Run()
        {
            Defaults();
            Save();
            var input = Console.OpenStandardInput();
            var buffer = new byte[4096];
            int n;
            while ((n = input.Read(buffer, 0, buffer.Length)) > 0)
                Feed(buffer, n);
        }

        // ---- line assembly ------------------------------------------------------------------

        // One read of stdin. A single byte is a key typed in the terminal tab (DipoleForm.TerminalAndOverlays.cs:55), which reads
        // one echoed char back; longer chunks are whole commands and get no echo. All commands of one
        // chunk are answered in one write, because the program reads once per write.
        void Feed(byte[] buffer, int n)
        {
            var reply = new StringBuilder();
            if (n == 1)
                Key((char)buffer[0], reply);
            else
            {
                var lines = new List<string>();
                for (int i = 0; i < n; i++)
                {
                    string line = Take((char)buffer[i]);
                    if (line != null) lines.Add(line);
                }
                foreach (string line in lines.Where(l => l.Length > 0))
                    reply.Append(Handle(line));
                if (lines.Count > 0 && lines.All(l => l.Length == 0))
                    reply.Append("\r\n>");   // a bare line end gets a prompt
            }
            if (dirty) Save();   // before the reply, so whoever reads the reply finds the state written
            Send(reply.ToString());
        }

        void Key(char c, StringBuilder reply)
        {
            if (c == '\b' || c == (char)127)
            {
                if (pending.Length > 0) { pending.Length--; reply.Append("\b \b"); }
                return;
            }
            string line = Take(c);
            if (line != null) reply.Append("\r\n").Append(line.Length > 0 ? Handle(line) : ">");
            else if (c != '\n') reply.Append(c);
        }

        // Takes one received char and gives the line it completes, or null. A line ends at CR, LF or
        // CRLF. The program sends most commands with WriteLine("CMD\r\n"), so an LF right after a
        // command's line end is that extra line end, not an empty line.
        string Take(char c)
        {
            bool crlf = c == '\n' && lastCR, extra = c == '\n' && !lastCR && afterLine;
            lastCR = c == '\r';
            if (crlf) return null;
            if (extra) { afterLine = false; return null; }
            afterLine = false;
            if (c != '\r' && c != '\n')
            {
                if (c == '\b' || c == (char)127) { if (pending.Length > 0) pending.Length--; }
                else if (c >= ' ' || c == '\t') pending.Append(c);
                return null;
            }
            string line = pending.ToString().Trim();
            pending.Clear();
            afterLine = line.Length > 0;
            return line;
        }

        void Send(string text)
        {
            if (text.Length == 0) return;
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            lock (outLock)
            {
                try { output.Write(bytes, 0, bytes.Length); output.Flush(); }
                catch (IOException) { }   // the other end went away; stdin ends next
            }
        }

        // A reply: its lines, then an empty line and the prompt, so that every label is followed by
        // enough delimiters for the scans that stop a few tokens before the end.
        static string R(params string[] lines) => string.Join("\r\n", lines) + "\r\n\r\n>";

        // ---- commands -----------------------------------------------------------------------

        string Handle(string line)
        {
            if (batchNext)
            {
                batchNext = false;
                if (line.Contains("=")) return Batch(line);
            }
            bool erase = eraseAsked;
            eraseAsked = false;

            // NAME, NAME?, NAME=ARG, NAME ARG, NAME = ARG
            int cut = line.IndexOfAny(new[] { ' ', '=' });
            string name = cut < 0 ? line : line.Substring(0, cut);
            string arg = cut < 0 ? null : line.Substring(cut).TrimStart(' ', '=').Trim();
            if (arg == "") arg = null;
            bool ask = arg == null && name.EndsWith("?");
            if (ask) name = name.TrimEnd('?');
            string up = name.ToUpperInvariant();

            switch (up)
            {
                case "V":
                    return R(VersionLine);
                case "*":
                    if (arg != null && arg.ToUpperInvariant().StartsWith("CONFIG")) return Reset();
                    Set("SENDING", "OFF");
                    return R("Transmission Paused", "Dipole command mode");
                case "CONFIG":
                    return Reset();
                case "#D":
                    Set("SENDING", "ON");
                    return R("Sending Data...");
                case "LE":
                    eraseAsked = true;
                    return R("Erase log? (y/n)");
                case "Y":
                    if (!erase) break;
                    Set("LOGUSED", "0");
                    return R("Log Erased");
                case "CK":   // clock sync (DipoleForm.SaveConfig.cs:663); the program never reads this reply, so none is sent
                    if (arg == null) return R("Clock: " + Get("CK"));
                    Set("CK", arg);
                    return "";
                case "~CLOSE":   // end of detection (DipoleForm.ShortHopJobsAndDetection.cs:571); never read, so silent
                    return "";
            }
            bool assign = line.IndexOf('=') > 0;   // "ws = " is a (failed) set, not a query
            return (ShortHop ? ShortHopCommand(up, arg, ask, assign) : DipoleCommand(name, up, arg, ask)) ?? R("?");
        }

        string DipoleCommand(string name, string up, string arg, bool ask)
        {
            if (name.StartsWith("pop") || name.StartsWith("sop") || name == "ol")
                return OverlayCommand(name, arg);
            switch (up)
            {
                case "S" when name == "s":
                    return Status();
                case "GET" when arg == "all":
                    return GetAll();
                case "SET":
                    if (arg == null) { batchNext = true; return noSet ? R("Command Not Found") : R("Enter settings, end with ~"); }
                    if (noSet) return R("Command Not Found");
                    var p = arg.Split(' ');   // "set TFXO n" (firmware 2.07k1, DipoleForm.DipoleWriter.cs:277)
                    Set(Key(p[0].ToUpperInvariant()), p.Length > 1 ? p[1] : "");
                    return Reply(Key(p[0].ToUpperInvariant()));
                case "~":
                    return noSet ? R("Command Not Found") : R("Settings saved");
                case "L" when ask:
                    return R(Records());
                case "LT":
                    if (arg != null)
                    {
                        int lti = Int("LTI");
                        bool off = arg.ToUpperInvariant() == "OFF";
                        if (off && lti < 4) Set("LTI", (lti + 4).ToString());
                        if (!off && lti >= 4) Set("LTI", (lti - 4).ToString());
                    }
                    return LtReply();
                case "LTI" when arg != null:   // single path: the index, keeping the on/off state
                    if (int.TryParse(arg, out int index)) Set("LTI", (index + (Int("LTI") >= 4 ? 4 : 0)).ToString());
                    return LtReply();
                case "PL" when arg != null:    // "PL=3, 7"
                    var power = arg.Split(',');
                    Set("PL", power[0]);
                    if (power.Length > 1) Set("PLH", power[1]);
                    return Reply("PL");
                case "TL": case "#TL":
                    Set("TX", "0");
                    return Reply("TX");
                case "TN": case "#TN":
                    Set("TX", "1");
                    return Reply("TX");
                case "#PL":
                    Set("PX", "0");
                    return Reply("PX");
                case "#PN":
                    Set("PX", "1");
                    return Reply("PX");
                case "#P0":
                    Set("BLUETOOTH", "OFF");
                    return R("Bluetooth OFF");
                case "WG":
                    Set("TIMERS", "ON");
                    return R("Starting timers");
                case "WX":
                    Set("TIMERS", "OFF");
                    return R("Stopping timers");
                case "PO" when !ask:           // pressure calibration step 1 (DipoleForm.DeviceJobs.cs:112): offsets = readings now
                    Set("POF1", "14.2");
                    Set("POF2", "14.0");
                    return R($"Pl Off: {Get("POF1")} / {Get("POF2")}");
                case "PS1" when arg != null:   // calibration steps 2 and 3 send a pressure in psi
                case "PS2" when arg != null:
                    Set(up, Shortest((Number(arg) / 1000).ToString(Inv)));
                    return R("Using New Settings", $"Scale1: {Get("PS1")}, Scale2: {Get("PS2")}");
                case "GCAL" when Pulser:       // the reader waits for >= 10 bytes after its first 500 ms (DipoleForm.DipoleReader.cs:151)
                    new Thread(() => { Thread.Sleep(1500); Send("GCAL complete\r\n>"); }) { IsBackground = true }.Start();
                    return "GCAL started\r\n";
                case "MMODE" when arg != null:
                    Set("MMODE", arg);
                    return Get("MMODE") == "M" ? R("Seeking magnet") : Reply("MMODE");
                case "MPOS":
                    if (arg != null) Set("MOPEN", arg);
                    return held.ContainsKey("MOPEN") ? R($"Position = \"{Get("MOPEN")}\"") : null;
                case "POP":
                    return R("Pulse Only Packets: none");
            }
            string key = Key(up);
            if (!held.ContainsKey(key) || key.StartsWith("OL") || key.StartsWith("DEF")) return null;
            if (arg != null) Set(key, arg);
            return Reply(key);
        }

        // The line after SET: space-separated KEY=VALUE pairs (DipoleForm.DipoleWriter.cs:96-250).
        string Batch(string line)
        {
            if (noSet) return R("Command Not Found");
            int count = 0;
            foreach (string pair in line.Split(' '))
            {
                int eq = pair.IndexOf('=');
                if (eq <= 0) continue;
                Set(Key(pair.Substring(0, eq).ToUpperInvariant()), pair.Substring(eq + 1));
                count++;
            }
            return R($"{count} settings stored");
        }

        // ol?, ol X=n, ol X n, ol X=X, pop X <hex>, sop X <hex>, pop X "", popX="", pop X, sop X
        string OverlayCommand(string name, string arg)
        {
            if (name == "ol")
            {
                if (arg == null) return OverlayList();
                var p = arg.Split(new[] { '=', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                int slot = p.Length == 2 && p[0].Length == 1 ? Slots.IndexOf(char.ToUpperInvariant(p[0][0])) : -1;
                if (slot < 0) return null;
                string L = Slots[slot].ToString();
                if (p[1].ToUpperInvariant() == "X") Set("OL" + L, "X");
                else if (int.TryParse(p[1], out int number)) Set("OL" + L, TypeOf(slot) + number.ToString());
                return R($"Overlay {L} = {Describe(Get("OL" + L))}");
            }
            string letter = name.Length == 4 ? name.Substring(3) : arg?.Substring(0, 1);
            string def = name.Length == 4 ? arg : (arg?.Length > 1 ? arg.Substring(1).Trim() : null);
            int i = letter == null ? -1 : Slots.IndexOf(char.ToUpperInvariant(letter[0]));
            if (i < 0 || name.Length > 4) return null;
            string S = Slots[i].ToString();
            if (def == null) return R($"{S}: {Get("DEF" + S)}");   // the reader takes the token after "X:" (DipoleForm.DipoleReader.cs:1744, 6404)
            def = def.Trim('"');
            slotType[i] = name.StartsWith("sop") ? 'S' : 'P';
            Set("DEF" + S, def);
            return R($"{S}: " + (def.Length > 0 ? def : "cleared"));
        }

        char TypeOf(int slot)
        {
            string v = Get("OL" + Slots[slot]);
            return slotType[slot] != '\0' ? slotType[slot] : v.StartsWith("S") ? 'S' : 'P';
        }

        static string Describe(string ol) =>
            ol == "X" ? "unassigned" : (ol.StartsWith("S") ? "Sequence " : "Packet ") + ol.Substring(1);

        // DipoleForm.DipoleReader.cs:1633 and 6292: the type or "unassigned" sits exactly two tokens after " Overlay".
        string OverlayList() =>
            R(Slots.Select(L => $"{L}: Overlay\r\n{Describe(Get("OL" + L))}").ToArray());

        string ShortHopCommand(string up, string arg, bool ask, bool assign)
        {
            switch (up)
            {
                case "S":
                    return R(VersionLine);
                case "SN":
                    return R("Serial Number: 12345");
                case "QT":
                    if (arg != null) Set("QT", Hms(arg));
                    return R("Quiet Time =" + Get("QT"));   // no space after '=' (DipoleForm.ShortHopWriter.cs:881)
                case "TT":
                    if (arg != null) Set("TT", Hms(arg));
                    return R("User Terminal Timeout =" + Get("TT"));
                case "WS":
                    if (arg != null) Set("WS", arg.ToUpperInvariant() == "OFF" ? "00:00:00" : Hms(arg));
                    // The writer needs the time after a set (DipoleForm.ShortHopWriter.cs:1075); the reader takes OFF (DipoleForm.ShortHopReader.cs:278).
                    if (arg == null && !assign && Get("WS") == "00:00:00") return R("Startup Delay OFF");
                    return R("Startup Delay =" + Get("WS"));
                case "BAUD":
                    if (arg != null) Set("BAUD", arg.Substring(0, 1).ToUpperInvariant());
                    return R($"BAUD Rate Set: Using ({Get("BAUD")})");
                case "SEQ":
                    if (arg != null) Set("SEQ", arg);
                    return R("Transmit Sequence " + Get("SEQ"));
                case "DATE":
                    if (arg == null) return R("Date: " + Get("DATE"));
                    Set("DATE", arg);
                    return R("Loading Real Time Clock with Date " + arg);
                case "TIME":
                    if (arg == null) return R("Time: " + Get("TIME"));
                    Set("TIME", Hms(arg));
                    return R("Loading Real Time Clock with Time " + Get("TIME"));
                case "SP":
                    if (arg == null) return R("Pause Time = " + Get("SP"));
                    Set("SP", Hms(arg));
                    return R("Setting Pause Time to " + Get("SP"));
                case "RP":
                    return R("Remaining Pause Time " + Get("SP"));
                case "PO":
                    if (ask) return R("P-OS1 = " + Get("POS1"), "P-OS2 = " + Get("POS2"), "Outside = 14.7", "Inside = 14.6");
                    Set("POS1", "14.7");
                    Set("POS2", "14.6");
                    return R("Pressure Offset set");
                case "PS":
                    if (ask || arg == null) return R("Pressure1 Scale = " + Get("PS1"), "Pressure2 Scale = " + Get("PS2"));
                    Set("PS1", arg);
                    Set("PS2", arg);
                    return R("Pressure to Scale to " + arg);
                case "PSM":
                    var scales = (arg ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (scales.Length != 2) return R("Bad Pressure Value");
                    Set("PS1", scales[0]);
                    Set("PS2", scales[1]);
                    return R("Pressure Scales Set.");
                case "BAT":
                    if (arg != null) Set("BAT", arg.StartsWith("B") ? "3" : arg);
                    if (arg != null) return R(Get("BAT") == "3" ? "Both batteries in use." : $"Battery {Get("BAT")} in use");
                    return R("12.50 Bat1, Bat2 volts: 12.40", "Battery in use = " + (Get("BAT") == "3" ? "Both" : Get("BAT")));
                case "BATTH":
                    if (arg != null) Set("BATTH", arg);
                    return R("Battery Switching Threshold: " + Get("BATTH"));
                case "GS":
                    if (arg == null) return R("Gamma Scaling Factor = " + Get("GS"));
                    Set("GS", arg);
                    return R("Setting Gamma Scaling Factor to " + arg);
                case "HEAD":
                    if (arg == null) return R(Get("HEAD") == "0" ? "Heading data off" : "Heading data on, source " + Get("HEAD"));
                    Set("HEAD", arg);
                    return R("Setting Heading data to " + arg);
                case "NB":
                    if (arg == null) return R("Net baud rate: " + Get("NB"));
                    Set("NB", arg);
                    return R("Changing net baud rate to " + arg);
                case "RM": case "RPM":
                    if (arg == null) return R($"Rotation Threshold = {Get("RPM")} RPM");
                    Set("RPM", arg);
                    return R($"Rotation Threshold set to {arg} RPM");
                case "LD" when arg != null:
                    Set("LD", arg);
                    return R($"Logging Interval Set to {arg} seconds");
                case "L":   // DipoleForm.ShortHopReader.cs:1299
                    int used = Int("LOGUSED"), total = Int("LOGTOTAL");
                    return R("32 Byte Records, Logging Memory: 524288", $"{used} Used, Unused: {total - used} /{total} total",
                        $"Logging Interval {Get("LD")} seconds");
            }
            return null;
        }

        // ---- replies built from the held settings --------------------------------------------

        string Reply(string key)
        {
            string v = Get(key);
            switch (key)
            {
                case "AVG": return R($"Gamma Averaged over: {v} seconds");
                case "B":
                    string wording = v == "A" ? "Auto" : v == "B" ? "Bat 1 & 2 Set" : v == "2" ? "Bat 2 Set" : "Bat 1 Set";
                    return R("Battery currently " + wording, "Bat1: 28.5V / 27.9V");
                case "BT": return R($"Switch Battery (Threshold {v}V)");
                case "BTS": return R($"Shutdown Battery Voltage = {v}");
                case "CDE":
                    if (Pulser) return R($"Encoding Mode {v} ({(v == "2" ? "0.625" : v == "3" ? "1.5" : "0.75")} baud)");
                    return R("Encoding: " + (v == "0" ? "normal" : v == "1" ? "error correcting" : v == "2" ? "chirp" : "mode " + v));
                case "CDF": return R($"Data Frequency: {v}Hz");
                case "CDP": return R($"Pulse Power Level: {v}");
                case "CDR": return R(v == "0" ? "Rotation sensing disabled" : "Rotation sensing enabled");
                case "CDS": return R($"Data Sequence to Use: {v} (active)");
                case "DAR": return R("Downlink Mode " + (v == "1" || v == "2" ? v : "OFF"));
                case "DRD": return R($"DI Error Ignore Delay: {v}");
                case "RRD": return R($"Rotation Error Ignore Delay: {v}");
                case "GRD": return R($"Gamma Error Ignore Delay: {v}");
                case "GS": return R($"Gamma Prescale: {v}");
                case "LD": case "LA": return R(LogLines());
                case "LDQ": return R("Tool Log Delay: " + Hms(v));
                case "LT0": case "LT1": case "LT2": case "LT3":
                    return R(Enumerable.Range(0, 4).Select(i => $"LT{i}={Get("LT" + i)}").ToArray());
                case "LTI": return LtReply();
                case "NB": return R($"Network Baud Rate: {v} bps");
                case "PL": case "PLH": return R($"Normal Power Level: {Get("PL")} / {Get("PLH")}");
                case "PR": return R($"Rotation power increase = {v}%");
                case "PX": case "POF1": case "POF2": case "PS1": case "PS2":
                    return R($"Pressure sensor: {(Get("PX") == "1" ? "net" : "local")} pressure",
                        $"Off1: {Get("POF1")}, Off2: {Get("POF2")} Scale1: {Get("PS1")}, Scale2: {Get("PS2")}");
                case "QRS": return R($"Quiet Repeat: {v}");
                case "RC": return R($"Rig Code: {v}");
                case "RE": return R($"Pulse during rotation ({v})");
                case "RM": case "RT": case "RQ":   // Stop must come last (DipoleForm.DipoleWriter.cs:1719, DipoleForm.DipoleReader.cs:4837)
                    return R($"Minimum Rotation Rate: {Get("RM")}", $"Minimum Start Rotation Time: {Get("RT")}",
                        $"Minimum Stop Rotation Time: {Get("RQ")}");
                case "SPR": return R($"Survey packet repeat value: {v}");
                case "SPI": return R($"Survey packet insert value: {v} (min)");
                case "TF":
                    return R("Toolface accepted from " + (v == "D" ? "DI Sensor Only" : v == "S" ? "Short Hop Only" : "DI Sensor and Short Hop"));
                case "TFXO":
                    return R(v == "360" ? "Always send Magnetic toolface" : v == "0" ? "Always send Gravitational toolface" : $"Crossover Angle set to {v} degrees");
                case "TT": return R($"Transmit Timeout: {v}");
                case "TX": return R("Temperature sensor in use = " + (v == "1" ? "DI" : "Local"));
                case "WP": case "WS":   // "OFF" as text would break the parse (DipoleForm.DipoleReader.cs:2712), so off reads 00:00:00
                    return R("Startup Delay: " + OnTime("WS"), "High Power Delay: " + OnTime("WP"));
                case "WSR": return R("Startup after rotation = " + (v == "1" ? "ON" : "OFF"));
                case "TV": return R($"Text Version: {v}");
                case "TSAM": return R($"Survey Sample Delay: {v}");
                case "TSUR": return R($"Survey Delay: {v}");
                case "MMODE": return R($"Motor Mode: {v}");
                case "MDUTY": return R($"Homing Duty Cycle: {v}");
                case "HOME": return R($"Motor Home After Packets: {v}");
                case "MGAIN": return R($"Motor Gain: {v}");
                case "MVIB": return R($"Vibration Threshold: {v}");
                case "MOPEN": return R($"Motor Open Position = {v}");
                case "MSTL": return R($"Stall Parameter: {v}");
                case "MCUR": return R($"Motor Overcurrent: {v}");
                case "MGEAR": return R($"Gear Ratio: {v}:1");
                case "MWID": return R($"Magnet Width: {v}");
                case "MGAP": return R($"Position Gap: {v}%");
                default: return R($"{key}={v}");
            }
        }

        string OnTime(string key) => Get(key) == "OFF" ? "00:00:00" : Get(key);

        // LT? (DipoleForm.DipoleReader.cs:2325): "disabled", or the delay of the selected slot.
        string LtReply()
        {
            int lti = Int("LTI");
            if (lti >= 4) return R("Downlink disabled");
            return R("Minimum time between downlinks: " + (lti >= 0 ? Get("LT" + lti) : "00:00:00"));
        }

        string Records() => $"Records Used: {Get("LOGUSED")} of {Get("LOGTOTAL")}";

        string[] LogLines()
        {
            var lines = new List<string> { "Tool Log Delay: " + Hms(Get("LD")) };
            if (Get("LA") == "1") lines.Add("[Always Logging]");
            lines.Add(Records());
            return lines.ToArray();
        }

        // The "s" reply (DipoleForm.DipoleReader.cs:1320-1565): the radio-modem line before the TX CPU line ("Modem"
        // matches both), the DI value longer than its label, no quotes.
        string Status() => R(VersionLine, "Radio Modem Version: 3.02", "TX CPU Version: 1.15",
            "DI String: 1.05 build 2019-01-01", "Gamma String Version: 2.01", "Version String: " + Get("TV"),
            "Mud Pulse CPU Version: 4.1");

        string GetAll()
        {
            var pairs = GetAllKeys.Where(k => held.ContainsKey(k) && !(old && NewerKeys.Contains(k)))
                                  .Select(k => k + "=" + held[k]).ToList();
            var lines = Enumerable.Range(0, (pairs.Count + 7) / 8).Select(i => string.Join(" ", pairs.Skip(i * 8).Take(8)));
            return R(lines.ToArray());
        }

        string Reset()
        {
            Defaults();
            return R("Configuration Reset to defaults");
        }

        // ---- held settings ------------------------------------------------------------------

        void Defaults()
        {
            // Kept over a reset: the clock and the log are not configuration.
            var keep = held.Where(kv => kv.Key == "CK" || kv.Key.StartsWith("LOG")).ToList();
            held.Clear();
            Array.Clear(slotType, 0, slotType.Length);
            Put("CK= SENDING=ON");
            if (ShortHop)
            {
                Put("BAT=1 BATTH=11.5 BAUD=C DATE=2024/01/01 GS=1.25 HEAD=0 LD=10 LOGTOTAL=16100 LOGUSED=100 NB=9600 " +
                    "POS1=0.50 POS2=0.40 PS1=1.000 PS2=1.000 QT=05:00:00 RPM=60 SEQ=1 SP=01:30:00 TIME=12:00:00 TT=00:10:00 " +
                    "WS=00:00:00");
            }
            else
            {
                Put("API=0 AVG=30 B=A BLUETOOTH=ON BT=24.5 BTS=22.0 CDE=0 CDF=5 CDP=1 CDR=1 CDS=3 DAR=0 DRD=00:03:00 " +
                    "GRD=00:05:00 GS=4 GSN=1 LA=0 LD=120 LOGTOTAL=4096 LOGUSED=123 LT0=00:05:00 LT1=00:10:00 LT2=00:20:00 " +
                    "LT3=00:40:00 LTI=1 NB=2400 NBE=1 NBL=0 NBM=0 PL=3 PLH=7 POF1=12.3 POF2=4.5 PR=20 PS1=0.25 PS2=0.5 PX=0 " +
                    "QRS=1 QSS=0 RC=12 RE=0 RM=30 RQ=120 RRD=00:00:00 RT=60 SPI=5 SPR=2 SYS=1 TF=D TFXO=10 TIMERS=OFF " +
                    "TT=02:00:00 TV=RIG42 TX=1 WP=00:10:00 WS=OFF WSR=0");
                if (Pulser)
                    Put("BR=0.75 CDE=1 HOME=10 LDQ=300 MCUR=2.5 MDUTY=50 MGAIN=5 MGAP=10 MGEAR=100 MMODE=N MSTL=20 " +
                        "MVIB=3 MWID=30 TSAM=30 TSUR=10");
                if (kind == "RotaryPulser") Put("MOPEN=1200");
                foreach (char L in Slots) { held["OL" + L] = "X"; held["DEF" + L] = ""; }
            }
            foreach (var kv in keep) held[kv.Key] = kv.Value;
            dirty = true;
        }

        void Put(string pairs)
        {
            foreach (string pair in pairs.Split(' '))
                held[pair.Substring(0, pair.IndexOf('='))] = pair.Substring(pair.IndexOf('=') + 1);
        }

        string Get(string key) => held.TryGetValue(key, out string v) ? v : "";

        int Int(string key) => int.TryParse(Get(key), out int v) ? v : 0;

        static string Key(string name) => Alias.TryGetValue(name, out string key) ? key : name;

        void Set(string key, string value)
        {
            value = value.Trim().Trim('"');
            if (!ShortHop) value = Normalise(key, value);
            if (held.TryGetValue(key, out string now) && now == value) return;
            held[key] = value;
            dirty = true;
        }

        // One held form per setting, whichever way the program wrote it (DipoleForm.DipoleWriter.cs batch and single paths).
        static string Normalise(string key, string v)
        {
            string u = v.ToUpperInvariant();
            switch (key)
            {
                case "LD": case "LDQ": case "RT": case "RQ":   // seconds, "90.00" or hh:mm:ss
                    return Seconds(v);
                case "RM": case "PR":                          // "30.00" -> "30", as the UI text
                    return Shortest(v);
                case "WP": case "WS":                          // a zero delay is no delay: the long path reads it as off
                    return u == "OFF" || Hms(v) == "00:00:00" ? "OFF" : Hms(v);
                case "LT0": case "LT1": case "LT2": case "LT3":
                case "TT": case "DRD": case "GRD": case "RRD":
                    return u == "OFF" ? "OFF" : Hms(v);
                case "TF":                                     // 1/2/0 (single path) or D/S/B (batch)
                    return v == "1" ? "D" : v == "2" ? "S" : v == "0" ? "B" : u;
                case "TFXO":                                   // "10 degrees", "Magnetic", "Gravitational" or a number
                    return u.StartsWith("MAG") ? "360" : u.StartsWith("GRAV") ? "0" : v.Split(' ')[0];
                case "WSR":
                    return u == "ON" || u == "1" ? "1" : "0";
                case "MMODE":                                  // "MMODE=O : Move to Open Position" -> O
                    return v.Length > 0 ? v.Substring(0, 1).ToUpperInvariant() : v;
                case "MGEAR":                                  // "100:1" -> 100
                    return v.Split(':')[0];
                case "B":
                    return u;
                default:
                    return v;
            }
        }

        static double Number(string v) =>
            double.TryParse(v.Replace(',', '.'), NumberStyles.Float, Inv, out double d) ? d : 0;

        static string Shortest(string v) =>
            double.TryParse(v.Replace(',', '.'), NumberStyles.Float, Inv, out double d) ? d.ToString("0.##########", Inv) : v;

        static string Seconds(string v)
        {
            if (v.Contains(":"))
            {
                var t = Hms(v).Split(':');
                return int.TryParse(t[0], out int h) && int.TryParse(t[1], out int m) && int.TryParse(t[2], out int s)
                    ? (h * 3600 + m * 60 + s).ToString(Inv) : v;
            }
            return double.TryParse(v.Replace(',', '.'), NumberStyles.Float, Inv, out double d) ? ((int)Math.Round(d)).ToString(Inv) : v;
        }

        // hh:mm:ss from "h:m:s", "m:s" or a number of seconds.
        static string Hms(string v)
        {
            var p = v.Trim().Split(':');
            if (p.Length == 1 && int.TryParse(p[0], out int sec))
                return $"{sec / 3600:00}:{sec / 60 % 60:00}:{sec % 60:00}";
            if (p.Length == 2) p = new[] { "0", p[0], p[1] };
            return p.Length == 3 ? string.Join(":", p.Select(x => x.Trim().PadLeft(2, '0'))) : v;
        }

        void Save()
        {
            dirty = false;
            string tmp = statePath + ".tmp";
            File.WriteAllText(tmp, string.Concat(held.Select(kv => kv.Key + "=" + kv.Value + "\n")));
            if (File.Exists(statePath)) File.Replace(tmp, statePath, null);
            else File.Move(tmp, statePath);
        }
    }
}
