/*
 * Button-click record: a 257-character inline participant ID, then the button type and its state.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventParticipantButtonClick
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
        public string srcParticipantID;
        public EvdaFenParticipantButtonType buttonType;
        public EvdaFenParticipantButtonState buttonState;
    }
}
