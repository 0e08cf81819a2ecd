/*
 * Dock counts as alternating uint count and DalmevelBool visibility fields for applications, then
 * participants.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestGetDockCounts : IEvdaFenRequest
    {
        public uint numApplicationsDocked;
        public DalmevelBool isApplicationDockVisible;
        public uint numParticipantsDocked;
        public DalmevelBool isParticipantDockVisible;
    }
}
