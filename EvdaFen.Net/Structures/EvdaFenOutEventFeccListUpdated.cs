/*
 * Carries one uint count named numberParticipants.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventFeccListUpdated
    {
        public uint numberParticipants;
    }
}
