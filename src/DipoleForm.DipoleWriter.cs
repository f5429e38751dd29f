/*
 * Pushes the form's tool settings out over serialPort1 from a BackgroundWorker thread, copying the
 * commands and most replies to captureStreamWriter and reporting progress through the worker. For
 * the Dipole, Pulser and RotaryPulser modes it first tries one long batch line of key=value pairs;
 * if the reply does not contain "Command Not Found", or OnlyOverlays is set, only the overlay
 * letters are written afterwards. Otherwise every setting is sent as its own command, the reply is
 * read into the shared rx buffer, split on delimiter characters and searched for confirming text,
 * with up to six tries per setting. NoFlag and j are reset before most of these blocks.
 */
using System;
using System.IO.Ports;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraScheduler;
using System.Drawing.Printing;
using System.Threading;

namespace MelriTec
{
    public partial class DipoleForm : Form 
    {

        /// <summary>
        /// since the dipole serial port is so painfully slow, we need it to run on a background thread so the UI doesnt hang
        /// </summary>
        public void DipoleWriter_DoWork(object sender, DoWorkEventArgs e)
        {
            // The "as" cast gives null when the sender is not a BackgroundWorker. In that case the
            // first ReportProgress call throws a NullReferenceException, which the outer catch
            // turns into an error box. ReportProgress also throws when the worker was not created
            // with WorkerReportsProgress set, and that error reaches the same catch.
            BackgroundWorker worker = sender as BackgroundWorker;
            //used to determine progress
            int dipoleItems = 120;
            // Numerator of the progress bar. Each report computes progresLocation / (dipoleItems *
            // 2) * 100, which is progresLocation / 240 * 100 with dipoleItems at 120. For example,
            // 120 gives 50 percent and 240 gives 100. The counter only rises inside this method
            // and is never reset between the settings blocks.
            int progresLocation = 0;
            // Each report truncates the value to an integer. For example, progresLocation 101
            // gives 101 / 240 * 100 = 42.08, which is reported as 42. Values above 240 would
            // report more than 100.
            int progressPercent;
            // Index into Overlays, shared by both overlay passes. The overlay letter is (char)(i +
            // 65), so index 0 is 'A', 1 is 'B' and 2 is 'C'.
            int i;
            //this is used to hold the constructed command
            String cmd = "";
            // Holds the reply text as a string built from rx. The packet-overlay code also reuses
            // it as scratch space for the token found for one friendly name, so it must not be
            // read as a reply after that code runs.
            String rxfromport = "";
            // The short crossover-angle value that goes into the batch line's TFXO key, and the
            // "set TFXO" command for firmware whose version text contains 2.07k1.
            String TFXO = "";
            // Battery letter for the legacy B= command. It uses the same index-to-letter mapping
            // as the batch line's B key.
            String PortStatus = "";
            // Expected delay text for the LTI step. It is taken from whichever padded LT0-LT3
            // field DownlinkDelay points to.
            String sText = "";
            String response = "";
            // Reply fields after splitting on delims or delims1. For example, a reply "A:1/2"
            // splits into "A", "1" and "2". Most verification loops look for a label in one field
            // and read the value from the field or fields that follow it.
            String[] stuff;
            // Split set for most replies. '=' is not in it, so a "name = value" text stays in one
            // field. Several checks rely on this and cut the value out of that field themselves.
            char[] delims = { ':', '/', '>', '\r', '\n' };
            // Adds '=' and ',' to the split set. The TT, TSAM and TSUR replies use it, so the
            // value after an equals sign or comma becomes a field of its own.
            char[] delims1 = { ':', '/', '>', '\r', '\n', '=', ',' };
            // Used to strip spaces and line ends from a value field before it is compared with the
            // form's setting text.
            char[] trimChars = { ' ', '\r', '\n' };
            // Float for PR and RM. These are formatted with "f", which gives the current culture's
            // default number of decimals: two under en-US, so 2.5 goes out as 2.50.
            float resultF;
            // Scratch integers reused throughout. tval1 and tval2 also carry the start and stop
            // rotation times in seconds from where they are computed to the RT/RQ/RM verification,
            // so code placed between those points must not overwrite them.
            int tval, tval1, tval2, i2;
            // Only the first byte is ever written (count 1). That single carriage return ends the
            // batch line, the "~" line and the "set TFXO" line, which are sent with Write and so
            // get no NewLine of their own.
            byte[] CleanTerminal = { 0x0D, 0x0D };
            // Five times this value (1280) is the size of every read. Each read is preceded by
            // Array.Clear so that text from an earlier reply cannot show up in the next parse.
            int bufflen = 256;
            // new string(rx) always builds a 1280-character string, including the zero characters
            // after the received text. Contains and Split still work on it, but the last field of
            // a split usually holds that zero padding.
            char[] rx = new char[bufflen * 5];
            // Set once the reply confirms the value just sent. Every retry loop runs while it is
            // false and j is below its limit. Several loops set it unconditionally at the end of a
            // pass, so their body runs exactly once.
            bool NoFlag = false;
            // True only when the batch reply was accepted. Together with OnlyOverlays it selects
            // the overlay-only path instead of the legacy one-command-at-a-time path.
            bool Version207 = false;
            // With MinStartFlag and NoFlag, this marks one of the three rotation values confirmed
            // in the RT/RQ/RM block. Unless all three are set after one pass, all three are
            // cleared and the block is sent again.
            bool MinRotFlag = false;
            bool MinStartFlag = false;
            // With dValue, holds the battery threshold and shutdown values as doubles. A reply
            // counts as matching when it lies within 0.1 of the setting.
            double sensorValue;
            double dValue;

            //used to error check the write process
            int result = 0;
            // Retry counter for the current block, limited to fewer than 6 (10 for LTI). It also
            // drives the progress rollback: from the second pass onward, one step is taken back so
            // a retried setting does not advance the bar by a full two steps.
            int j = 0;
            // The outer catch receives every exception not handled closer in, including failures
            // to open the port and FormatException or ArgumentOutOfRangeException from converting
            // the hh:mm:ss strings and other form values. It logs and shows a message but does not
            // close the port.
            try
            {
                //open the port
                if ( !serialPort1.IsOpen ) {
                    // An already open port is reused as is. The port is only closed near the end
                    // of the method, and the early returns inside the read handlers leave it open.
                    serialPort1.Open();
                }

                NoFlag = false;
                j = 0;
                // The batch attempt is limited to these three modes. For any other mode Version207
                // stays false, so unless OnlyOverlays is set, control goes to the legacy path.
                if ((Mode == ComMode.Dipole) || (Mode == ComMode.Pulser) || (Mode == ComMode.RotaryPulser))
                {
                    // With OnlyOverlays set, no settings are written at all. Control goes straight
                    // to the overlay-only path.
                    if (!OnlyOverlays)
                    {

                    // "SET" goes out alone first, then the key list is built into cmd and written
                    // as one line. Each pair is appended with a trailing space so the keys run
                    // together on that line.
                    cmd = String.Format("SET\r\n");
                    serialPort1.Write(cmd);
                    captureStreamWriter.WriteLine(cmd);
                    captureStreamWriter.Flush();
                    cmd = String.Format("AVG={0} ", GammaAveragingTime);
                    
                    // Maps the battery index to its letter: 0 gives 1, 1 gives 2, 2 gives A, and
                    // any other value, negative ones included, gives B.
                    switch (BatterySelected){
                        case 0: cmd += "B=1 ";  break;
                        case 1: cmd += "B=2 ";  break;
                        case 2: cmd += "B=A ";  break;
                        default:cmd += "B=B ";  break;
                    }

                    cmd += String.Format("BT={0} ", BatterySwitching);
                    cmd += String.Format("BTS={0} ", BatteryShutdown); 
                    cmd += String.Format("CDE={0} ", EncodingState);
                    // CDF, QSS, the LT delays, RC, DAR, LTI and the power and wait keys are added
                    // only in Dipole mode. The keys after this block go out for all three modes.
                    if (Mode == ComMode.Dipole)
                    {
                        cmd += String.Format("CDF={0} ", Frequency);
                        cmd += String.Format("QSS={0} ", QSSSetting);

                        // Each delay field is passed by ref, so whatever PadString changes stays
                        // in the form's field afterwards. That changed text is what the LT keys
                        // carry and what later code sees.
                        PadString(ref DownlinkDelay0);
                        PadString(ref DownlinkDelay1);
                        PadString(ref DownlinkDelay2);
                        PadString(ref DownlinkDelay3);
                        cmd += String.Format("LT0={0} ", DownlinkDelay0);
                        cmd += String.Format("LT1={0} ", DownlinkDelay1);
                        cmd += String.Format("LT2={0} ", DownlinkDelay2);
                        cmd += String.Format("LT3={0} ", DownlinkDelay3);

                        cmd += String.Format("RC={0} ", RigCode);
                        cmd += String.Format("DAR={0} ", DAR);
                        // With the downlink delay switched off, four is added to the index sent.
                        // For example, DownlinkDelay 1 goes out as LTI=1 when on and as LTI=5 when
                        // off.
                        if (!DownlinkDelayOff)
                            cmd += String.Format("LTI={0} ", DownlinkDelay);
                        else
                            cmd += String.Format("LTI={0} ", DownlinkDelay + 4);
                        cmd += String.Format("PL={0} ", StandardPower);
                        cmd += String.Format("PLH={0} ", HighPower);
                        cmd += String.Format("PR={0} ", PowerIncrease);
                        // Both wait fields are passed through PadString before use. The OFF flags
                        // below then decide whether their text is sent at all.
                        PadString(ref HighPowerDelay);
                        PadString(ref StartupDelay);
                       
                        // When the flag is set, the literal OFF replaces the delay value. The same
                        // rule is applied to WS just below.
                        if (HighPowerDelayOff)
                            cmd += String.Format("WP=OFF ");
                        else
                            cmd += String.Format("WP={0} ", HighPowerDelay);
                        if (StartupDelayOff)
                            cmd += String.Format("WS=OFF ");
                        else
                            cmd += String.Format("WS={0} ", StartupDelay);
                    }
                    cmd += String.Format("CDS={0} ", DataSequence);
                    // Booleans go out as 1 or 0. The same style is used for LA below, and QRS uses
                    // 2 or 1.
                    cmd += String.Format("CDR={0} ", RotationSensingCheck ? 1 : 0);
                    // LogDelay must be hh:mm:ss with the fields at character positions 0, 3 and 6,
                    // and is converted to seconds. For example, "01:02:03" gives 3600 + 120 + 3 =
                    // 3723. A shorter string makes Substring throw, and the outer catch ends the
                    // whole write.
                    tval = Convert.ToInt32(LogDelay.Substring(0, 2)) * 3600 + 
                           Convert.ToInt32(LogDelay.Substring(3, 2)) * 60 +
                           Convert.ToInt32(LogDelay.Substring(6, 2));
                    // The batch line carries the delay in seconds. The legacy path sends the
                    // LogDelay text itself.
                    cmd += String.Format("LD={0} ", tval.ToString());
                    cmd += String.Format("QRS={0} ", RepeatPacket3 ? 2 : 1);
                    cmd += String.Format("RE={0} ", RotationMode);
                    cmd += String.Format("SPR={0} ", SurveyPacketRepeat);

                        // These lines are indented as if nested, but they are not inside the
                        // Dipole block. The DRD through SPI keys go out for all three modes.
                        PadString(ref DIErrorCount);
                        PadString(ref GammaErrorCount);
                        // The form's RRDErrorCount field is overwritten with "00:00:00" before
                        // padding. The RRD key therefore always carries that value, and the field
                        // keeps it after the method returns.
                        RRDErrorCount = "00:00:00";
                        PadString(ref RRDErrorCount);


                        cmd += String.Format("DRD={0} ", DIErrorCount);
                        cmd += String.Format("RRD={0} ", RRDErrorCount);
                        cmd += String.Format("GRD={0} ", GammaErrorCount);
                        cmd += String.Format("GS={0} ", GammaScaling);
                        cmd += String.Format("GSN={0} ", NearBitGammaScaling);
                        cmd += String.Format("LA={0} ", LogAlways ? 1 : 0);
                        cmd += String.Format("NB={0} ", NetBusBaudRate);
                        cmd += String.Format("PX={0} ", PressureSensor);
                        cmd += String.Format("RM={0} ", MinRotationRate);

                        // Stop and start rotation times are converted from hh:mm:ss to seconds the
                        // same way as LogDelay. For example, "00:01:30" gives 90. The legacy path
                        // splits these strings on ':' instead.
                        tval = Convert.ToInt32(StopRotation.Substring(0, 2)) * 3600 + 
                               Convert.ToInt32(StopRotation.Substring(3, 2)) * 60 + 
                               Convert.ToInt32(StopRotation.Substring(6, 2));
                        cmd += String.Format("RQ={0} ", tval.ToString());
                        tval = Convert.ToInt32(StartRotation.Substring(0, 2)) * 3600 + 
                               Convert.ToInt32(StartRotation.Substring(3, 2)) * 60 + 
                               Convert.ToInt32(StartRotation.Substring(6, 2));
                        cmd += String.Format("RT={0} ", tval.ToString());
                    
                        cmd += String.Format("SPR={0} ", SurveyPacketRepeat);
                        cmd += String.Format("SPI={0} ", SurveyPacketInsert);
                        // Maps the toolface source index to a letter: 1 gives D, 2 gives S, and
                        // any other value gives B. The legacy path sends the number itself and
                        // matches the reply text against it.
                        switch (ToolfaceSource)  
                        {
                            case 1: cmd += "TF=D "; break;
                            case 2: cmd += "TF=S "; break;
                            default: cmd += "TF=B "; break;
                        }
                        // Takes the text before the first space, using a length of at least 1. "15
                        // degrees" has its space at index 2 and gives "15". "3 degrees" has its
                        // space at index 1, which is not greater than 1, so the length falls back
                        // to 1 and gives "3". "Magnetic" has no space (-1) and gives "M".
                        tval = CrossoverAngle.IndexOf(" ");
                        TFXO = CrossoverAngle.Substring(0, tval > 1 ? tval : 1);
                        if (TFXO.Length > 3)
                            TFXO = cmd.Substring(0, 1);
                        // A prefix containing M becomes 360 and one containing G becomes 0. With
                        // the rule above, "Magnetic" goes out as TFXO=360 and "Gravitational" as
                        // TFXO=0.
                        if (TFXO.Contains("M"))
                            TFXO = "360";
                        if (TFXO.Contains("G"))
                            TFXO = "0";
                        cmd += String.Format("NBE={0} ", NearBitEnable);
                        cmd += String.Format("NBL={0} ", NearBitListen);
                        cmd += String.Format("NBM={0} ", NearBitMode);
                        cmd += String.Format("TFXO={0} ", TFXO);
                        
                        // An empty transmit timeout is stored back into the form field as
                        // "00:00:00" before padding, so later code sees that value and not an
                        // empty string.
                        if (TransmitTimeout == "") TransmitTimeout = "00:00:00";
                        PadString(ref TransmitTimeout);
                        cmd += String.Format("TT={0} ", TransmitTimeout);
                        cmd += String.Format("TX={0} ", TemperatureSource);

                        // Motor and survey-timing keys are added only for the pulser modes. Within
                        // this method the motor settings otherwise go out only on the legacy
                        // RotaryPulser branch.
                        if ((Mode == ComMode.Pulser) || (Mode == ComMode.RotaryPulser))
                        {
                            cmd += String.Format("MCUR={0} ", PulserCurrent);
                            // Only the part before the colon of the gear ratio is sent. For
                            // example, "5:1" gives MGEAR=5. A ratio with no colon makes IndexOf
                            // return -1, Substring throws, and the outer catch ends the write.
                            cmd += String.Format("MGEAR={0} ", PulserGearRatio.Substring(0, PulserGearRatio.IndexOf(':')));
                            cmd += String.Format("MDUTY={0} ", HomingDutyCycle);
                            cmd += String.Format("MWID={0} ", MagnetWidth);
                            cmd += String.Format("MGAIN={0} ", MotorGain);
                            cmd += String.Format("MGAP={0} ", PulserGap);
                            // Only the first character of MotorMode goes out. An empty MotorMode
                            // makes Substring throw.
                            cmd += String.Format("MMODE={0} ", MotorMode.Substring(0, 1));
                            cmd += String.Format("MSTL={0} ", PulserStall);
                            cmd += String.Format("MVIB={0} ", VibrationThreshold);
                            cmd += String.Format("TSAM={0} ", SurveySampleDelay);
                            cmd += String.Format("TSUR={0} ", SurveySendDelay);
                            cmd += String.Format("HOME={0} ", HomeAfterPackets);
                            // BR always carries the literal 120. It does not come from any form
                            // setting.
                            cmd += String.Format("BR={0} ", "120");
                            // LogDelayNotPulsing is converted to seconds with the same hh:mm:ss
                            // rule as LogDelay. The legacy path sends it as text.
                            tval = Convert.ToInt32(LogDelayNotPulsing.Substring(0, 2)) * 3600 + 
                                   Convert.ToInt32(LogDelayNotPulsing.Substring(3, 2)) * 60 + 
                                   Convert.ToInt32(LogDelayNotPulsing.Substring(6, 2));
                            cmd += String.Format("LDQ={0} ", tval.ToString());
                        }

                    // The batch line is written without a line end. The single carriage return
                    // from CleanTerminal then terminates it, and the text is logged to the capture
                    // file.
                    serialPort1.Write(cmd);
                    serialPort1.Write(CleanTerminal, 0, 1);
                    captureStreamWriter.WriteLine(cmd);
                    captureStreamWriter.Flush();

                    // The "~" line goes out right after the batch line, again followed by one
                    // carriage return.
                    serialPort1.Write("~\r\n");
                    serialPort1.Write(CleanTerminal, 0, 1);
                    captureStreamWriter.WriteLine(cmd);
                    captureStreamWriter.Flush();

                    // Only firmware whose Version text contains "2.07k1" gets the crossover angle
                    // a second time, as a separate "set TFXO" command.
                    if (Version.Contains("2.07k1"))
                    {
                        cmd = String.Format("set TFXO {0}", TFXO);
                        serialPort1.Write(cmd);
                        serialPort1.Write(CleanTerminal, 0, 1);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                    }

                    try
                    {
                        // A single read follows the whole batch. Any exception from it, such as a
                        // read timeout, sets rxfromport to null, and the batch then counts as not
                        // accepted.
                        Array.Clear(rx, 0, bufflen * 5);
                        serialPort1.Read(rx, 0, bufflen * 5);
                        rxfromport = new string(rx);    
                    }
                    catch (Exception)
                    {
                        rxfromport = null;
                    }
                    
                    // The batch form counts as accepted when a reply was read and it does not
                    // contain "Command Not Found". Only when it is accepted does the overlay block
                    // below run; otherwise control goes to the one-command-at-a-time path.
                    if (rxfromport != null && !rxfromport.Contains("Command Not Found"))
                    {
                        Version207 = true;
                        // A jump to 75 percent marks the accepted batch. The overlay-only path
                        // that follows resets the bar lower, to about 41 percent.
                        worker.ReportProgress(75);
                    }
                    else
                    {
                        Version207 = false;
                    }

                        // The TV step runs whether or not the batch was accepted, after a pause of
                        // four times SleepTime. It still belongs to the !OnlyOverlays block.
                        System.Threading.Thread.Sleep(SleepTime * 4);
                        cmd = String.Format("TV {0}\r\n", VersionText);
                        // An empty VersionText is sent as two double-quote characters, so the
                        // device receives an explicit empty value rather than a bare TV.
                        if (VersionText.Length == 0)
                        {
                            cmd = String.Format("TV \"\"\r\n");
                        }
                        // cmd already ends in \r\n, and WriteLine appends the port's NewLine (\n
                        // by default), so this command and every later WriteLine of a
                        // \r\n-terminated string carry an extra line end.
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();

                        System.Threading.Thread.Sleep(SleepTime * 4);
                        try
                        {
                            // The TV reply is read only to drain the port before the next stage.
                            // It is neither parsed nor logged, and a read exception here is
                            // ignored.
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            
                // Here the method takes one of two paths. OnlyOverlays or an accepted batch leads
                // to the short overlay-only path. Anything else, including every mode besides the
                // three batch modes, leads to the full legacy sequence in the else branch, which
                // writes the overlays again near its end.
                if (OnlyOverlays || Version207)
                {

                    // "*" starts the overlay stage. The pause after it is eight times SleepTime
                    // for the pulser modes and five times for Dipole.
                    cmd = String.Format("*\r\n");
                    serialPort1.WriteLine(cmd);
                    captureStreamWriter.WriteLine(cmd);
                    captureStreamWriter.Flush();
                    if ((Mode == ComMode.RotaryPulser) || (Mode == ComMode.Pulser))
                    {
                        System.Threading.Thread.Sleep(SleepTime * 8);
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(SleepTime * 5);
                    }
                    // Progress restarts at 100, which reports as 41 percent (100 / 240 * 100 =
                    // 41.67, truncated). Each overlay then adds one before its report.
                    progresLocation = 100;
                    // Each overlay slot is written in turn. The inner while sets NoFlag to true at
                    // the end of its body, so it runs once per overlay, and the j > 1 rollback is
                    // never reached here.
                    for (i = 0; i < Overlays.Length; i++)
                    {
                        NoFlag = false;
                        j = 0;
                        progresLocation++;
                        while (!NoFlag && j < 6)
                        {
                            System.Threading.Thread.Sleep(SleepTime);
                            cmd = "";
                            if (Overlays[i].Type != Overlay.OverlayType.Blank)
                            {
                                if (Overlays[i].Type == Overlay.OverlayType.Packet)
                                {
                                    // For a Packet overlay the command starts with "pop" and the
                                    // slot letter. For example, index 2 gives "pop C ". With a
                                    // null NewDefinition only this prefix and the line end are
                                    // sent.
                                    cmd = String.Format("pop {0} ", (char)(i + 65));
                                    if (Overlays[i].NewDefinition != null)
                                    {
                                        // Every friendly name in the definition is looked up in
                                        // DipolePacketDefinitions.TokenAssociations, and the token
                                        // of the last entry whose FriendlyName equals it is
                                        // appended. A name with no match adds nothing, because
                                        // rxfromport is emptied before each lookup.
                                        for (int j2 = 0; j2 < Overlays[i].NewDefinition.Length; j2++)
                                        {
                                            rxfromport = "";
                                            foreach( DipolePacketDefinitions.individualToken thisToken in DipolePacketDefinitions.TokenAssociations )
                                            {
                                                if ( thisToken.FriendlyName.Equals( Overlays[i].NewDefinition[ j2 ] ))
                                                {
                                                    rxfromport = thisToken.Token;
                                                }
                                            }
                                            cmd += String.Format("{0}", rxfromport);
                                        }
                                        // In this pass only, the packet command also carries a
                                        // second line "ol" with the letter and the overlay's
                                        // index. For example, index 0 adds "\r\nol A 0". The
                                        // OverlayNumber assignment is still sent separately below.
                                        cmd += String.Format("\r\nol {0} {1}", (char)(i + 65), i);
                                    }
                                }
                                else if (Overlays[i].Type == Overlay.OverlayType.Sequence)
                                {
                                    // A Sequence overlay starts with "sop", the letter and a
                                    // space, which is six characters. Entries are appended a full
                                    // pass at a time until the length equals n*2+5 or n*2+6, or
                                    // five passes have run. With three three-character entries the
                                    // length goes 15, 24, 33 and so on, never 11 or 12, so result
                                    // reaches 5. With an empty array the prefix already has length
                                    // 6, so nothing is appended.
                                    cmd = String.Format("sop {0} ", (char)(i + 65));
                                    result = 0;
                                    if (Overlays[i].NewDefinition != null)
                                    {
                                        while ((cmd.Length != (Overlays[i].NewDefinition.Length * 2 + 5)) && 
                                                 (cmd.Length != Overlays[i].NewDefinition.Length * 2 + 6) && 
                                                     (result < 5))
                                        {
                                            for (int j2 = 0; j2 < Overlays[i].NewDefinition.Length; j2++)
                                            {
                                                cmd += Overlays[i].NewDefinition[j2];
                                            }
                                            result++;
                                        }
                                    }
                                    if (result >= 5)
                                    {
                                        // After five passes, a message box names the overlay
                                        // index. The overlay is still sent with whatever cmd holds
                                        // at that point.
                                        MessageBox.Show("Problem writing overlay:  " + i.ToString());
                                    }
                                    result = 0;
                                }
                                // The definition is sent twice, first with Write and then, after
                                // one SleepTime, with WriteLine. Both copies go to the capture
                                // file, and a second pause lets the reply arrive before the read.
                                cmd += "\r\n";
                                serialPort1.Write(cmd);
                                captureStreamWriter.WriteLine(cmd);
                                captureStreamWriter.Flush();
                                
                                //add this sleep to make sure this overlayes stuff is going through.
                                System.Threading.Thread.Sleep(SleepTime);
                                serialPort1.WriteLine(cmd);
                                captureStreamWriter.WriteLine(cmd);
                                captureStreamWriter.Flush();

                                //add this sleep to make sure the data is comming back.
                                System.Threading.Thread.Sleep(SleepTime);

                                // A failed read here logs the error, shows a message, writes the
                                // message to the capture file and returns at once. The port stays
                                // open, later overlays are skipped, and the 100 percent report is
                                // never sent.
                                try
                                {
                                    Array.Clear(rx, 0, bufflen * 5);
                                    serialPort1.Read(rx, 0, bufflen * 5);
                                    captureStreamWriter.Write(rx);
                                    captureStreamWriter.Flush();

                                }
                                catch (Exception e1)
                                {
                                    Logger.Log.Error(e1);
                                    MessageBox.Show("Error reading from serial port. Check COM settings :: " + e1.Message, "Error!");
                                    captureStreamWriter.Write(e1.Message);
                                    return;
                                }
                            }
                            else
                            {
                                // A Blank overlay gets a "pop" with the letter and an empty quoted
                                // definition. Its reply is read and captured like the others.
                                cmd = String.Format("pop {0} \"\"", (char)(i + 65));
                                cmd += "\r\n";
                                serialPort1.WriteLine(cmd);
                                captureStreamWriter.WriteLine(cmd);
                                captureStreamWriter.Flush();

                                //add this sleep to make sure the data is comming back.
                                System.Threading.Thread.Sleep(SleepTime);
                                try
                                {
                                    Array.Clear(rx, 0, bufflen * 5);
                                    serialPort1.Read(rx, 0, bufflen * 5);
                                    captureStreamWriter.Write(rx);
                                    captureStreamWriter.Flush();

                                }
                                catch (Exception e2)
                                {
                                    // After a failed read, this handler tries one more read before
                                    // reporting. An exception from that second read is not caught
                                    // here and goes to the outer catch.
                                    Array.Clear(rx, 0, bufflen * 5);
                                    serialPort1.Read(rx, 0, bufflen * 5);
                                    captureStreamWriter.Write(rx);
                                    captureStreamWriter.Flush();
                                    Logger.Log.Error(e2);
                                    MessageBox.Show("Error reading from serial port. Check COM settings :: " + e2.Message, "Error!");
                                    captureStreamWriter.Write(e2.Message);
                                    return;
                                }
                            }
                            // Each slot is then assigned with "ol", the letter, "=" and the
                            // OverlayNumber; Blank slots get X. For example, index 1 with
                            // OverlayNumber 4 sends "ol B=4". The assignment is written twice,
                            // with a SleepTime pause before each log entry.
                            cmd = "";
                            if (Overlays[i].Type != Overlay.OverlayType.Blank)
                            {
                                cmd = String.Format("ol {0}={1}\r\n", (char)(i + 65), Overlays[i].OverlayNumber);
                            }
                            else if (Overlays[i].Type == Overlay.OverlayType.Blank)
                            {
                                cmd = String.Format("ol {0}=X\r\n", (char)(i + 65));
                            }
                            serialPort1.WriteLine(cmd);
                            captureStreamWriter.WriteLine(cmd);
                            captureStreamWriter.Flush();
                            System.Threading.Thread.Sleep(SleepTime);
                            serialPort1.WriteLine(cmd);
                            System.Threading.Thread.Sleep(SleepTime);
                            captureStreamWriter.WriteLine(cmd);
                            captureStreamWriter.Flush();
                            // Progress for this overlay. The first one reports 101 / 240 * 100,
                            // truncated to 42.
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            NoFlag = true;
                            j++;
                            if (j > 1)
                            {
                                progresLocation--;
                            }
                        }
                   }
                    // After the last overlay, a pause of twice SleepTime, then the port is closed
                    // and reopened before the final 100 percent report and the last Close.
                    System.Threading.Thread.Sleep(SleepTime * 2);
                    serialPort1.Close();
                    serialPort1.Open();
                }

                else
                {
                    // Each setting now goes out as its own \r\n-terminated command. CDS, RC and
                    // CDF are sent through SendTextCommand together with the worker, so their
                    // progress does not change the local progresLocation.
                    cmd = String.Format("CDS={0:d}\r\n", DataSequence);
                    SendTextCommand(cmd, "Data Sequence to Use",
                            DataSequence, worker);

                    if (Mode == ComMode.Dipole)
                    {
                        // RigCode must convert to an integer. Non-numeric text throws a
                        // FormatException, and the outer catch stops the whole write before
                        // anything else is sent.
                        tval = System.Convert.ToInt32(RigCode);
                        cmd = String.Format("RC={0:d}\r\n", tval);
                        SendTextCommand(cmd, "Rig Code",
                            RigCode, worker);

                        cmd = String.Format("CDF={0:d}\r\n", Frequency);
                        SendTextCommand(cmd, "",
                            "", worker);

                        // With the downlink-off button checked, DownlinkDelay is set to the index
                        // of the first LT field that equals "00:00:00", or -1 if none does. For
                        // example, LT0 "00:05:00" and LT1 "00:00:00" give 1. The test runs on the
                        // unpadded text, because PadString is only applied further down.
                        if (DownlinkOffButton.Checked)
                        {
                            if (DownlinkDelay0 == "00:00:00")
                                DownlinkDelay = 0x00;
                            else if (DownlinkDelay1 == "00:00:00")
                                DownlinkDelay = 0x01;
                            else if (DownlinkDelay2 == "00:00:00")
                                DownlinkDelay = 0x02;
                            else if (DownlinkDelay3 == "00:00:00")
                                DownlinkDelay = 0x03;
                            else
                                DownlinkDelay = -1;
                        }

                        // The four delay commands go out through SendTextCommand. NoFlag is set at
                        // the end of the body, so this loop body runs exactly once.
                        NoFlag = false; j = 0;
                        while (!NoFlag && j < 6)
                        {
                            cmd = String.Format("LT0={0:s}\r\n", DownlinkDelay0);
                            SendTextCommand(cmd, "", "", worker);

                            cmd = String.Format("LT1={0:s}\r\n", DownlinkDelay1);
                            SendTextCommand(cmd, "", "", worker);

                            cmd = String.Format("LT2={0:s}\r\n", DownlinkDelay2);
                            SendTextCommand(cmd, "", "", worker);

                            cmd = String.Format("LT3={0:s}\r\n", DownlinkDelay3);
                            SendTextCommand(cmd, "", "", worker);
                            NoFlag = true;
                        }

                        // The delay fields are padded after they have been sent. The form keeps
                        // the padded text, and the sText chosen below is taken from it.
                        PadString(ref DownlinkDelay0);
                        PadString(ref DownlinkDelay1);
                        PadString(ref DownlinkDelay2);
                        PadString(ref DownlinkDelay3);
                        // Picks the padded delay that DownlinkDelay points to. The value -1, or
                        // anything outside 0-3, falls back to LT0.
                        switch (DownlinkDelay)
                        {
                            case 0x00:
                                sText = DownlinkDelay0;
                                break;
                            case 0x01:
                                sText = DownlinkDelay1;
                                break;
                            case 0x02:
                                sText = DownlinkDelay2;
                                break;
                            case 0x03:
                                sText = DownlinkDelay3;
                                break;
                            default:
                                sText = DownlinkDelay0;
                                break;
                        }
                        // The "d" format sends the index as a signed integer, so the no-match case
                        // goes out as LTI=-1.
                        cmd = String.Format("LTI={0:d}\r\n", DownlinkDelay);
                        response = "";

                        j = 0;
                        // This block allows up to ten passes instead of six.
                        while (response != sText && j < 10)
                        {
                            serialPort1.WriteLine(cmd);
                            captureStreamWriter.WriteLine(cmd);
                            captureStreamWriter.Flush();
                            System.Threading.Thread.Sleep(SleepTime);
                            // Each pass adds 2 to progresLocation with a report after each step,
                            // and from the second pass on one step is taken back. For example,
                            // three passes starting at 10 end at 10 + 2 + 1 + 1 = 14.
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            try
                            {
                                Array.Clear(rx, 0, bufflen * 5);
                                serialPort1.Read(rx, 0, bufflen * 5);
                            }
                            catch (Exception e2)
                            {
                                Logger.Log.Error(e2);
                                MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                                return;
                            }
                            rxfromport = new string(rx);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                            stuff = rxfromport.Split(delims);
                            i2 = 0;
                            NoFlag = true;
                            j++;
                            if (j > 1)
                            {
                                progresLocation--;
                            }
                        }

                        // LT is sent as "Off" or "ON". Confirmation needs a field containing
                        // "disabled" while the delay is off, or one containing "Minimum time
                        // between" while it is on. The first field with either text ends the scan,
                        // whether or not it matched.
                        NoFlag = false; j = 0;
                        while (!NoFlag && j < 6)
                        {
                            cmd = String.Format("LT {0:s}\r\n", DownlinkDelayOff ? "Off" : "ON");
                            serialPort1.WriteLine(cmd);
                            captureStreamWriter.WriteLine(cmd);
                            captureStreamWriter.Flush();

                            System.Threading.Thread.Sleep(SleepTime);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            try
                            {
                                Array.Clear(rx, 0, bufflen * 5);
                                serialPort1.Read(rx, 0, bufflen * 5);
                                captureStreamWriter.Write(rx);
                                captureStreamWriter.Flush();
                            }
                            catch (Exception e2)
                            {
                                Logger.Log.Error(e2);
                                MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                                return;
                            }
                            rxfromport = new string(rx);
                            stuff = rxfromport.Split(delims);
                            i2 = 0;
                            // The scan stops three fields before the end, so the last three fields
                            // are never examined. For example, with five fields only indices 0 and
                            // 1 are checked.
                            while (i2 < (stuff.Length - 3))
                            {
                                if (stuff[i2].Contains("disabled"))
                                {
                                    if (DownlinkDelayOff)
                                        NoFlag = true;
                                    i2 = stuff.Length;
                                }
                                else if (stuff[i2].Contains("Minimum time between"))
                                {
                                    if (DownlinkDelayOff == false)
                                        NoFlag = true;
                                    i2 = stuff.Length;
                                }
                                else
                                {
                                    i2++;
                                }
                            }
                            j++;
                            if (j > 1)
                            {
                                progresLocation--;
                            }
                        }

                        // CDE is confirmed by the first field containing a known word: "off" or
                        // "normal" for state 0, "chirp" or "on" for state 2, and "error" for state
                        // 1. These are substring tests, so any field containing "on" as part of a
                        // longer word also counts, and the fields are checked in order.
                        tval = EncodingState;
                        NoFlag = false; j = 0;
                        while (!NoFlag && j < 6)
                        {
                            cmd = String.Format("CDE={0:d}\r\n", tval);
                            serialPort1.WriteLine(cmd);
                            captureStreamWriter.WriteLine(cmd);
                            captureStreamWriter.Flush();

                            System.Threading.Thread.Sleep(SleepTime);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            try
                            {
                                Array.Clear(rx, 0, bufflen * 5);
                                serialPort1.Read(rx, 0, bufflen * 5);
                                captureStreamWriter.Write(rx);
                                captureStreamWriter.Flush();
                            }
                            catch (Exception e2)
                            {
                                Logger.Log.Error(e2);
                                MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                                return;
                            }
                            rxfromport = new string(rx);
                            stuff = rxfromport.Split(delims);
                            i2 = 0;
                            while (i2 < (stuff.Length - 1))
                            {
                                if (stuff[i2].Contains("off") || stuff[i2].Contains("normal"))
                                {
                                    if (EncodingState == 0)
                                        NoFlag = true;
                                    i2 = stuff.Length;
                                }
                                else if (stuff[i2].Contains("chirp") || stuff[i2].Contains("on"))
                                {
                                    if (EncodingState == 2)
                                        NoFlag = true;
                                    i2 = stuff.Length;
                                }
                                else if (stuff[i2].Contains("error"))
                                {
                                    if (EncodingState == 1)
                                        NoFlag = true;
                                    i2 = stuff.Length;
                                }
                                else
                                {
                                    i2++;
                                }
                            }
                            j++;
                            if (j > 1)
                            {
                                progresLocation--;
                            }
                        }

                        // DAR 0 is confirmed by a field containing OFF, DAR 1 by one containing
                        // "1", and DAR 2 by one containing "2". Unlike most checks, a field that
                        // does not match does not end the scan.
                        NoFlag = false; j = 0;
                        while (!NoFlag && j < 6)
                        {
                            cmd = String.Format("DAR={0:s}\r\n",DAR);
                            serialPort1.WriteLine(cmd);
                            captureStreamWriter.WriteLine(cmd);
                            captureStreamWriter.Flush();
                            System.Threading.Thread.Sleep(SleepTime);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            try
                            {
                                Array.Clear(rx, 0, bufflen * 5);
                                serialPort1.Read(rx, 0, bufflen * 5);
                                captureStreamWriter.Write(rx);
                                captureStreamWriter.Flush();
                            }
                            catch (Exception e2)
                            {
                                Logger.Log.Error(e2);
                                MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                                return;
                            }
                            rxfromport = new string(rx);
                            stuff = rxfromport.Split(delims);
                            i2 = 0;
                            while (i2 < (stuff.Length - 1))
                            {
                                if (((stuff[i2].Contains("OFF") && DAR == "0") || 
                                     (stuff[i2].Contains("1") && DAR == "1") ||
                                     (stuff[i2].Contains("2") && DAR == "2")))
                                {
                                    NoFlag = true;
                                    i2 = stuff.Length;
                                }
                                else
                                {
                                    i2++;
                                }
                            }
                            j++;
                            if (j > 1)
                            {
                                progresLocation--;
                            }
                        }

                        // Both power levels default to 1. If StandardPower fails to convert,
                        // HighPower is not tried and both stay 1. If only HighPower fails, the
                        // standard level keeps its parsed value and the high level stays 1.
                        tval = 1;
                        tval1 = 1;
                        try
                        {
                            tval = System.Convert.ToInt32(StandardPower);
                            tval1 = System.Convert.ToInt32(HighPower);
                        }
                        catch (Exception)
                        {
                        }
                        NoFlag = false; j = 0;
                        while (!NoFlag && j < 6)
                        {
                            // Both levels share one PL command, for example "PL=3, 5" for standard
                            // 3 and high 5.
                            cmd = String.Format("PL={0:d}, {1:d}\r\n", tval, tval1);
                            serialPort1.WriteLine(cmd);
                            captureStreamWriter.WriteLine(cmd);
                            captureStreamWriter.Flush();
                            System.Threading.Thread.Sleep(SleepTime);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            try
                            {
                                Array.Clear(rx, 0, bufflen * 5);
                                serialPort1.Read(rx, 0, bufflen * 5);
                                captureStreamWriter.Write(rx);
                                captureStreamWriter.Flush();
                            }
                            catch (Exception e2)
                            {
                                Logger.Log.Error(e2);
                                MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                                return;
                            }
                            rxfromport = new string(rx);
                            stuff = rxfromport.Split(delims);
                            i2 = 0;
                            while (i2 < (stuff.Length - 3))
                            {
                                // After the "Low Power Level" or "Normal Power Level" label, the
                                // next field must hold the standard level and the one after it the
                                // high level. Each is trimmed and cut at its first space, then
                                // must equal the form's text exactly. The Length-3 bound keeps
                                // index i2+2 inside the array.
                                if (stuff[i2].Contains("Low Power Level") || stuff[i2].Contains("Normal Power Level"))
                                {
                                    stuff[i2 + 1] = stuff[i2 + 1].Trim(trimChars);
                                    tval = stuff[i2+1].IndexOf(' ');
                                    if (tval > 0)
                                        stuff[i2 + 1] = stuff[i2 + 1].Substring(0, tval);

                                    stuff[i2 + 2] = stuff[i2 + 2].Trim(trimChars);
                                    tval = stuff[i2+2].IndexOf(' ');
                                    if (tval > 0)
                                        stuff[i2 + 2] = stuff[i2 + 2].Substring(0, tval);
                                    if ((StandardPower == stuff[i2 + 1]) && (HighPower == stuff[i2 + 2]))
                                        NoFlag = true;
                                    i2 = stuff.Length;
                                }
                                else
                                {
                                    i2++;
                                }
                            }
                            j++;
                            if (j > 1)
                            {
                                progresLocation--;
                            }
                        }

                        // CDP=1 is sent once with no retry loop. Its reply is read to drain the
                        // port but is neither logged nor parsed.
                        NoFlag = false; j = 0;
                        tval = 1;
                        cmd = String.Format("CDP={0:d}\r\n", tval);
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }

                        // The WP reply is logged but never parsed, and nothing in this loop sets
                        // NoFlag, so WP is sent on all six passes. Progress gains 2 on the first
                        // pass and 1 on each of the other five.
                        NoFlag = false; j = 0;
                        while (!NoFlag && j < 6)
                        {
                            cmd = String.Format("WP={0:s}\r\n", HighPowerDelay);
                            serialPort1.WriteLine(cmd);
                            captureStreamWriter.WriteLine(cmd);
                            captureStreamWriter.Flush();
                            System.Threading.Thread.Sleep(SleepTime);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            try
                            {
                                Array.Clear(rx, 0, bufflen * 5);
                                serialPort1.Read(rx, 0, bufflen * 5);
                                captureStreamWriter.Write(rx);
                                captureStreamWriter.Flush();
                            }
                            catch (Exception e2)
                            {
                                Logger.Log.Error(e2);
                                MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                                return;
                            }
                            j++;
                            if (j > 1)
                            {
                                progresLocation--;
                            }
                        }

                        // PowerIncrease must convert to a double. A failure here goes to the outer
                        // catch and ends the write.
                        resultF = (float)System.Convert.ToDouble(PowerIncrease);

                        NoFlag = false; j = 0;
                        while (!NoFlag && j < 6)
                        {
                            // Unlike most steps, the PR step has no pause between writing and
                            // reading.
                            cmd = String.Format("PR={0:f}\r\n", resultF);
                            serialPort1.WriteLine(cmd);
                            captureStreamWriter.WriteLine(cmd);
                            captureStreamWriter.Flush();
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            try
                            {
                                Array.Clear(rx, 0, bufflen * 5);
                                serialPort1.Read(rx, 0, bufflen * 5);
                                captureStreamWriter.Write(rx);
                                captureStreamWriter.Flush();
                            }
                            catch (Exception e2)
                            {
                                Logger.Log.Error(e2);
                                MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                                return;
                            }
                            rxfromport = new string(rx);
                            stuff = rxfromport.Split(delims);
                            i2 = 0;
                            while (i2 < (stuff.Length - 1))
                            {
                                // The value is cut out of the field holding "power increase": it
                                // starts two characters after '=' and ends before '%'. For
                                // example, "power increase = 10%" gives "10", which must equal
                                // PowerIncrease as text. If the field has no '%', the negative
                                // length makes Substring throw, which the outer catch receives.
                                if (stuff[i2].Contains("power increase"))
                                {
                                    stuff[i2] = stuff[i2].Trim(trimChars);
                                    tval = stuff[i2].IndexOf('=') + 2;
                                    tval1 = stuff[i2].IndexOf('%');
                                    if (PowerIncrease == stuff[i2].Substring(tval,tval1-tval ))
                                        NoFlag = true;
                                    i2 = stuff.Length;
                                }
                                else
                                {
                                    i2++;
                                }
                            }
                            j++;
                            if (j > 1)
                            {
                                progresLocation--;
                            }
                        }

                        // RE is confirmed by a field with "during rotation" that contains "(n)"
                        // for the RotationMode sent, with n from 0 to 3. The scan runs to the last
                        // field, since only the current field is read.
                        NoFlag = false; j = 0;
                        while (!NoFlag && j < 6)
                        {
                            cmd = String.Format("RE={0:d}\r\n", RotationMode);
                            serialPort1.WriteLine(cmd);
                            captureStreamWriter.WriteLine(cmd);
                            captureStreamWriter.Flush();
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            try
                            {
                                Array.Clear(rx, 0, bufflen * 5);
                                serialPort1.Read(rx, 0, bufflen * 5);
                                captureStreamWriter.Write(rx);
                                captureStreamWriter.Flush();
                            }
                            catch (Exception e2)
                            {
                                Logger.Log.Error(e2);
                                MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                                return;
                            }
                            rxfromport = new string(rx);
                            stuff = rxfromport.Split(delims);
                            i2 = 0;
                            while (i2 < (stuff.Length))
                            {
                                if (stuff[i2].Contains("during rotation"))
                                {
                                    if (stuff[i2].Contains("(0)"))
                                    {
                                        if (RotationMode == 0)
                                            NoFlag = true;
                                    }
                                    else if (stuff[i2].Contains("(1)"))
                                    {
                                        if (RotationMode == 1)
                                            NoFlag = true;
                                    }
                                    else if (stuff[i2].Contains("(2)"))
                                    {
                                        if (RotationMode == 2)
                                            NoFlag = true;
                                    }
                                    else if (stuff[i2].Contains("(3)"))
                                    {
                                        if (RotationMode == 3)
                                            NoFlag = true;
                                    }
                                    i2 = stuff.Length;
                                }
                                else
                                {
                                    i2++;
                                }
                            }
                            j++;
                            if (j > 1)
                            {
                                progresLocation--;
                            }
                        }

                        // QRS is confirmed by any field containing the digit 2 when RepeatPacket3
                        // is set, or the digit 1 when it is not. The first such field ends the
                        // scan.
                        NoFlag = false; j = 0;
                        while (!NoFlag && j < 6)
                        {
                            cmd = String.Format("QRS={0:s}\r\n", RepeatPacket3 ? "2" : "1");
                            serialPort1.WriteLine(cmd);
                            captureStreamWriter.WriteLine(cmd);
                            captureStreamWriter.Flush();
                            System.Threading.Thread.Sleep(SleepTime);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            try
                            {
                                Array.Clear(rx, 0, bufflen * 5);
                                serialPort1.Read(rx, 0, bufflen * 5);
                                captureStreamWriter.Write(rx);
                                captureStreamWriter.Flush();
                            }
                            catch (Exception e2)
                            {
                                Logger.Log.Error(e2);
                                MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                                return;
                            }
                            rxfromport = new string(rx);
                            stuff = rxfromport.Split(delims);
                            i2 = 0;
                            while (i2 < (stuff.Length - 1))
                            {
                                if ((stuff[i2].Contains("2") && RepeatPacket3) || (stuff[i2].Contains("1") && !RepeatPacket3))
                                {
                                    NoFlag = true;
                                    i2 = stuff.Length;
                                }
                                else
                                {
                                    i2++;
                                }
                            }
                            j++;
                            if (j > 1)
                            {
                                progresLocation--;
                            }
                        }

                        // The WS reply is split but not checked. NoFlag is set at the end of the
                        // body, so WS goes out once.
                        NoFlag = false; j = 0;
                        while (!NoFlag && j < 6)
                        {
                            cmd = String.Format("WS={0:s}\r\n", StartupDelay);
                            serialPort1.WriteLine(cmd);
                            captureStreamWriter.WriteLine(cmd);
                            captureStreamWriter.Flush();
                            System.Threading.Thread.Sleep(SleepTime);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            try
                            {
                                Array.Clear(rx, 0, bufflen * 5);
                                serialPort1.Read(rx, 0, bufflen * 5);
                                captureStreamWriter.Write(rx);
                                captureStreamWriter.Flush();
                            }
                            catch (Exception e2)
                            {
                                Logger.Log.Error(e2);
                                MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                                return;
                            }
                            rxfromport = new string(rx);
                            stuff = rxfromport.Split(delims);
                            i2 = 0;
                            NoFlag = true;
                            j++;
                            if (j > 1)
                            {
                                progresLocation--;
                            }
                        }

                        // Only a "sensing disabled" field is recognized. It confirms the value
                        // when rotation sensing is off. When RotationSensingCheck is true, nothing
                        // sets NoFlag, so CDR goes out on all six passes.
                        tval = RotationSensingCheck ? 1 : 0;
                        NoFlag = false; j = 0;
                        while (!NoFlag && j < 6)
                        {
                            cmd = String.Format("CDR={0:d}\r\n",tval);
                            serialPort1.WriteLine(cmd);
                            captureStreamWriter.WriteLine(cmd);
                            captureStreamWriter.Flush();
                            System.Threading.Thread.Sleep(SleepTime);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            try
                            {
                                Array.Clear(rx, 0, bufflen * 5);
                                serialPort1.Read(rx, 0, bufflen * 5);
                                captureStreamWriter.Write(rx);
                                captureStreamWriter.Flush();
                            }
                            catch (Exception e2)
                            {
                                Logger.Log.Error(e2);
                                MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                                return;
                            }
                            rxfromport = new string(rx);
                            stuff = rxfromport.Split(delims);
                            i2 = 0;
                            while (i2 < (stuff.Length - 1))
                            {
                                if (stuff[i2].Contains("sensing disabled"))
                                {
                                    if (RotationSensingCheck == false)
                                        NoFlag = true;
                                    else
                                        NoFlag = false;
                                    i2 = stuff.Length;
                                }
                                else
                                {
                                    i2++;
                                }
                            }
                            j++;
                            if (j > 1)
                            {
                                progresLocation--;
                            }
                        }
                        // The TT block is skipped when HideTT is set. It is not inside a while
                        // loop, so its command is sent once, after an extra pause of three times
                        // SleepTime.
                        if (!HideTT )
                        {
                            System.Threading.Thread.Sleep(SleepTime * 3);
                            // A zero timeout of "00:00:00" is sent as TT=OFF. Any other text goes
                            // out unchanged.
                            if (TransmitTimeout == "00:00:00")
                            {
                                cmd = String.Format("TT={0:s}\r\n", "OFF" );
                            }
                            else
                            {
                                cmd = String.Format("TT={0:s}\r\n", TransmitTimeout );
                            }
                            serialPort1.WriteLine(cmd);
                            captureStreamWriter.WriteLine(cmd);
                            captureStreamWriter.Flush();
                            System.Threading.Thread.Sleep(SleepTime);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            try
                            {

                                Array.Clear(rx, 0, bufflen * 5);
                                serialPort1.Read(rx, 0, bufflen * 5);
                                captureStreamWriter.Write(rx);
                                captureStreamWriter.Flush();

                            }
                            catch (Exception e2)
                            {
                                Logger.Log.Error(e2);
                                MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                                return;
                            }
                            rxfromport = new string(rx);
                            stuff = rxfromport.Split(delims1);
                            i2 = 0;
                            NoFlag = true;
                            j++;
                            if (j > 1)
                            {
                                progresLocation--;
                            }
                        }
                    }
                    else if ((Mode == ComMode.Pulser) || (Mode == ComMode.RotaryPulser))
                    {
                        // In the pulser modes, CDE goes through SendTextCommand. The word-matching
                        // CDE check above is used only in Dipole mode.
                        cmd = String.Format("CDE={0:d}\r\n", EncodingState);
                        SendTextCommand(cmd, "", "", worker);

                        NoFlag = false; j = 0;
                        while (!NoFlag && j < 6)
                        {
                            // The survey sample delay is taken from the SurveySampleDelayTime
                            // control's Text, not from the SurveySampleDelay field used in the
                            // batch line. The reply is split with delims1, so the value after '='
                            // or ',' is its own field.
                            cmd = String.Format("TSAM={0:s}\r\n", SurveySampleDelayTime.Text);
                            serialPort1.WriteLine(cmd);
                            captureStreamWriter.WriteLine(cmd);
                            captureStreamWriter.Flush();

                            System.Threading.Thread.Sleep(SleepTime);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            try
                            {
                                Array.Clear(rx, 0, bufflen * 5);
                                serialPort1.Read(rx, 0, bufflen * 5);
                                captureStreamWriter.Write(rx);
                                captureStreamWriter.Flush();
                            }
                            catch (Exception e2)
                            {
                                Logger.Log.Error(e2);
                                MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                                return;
                            }
                            rxfromport = new string(rx);
                            stuff = rxfromport.Split(delims1);
                            i2 = 0;
                            // Confirmation needs a field containing "Delay" followed by one
                            // containing the sent text. The Length-1 bound keeps index i2+1 valid.
                            while (i2 < (stuff.Length - 1))
                            {
                                if ((stuff[i2].Contains("Delay")) && (stuff[i2 + 1].Contains(SurveySampleDelayTime.Text)))
                                {
                                    NoFlag = true;
                                    i2 = stuff.Length;
                                }
                                else
                                {
                                    i2++;
                                }
                            }
                            j++;
                            if( j > 1)
                            {
                                progresLocation--;
                            }
                        }
                        
                        NoFlag = false; j = 0;
                        while (!NoFlag && j < 6)
                        {
                            // Same pattern as the sample delay, using the SurveySendDelayTime
                            // control's Text and the same "Delay" label.
                            cmd = String.Format("TSUR={0:s}\r\n", SurveySendDelayTime.Text);
                            serialPort1.WriteLine(cmd);
                            captureStreamWriter.WriteLine(cmd);
                            captureStreamWriter.Flush();
                            System.Threading.Thread.Sleep(SleepTime);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            progresLocation++;
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            try
                            {
                                Array.Clear(rx, 0, bufflen * 5);
                                serialPort1.Read(rx, 0, bufflen * 5);
                                captureStreamWriter.Write(rx);
                                captureStreamWriter.Flush();
                            }
                            catch (Exception e2)
                            {
                                Logger.Log.Error(e2);
                                MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                                return;
                            }
                            rxfromport = new string(rx);
                            stuff = rxfromport.Split(delims1);
                            i2 = 0;
                            while (i2 < (stuff.Length - 1))
                            {
                                if ((stuff[i2].Contains("Delay")) && (stuff[i2 + 1].Contains(SurveySendDelayTime.Text)))
                                {
                                    NoFlag = true;
                                    i2 = stuff.Length;
                                }
                                else
                                {
                                    i2++;
                                }
                            }
                            j++;
                            if (j > 1)
                            {
                                progresLocation--;
                            }
                        }

                        // The motor settings go out one by one only for RotaryPulser. MMODE is
                        // always the literal N here, while the batch line sends the first
                        // character of MotorMode.
                        if (Mode == ComMode.RotaryPulser)
                        {
                            cmd = String.Format("MMODE={0:s}\r\n", "N");
                            SendTextCommand(cmd, "", "", worker);
                                
                            cmd = String.Format("MDUTY={0:s}\r\n", HomingDutyCycle);
                            SendTextCommand(cmd, "", "", worker);

                            cmd = String.Format("HOME={0:s}\r\n", HomeAfterPackets);
                            SendTextCommand(cmd, "", "", worker);
                                
                            cmd = String.Format("MGAIN={0:s}\r\n", MotorGain);
                            SendTextCommand(cmd, "", "", worker);

                            cmd = String.Format("MPOS={0:s}\r\n", LogicalPosition);
                            SendTextCommand(cmd, "Position", LogicalPosition, worker);
                            cmd = String.Format("MVIB={0:s}\r\n", VibrationThreshold);
                            SendTextCommand(cmd, "Vibration Threshold", VibrationThreshold, worker);
                            cmd = String.Format("MGAP={0:s}\r\n", PulserGap);
                            SendTextCommand(cmd, "Gap", PulserGap, worker);
                            // The stall value goes out under the key MSTALL here, whereas the
                            // batch line uses MSTL.
                            cmd = String.Format("MSTALL={0:s}\r\n", PulserStall);
                            SendTextCommand(cmd, "Stall", PulserStall, worker);
                            cmd = String.Format("MCUR={0:s}\r\n", PulserCurrent);
                            SendTextCommand(cmd, "urrent", PulserCurrent, worker);
                            // As in the batch line, only the part before the colon of the gear
                            // ratio is sent, and a ratio with no colon makes Substring throw.
                            cmd = String.Format("MGEAR={0:s}\r\n", PulserGearRatio.Substring(0, PulserGearRatio.IndexOf(':')));
                            SendTextCommand(cmd, "Ratio", PulserGearRatio, worker);
                            cmd = String.Format("MWID={0:s}\r\n", MagnetWidth);
                            SendTextCommand(cmd, "idth", MagnetWidth, worker);
                        }

                        // LDQ carries the hh:mm:ss text as it is, not seconds. The block runs
                        // once, and its reply is captured but not checked.
                        cmd = String.Format("LDQ={0:s}\r\n", LogDelayNotPulsing);
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }
                        rxfromport = new string(rx);
                        stuff = rxfromport.Split(delims);
                        i2 = 0;
                        NoFlag = true;
                        j++;
                        if (j > 1)
                        {
                            progresLocation--;
                        }
                    }

                    // LA and LD are sent as a pair in one pass, with each reply read and captured.
                    // LD carries the LogDelay text, and NoFlag is set at the end, so the pair goes
                    // out once.
                    NoFlag = false; j = 0; MinRotFlag = false; MinStartFlag = false;
                    while (!NoFlag && j < 6)
                    {
                        tval = LogAlways ? 1 : 0;
                        cmd = String.Format("LA={0:d}\r\n", tval);
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }


                        cmd = String.Format("LD={0:s}\r\n", LogDelay);
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }
                        rxfromport = new string(rx);
                        stuff = rxfromport.Split(delims);
                        i2 = 0;
                        NoFlag = true;
                        j++;
                        if (j > 1)
                        {
                            progresLocation--;
                        }
                    }

                    NoFlag = false; j = 0; MinRotFlag = false; MinStartFlag = false;
                    while (!NoFlag && j < 6)
                    {
                        // TV repeats the version text sent during the batch attempt, this time in
                        // the legacy sequence, and runs once.
                        cmd = String.Format("TV {0}\r\n", VersionText);
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }
                        rxfromport = new string(rx);
                        stuff = rxfromport.Split(delims);
                        i2 = 0;
                        NoFlag = true;
                        j++;
                        if (j > 1)
                        {
                            progresLocation--;
                        }
                    }


                    // StartRotation is split on ':' and converted to seconds in tval1. For
                    // example, "00:02:00" gives 120. tval1 keeps this value for the check below.
                    // Fewer than three parts makes the indexing throw, which the outer catch
                    // receives.
                    stuff = StartRotation.Split(delims);
                    tval = Convert.ToInt32(stuff[0]);
                    tval1 = tval * 3600;
                    tval = Convert.ToInt32(stuff[1]);
                    tval1 += tval * 60;
                    tval = Convert.ToInt32(stuff[2]);
                    tval1 += tval;

                    NoFlag = false; j = 0; MinRotFlag = false; MinStartFlag = false;
                    while (!NoFlag && j < 6)
                    {
                        // The "f" format on an integer adds decimals, so 120 goes out as RT=120.00
                        // under a two-decimal culture.
                        cmd = String.Format("RT={0:f}\r\n", tval1);
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        // RT and RQ report once before advancing, so each adds one step. RM adds
                        // two, so a first pass moves the bar four steps.
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }

                        // StopRotation is converted to seconds the same way as StartRotation, into
                        // tval2. Each pass sends RT, RQ and RM in turn before the single check.
                        stuff = StopRotation.Split(delims);
                        tval = Convert.ToInt32(stuff[0]);
                        tval2 = tval * 3600;
                        tval = Convert.ToInt32(stuff[1]);
                        tval2 += tval * 60;
                        tval = Convert.ToInt32(stuff[2]);
                        tval2 += tval;
                        cmd = String.Format("RQ={0:f}\r\n", tval2);
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }

                        // MinRotationRate must convert to a double. A failure goes to the outer
                        // catch.
                        resultF = (float)System.Convert.ToDouble(MinRotationRate);

                        cmd = String.Format("RM={0:f}\r\n", resultF);
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }
                        rxfromport = new string(rx);
                        stuff = rxfromport.Split(delims);
                        i2 = 0;

                        // All three values must be found. The field after "Minimum Rotation Rate"
                        // must equal MinRotationRate as text, and the fields after the start and
                        // stop labels must convert to integers equal to tval1 and tval2. Finding
                        // the stop label ends the scan, so it has to come after the other two. A
                        // conversion error clears NoFlag and ends the scan.
                        while (i2 < (stuff.Length - 1))
                        {
                            try
                            {
                                if (stuff[i2].Contains("Minimum Rotation Rate"))
                                {
                                    stuff[i2 + 1] = stuff[i2 + 1].Trim(trimChars);
                                    if (MinRotationRate == stuff[i2 + 1])
                                        MinRotFlag = true;
                                    i2++;
                                }
                                else if (stuff[i2].Contains("Minimum Start Rotation Time"))
                                {
                                    stuff[i2 + 1] = stuff[i2 + 1].Trim(trimChars);
                                    if (tval1 == Convert.ToInt32(stuff[i2 + 1]))
                                        MinStartFlag = true;
                                    i2++;
                                }
                                else if (stuff[i2].Contains("Minimum Stop Rotation Time"))
                                {
                                    stuff[i2 + 1] = stuff[i2 + 1].Trim(trimChars);
                                    if (tval2 == Convert.ToInt32(stuff[i2 + 1]))
                                        NoFlag = true;
                                    i2 = stuff.Length;
                                }
                                else
                                {
                                    i2++;
                                }
                            }
                            catch (Exception)
                            {
                                NoFlag = false;
                                i2 = stuff.Length;
                            }
                        }
                        // Unless all three flags are set, all three are cleared so the next pass
                        // checks them again from scratch.
                        if (!NoFlag || !MinRotFlag || !MinStartFlag)
                        {
                            NoFlag = false; MinRotFlag = false; MinStartFlag = false;
                        }
                        // From the second pass on, this block takes back two steps. That gives a
                        // net gain of 2 per retry, against 4 on the first pass.
                        j++;
                        if (j > 1)
                        {
                            progresLocation--;
                        }
                        if (j > 1)
                        {
                            progresLocation--;
                        }
                    }

                    NoFlag = false; j = 0;
                    while (!NoFlag && j < 6)
                    {
                        cmd = String.Format("SPR={0}\r\n", SurveyPacketRepeat);
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }

                        rxfromport = new string(rx);
                        stuff = rxfromport.Split(delims);
                        i2 = 0;
                        while (i2 < (stuff.Length - 1))
                        {
                            // Only the first character of the trimmed value after "packet repeat
                            // value" is compared with SurveyPacketRepeat. An empty value field
                            // makes Substring throw, which the outer catch receives.
                            if (stuff[i2].Contains("packet repeat value"))
                            {
                                stuff[i2 + 1] = stuff[i2 + 1].Trim(trimChars);
                                cmd = stuff[i2 + 1].Substring(0, 1);
                                if (SurveyPacketRepeat == cmd)
                                    NoFlag = true;
                                i2 = stuff.Length;
                            }
                            else
                            {
                                i2++;
                            }
                        }
                        j++;
                        if (j > 1)
                        {
                            progresLocation--;
                        }
                    }

                    NoFlag = false; j = 0;
                    // SurveyPacketInsert must convert to an integer for the command. The check
                    // below still compares the first character of the reply value with the
                    // setting's text.
                    tval = Convert.ToInt32(SurveyPacketInsert);
                    while (!NoFlag && j < 6)
                    {
                        cmd = String.Format("SPI={0:d}\r\n", tval);
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }

                        rxfromport = new string(rx);
                        stuff = rxfromport.Split(delims);
                        i2 = 0;
                        while (i2 < (stuff.Length - 1))
                        {
                            if (stuff[i2].Contains("packet insert value"))
                            {
                                stuff[i2 + 1] = stuff[i2 + 1].Trim(trimChars);
                                cmd = stuff[i2 + 1].Substring(0, 1);
                                if (SurveyPacketInsert == cmd)
                                    NoFlag = true;
                                i2 = stuff.Length;
                            }
                            else
                            {
                                i2++;
                            }
                        }
                        j++;
                        if (j > 1)
                        {
                            progresLocation--;
                        }
                    }

                    // RE is sent a second time in the legacy path. This check recognizes only
                    // "(0)" and "(2)", so RotationMode 1 or 3 never sets NoFlag and the loop makes
                    // all six passes.
                    NoFlag = false; j = 0;
                    while (!NoFlag && j < 6)
                    {
                        cmd = String.Format("RE={0:d}\r\n", RotationMode);
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }

                        rxfromport = new string(rx);
                        stuff = rxfromport.Split(delims);
                        i2 = 0;
                        while (i2 < (stuff.Length))
                        {
                            if (stuff[i2].Contains("during rotation"))
                            {
                                if (stuff[i2].Contains("(0)"))
                                {
                                    if (RotationMode == 0)
                                        NoFlag = true;
                                }
                                else if (stuff[i2].Contains("(2)"))
                                {
                                    if (RotationMode == 2)
                                        NoFlag = true;
                                }
                                i2 = stuff.Length;
                            }
                            else
                            {
                                i2++;
                            }
                        }
                        j++;
                        if (j > 1)
                        {
                            progresLocation--;
                        }
                    }

                    NoFlag = false; j = 0;
                    while (!NoFlag && j < 6)
                    {
                        cmd = String.Format("GS={0}\r\n", GammaScaling);
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }

                        rxfromport = new string(rx);
                        stuff = rxfromport.Split(delims);
                        i2 = 0;
                        while (i2 < (stuff.Length - 1))
                        {
                            // The first character of the field after "Gamma Prescale" is compared
                            // with GammaScaling as integers. A conversion failure is ignored,
                            // which leaves NoFlag false while still ending the scan.
                            if (stuff[i2].Contains("Gamma Prescale"))
                            {
                                stuff[i2 + 1] = stuff[i2 + 1].Trim(trimChars);
                                cmd = stuff[i2 + 1].Substring(0, 1);
                                try
                                {
                                    if (System.Convert.ToInt32(GammaScaling) == System.Convert.ToInt32(cmd))
                                        NoFlag = true;
                                }
                                catch 
                                {
                                }
                                i2 = stuff.Length;
                            }
                            else
                            {
                                i2++;
                            }
                        }
                        j++;
                        if (j > 1)
                        {
                            progresLocation--;
                        }
                    }

                    NoFlag = false; j = 0;
                    while (!NoFlag && j < 6)
                    {
                        // One write carries both the plain AVG form and the "#AVG" form of the
                        // command.
                        cmd = String.Format("AVG={0}\r\n#AVG={0}\r\n", GammaAveragingTime);
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }
                        rxfromport = new string(rx);
                        stuff = rxfromport.Split(delims);
                        i2 = 0;
                        while (i2 < (stuff.Length - 1))
                        {
                            // The field after "Gamma Averaged over" is trimmed, and its text
                            // before the first space must equal GammaAveragingTime.
                            if (stuff[i2].Contains("Gamma Averaged over"))
                            {
                                stuff[i2 + 1] = stuff[i2 + 1].Trim(trimChars);
                                tval = stuff[i2 + 1].IndexOf(' ');
                                if (tval > 0)
                                {
                                    cmd = stuff[i2 + 1].Substring(0, tval);
                                }
                                if (GammaAveragingTime == cmd)
                                    NoFlag = true;
                                i2 = stuff.Length;
                            }
                            else
                            {
                                i2++;
                            }
                        }
                        j++;
                        if (j > 1)
                        {
                            progresLocation--;
                        }
                    }

                    NoFlag = false; j = 0;
                    while (!NoFlag && j < 6)
                    {
                        // Firmware whose version contains "2.06" uses the #GW command, and other
                        // firmware uses grd. With IgnoreGammaErrors set, the fixed value 255 or
                        // OFF replaces the count. That string has no \r\n of its own, so
                        // WriteLine's NewLine ends it.
                        if (Version.Contains("2.06"))
                            cmd = String.Format("#GW={0}\r\n", GammaErrorCount);
                        else
                            cmd = String.Format("grd={0}\r\n", GammaErrorCount);
                        if (IgnoreGammaErrors)
                        {
                            if (Version.Contains("2.06"))
                                cmd = String.Format("#GW=255");
                            else
                                cmd = String.Format("grd=OFF");
                        }
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();

                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }

                        // A query in the matching form follows the set command. Its reply is
                        // captured but not checked, and NoFlag is set at the end, so the block
                        // runs once.
                        if (Version.Contains("2.06"))
                            cmd = String.Format("#GW?\r\n");
                        else
                            cmd = String.Format("grd?\r\n");
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);

                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);

                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }
                        rxfromport = new string(rx);
                        stuff = rxfromport.Split(delims);
                        i2 = 0;
                        tval = -1;
                        tval1 = -1;
                        NoFlag = true;
                        j++;
                        if (j > 1)
                        {
                            progresLocation--;
                        }
                    }

                    NoFlag = false; j = 0;
                    MinRotFlag = false; MinStartFlag = false;
                    while (!NoFlag && j < 6)
                    {
                        // "#PL" is always sent first. Then "#PL" or "#PN" is sent depending on
                        // PressureSensor, and only the second reply is parsed.
                        cmd = String.Format("#PL\r\n");
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }

                        if (PressureSensor == 0)
                            cmd = String.Format("#PL\r\n");
                        else
                            cmd = String.Format("#PN\r\n");
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);

                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);

                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }

                        rxfromport = new string(rx);
                        stuff = rxfromport.Split(delims);
                        i2 = 0;
                        while (i2 < (stuff.Length - 1))
                        {
                            // A "local pressure" field confirms sensor 0 and a "net pressure"
                            // field confirms sensor 1. The first of the two ends the scan.
                            if (stuff[i2].Contains("local pressure"))
                            {
                                if (PressureSensor == 0)
                                    NoFlag = true;
                                i2 = stuff.Length;
                            }
                            else if (stuff[i2].Contains("net pressure"))
                            {
                                if (PressureSensor == 1)
                                    NoFlag = true;
                                i2 = stuff.Length;
                            }
                            else
                            {
                                i2++;
                            }
                        }
                        j++;
                        if (j > 1)
                        {
                            progresLocation--;
                        }
                    }


                    NoFlag = false; j = 0;
                    MinRotFlag = false; MinStartFlag = false;
                    while (!NoFlag && j < 6)
                    {                            
                        // ToolfaceSource goes out as its number in both the plain and "#" forms.
                        cmd = String.Format("TF={0}\r\n#TF={0}\r\n", ToolfaceSource );
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen *5 );
                            serialPort1.Read( rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }
                        rxfromport = new string( rx);
                        stuff = rxfromport.Split(delims);
                        i2 = 0;
                        tval = -1;
                        tval1 = -1;
                        while (i2 < (stuff.Length))
                        {                                    
                            // Within the field containing "accepted from", "DI Sensor Only"
                            // confirms source 1, "Short Hop Only" confirms source 2 and "DI Sensor
                            // and Short Hop" confirms source 0.
                            if (stuff[i2].Contains("accepted from"))
                            {
                                if (stuff[i2].Contains("DI Sensor Only"))
                                {
                                    if (ToolfaceSource == 1)
                                        NoFlag = true;
                                }
                                else if (stuff[i2].Contains("Short Hop Only"))
                                {
                                    if (ToolfaceSource == 2)
                                        NoFlag = true;
                                }
                                else if (stuff[i2].Contains("DI Sensor and Short Hop"))
                                {
                                    if (ToolfaceSource == 0)
                                        NoFlag = true;
                                }
                                i2 = stuff.Length;
                            }
                            else
                            {
                                i2++;
                            }
                        }                            
                        j++;
                        if (j > 1)
                        {
                            progresLocation--;
                        }
                    }

                    NoFlag = false; j = 0;
                    while (!NoFlag && j < 6)
                    {
                        // Firmware containing "2.06" uses the #DW command. For other firmware the
                        // DI count goes to both drd and rrd in one write. With IgnoreDIErrors set,
                        // 255 or OFF for both replaces the count.
                        if (Version.Contains("2.06"))
                            cmd = String.Format("#DW={0}\r\n", DIErrorCount);
                        else
                            cmd = String.Format("drd={0}\r\nrrd={0}\r\n", DIErrorCount);
                        if (IgnoreDIErrors)
                        {
                            if (Version.Contains("2.06"))
                                cmd = String.Format("#DW=255");
                            else
                                cmd = String.Format("drd=OFF\r\nrrd=OFF");
                        }
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }


                        // The follow-up query uses the same version split as the set command. Its
                        // reply is captured but not checked, and the block runs once.
                        if (Version.Contains("2.06"))
                            cmd = String.Format("#DW?\r\n");
                        else
                            cmd = String.Format("drd?\r\n");

                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);

                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);

                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }
                        rxfromport = new string(rx);
                        stuff = rxfromport.Split(delims);
                        i2 = 0;
                        NoFlag = true;
                        j++;
                        if (j > 1)
                        {
                            progresLocation--;
                        }
                    }


                    NoFlag = false; j = 0;
                    while (!NoFlag && j < 6)
                    {
                        // The full CrossoverAngle text is sent here, for example "TFXO=15
                        // degrees", unlike the short value used in the batch line.
                        cmd = String.Format("TFXO={0}\r\n", CrossoverAngle);
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }
                        rxfromport = new string(rx);
                        stuff = rxfromport.Split(delims);
                        i2 = 0;
                        while (i2 < (stuff.Length))
                        {
                            // An "Angle set" field is matched against the angle choices by the "N
                            // deg" or "N Deg" text, and each is confirmed only if CrossoverAngle
                            // reads "N degrees". An "Always send" field with Mag or Grav confirms
                            // "Magnetic" or "Gravitational".
                            if (stuff[i2].Contains("Angle set"))
                            {
                                if (stuff[i2].Contains("3 deg") || stuff[i2].Contains("3 Deg"))
                                {
                                    if (CrossoverAngle == "3 degrees")
                                    {
                                        NoFlag = true;
                                    }
                                }
                                else if (stuff[i2].Contains("2 deg") || stuff[i2].Contains("2 Deg"))
                                {
                                    if (CrossoverAngle == "2 degrees")
                                    {
                                        NoFlag = true;
                                    }
                                }
                                else if (stuff[i2].Contains("4 deg") || stuff[i2].Contains("4 Deg"))
                                {
                                    if (CrossoverAngle == "4 degrees")
                                    {
                                        NoFlag = true;
                                    }
                                }
                                else if (stuff[i2].Contains("5 deg") || stuff[i2].Contains("5 Deg"))
                                {
                                    if (CrossoverAngle == "5 degrees")
                                    {
                                        NoFlag = true;
                                    }
                                }
                                else if (stuff[i2].Contains("6 deg") || stuff[i2].Contains("6 Deg"))
                                {
                                    if (CrossoverAngle == "6 degrees")
                                    {
                                        NoFlag = true;
                                    }
                                }
                                else if (stuff[i2].Contains("10 deg") || stuff[i2].Contains("10 Deg"))
                                {
                                    if (CrossoverAngle == "10 degrees")
                                    {
                                        NoFlag = true;
                                    }
                                }
                                else if (stuff[i2].Contains("15 deg") || stuff[i2].Contains("15 Deg"))
                                {
                                    if (CrossoverAngle ==  "15 degrees")
                                    {
                                        NoFlag = true;
                                    }
                                }
                                i2 = stuff.Length;
                            }
                            else if (stuff[i2].Contains("Always send"))
                            {
                                if (stuff[i2].Contains("Mag"))
                                {
                                    if (CrossoverAngle == "Magnetic")
                                    {
                                        NoFlag = true;
                                    }
                                }
                                else if (stuff[i2].Contains("Grav"))
                                {
                                    if (CrossoverAngle == "Gravitational")
                                    {
                                        NoFlag = true;
                                    }
                                }
                                i2 = stuff.Length;
                            }
                            else
                            {
                                i2++;
                            }
                        }
                        j++;
                        if (j > 1)
                        {
                            progresLocation--;
                        }
                    }

                    NoFlag = false; j = 0;
                    while (!NoFlag && j < 6)
                    {
                        // Source 0 sends TL and source 1 sends TN, each in plain and "#" form. A
                        // "sensor in use" field with Local confirms 0, and one with DI confirms 1.
                        if (TemperatureSource == 0)
                            cmd = String.Format("TL\r\n#TL\r\n");
                        else
                            cmd = String.Format("TN\r\n#TN\r\n");
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }
                        rxfromport = new string(rx);
                        stuff = rxfromport.Split(delims);
                        i2 = 0;
                        while (i2 < (stuff.Length - 1))
                        {
                            if (stuff[i2].Contains("sensor in use"))
                            {
                                if (stuff[i2].Contains("Local"))
                                {
                                    if (TemperatureSource == 0)
                                        NoFlag = true;
                                }
                                else if (stuff[i2].Contains("DI"))
                                {
                                    if (TemperatureSource == 1)
                                        NoFlag = true;
                                }
                                i2 = stuff.Length;
                            }
                            else
                            {
                                i2++;
                            }
                        }
                        j++;
                        if (j > 1)
                        {
                            progresLocation--;
                        }
                    }

                    NoFlag = false; j = 0;
                    while (!NoFlag && j < 6)
                    {
                        cmd = String.Format("NB={0}\r\n#NB={0}\r\n", NetBusBaudRate);
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port :: " + e2.Message, "Error!");
                            return;
                        }
                        rxfromport = new string(rx);
                        stuff = rxfromport.Split(delims);
                        i2 = 0;
                        while (i2 < (stuff.Length - 1))
                        {
                            // The trimmed field after the BAUD or Baud label must match
                            // NetBusBaudRate in its text before the first space. A value with no
                            // space is never compared.
                            if (stuff[i2].Contains("BAUD") || stuff[i2].Contains("Baud"))
                            {
                                stuff[i2 + 1] = stuff[i2 + 1].Trim(trimChars);
                                tval = stuff[i2 + 1].IndexOf(' ');
                                if (tval > 0)
                                {
                                    if (NetBusBaudRate == stuff[i2 + 1].Substring(0, tval))
                                        NoFlag = true;
                                }
                                // After the comparison, the short forms 24 and 300's "3" are
                                // expanded to 2400 and 300 in the form's field. The next pass
                                // therefore sends and compares the expanded value. This happens
                                // only when a baud field was found.
                                if (NetBusBaudRate == "24")
                                    NetBusBaudRate = "2400";
                                if (NetBusBaudRate == "3")
                                    NetBusBaudRate = "300";

                                i2 = stuff.Length;
                            }
                            else
                            {
                                i2++;
                            }
                        }
                        j++;
                        if (j > 1)
                        {
                            progresLocation--;
                        }
                    }

                    NoFlag = false; j = 0;
                    while (!NoFlag && j < 6)
                    {
                        // Same index-to-letter mapping as the batch line's B key: 0 gives 1, 1
                        // gives 2, 2 gives A, and any other value gives B.
                        switch (BatterySelected)
                        {
                            case 0:
                                PortStatus = "1";
                                break;
                            case 1:
                                PortStatus = "2";
                                break;
                            case 2:
                                PortStatus = "A";
                                break;
                            default:
                                PortStatus = "B";
                                break;
                        }

                        cmd = String.Format("B={0}\r\n", PortStatus);
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port. Check COM settings :: " + e2.Message, "Error!");
                            captureStreamWriter.Write(e2.Message);
                            return;
                        }
                        rxfromport = new string(rx);
                        stuff = rxfromport.Split(delims);
                        i2 = 0;
                        while (i2 < (stuff.Length - 1))
                        {
                            // Within a "Set by user" or "currently" field: Auto or auto confirms
                            // index 2, "Bat 1 & 2 Set" confirms 3, "Bat 2 Set" confirms 1, and any
                            // other text confirms 0. The threshold check below can also set NoFlag
                            // on its own.
                            if (stuff[i2].Contains("Set by user") || stuff[i2].Contains("currently"))
                            {
                                if (stuff[i2].Contains("Auto") || stuff[i2].Contains("auto"))
                                {
                                    if (BatterySelected == 2)
                                        NoFlag = true;
                                }
                                else if (stuff[i2].Contains("Bat 1 & 2 Set"))
                                {
                                    if (BatterySelected == 3)
                                        NoFlag = true;
                                }
                                else if (stuff[i2].Contains("Bat 2 Set"))
                                {
                                    if (BatterySelected == 1)
                                        NoFlag = true;
                                }
                                else
                                {
                                    if (BatterySelected == 0)
                                        NoFlag = true;
                                }

                                stuff[i2] = stuff[i2].Trim(trimChars);
                                // "(Threshold" is ten characters long, so adding 11 starts one
                                // character after it; if the label is missing, the result is 10.
                                // The length (tval1 - 1) - tval also drops the character just
                                // before ')'. For "(Threshold 12.5V)" this yields "12.5", which
                                // matches when it lies within 0.1 of BatterySwitching.
                                tval = stuff[i2].IndexOf("(Threshold")+11;
                                tval1 = stuff[i2].IndexOf(')');
                                if(( tval > 0 ) && ( tval1 > 0 ))
                                {
                                    try
                                    {
                                        dValue = System.Convert.ToDouble(stuff[i2].Substring(tval, (tval1 - 1) - tval));
                                        sensorValue = System.Convert.ToDouble(BatterySwitching);
                                        if (Math.Abs(dValue - sensorValue) < 0.1)
                                        {
                                            NoFlag = true;
                                        }
                                    }
                                    catch (Exception e2)
                                    {
                                        Logger.Log.Error(e2);
                                    }
                                }
                                    
                                i2 = stuff.Length;
                            }
                            else
                            {
                                i2++;
                            }
                        }
                        j++;
                        if (j > 1)
                        {
                            progresLocation--;
                        }
                    }

                    NoFlag = false; j = 0;
                    while (!NoFlag && j < 6)
                    {
                        // BT is confirmed only by the threshold value. It uses the same
                        // "(Threshold" cut and 0.1 tolerance as the battery step, and parse errors
                        // are only logged.
                        cmd = String.Format("BT={0}\r\n", BatterySwitching);
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port. Check COM settings :: " + e2.Message, "Error!");
                            captureStreamWriter.Write(e2.Message);
                            return;
                        }
                        rxfromport = new string(rx);
                        stuff = rxfromport.Split(delims);
                        i2 = 0;
                        while (i2 < (stuff.Length - 1))
                        {
                            if (stuff[i2].Contains("(Threshold") || stuff[i2].Contains("Threshold"))
                            {
                                stuff[i2] = stuff[i2].Trim(trimChars);
                                tval = stuff[i2].IndexOf("(Threshold") + 11;
                                tval1 = stuff[i2].IndexOf(')');
                                if ((tval > 0) && (tval1 > 0))
                                {
                                    try
                                    {
                                        dValue = System.Convert.ToDouble(stuff[i2].Substring(tval, (tval1 - 1) - tval));
                                        sensorValue = System.Convert.ToDouble(BatterySwitching);
                                        if (Math.Abs(dValue - sensorValue) < 0.1)
                                        {
                                            NoFlag = true;
                                        }
                                    }
                                    catch (Exception e2)
                                    {
                                        Logger.Log.Error(e2);
                                    }
                                }
                                i2 = stuff.Length;
                            }
                            else
                            {
                                i2++;
                            }
                        }
                        j++;
                        if (j > 1)
                        {
                            progresLocation--;
                        }
                    }
                  
                    NoFlag = false; j = 0;
                    while (!NoFlag && j < 6)
                    {
                        // BTS goes out in both the plain and "#" forms in one write.
                        cmd = String.Format("BTS={0}\r\n#BTS={0}\r\n", BatteryShutdown);
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port. Check COM settings :: " + e2.Message, "Error!");
                            captureStreamWriter.Write(e2.Message);
                            return;
                        }
                        rxfromport = new string(rx);
                        stuff = rxfromport.Split(delims);
                        i2 = 0;
                        while (i2 < (stuff.Length - 1))
                        {
                            // The text after '=' in the "Shutdown Battery" field is converted to a
                            // double and must lie within 0.1 of BatteryShutdown. Leading spaces do
                            // not stop the conversion, and a failure is only logged.
                            if (stuff[i2].Contains("Shutdown Battery"))
                            {
                                stuff[i2] = stuff[i2].Trim(trimChars);
                                tval = stuff[i2].IndexOf('=');
                                if (tval > 0)
                                {
                                    try
                                    {
                                        dValue = System.Convert.ToDouble(stuff[i2].Substring(tval + 1, stuff[i2].Length - (tval + 1)));
                                        sensorValue = System.Convert.ToDouble(BatteryShutdown);
                                        if (Math.Abs(dValue - sensorValue) < 0.1)
                                        {
                                            NoFlag = true;
                                        }
                                    }
                                    catch (Exception e2)
                                    {
                                        Logger.Log.Error(e2);
                                    }
                                }
                                i2 = stuff.Length;
                            }
                            else
                            {
                                i2++;
                            }
                        }
                        j++;
                        if (j > 1)
                        {
                            progresLocation--;
                        }
                    }

                    // The legacy path writes the overlays again. Packet definitions here carry no
                    // "ol" line with the index, both sends use WriteLine, and the body again runs
                    // once per overlay.
                    for (i = 0; i < Overlays.Length; i++)
                    {
                        NoFlag = false;
                        j = 0;
                        progresLocation++;
                        while (!NoFlag && j < 6)
                        {
                            System.Threading.Thread.Sleep(SleepTime);
                            if (Overlays[i].Type != Overlay.OverlayType.Blank)
                            {
                                cmd = "";
                                if (Overlays[i].Type == Overlay.OverlayType.Packet)
                                {
                                    cmd = String.Format("pop {0} ", (char)(i + 65));
                                    if (Overlays[i].NewDefinition != null)
                                    {
                                        for (int j2 = 0; j2 < Overlays[i].NewDefinition.Length; j2++)
                                        {
                                            rxfromport = "";
                                            foreach( DipolePacketDefinitions.individualToken thisToken in DipolePacketDefinitions.TokenAssociations )
                                            {
                                                if ( thisToken.FriendlyName.Equals( Overlays[ i ].NewDefinition[ j2 ] ))
                                                {
                                                    rxfromport = thisToken.Token;
                                                }
                                            }
                                            cmd += String.Format("{0}", rxfromport);
                                        }
                                    }
                                }
                                else if (Overlays[i].Type == Overlay.OverlayType.Sequence)
                                {
                                    cmd = String.Format("sop {0} ", (char)(i + 65));
                                    result = 0;
                                    if (Overlays[i].NewDefinition != null)
                                    {
                                        // As in the overlay pass above, the n*2+5 or n*2+6 length
                                        // stops the repeat. With three two-char entries (6 + 6 =
                                        // 12), one pass reaches the length and the loop stops.
                                        while ((cmd.Length != (Overlays[i].NewDefinition.Length * 2 + 5)) && 
                                                 (cmd.Length != Overlays[i].NewDefinition.Length * 2 + 6) && 
                                                     (result < 5))
                                        {
                                            for (int j2 = 0; j2 < Overlays[i].NewDefinition.Length; j2++)
                                            {
                                                cmd += Overlays[i].NewDefinition[j2];
                                            }
                                            result++;
                                        }
                                    }
                                    if (result >= 5)
                                    {
                                        MessageBox.Show("Problem writing overlay:  " + i.ToString());
                                    }
                                    result = 0;
                                }
                                cmd += "\r\n";
                                serialPort1.WriteLine(cmd);
                                captureStreamWriter.WriteLine(cmd);
                                captureStreamWriter.Flush();

                                //add this sleep to make sure this overlayes stuff is going through.
                                System.Threading.Thread.Sleep(SleepTime);
                                serialPort1.WriteLine(cmd);
                                captureStreamWriter.WriteLine(cmd);
                                captureStreamWriter.Flush();
                                
                                //add this sleep to make sure the data is comming back.
                                System.Threading.Thread.Sleep(SleepTime);

                                try
                                {
                                    Array.Clear(rx, 0, bufflen * 5);
                                    serialPort1.Read(rx, 0, bufflen * 5);
                                    captureStreamWriter.Write(rx);
                                    captureStreamWriter.Flush();
                                }
                                catch (Exception e2)
                                {
                                    Logger.Log.Error(e2);
                                    MessageBox.Show("Error reading from serial port. Check COM settings :: " + e2.Message, "Error!");
                                    captureStreamWriter.Write(e2.Message);
                                    return;
                                }
                            }
                            else
                            {
                                // The clearing command for a Blank slot is spelled "pop" with the
                                // letter, "=" and an empty quoted value. A failed read returns
                                // without the retry read used on the overlay-only path.
                                cmd = String.Format("pop{0}=\"\"", (char)(i + 65));
                                cmd += "\r\n";
                                serialPort1.WriteLine(cmd);
                                captureStreamWriter.WriteLine(cmd);
                                captureStreamWriter.Flush();
                                System.Threading.Thread.Sleep(SleepTime);
                                try
                                {
                                    Array.Clear(rx, 0, bufflen * 5);
                                    serialPort1.Read(rx, 0, bufflen * 5);
                                    captureStreamWriter.Write(rx);
                                    captureStreamWriter.Flush();

                                }
                                catch (Exception e2)
                                {
                                    Logger.Log.Error(e2);
                                    MessageBox.Show("Error reading from serial port. Check COM settings :: " + e2.Message, "Error!");
                                    captureStreamWriter.Write(e2.Message);
                                    return;
                                }
                            }
                            cmd = "";
                            if (Overlays[i].Type != Overlay.OverlayType.Blank)
                            {
                                cmd = String.Format("ol {0}={1}\r\n", (char)(i + 65), Overlays[i].OverlayNumber);
                            }
                            else if (Overlays[i].Type == Overlay.OverlayType.Blank)
                            {
                                cmd = String.Format("ol {0}=X\r\n", (char)(i + 65));
                            }
                            serialPort1.WriteLine(cmd);
                            captureStreamWriter.WriteLine(cmd);
                            captureStreamWriter.Flush();
                            System.Threading.Thread.Sleep(SleepTime);
                            serialPort1.WriteLine(cmd);
                            System.Threading.Thread.Sleep(SleepTime);
                            captureStreamWriter.WriteLine(cmd);
                            captureStreamWriter.Flush();
                            // Progress rises only by the single step taken at the top of each
                            // overlay, not by the two-step pattern used for the settings.
                            progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                            worker.ReportProgress(progressPercent);
                            NoFlag = true;
                            j++;
                            if (j > 1)
                            {
                                progresLocation--;
                            }
                        }
                    }

                    NoFlag = false; j = 0;
                    while (!NoFlag && j < 6)
                    {                        
                        // The closing "*" is confirmed by any field containing "Dipole", with up
                        // to six tries.
                        cmd = String.Format("*\r\n");
                        serialPort1.WriteLine(cmd);
                        captureStreamWriter.WriteLine(cmd);
                        captureStreamWriter.Flush();
                        System.Threading.Thread.Sleep(SleepTime);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        progresLocation++;
                        progressPercent = (int)((((float)progresLocation) / ((float)dipoleItems * 2d)) * 100d);
                        worker.ReportProgress(progressPercent);
                        try
                        {
                            Array.Clear(rx, 0, bufflen * 5);
                            serialPort1.Read(rx, 0, bufflen * 5);
                            captureStreamWriter.Write(rx);
                            captureStreamWriter.Flush();
                        }
                        catch (Exception e2)
                        {
                            Logger.Log.Error(e2);
                            MessageBox.Show("Error reading from serial port. Check COM settings :: " + e2.Message, "Error!");
                            captureStreamWriter.Write(e2.Message);
                            return;
                        }
                        rxfromport = new string(rx);
                        stuff = rxfromport.Split(delims);
                        i2 = 0;
                        while (i2 < (stuff.Length - 1))
                        {
                            if (stuff[i2].Contains("Dipole"))
                            {
                                stuff[i2] = stuff[i2].Trim(trimChars);
                                NoFlag = true;
                                i2 = stuff.Length;
                            }
                            else
                            {
                                i2++;
                            }
                        }
                        j++;
                        if (j > 1)
                        {
                            progresLocation--;
                        }
                    }
                }
                // Reached only when no read handler returned early. On an early return the bar
                // stops short of 100 and the port stays open.
                worker.ReportProgress( 100 );
                serialPort1.Close();
            }
            catch (Exception e1)
            {
                // Logs the error and shows it. The port is not closed here, and whatever settings
                // went out before the failure stay written.
                Logger.Log.Error(e1);
                MessageBox.Show("Error opening/writing to serial port :: " + e1.Message, "Error!");
            }
        }
    }
}
