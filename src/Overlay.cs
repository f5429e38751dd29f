/*
 * Holds one overlay: its type, its own number, the number it is based on, and its definition as an
 * array of entries. The definition comes either as an object array or as a string. Packet and
 * Sequence strings go to their type's GetDefinition, and any other type drops the definition
 * through ClearOverlay.
 */
using System;

namespace MelriTec
{
    class Overlay
    {
        public Object[] NewDefinition;
        public OverlayType Type;
        public int OverlayNumber;
        public int BasedOffNumber;  //this isn't stored in the board, but is useful for saving new, unsaved overlay info in the program.

        public Overlay()
        {
            Type = OverlayType.Unassigned;
        }

        public void SetOverlay(OverlayType type, int oNum, int bNum, Object[] definition)
        {
            Type = type;
            OverlayNumber = oNum;
            BasedOffNumber = bNum;
            // CopyTo makes a shallow copy into a fresh array, so replacing entries in the caller's
            // array afterwards does not change this overlay.
            NewDefinition = new Object[definition.Length];
            definition.CopyTo(NewDefinition,0);
        }

        public void SetOverlay(OverlayType type, int oNum, int bNum, string definition)
        {
            Type = type;
            OverlayNumber = oNum;
            BasedOffNumber = bNum;
            // Sized at one entry per two characters, with integer division, so a 7-character
            // string gives 3 slots.
            NewDefinition = new Object[definition.Length / 2];

            if(Type == OverlayType.Packet)
                DipolePacketDefinitions.GetDefinition(definition, NewDefinition);
            else if(Type == OverlayType.Sequence)
                DipoleSequenceDefinitions.GetDefinition(definition, NewDefinition);
            else
                ClearOverlay();
        }

        public void ClearOverlay()
        {
            Type = OverlayType.Unassigned;
            NewDefinition = null;
        }

        public enum OverlayType
        {
            Unassigned = 0,
            /// <summary>
            /// Blank and Unassigned share the value 0.
            /// </summary>
            Blank = Unassigned,
            Sequence = 1,
            Packet = 2
        }
    }
}
