/*
 * Declares the contract that client code uses to drive a video conferencing session: sign-in and
 * sign-off, call and conference control, device muting and volume, content sharing, participant
 * queries and moderation, statistics, layout and chat. Results come back as strings, bools, uints,
 * nullable enums or model objects, so callers depend on no concrete implementation type. Several
 * operations are overloaded: the parameterless form takes no target, while the form taking a
 * conference ID and participant ID names one and, for muting and leaving, returns a bool instead
 * of void.
 */
using System.Collections.Generic;
using Minolor.VideoInfra;
using Minolor.VideoInfra.Models;

namespace Minolor.VideoInfra.Interfaces
{
    public interface IRequest
    {
        #region : [Interface Methods] :

        string GetLID();

        void ActiveEID();

        void CancelEntering();

        void MuteSpeaker();

        void UnMuteSpeaker();

        string GetEID();

        void MuteMicrophone();

        bool GetIsMutedVideo();

        void UnMuteMicrophone();

        bool GetIsMutedSpeaker();

        /// <summary>
        /// The nullable return lets an implementation report no call state, so callers must check
        /// HasValue before reading the value.
        /// </summary>
        CallState? GetCallState();

        void AnswerIncommingCall();

        void CancelIncommingCall();

        bool GetIsMutedMicrophone();

        /// <summary>
        /// The uint parameter rules out negative volumes at compile time; this contract sets no
        /// upper bound.
        /// </summary>
        void SetSpeakerVolume(uint volume);

        void SetMicrophoneVolume(uint volume);

        IEnumerable<Participant> GetParticipants();

        void SetSendBandWidth(int sendBandwidth, uint sLayers);
        string GetParticipantId(string name, string roomId);
        void InitCamera();
        void ControlCamera(string uri, CameraControlCommand command);
        void FreezeImage(bool freeze_image);
        FeccListModel GetFeccList();
        /// <summary>
        /// The window handle is typed as object, so its concrete type is left to the implementation
        /// and no compile-time check applies.
        /// </summary>
        void ShareWindow(object windowPtr, bool isDesktop);
        void StopShare();
        void UnShareWindow();
        void SetOffline(bool offline);
        ShareWindowModel GetWindowShare();
        void DisplaySharedWindow(int share_index);
        void DisplayNextSharedWindow();
        void StopDisplayingAllSharedWindows();
        void StopDisplayingSharedWindow();

        string GetOwnerURI();

        bool Login(LoginModel model);

        bool CancelLogin();

        bool SignOff();

        IEnumerable<ParticipantInfoModel> GetParticipantInfo();

        /// <summary>
        /// Index-based accessor; the uint index means a negative position cannot be passed.
        /// </summary>
        string GetParticipantNameAt(uint index);

        ParticipantStatisticsModel GetParticipantStatisticsAt(uint index);

        /// <summary>
        /// Returns names from start_index onward instead of taking a single index, as the accessor
        /// above does.
        /// </summary>
        IEnumerable<string> GetParticipantNameList(uint start_index);

        IEnumerable<ParticipantStatisticsModel> GetParticipantStatisticsList(uint start_index);

        uint GetParticipantsCount();

        string GetPID();

        SessionDisplayInfoModel GetCurrentSessionDisplayInfo();

        ConferenceInfoModel GetConferenceInfo();

        void SetStatisticsEnable(bool enable);

        MediaInfoModel GetMediaInfo();

        RateShaperInfoModel GetRateShaperInfo();

        BandwidthInfoModel GetBandwidthInfo();

        string GetCurrentSessionVideoRouter();

        WindowDesktopModel GetWindowsAndDesktops();

        string GetCurrentLanguage();

        int GetMaxReceiveKbps();

        int GetMaxSendKbps();

        void SetMaxReceiveKbps(int max_speed);

        void SetMaxSendKbps(int max_speed);

        bool IsValidWebProxySettings();

        void SetWebProxyUserInfo(bool isSave, string username, string password);

        void GetSecureConnectionState(uint secureConnectionState, string verifyCertPortalAcct);

        bool IsWebProxySkipped();

        /// <summary>
        /// With params, callers can list the exempt participants inline or pass none at all,
        /// whereas UnMuteAll requires an explicit array argument.
        /// </summary>
        void MuteAllMicrophone(string conferenceId, params string[] except);

        /// <summary>
        /// Overloads the parameterless MuteMicrophone: it targets one participant in a conference
        /// and returns a bool, where the other form returns void.
        /// </summary>
        bool MuteMicrophone(string conferenceID, string participantID);

        /// <summary>
        /// Targeted counterpart of the parameterless UnMuteMicrophone, returning a bool like the
        /// targeted mute.
        /// </summary>
        bool UnMuteMicrophone(string conferenceID, string participantID);

        void UnMuteAll(string conferenceID, string[] exceptions);

        void StartVideo(string conferenceID, string participantID);

        void StopVideo(string conferenceID, string participantID);

        void MediaControl(string conferenceID, string participantID, string ownerParticipantID, string DisplayName);

        /// <summary>
        /// Differs from the parameterless GetParticipants in its element type,
        /// ParticipantEntityModel rather than Participant; search defaults to null, so callers may
        /// omit it.
        /// </summary>
        IEnumerable<ParticipantEntityModel> GetParticipants(string conferenceID, string search = null);

        void MuteCamera();

        void UnMuteCamera();

        void PlaySound(string sound_data);

        void PlayRingTone(string sound_data);

        void SetEchoDetect(bool enable);

        void SetEchoCancel(bool enable);

        void SetAudioAutomaticGainControl(bool enable);

        void PlayDialTone(char tone, int duration);

        void StartPlayingContinuousDialTone(char tone);

        void StopPlayingContinuousDialTone();

        uint GetMicrophoneVolume();

        uint GetSpeakerVolume();

        bool IsMicrophoneMuted();

        bool IsSpeakerMuted();

        bool IsCameraMuted();

        bool IsServerAudioMuted();

        bool IsServerVideoMuted();

        bool EchoCancellationRecommended(uint mic_idx, uint speaker_idx);

        bool RecommendedMicrophone(uint index);

        bool RecommendedSpeaker(uint index);

        bool RecommendedCamera(uint index);

        bool RecommendedRingtoneDevice(uint index);

        void ResetDisplayName(string uri);

        void SetDisplyName(string uri, string name);

        void GroupChat(string message);

        void SetParticipantVideoMode(string participant_uri, ParticipantVideoMode video_mode, ActionMode action_type);

        UserEntity GetCurrentUser();

        uint GetCPUUtilization();

        /// <summary>
        /// Nullable like GetCallState, so callers must handle a missing status.
        /// </summary>
        EndpointStatus? GetEndpointStatus();

        ConnectivityInfoModel GetConnectivityInfo();

        /// <summary>
        /// gateway defaults to false, so a call that omits it passes false; InviteToConference uses
        /// the same default.
        /// </summary>
        void DirectCall(string entityID, bool gateway = false);

        void LeaveConference();

        /// <summary>
        /// Unlike the parameterless LeaveConference, this form names a room and participant and
        /// returns a bool.
        /// </summary>
        bool LeaveConference(long roomId, string participantId);

        void JoinToConference(string domain, string pin);

        void JoinIPCConference(string entityID, string part, string pin);

        void InviteToConference(string room, string invitationID, bool gateway = false);
        
        void VideoLayoutPreview(LayoutPreviewMode previewMode);

        void VideoLayoutResize(WindowRectangleModel rect);

        void ParticipantsLimit(int maxParticipants);

        void SetVideoLayout(bool show_preferred_participant_larger);

        void RendererShowIcon(bool webcasting, bool visible);

        void SetFontFile(string fontFileName);

        void SetLabel(LabelType type, string label);

        void SnapResize(SnapResizeModel model);

        void SetLayoutRect(WindowRectangleModel rect);

        /// <summary>
        /// Nullable, so callers must allow for no preview mode being reported.
        /// </summary>
        LayoutPreviewMode? GetPreviewMode();

        ParticipantLimitModel GetParticipantsLimit();

        ResolutionModel GetEncodeResolution();

        FrameRateInfoModel GetFrameRateInfo();

        DockInfoModel GetdockInfo();

        void SendGroupChat(string message);

        void SendPrivateChat(string participant_uri, string message);
        #endregion
    }
}
