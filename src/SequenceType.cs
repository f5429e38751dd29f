namespace MelriTec
{
    /// <summary>
    /// Base sequence kinds, numbered as DipoleSequenceDefinitions.GetBaseSequenceType returns them.
    /// </summary>
    public enum SequenceType
    {
        Default_Recording = 1,
        Extension = 3,
        Turn_On_Recording = 5,
        Start_and_Recording = 6,
        Turn_On_Extension = 7,
        Turn_Off = 13
    }
}
