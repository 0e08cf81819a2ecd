/*
 * Applies an action type and a participant video mode to the participant at a URI of up to 256
 * characters.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventSetParticipantVideoMode : IEvdaFenInEvent
    {
        public Enums.EvdaFenActionType actionType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)] 
        public string uri;
        public Enums.EvdaFenParticipantVideoMode videoMode;
    }
}
