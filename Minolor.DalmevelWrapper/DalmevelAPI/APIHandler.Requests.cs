/*
 * Reads state back from the native EvdaFen client. Each public method creates the matching request
 * object and passes it by ref to Request with a request code. It then casts the filled object back
 * and returns one field, in some cases after AutoMapper turns it into an event model. GetMuted and
 * GetVolume hold these steps for the mute and volume codes. Native boolean fields are compared
 * with DalmevelBool values instead of being read as bool.
 */
using AutoMapper;
using Minolor.VideoInfra.Event.Requests;
using Minolor.VideoInfra.Models;
using System.Collections.Generic;
using System.Linq;
using EvdaFen.Net;
using EvdaFen.Net.Enums;
using EvdaFen.Net.Structures;

namespace Minolor.DalmevelWrapper.DalmevelAPI
{
    /// <summary>
    /// The read-back half of the handler: identities, mute states, volumes, limits and statistics,
    /// each asked of the native client with one request.
    /// </summary>
    public partial class APIHandler
    {
        /// <summary>
        /// This assembly's own mapper (AutoMapperConfig), under the name both halves map with.
        /// </summary>
        private static IMapper Mapper
        {
            get { return AutoMapperConfig.Instance; }
        }

        public string GetEID()
        {
            IEvdaFenRequest request = new EvdaFenRequestGetEID();
            // The request travels by ref, so the answer is read from this same variable, cast back
            // to the type created above.
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_EID, ref request);

            // Unlike GetLID and GetPID, the EID goes through the mapper's EvdaFenRequestGetEID to
            // EIDEvent map, so whatever that map does to the value applies to the string returned.
            return Mapper.Map<EvdaFenRequestGetEID, EIDEvent>((EvdaFenRequestGetEID) request).EID;
        }

        public string GetLID()
        {
            IEvdaFenRequest request = new EvdaFenRequestGetLid();
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_LID, ref request);

            return ((EvdaFenRequestGetLid) request).LID;
        }

        public string GetPID()
        {
            IEvdaFenRequest request = new EvdaFenRequestGetPid();
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_PID, ref request);

            return ((EvdaFenRequestGetPid) request).PID;
        }

        public bool GetIsMutedMicrophone()
        {
            // Sends the same request as IsMicrophoneMuted, but the flag is read through the map to
            // MicrophoneEvent instead of being compared with DALMEVEL_TRUE here.
            return Mapper.Map<EvdaFenRequestGetMuted, MicrophoneEvent>(GetMuted(EvdaFenRequest.EVDAFEN_REQUEST_GET_MUTED_AUDIO_IN)).IsMuted;
        }

        public bool GetIsMutedSpeaker()
        {
            return Mapper.Map<EvdaFenRequestGetMuted, SpeakerEvent>(GetMuted(EvdaFenRequest.EVDAFEN_REQUEST_GET_MUTED_AUDIO_OUT)).IsMuted;
        }

        public bool GetIsMutedVideo()
        {
            return Mapper.Map<EvdaFenRequestGetMuted, CameraEvent>(GetMuted(EvdaFenRequest.EVDAFEN_REQUEST_GET_MUTED_VIDEO)).IsMuted;
        }

        public bool IsMicrophoneMuted()
        {
            // Only DALMEVEL_TRUE counts as muted; any other value of isMuted gives false.
            return GetMuted(EvdaFenRequest.EVDAFEN_REQUEST_GET_MUTED_AUDIO_IN).isMuted == DalmevelBool.DALMEVEL_TRUE;
        }

        public bool IsSpeakerMuted()
        {
            return GetMuted(EvdaFenRequest.EVDAFEN_REQUEST_GET_MUTED_AUDIO_OUT).isMuted == DalmevelBool.DALMEVEL_TRUE;
        }

        public bool IsCameraMuted()
        {
            return GetMuted(EvdaFenRequest.EVDAFEN_REQUEST_GET_MUTED_VIDEO).isMuted == DalmevelBool.DALMEVEL_TRUE;
        }

        /// <summary>
        /// Muted for everyone by the conference server (a moderator), not by this client.
        /// </summary>
        public bool IsServerAudioMuted()
        {
            return GetMuted(EvdaFenRequest.EVDAFEN_REQUEST_GET_MUTED_SERVER_AUDIO_IN).isMuted == DalmevelBool.DALMEVEL_TRUE;
        }

        public bool IsServerVideoMuted()
        {
            return GetMuted(EvdaFenRequest.EVDAFEN_REQUEST_GET_MUTED_SERVER_VIDEO).isMuted == DalmevelBool.DALMEVEL_TRUE;
        }

        /// <summary>
        /// Used by every mute query. The request code alone selects which device or server-side
        /// state the client reports, and the result type is the same for all of them.
        /// </summary>
        private static EvdaFenRequestGetMuted GetMuted(EvdaFenRequest request)
        {
            IEvdaFenRequest muted = new EvdaFenRequestGetMuted();
            Request(request, ref muted);

            return (EvdaFenRequestGetMuted) muted;
        }

        public uint GetMicrophoneVolume()
        {
            // The volume comes through the mapper's EvdaFenRequestVolume to MicrophoneEvent map.
            return Mapper.Map<EvdaFenRequestVolume, MicrophoneEvent>(GetVolume(EvdaFenRequest.EVDAFEN_REQUEST_GET_VOLUME_AUDIO_IN)).Volume;
        }

        public uint GetSpeakerVolume()
        {
            return Mapper.Map<EvdaFenRequestVolume, SpeakerEvent>(GetVolume(EvdaFenRequest.EVDAFEN_REQUEST_GET_VOLUME_AUDIO_OUT)).Volume;
        }

        /// <summary>
        /// Same steps as GetMuted, for the two volume codes: one new EvdaFenRequestVolume per call,
        /// read back after Request.
        /// </summary>
        private static EvdaFenRequestVolume GetVolume(EvdaFenRequest request)
        {
            IEvdaFenRequest volume = new EvdaFenRequestVolume();
            Request(request, ref volume);

            return (EvdaFenRequestVolume) volume;
        }

        public int GetMaxReceiveKbps()
        {
            // A plain DalmevelInt holder carries the answer. Value is the limit in kbps as the
            // client returns it.
            IEvdaFenRequest request = new DalmevelInt();
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_MAX_RECEIVE_KBPS, ref request);

            return ((DalmevelInt) request).Value;
        }

        public int GetMaxSendKbps()
        {
            IEvdaFenRequest request = new DalmevelInt();
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_MAX_SEND_KBPS, ref request);

            return ((DalmevelInt) request).Value;
        }

        public uint GetParticipantsCount()
        {
            IEvdaFenRequest request = new EvdaFenRequestGetNumParticipants();
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_NUM_PARTICIPANTS, ref request);

            return ((EvdaFenRequestGetNumParticipants) request).numParticipants;
        }

        /// <summary>
        /// The statistics of the participants from start_index on; the client fills
        /// numParticipants entries of the list.
        /// </summary>
        public IEnumerable<ParticipantStatisticsModel> GetParticipantStatisticsList(uint start_index)
        {
            // startIndex tells the client where the list begins.
            IEvdaFenRequest request = new EvdaFenRequestParticipantStatisticsList {startIndex = start_index};
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_PARTICIPANT_STATISTICS_LIST, ref request);

            var list = (EvdaFenRequestParticipantStatisticsList) request;
            // Only the first numParticipants entries count, and Take also stops at the end of the
            // array. For example, with numParticipants 3 the three filled entries are mapped.
            // ToList runs the mapper now, so the caller gets a finished list.
            return list.statistics.Take((int) list.numParticipants)
                .Select(s => Mapper.Map<EvdaFenParticipantStatistics, ParticipantStatisticsModel>(s))
                .ToList();
        }

        public string GetCurrentSessionVideoRouter()
        {
            IEvdaFenRequest request = new EvdaFenRequestSessionDalmevelRouter();
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_CURRENT_SESSION_DALMEVEL_ROUTER, ref request);

            return ((EvdaFenRequestSessionDalmevelRouter) request).routerAddress;
        }

        public uint GetCPUUtilization()
        {
            IEvdaFenRequest request = new DalmevelUint();
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_CPU_UTILIZATION, ref request);

            // The CPU utilization comes back in a DalmevelUint holder and is read as Value.
            return ((DalmevelUint) request).Value;
        }

        public bool IsValidWebProxySettings()
        {
            IEvdaFenRequest request = new EvdaFenRequestWebProxySettingValid();
            Request(EvdaFenRequest.EVDAFEN_REQUEST_CHECK_WEB_PROXY_SETTINGS_VALID, ref request);

            // isConfigComplete must equal DALMEVEL_TRUE; any other value reports the settings as
            // not complete.
            return ((EvdaFenRequestWebProxySettingValid) request).isConfigComplete == DalmevelBool.DALMEVEL_TRUE;
        }

        /// <summary>
        /// True when the client keeps echo cancellation on for this microphone and speaker pair.
        /// </summary>
        public bool EchoCancellationRecommended(uint mic_idx, uint speaker_idx)
        {
            IEvdaFenRequest request = new EvdaFenRequestEchoRecommendation {micIndex = mic_idx, speakerIndex = speaker_idx};
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_ECHO_RECOMMENDATION, ref request);

            // The field is a disable flag, so the result is inverted. echoDisabled equal to
            // DALMEVEL_FALSE gives true, and any other value gives false.
            return ((EvdaFenRequestEchoRecommendation) request).echoDisabled == DalmevelBool.DALMEVEL_FALSE;
        }

        private bool RecommendedDevice(EvdaFenDeviceType deviceType, uint index)
        {
            // Asks about the device of deviceType at index; the result is true only for
            // DALMEVEL_TRUE.
            IEvdaFenRequest request = new EvdaFenRequestCheckRecommended {deviceType = deviceType, deviceIndex = index};
            Request(EvdaFenRequest.EVDAFEN_REQUEST_CHECK_RECOMMENDED_DEVICE, ref request);

            return ((EvdaFenRequestCheckRecommended) request).isRecommended == DalmevelBool.DALMEVEL_TRUE;
        }
    }
}
