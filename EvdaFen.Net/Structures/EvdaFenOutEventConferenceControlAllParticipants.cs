/*
 * Reply record: the request ID, the conference control command it answers, and its EvdaFenError
 * result.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventConferenceControlAllParticipants
    {
        public uint requestId;
        public EvdaFenConferenceControlCommand controlCommand;
        public EvdaFenError result;
    }
}
