/*
 * Names the portal service calls by their info-log codes. Each member's value is the InfoLogCode
 * of the same call, so casting a member to InfoLogCode gives the code to log for that call.
 */
using Minolor.InfoLog;

namespace Minolor.DalmevelWrapper.DalmevelAPI
{
    /// <summary>
    /// The info-log codes of the portal web-service calls.
    /// </summary>
    public enum mServiceType
    {
        GetParticipantID = InfoLogCode.Dalmevel_GetParticipantID,
        MuteAudioServerAll = InfoLogCode.Dalmevel_MuteAudioServerAll,
        MuteAudio = InfoLogCode.Dalmevel_MuteAudio,
        UnmuteAudio = InfoLogCode.Dalmevel_UnMuteAudio,
        /// <summary>
        /// Carries the server-wide unmute code.
        /// </summary>
        UnmuteAudioAll = InfoLogCode.Dalmevel_UnMuteAudioServerAll,
        StartVideo = InfoLogCode.Dalmevel_StartVideo,
        StopVideo = InfoLogCode.Dalmevel_StopVideo,
        GetParticipants = InfoLogCode.Dalmevel_GetParticipants,
        InviteToConverence = InfoLogCode.Dalmevel_InviteToConverence,
        LeaveConference = InfoLogCode.Dalmevel_LeaveConference
    }
}
