/*
 * Pairs a conference-info event ID with a DalmevelBool status.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventConferenceInfoUpdate
    {
        public EvdaFenConferenceInfoUpdateEventID eventID;
        public DalmevelBool eventStatus;
    }
}
