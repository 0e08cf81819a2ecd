/*
 * Room link join event: fixed buffers hold a portal URI of up to 256 characters, a room key and
 * display name of up to 127, a PIN of up to 16 and a reference number of up to 63. Client type and
 * three mute flags sit between and after them. Every field's size and position sets the native
 * layout, so keep this order intact.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventRoomLink : IEvdaFenInEvent
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)] 
        public string portalUri;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] 
        public string roomKey;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] 
        public string displayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)] 
        public string pin;
        public Enums.EvdaFenClientType clientType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] 
        public string referenceNumber;
        public Enums.DalmevelBool muteCamera;
        public Enums.DalmevelBool muteMicrophone;
        public Enums.DalmevelBool muteSpeaker;
    }
}
