/*
 * Room setting change request carrying a request ID, room type, setting ID and a moderator PIN of
 * up to 16 characters.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventControlConferenceRoomSettings : IEvdaFenInEvent
    {
        public uint requestId;
        public Enums.EvdaFenConferenceRoomType roomType;
        public Enums.EvdaFenConferenceRoomSettingId roomSettingId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)] 
        public string moderatorPin;
    }
}
