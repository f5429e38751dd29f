/*
 * Keeps fifteen pulser sequences, each an array of two-character hex strings, and reads or
 * rewrites the survey, slide and rotate packet numbers inside them. The constructor puts the same
 * array objects into Sequences, so the Set methods also change the matching SequenceNPackets
 * fields. The methods find a packet by its position among entries that contain 'C', and for rotate
 * also among "D0" entries. Survey is the first such entry, slide is the last one when there are at
 * least two, and rotate is the second to last when there are at least three. Two static helpers
 * split a hex string into two-character entries and classify a definition by its first entry.
 */
using System;
using System.Windows.Forms;

namespace MelriTec
{
    class PulserSequenceDefinitions
    {
        public Object[] Sequence1Packets = { "A5", "08", "A4", "04", "C0", "AC", "04", "C8", "A1" };	//C01
        public Object[] Sequence2Packets = { "A5", "08", "A4", "04", "C0", "AC", "04", "C8", "A1" };	//C02
        public Object[] Sequence3Packets = { "0B", "A5", "08", "A4", "04", "C1", "AC", "04", "C9", "A1" };	// C06, GO ON CODE C01 (Survey Only Packets 8 - 15)
        public Object[] Sequence4Packets = { "0B", "A5", "08", "A4", "04", "C1", "AC", "04", "C9", "A1" };	//C03, GO ON (no change)
        public Object[] Sequence5Packets = { "A5", "08", "A4", "04", "C0", "AC", "04", "C8", "A1" };	//C04
        public Object[] Sequence6Packets = { "A5", "08", "A4", "04", "C0", "AC", "04", "C8", "A1" };	//C05
        public Object[] Sequence7Packets = { "0B", "A5", "08", "A4", "04", "C1", "AC", "04", "C9", "A1" };	//C07, GO ON CODE C04, (Survey Only packets 8 - 15)
        public Object[] Sequence8Packets = { "0B", "A5", "08", "A4", "04", "C1", "AC", "04", "C9", "A1" }; 	//C08, GO ON (no change)
        public Object[] Sequence9Packets = { "0B", "A5", "08", "A4", "04", "C1", "AC", "02", "CD", "A1" };	//C09
        public Object[] Sequence10Packets = { "0B", "A5", "08", "A4", "04", "C5", "AC", "02", "CD", "A1" };	//C0A, GO ON
        public Object[] Sequence11Packets = { "A5", "05", "A4", "03", "C0", "A1" }; //C0B, survey start contains 2 packets
        public Object[] Sequence12Packets = { "A5", "05", "A4", "03", "C4", "A1" }; //C0C, survey start contains 2 packets
        public Object[] Sequence13Packets = { "0B", "A5", "05", "A4", "03", "C1", "A1" }; // C0F, Go ON - Survey start contains 2 packets
        public Object[] Sequence14Packets = { "0B", "A5", "05", "A4", "03", "C5", "A1" };	//C0E, survey start contains 2 packets, GO ON
        public Object[] Sequence15Packets = { "0B", "A5", "08", "A4", "04", "C7", "AC", "02", "C9", "A1" }; //C10

        /// <summary>
        /// The constructor fills the fifteen slots. seqNumber in every method is a zero-based index
        /// into this array, so it runs from 0 to 14.
        /// </summary>
        public Object[][] Sequences = new Object[15][];

        public PulserSequenceDefinitions()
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

        //Returns a String containing the packet numbers that make up the Sequence
        //each packet number is 2 Hexadecimal characters long, with all the packets
        //in a row
        public string GetSequenceString(int seqNumber)
        {
            string retValue = "";
            // Entries are concatenated in order, so index 10 gives "A505A403C0A1".
            for (int i = 0; i < Sequences[seqNumber].Length; ++i)
            {
                retValue += Sequences[seqNumber][i];
            }
            return retValue;
        }

        public int GetSurveyPacket(int seqNumber)
        {
            for (int i = 0; i < Sequences[seqNumber].Length; i++)
            {
                string temp = (string)Sequences[seqNumber][i];
                // Only an entry that starts with 'C' and has a second character counts here. In
                // Sequence1 that is "C0" at index 4, which yields 0.
                if(temp.Length > 1 && temp[0] == 'C')
                {
                    string output = temp.TrimStart('C');
                    // TrimStart removes every leading 'C', so "CC" would become empty. Restoring
                    // "C" makes it parse as 12.
                    if (output == "") output = "C";
                    int retVal = -1;
                    try
                    {
                        retVal = Convert.ToInt32(output, 16);
                    }
                    catch (Exception)
                    {
                        //do nothing, internal value is already set up
                    }
                    // If the hex parse fails, -1 comes back instead of an exception.
                    return retVal;
                }
            }

            return -1;
        }

        public int GetSlidePacket(int seqNumber)
        {
            string[] packet = new string[10];
            int index = 0;
            for (int i = 0; i < Sequences[seqNumber].Length; i++)
            {
                string temp = (string)Sequences[seqNumber][i];
                // Contains matches 'C' anywhere in the entry. Matches are stored from packet[1]
                // upward, because index is incremented before each store.
                if (temp.Contains("C"))
                {
                    index++;
                    packet[index] = (string)Sequences[seqNumber][i];        
                }
            }

            // At least two matching entries are needed, and the last one is taken. In Sequence1
            // the matches are "C0", "AC" and "C8", so the result is "C8" trimmed to "8", which is
            // 8.
            if (index > 1)
            {
                string temp2 = packet[index];
                string output = temp2.TrimStart('C');
                if (output == "") output = "C";
                int retVal = -1;
                try
                {
                    retVal = Convert.ToInt32(output, 16);
                }
                catch (Exception)
                {
                    //do nothing, internal value is already set up
                }
                return retVal;
            }

            return -1;
        }

        public int GetRotatePacket(int seqNumber)
        {
            string[] packet = new string[10];
            int index = 0;
            for (int i = 0; i < Sequences[seqNumber].Length; ++i)
            {
                string temp = (string)Sequences[seqNumber][i];
                // "D0" entries count as rotate positions too, because SetRotatePacket writes "D0"
                // for the value -1.
                if (temp.Contains("C") || temp.Contains("D0"))
                {
                    index++;
                    packet[index] = (string)Sequences[seqNumber][i];
                }
            }

            if (index > 2)
            {
                // With at least three matches, the second to last one is read. With index counted
                // from 1, that is packet[index - 1].
                string temp2 = packet[index - 1];
                string output = temp2.TrimStart('C');
                if (output == "") output = "C";
                // The "D0" marker reads back as -1, which matches the input SetRotatePacket takes
                // to write it.
                if (output == "D0") return -1;
                int retVal = -1;
                try
                {
                    retVal = Convert.ToInt32(output, 16);
                }
                catch (Exception)
                {
                    return -1;
                }
                return retVal;
            }

            return -1;
        }

        public bool SetSurveyPacket(int seqNumber, int newPacketNumber)
        {
            string optionString;
            optionString = ("C");
            // The number becomes "C" followed by its hex digits, so 10 gives "CA".
            optionString += newPacketNumber.ToString("X");

            // Only values above 15 are rejected, which keeps a positive number to one hex digit.
            if (newPacketNumber > 15)
                return false;

            for (int i = 0; i < Sequences[seqNumber].Length; ++i)
            {
                string temp = (string)Sequences[seqNumber][i];
                // The first entry that contains 'C' is overwritten, and the method stops there. It
                // returns false when no entry contains 'C'.
                if (temp.Contains("C"))
                {
                    Sequences[seqNumber][i] = optionString;
                    return true;
                }
            }

            return false;
        }

        public bool SetSlidePacket(int seqNumber, int newPacketNumber)
        {
            int[] packet = new int[10];
            int index = 0;

            string optionString;
            optionString = ("C");
            // This method has no range check, so 12 gives "CC". GetSlidePacket reads that back as
            // 12 through its empty-string rule.
            optionString += newPacketNumber.ToString("X");

            for (int i = 0; i < Sequences[seqNumber].Length; ++i)
            {
                string temp = (string)Sequences[seqNumber][i];
                if (temp.Contains("C"))
                {
                    index++;
                    packet[index] = i;
                }
            }

            // The last matching entry is overwritten, but only when there are at least two, which
            // is the same position GetSlidePacket reads.
            if (index > 1)
            {
                Sequences[seqNumber][packet[index]] = optionString;
                return true;
            }

            return false;
        }

        public bool SetRotatePacket(int seqNumber, int newPacketNumber)
        {
            int[] packet = new int[10];

            string optionString;
            // Passing -1 stores the "D0" marker in place of a "C" code.
            if (newPacketNumber == -1)
            {
                optionString = "D0";
            }
            else
            {
                optionString = ("C");
                optionString += newPacketNumber.ToString("X");
            }

            int index = 0;
            for (int i = 0; i < Sequences[seqNumber].Length; ++i)
            {
                string temp = (string)Sequences[seqNumber][i];
                if (temp.Contains("C") || temp.Contains("D0"))
                {
                    index++;
                    packet[index] = i;
                }
            }

            // The second to last entry among the 'C' and "D0" matches is overwritten, but only
            // when there are at least three, which mirrors GetRotatePacket.
            if (index > 2)
            {
                Sequences[seqNumber][packet[index - 1]] = optionString;
                return true;
            }

            return false;
        }

        public struct sequencePacket
        {
            public PacketType Type;
            public string Number;

            public sequencePacket(PacketType type, string packetNum)
            {
                Type = type;
                Number = packetNum;
            }
        }

        public enum PacketType
        {
            All = 0,
            Survey = 1,
            Slide = 2,
            Rotate = 3,
            Quiet = 4
        }

        /// <summary>
        /// Each step copies two characters from an even offset into slot c / 2. The string is
        /// therefore treated as a run of two-character codes. If the target array holds fewer than
        /// half the string's length, nothing is written.
        /// </summary>
        public static void GetDefinition(string definition, Object[] NewDefinition)
        {
            if (NewDefinition.Length >= (definition.Length / 2))
            {
                for (int c = 0; c < definition.Length; c = c + 2)
                {
                    NewDefinition[c / 2] = definition.Substring(c, 2);
                }
            }
        }

        /// <summary>
        /// Returns a SequenceType value as an int, or -1 for an empty definition. Only the first
        /// entry and the array length decide the result. Sequence3 starts with "0B" and has 10
        /// entries, so it gives Start_and_Recording, while 11 or more entries give Extension. An
        /// "11" start splits at 8 entries. Any first entry not listed falls back to
        /// Default_Recording, the same result as "07".
        /// </summary>
        public static int GetBaseSequenceType(Object[] sequenceDefinition)
        {
            if (sequenceDefinition.Length < 1)
                return -1;

            if (sequenceDefinition[0].Equals("07"))
                return (int)SequenceType.Default_Recording;

            if (sequenceDefinition[0].Equals("0B"))
            {
                if (sequenceDefinition.Length < 11)
                    return (int)SequenceType.Start_and_Recording;
                return (int)SequenceType.Extension;
            }

            if (sequenceDefinition[0].Equals("11"))
            {
                if (sequenceDefinition.Length < 8)
                    return (int)SequenceType.Turn_On_Recording;
                return (int)SequenceType.Turn_On_Extension;
            }

            if (sequenceDefinition[0].Equals("10"))
                return (int)SequenceType.Turn_Off;

            return (int)SequenceType.Default_Recording;
        }

    }
}
