/*
 * Direct-call request: request type, a signed int request ID, the entity type, entity and legacy
 * IDs of up to 128 characters each, then three mute flags.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenPortalServiceDirectCall : IEvdaFenInEvent
    {
        public EvdaFenPortalServiceTypeRequest typeRequest;
        public int requestId;
        public EvdaFenPortalServiceEntityType entityType;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
        public string entityID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
        public string legacyID;
        public DalmevelBool muteCamera;
        public DalmevelBool muteMicrophone;
        public DalmevelBool muteSpeaker;
    }
}
