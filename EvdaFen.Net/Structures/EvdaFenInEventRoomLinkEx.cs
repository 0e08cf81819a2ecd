using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// Same fields in the same order as EvdaFenInEventRoomLink so the shared prefix lines up;
    /// locationTag is appended last and holds up to 39 characters.
    /// </summary>
    public struct EvdaFenInEventRoomLinkEx : IEvdaFenInEvent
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
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)] 
        public string locationTag;
    }
}
