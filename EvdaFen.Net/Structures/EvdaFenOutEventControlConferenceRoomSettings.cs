/*
 * Reply record: request ID, the room setting ID concerned, and its EvdaFenError result.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventControlConferenceRoomSettings
    {
        public uint requestId;
        public EvdaFenConferenceRoomSettingId roomSettingId;
        public EvdaFenError result;
    }
}
