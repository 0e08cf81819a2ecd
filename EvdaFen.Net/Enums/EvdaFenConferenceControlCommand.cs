/*
 * Conference-wide commands numbered from 1: drop all, server or client mute, unmute, and privacy
 * on or off.
 */
namespace EvdaFen.Net.Enums
{
    public enum EvdaFenConferenceControlCommand
    {
        EVDAFEN_DROP_ALL = 1,
        EVDAFEN_AUDIO_MUTE_SERVER_ALL = 2,
        EVDAFEN_AUDIO_UNMUTE_SERVER_ALL = 3,
        EVDAFEN_AUDIO_MUTE_CLIENT_ALL = 4,
        EVDAFEN_PRIVACY_ON_SERVER_ALL = 5,
        EVDAFEN_PRIVACY_OFF_SERVER_ALL = 6,
        EVDAFEN_PRIVACY_ON_CLIENT_ALL = 7,
    }
}
