/*
 * Picks the default room (1) or the currently active room (2).
 */
namespace EvdaFen.Net.Enums
{
    public enum EvdaFenConferenceRoomType
    {
        EVDAFEN_DEFAULT_CONFERENCE_ROOM = 1,
        EVDAFEN_CURRENT_ACTIVE_CONFERENCE_ROOM = 2
    }
}
