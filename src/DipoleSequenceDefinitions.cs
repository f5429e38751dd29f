/*
 * Holds fifteen fixed packet sequences for two configurations, each a list of two-character hex
 * codes, and reads or rewrites the survey, slide and rotate packet numbers inside them. The
 * constructor loads either the dipole or the pulser tables into Sequences, and every other
 * instance method indexes that array with a zero-based sequence number. Getters and setters find
 * packets by the same position rules: the first code starting with C for survey, the last code
 * containing C for slide, and the second-to-last code starting with C or holding D0 for rotate.
 * Because of this, a number from 0 to 15 written by a setter is read back unchanged by the
 * matching getter. Static helpers split a concatenated string back into codes and pick a base
 * sequence type from the first code.
 */
using System;
using System.Windows.Forms;

namespace MelriTec
{   
    class DipoleSequenceDefinitions
    {
        #region Packet Definitions

        /// <summary>
        /// Dipole tables, one two-character hex code per entry. Field initializers run per
        /// instance, so each object gets its own arrays and edits made through one instance never
        /// reach another.
        /// </summary>
        public object[] Sequence1Packets =  { "08", "09", "A5", "0C", "A4", "06", "11", "C0", "D1", "AC", "08", "11", "C8", "A0", "03", "13", "D0", "D1", "A1" };
        public object[] Sequence2Packets =  {"08", "09", "A5", "0C", "A4", "06", "11", "C4", "D1", "AC", "08", "11", "C8", "A0", "03", "13", "D0", "D1", "A1"};
        public object[] Sequence3Packets =  {"0B", "08", "09", "A5", "0C", "A4", "06", "11", "C1", "D1", "AC", "08", "11", "C9", "A0", "03", "13", "CA", "D1", "A1"};
        public object[] Sequence4Packets =  {"0B", "08", "09", "A5", "0C", "A4", "06", "11", "C5", "D1", "AC", "08", "11", "C9", "A0", "03", "13", "CA", "D1", "A1"};
        public object[] Sequence5Packets =  {"11", "08", "09", "C0", "D1", "A1"};
        public object[] Sequence6Packets =  {"0B", "11", "08", "09", "C1", "D1", "A1"};
        public object[] Sequence7Packets =  {"08", "09", "A5", "0C", "A4", "06", "11", "C0", "D1", "AC", "08", "11", "CC", "A0", "03", "13", "D0", "D1", "A1"};
        public object[] Sequence8Packets =  {"08", "09", "A5", "0C", "A4", "06", "11", "C4", "D1", "AC", "08", "11", "CC", "A0", "03", "13", "D0", "D1", "A1"};
        public object[] Sequence9Packets =  {"0B", "08", "09", "A5", "0C", "A4", "06", "11", "C1", "D1", "AC", "08", "11", "CD", "A0", "03", "13", "CB", "D1", "A1"};
        public object[] Sequence10Packets = {"0B", "08", "09", "A5", "0C", "A4", "06", "11", "C5", "D1", "AC", "08", "11", "CD", "A0", "03", "13", "CB", "D1", "A1"};
        public object[] Sequence11Packets = {"11", "08", "09", "C8", "D1", "A1"};
        public object[] Sequence12Packets = {"0B", "11", "08", "09", "C9", "D1", "A1"};
        public object[] Sequence13Packets = {"10", "08", "11", "AB", "C6", "A1"};
        public object[] Sequence14Packets = {"0B", "11", "08", "09", "CE", "D1", "A1"};
        public object[] Sequence15Packets = {"0B", "08", "09", "A5", "0C", "A4", "06", "11", "C7", "D1", "AC", "08", "11", "C9", "A0", "03", "13", "CA", "D1", "A1"};


        /// <summary>
        /// Pulser variants of the same fifteen sequences, used when the constructor gets false.
        /// Tables with equal contents, such as the first two, are still separate arrays, so setting
        /// a packet in one leaves the other untouched.
        /// </summary>
        public object[] Sequence1PacketsPulser =  { "A5", "08", "A4", "04", "C0", "AC", "04", "C8", "A1" };
        public object[] Sequence2PacketsPulser =  { "A5", "08", "A4", "04", "C0", "AC", "04", "C8", "A1" }; 
        public object[] Sequence3PacketsPulser =  { "0B", "A5", "08", "A4", "04", "C1", "AC", "04", "C9", "A1" };
        public object[] Sequence4PacketsPulser =  { "0B", "A5", "08", "A4", "04", "C1", "AC", "04", "C9", "A1" };
        public object[] Sequence5PacketsPulser =  { "C0", "A1" };
        public object[] Sequence6PacketsPulser =  { "0B", "C1", "A1"};
        public object[] Sequence7PacketsPulser = { "0B", "A5", "08", "A4", "04", "C1", "AC", "04", "C9", "A1" };
        public object[] Sequence8PacketsPulser =  { "A5", "08", "A4", "04", "C4", "AC", "02", "CC", "A1" };
        public object[] Sequence9PacketsPulser =  { "0B", "A5", "08", "A4", "04", "C1", "AC", "02", "CD", "A1" };
        public object[] Sequence10PacketsPulser = { "0B", "A5", "08", "A4", "04", "C5", "AC", "02", "CD", "A1" };
        public object[] Sequence11PacketsPulser = { "A5", "05", "A4", "03", "C0", "A1" };
        public object[] Sequence12PacketsPulser = { "A5", "05", "A4", "03", "C4", "A1" };
        public object[] Sequence13PacketsPulser = { "0B", "A5", "05", "A4", "03", "C1", "A1" };
        public object[] Sequence14PacketsPulser = { "0B", "A5", "05", "A4", "03", "C5", "A1" };
        public object[] Sequence15PacketsPulser = { "0B", "A5", "08", "A4", "04", "C7", "AC", "02", "C9", "A1" };

        /// <summary>
        /// Slot k holds the table for sequence k+1. The slots refer to the field arrays themselves,
        /// so the Set methods change those fields too.
        /// </summary>
        public object[][] Sequences = new object[15][];
        #endregion

        #region Sequence Construction
        /// <summary>
        /// Default Constructor
        /// 
        /// Selects the default sequence based on dipole or pulser config
        /// </summary>
        /// <param name="useDipole">true for dipole</param>
        public DipoleSequenceDefinitions(bool useDipole)
        {

            // All fifteen slots are filled in either branch. Until then every slot is null and
            // every method below would fail on it.
            if (useDipole)
            {
                Sequences[0] = Sequence1Packets;
                Sequences[1] = Sequence2Packets;
                Sequences[2] = Sequence3Packets;
                Sequences[3] = Sequence4Packets;
                Sequences[4] = Sequence5Packets;
                Sequences[5] = Sequence6Packets;
                Sequences[6] = Sequence7Packets;
                Sequences[7] = Sequence8Packets;
                Sequences[8] = Sequence9Packets;
                Sequences[9] = Sequence10Packets;
                Sequences[10] = Sequence11Packets;
                Sequences[11] = Sequence12Packets;
                Sequences[12] = Sequence13Packets;
                Sequences[13] = Sequence14Packets;
                Sequences[14] = Sequence15Packets;
            }
            else
            {
                Sequences[0] = Sequence1PacketsPulser;
                Sequences[1] = Sequence2PacketsPulser;
                Sequences[2] = Sequence3PacketsPulser;
                Sequences[3] = Sequence4PacketsPulser;
                Sequences[4] = Sequence5PacketsPulser;
                Sequences[5] = Sequence6PacketsPulser;
                Sequences[6] = Sequence7PacketsPulser;
                Sequences[7] = Sequence8PacketsPulser;
                Sequences[8] = Sequence9PacketsPulser;
                Sequences[9] = Sequence10PacketsPulser;
                Sequences[10] = Sequence11PacketsPulser;
                Sequences[11] = Sequence12PacketsPulser;
                Sequences[12] = Sequence13PacketsPulser;
                Sequences[13] = Sequence14PacketsPulser;
                Sequences[14] = Sequence15PacketsPulser;
            }
        }

        /// <summary>
        /// Get a displayable string for the indicated sequence number
        /// </summary>
        /// <param name="seqNumber"></param>
        /// <returns></returns>
        public string GetSequenceString(int seqNumber)
        {
            // Joins the codes with no separator, e.g. sequence index 4 in dipole mode gives
            // "110809C0D1A1". GetDefinition splits such a string back into codes. A seqNumber
            // outside 0 to 14 throws IndexOutOfRangeException.
            string retVal = "";

            for (int seqIndex = 0; seqIndex < Sequences[seqNumber].Length; seqIndex++)
            {
                retVal += Sequences[seqNumber][seqIndex];
            }

            return retVal;
        }
        #endregion

        #region Sequence Parsing Functions
        /// <summary>
        /// Get the Survey Packet Number
        /// 
        /// Returns -1 if not part of the sequence.
        /// </summary>
        /// <param name="seqNumber"></param>
        /// <returns></returns>
        public int GetSurveyPacket(int seqNumber)
        {
            for (int seqIndex = 0; seqIndex < Sequences[seqNumber].Length; seqIndex++)
            {
                // The cast assumes every entry is a string, which holds for the tables and for
                // arrays filled by GetDefinition.
                string code = (string)Sequences[seqNumber][seqIndex];
                // Single-character codes are skipped so a lone "C" is never taken as a survey
                // packet.
                if (code.Length > 1)
                {
                    if (code[0] == 'C')
                    {
                        // TrimStart removes every leading C, so "C8" becomes "8" and "CC" becomes
                        // an empty string. The next line turns that into "C", so "CC" reads as 12.
                        string surveyNum = (code.TrimStart('C'));
                        if (surveyNum == "") surveyNum = "C";   // handle tmoi case
                        int surveyPacket = -1;
                        try
                        {
                            surveyPacket = Convert.ToInt32(surveyNum, 16);
                        }
                        catch (Exception)
                        {
                        }
                        // Only the first C-prefixed code is looked at. For dipole index 0 that is
                        // "C0", giving 0. A code that is not valid hex leaves -1.
                        return surveyPacket;
                    }
                }
            }
            return -1;
        }



        /// <summary>
        /// Get the Slide Packet Number
        /// 
        /// Returns -1 if not part of the sequence.
        /// </summary>
        /// <param name="seqNumber"></param>
        /// <returns></returns>
        public int GetSlidePacket(int seqNumber)
        {
            // The count is incremented before storing, so slot 0 stays empty and the array holds
            // at most nine matches.
            string[] slidePackets = new string[10];
            int slidePacketCount = 0;

            for (int seqIndex = 0; seqIndex < Sequences[seqNumber].Length; seqIndex++)
            {
                string code = (string)Sequences[seqNumber][seqIndex];
                // Any code with a C anywhere counts, including "0C" and "AC". For dipole index 0
                // the matches are "0C", "C0", "AC" and "C8", so the count is 4.
                if (code.Contains("C"))
                {
                    slidePacketCount++;
                    slidePackets[slidePacketCount] = (string)Sequences[seqNumber][seqIndex];
                }
            }

            // The slide packet is the last match, and only when there is more than one. Dipole
            // index 4 has only "C0", so it returns -1. Dipole index 0 ends on "C8", which parses
            // to 8. Dipole index 2 ends on "CA", giving 10.
            if (slidePacketCount > 1)
            {
                string slideNum = (slidePackets[slidePacketCount].TrimStart('C'));
                if (slideNum == "") slideNum = "C";     // handle tmoi case
                int slidePacket = -1;
                try
                {
                    slidePacket = Convert.ToInt32(slideNum, 16);
                }
                catch (Exception)
                {
                }
                return slidePacket;

            }
            return -1;
        }



        /// <summary>
        /// Get the Rotate Packet Number
        /// 
        /// Returns -1 if not part of the sequence.
        /// </summary>
        /// <param name="seqNumber"></param>
        /// <returns></returns>
        public int GetRotatePacket(int seqNumber)
        {
            // Uses the same one-based storage as the slide getter, so at most nine matches fit.
            string[] rotatePackets = new string[10];
            int rotatePacketCount = 0;

            for (int seqIndex = 0; seqIndex < Sequences[seqNumber].Length; seqIndex++)
            {
                string code = (string)Sequences[seqNumber][seqIndex];
                // Unlike the slide rule, only codes that start with C count, plus any code
                // containing D0. For dipole index 0 the matches are "C0", "C8" and "D0".
                if (code.Substring(0,1).Contains("C") ||  code.Contains("D0"))
                {
                    rotatePacketCount++;
                    rotatePackets[rotatePacketCount] = (string)Sequences[seqNumber][seqIndex];
                }
            }

            // The rotate packet is the second-to-last match and needs at least three matches.
            // Dipole index 0 picks "C8" and returns 8. Dipole index 2 has "C1", "C9" and "CA", so
            // it picks "C9" and returns 9.
            if (rotatePacketCount > 2)
            {
                string rotateNum = (rotatePackets[rotatePacketCount-1].TrimStart('C'));
                if (rotateNum == "") rotateNum = "C";   // handle tmoi case
                // A D0 in the rotate position is what SetRotatePacket writes for -1, so reading it
                // back gives -1 again.
                if (rotateNum == "D0") return -1;       // no rotate packet, rotate only modified
                int rotatePacket = -1;
                try
                {
                    rotatePacket = Convert.ToInt32(rotateNum, 16);
                }
                catch (Exception)
                {
                    return -1;
                }
                return rotatePacket;

            }

            return -1;
        }
        #endregion
        
        #region Sequence Modifiers

        /// <summary>
        /// Modify the packet number for the specified sequences' survey packet.
        /// 
        /// Returns false if the sequence does not contain a survey packet.
        /// </summary>
        /// <param name="seqNumber"></param>
        /// <param name="newPacketNumber"></param>
        /// <returns></returns>
        public bool SetSurveyPacket(int seqNumber, int newPacketNumber)
        {
            // Hex is upper case and has no padding, so 10 becomes "CA" and 12 becomes "CC".
            // GetSurveyPacket reads "CC" back as 12 through its empty-string case.
            string newPacketString = "C";
            newPacketString += newPacketNumber.ToString("X");
            // Values above 15 would need two hex digits after the C. They are rejected before any
            // entry is changed.
            if (newPacketNumber > 15) return false; // packet number too large
            
            for (int seqIndex = 0; seqIndex < Sequences[seqNumber].Length; seqIndex++)
            {
                string code = (string)Sequences[seqNumber][seqIndex];
                // Same match as GetSurveyPacket, so only the first C-prefixed code of two or more
                // characters is replaced.
                if (code.Length > 1 && code[0] == 'C')
                {
                    Sequences[seqNumber][seqIndex] = newPacketString;
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Modify the packet number for the specified sequences' slide packet.
        /// 
        /// Returns false if the sequence doesn't have a slide packet.
        /// </summary>
        /// <param name="seqNumber"></param>
        /// <param name="newPacketNumber"></param>
        /// <returns></returns>
        public bool SetSlidePacket(int seqNumber, int newPacketNumber)
        {
            // Stores positions rather than codes, using the same counting as GetSlidePacket. The
            // replaced entry is therefore the one that getter reads.
            int[] slidePackets = new int[10];
            int slidePacketCount = 0;
            string newPacketString = "C";
            newPacketString += newPacketNumber.ToString("X");

            for (int seqIndex = 0; seqIndex < Sequences[seqNumber].Length; seqIndex++)
            {
                string code = (string)Sequences[seqNumber][seqIndex];
                if (code.Contains("C"))
                {
                    slidePacketCount++;
                    slidePackets[slidePacketCount] = seqIndex;
                }
            }

            // Only the last code containing C is overwritten. The new string also contains C, so
            // the match count stays the same and later calls find the same position.
            if (slidePacketCount > 1)
            {
                Sequences[seqNumber][slidePackets[slidePacketCount]] = newPacketString;
                return true;
            }

            return false;
        }


        /// <summary>
        /// Modify the packet number for the specified sequence's rotate packet
        /// 
        /// Returns false if the sequence doesn't have a rotate packet.
        /// </summary>
        /// <param name="seqNumber"></param>
        /// <param name="newPacketNumber"></param>
        /// <returns></returns>
        public bool SetRotatePacket(int seqNumber, int newPacketNumber)
        {
            int[] rotatePackets = new int[10];
            string code;
            string newPacketString = "";
            // -1 writes "D0", which GetRotatePacket turns back into -1. Any other value writes C
            // plus the upper-case hex value.
            if (newPacketNumber == -1)  // if -1 is entered, set to D0 (modified rotate only)
            {
                newPacketString = "D0";
            }
            else
            {
                newPacketString = "C" + newPacketNumber.ToString("X");
            }
            int rotatePacketCount = 0;

            for (int seqIndex = 0; seqIndex < Sequences[seqNumber].Length; seqIndex++)
            {
                code = (string)Sequences[seqNumber][seqIndex];
                if (code.StartsWith("C")||code.Contains("D0"))
                {
                    rotatePacketCount++;
                    rotatePackets[rotatePacketCount] = seqIndex;
                }
            }



            // Replaces the second-to-last match. For dipole index 0 that is position 12 ("C8"),
            // and for dipole index 2 it is position 13 ("C9").
            if (rotatePacketCount > 2)
            {
                    Sequences[seqNumber][rotatePackets[rotatePacketCount-1]] = newPacketString;
                return true;
            }

            return false;
        }
        #endregion

        #region Utilities

        /// <summary>
        /// Converts a string of packets into a packet array.
        /// </summary>
        /// <param name="definition"></param>
        /// <param name="NewDefinition"></param>
        public static void GetDefinition(String definition, object[] NewDefinition)
        {   
            // The copy only happens when the target array can hold one entry per character pair.
            // Otherwise the array is left as it was and nothing reports it. Entries past the
            // copied pairs keep their old values.
            if (NewDefinition.Length >= definition.Length / 2)
            {
                for (int i = 0; i < definition.Length; i += 2)
                {
                     // Each pair goes to slot i/2, so "110809" fills slots 0, 1 and 2 with "11",
                     // "08" and "09". An odd trailing character makes Substring throw.
                     NewDefinition[i/2] = definition.Substring(i,2);
                }
            }
        }

        /// <summary>
        /// Maps a sequence to a one-based number matching the table names, judged from its first
        /// code and its length. Returns -1 for an empty array or when reading it throws.
        /// </summary>
        public static int GetBaseSequenceType(object[] sequenceDefinition)
        {   
            try
            {
                if (sequenceDefinition.Length < 1) return -1;

                if (sequenceDefinition[0].Equals("07"))
                    return 1;
                // 0B-led tables shorter than 11 entries are the short form, e.g. the 7-entry
                // dipole Sequence6Packets gives 6. Longer ones give 3.
                if (sequenceDefinition[0].Equals("0B"))
                {
                    if (sequenceDefinition.Length < 11) return 6;
                    return 3;
                }
                // 11-led tables under 8 entries give 5, such as the 6-entry dipole
                // Sequence5Packets. Longer ones give 7.
                if (sequenceDefinition[0].Equals("11"))
                {
                    if (sequenceDefinition.Length < 8) return 5;
                    return 7;
                }
                if (sequenceDefinition[0].Equals("10"))
                    return 13;

                // Any other first code, including "08", falls back to type 1.
                return 1;
            }
            catch (Exception ex)
            {

                // Reached when, for example, the array or its first entry is null. The error is
                // logged and shown in a message box before -1 is returned.
                Logger.Log.Error(ex);
                MessageBox.Show("Custom packet error reading sequence type :: " + ex.Message, "Error!");
                return -1;
            }
        }
        #endregion

        #region Custom Packet Stuff
        public enum PacketType
        {
            All = 0,
            Survey = 1,
            Slide = 2,
            Rotate = 3,
            Quiet = 4
        }

        /// <summary>
        /// Pairs a packet role with its number, which is kept as a string rather than parsed.
        /// </summary>
        public struct sequencePacket
        {
            public sequencePacket(PacketType type, string packetNum)
            {
                Type = type;
                Number = packetNum;
            }

            public PacketType Type;
            public string Number;
        }
        #endregion
    }
}
