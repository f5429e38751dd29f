using System.Linq;
using Xunit;

namespace MelriTec.Tests
{
    public class SequenceTypeTests
    {
        // Both definition classes classify a sequence by its first code; the pulser one names the
        // kinds through SequenceType, the dipole one returns the bare numbers.
        [Theory]
        [InlineData(new object[] { "07", "A5" }, SequenceType.Default_Recording)]
        [InlineData(new object[] { "0B", "A5", "08" }, SequenceType.Start_and_Recording)]
        [InlineData(new object[] { "0B", "A5", "08", "A4", "04", "C1", "AC", "04", "C9", "A1", "A2" }, SequenceType.Extension)]
        [InlineData(new object[] { "11", "A5" }, SequenceType.Turn_On_Recording)]
        [InlineData(new object[] { "11", "A5", "08", "A4", "04", "C1", "AC", "04" }, SequenceType.Turn_On_Extension)]
        [InlineData(new object[] { "10" }, SequenceType.Turn_Off)]
        [InlineData(new object[] { "A5", "08" }, SequenceType.Default_Recording)]
        public void PulserAndDipoleClassifySequencesAlike(object[] sequence, SequenceType expected)
        {
            Assert.Equal((int)expected, PulserSequenceDefinitions.GetBaseSequenceType(sequence));
            Assert.Equal((int)expected, DipoleSequenceDefinitions.GetBaseSequenceType(sequence));
        }

        // An edit replaces the code that the matching Get reads, and no other.
        [Fact]
        public void SurveyAndRotateEditsChangeOnlyTheCodeThatIsRead()
        {
            var dipole = new DipoleSequenceDefinitions(true);
            Assert.True(dipole.SetSurveyPacket(0, 2));
            Assert.Equal(2, dipole.GetSurveyPacket(0));
            Assert.Equal("0C", dipole.Sequences[0][3]);
            var pulser = new DipoleSequenceDefinitions(false);
            Assert.False(pulser.SetRotatePacket(0, 5));
            Assert.Equal("AC", pulser.Sequences[0][5]);
        }

        // The default layouts name fields of their own table, so each field has its tool tip and its code.
        [Fact]
        public void DefaultLayoutsNameFieldsOfTheirTable()
        {
            foreach (bool dipole in new[] { true, false })
                Assert.All(new DipolePacketDefinitions(dipole).Packets.SelectMany(p => p).Where(n => (string)n != "UNUSED"), n => Assert.NotEqual("", DipolePacketDefinitions.GetToolTip((string)n)));
            var pulser = new PulserPacketDefinitions();
            Assert.All(new[] { 4, 5, 6, 15 }.SelectMany(i => pulser.Packets[i]).Where(n => !((string)n).EndsWith("Packet Start")), n => Assert.NotEqual("", PulserPacketDefinitions.GetToolTip((string)n)));
        }

        [Fact]
        public void EmptySequenceHasNoType()
        {
            Assert.Equal(-1, PulserSequenceDefinitions.GetBaseSequenceType(new object[0]));
            Assert.Equal(-1, DipoleSequenceDefinitions.GetBaseSequenceType(new object[0]));
        }
    }
}
