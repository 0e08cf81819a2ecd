/*
 * Lock (1) or unlock (2) the conference room; no member is zero.
 */
namespace EvdaFen.Net.Enums
{
    public enum EvdaFenConferenceRoomSettingId
    {
        EVDAFEN_LOCK_CONFERENCE_ROOM = 1,
        EVDAFEN_UNLOCK_CONFERENCE_ROOM = 2
    }
}
