/*
 * Translates between the native EvdaFen.Net request, event and structure types and the
 * Minolor.VideoInfra event and model types, using AutoMapper. MapObjects runs once as a long
 * sequence of CreateMap registrations on the shared Mapper expression, then builds Instance from
 * it in its last statement, so Instance stays null until that call has finished. Most maps only
 * rename members, but several also reshape data: native integer flags become bools and back,
 * counts become visibility flags, getter methods on native structs supply lists and strings, and
 * one flat native configuration is split into nested Device and Proxy models and then flattened
 * again. Members that no ForMember names are left to AutoMapper's same-name convention.
 */
using System;
using System.Linq;
using Minolor.VideoInfra.Event.Requests;
using EvdaFen.Net.Enums;
using EvdaFen.Net.Structures;
using AutoMapper;
using Minolor.VideoInfra.Event;

namespace Minolor.DalmevelWrapper
{
    static partial class AutoMapperConfig
    {
        /// <summary>
        /// This assembly's own map registry. Both halves of the class register their maps on it,
        /// and MapObjects builds Instance from it, so other libraries' maps never mix with these.
        /// </summary>
        private static readonly AutoMapper.Configuration.MapperConfigurationExpression Mapper = new AutoMapper.Configuration.MapperConfigurationExpression();

        /// <summary>
        /// The mapper APIHandler maps with, built at the end of MapObjects.
        /// </summary>
        internal static IMapper Instance { get; private set; }

        /// <summary>
        /// This registers every map and builds Instance. It has to run before any map call that
        /// uses these types.
        /// </summary>
        public static void MapObjects()
        {
            #region 2 way
            // The camera mute flag goes both ways; read back, only DALMEVEL_TRUE counts as muted.
            Mapper.CreateMap<EvdaFenRequestGetMuted, CameraEvent>()
                .ForMember(dest => dest.IsMuted, opt => opt.MapFrom(src => src.isMuted == DalmevelBool.DALMEVEL_TRUE));

            // EID is named explicitly even though the names match, so the copy does not depend on
            // convention matching. This method registers no EIDEvent-to-request map, so here the
            // EID only flows inward.
            Mapper.CreateMap<EvdaFenRequestGetEID, EIDEvent>()
                .ForMember(dest => dest.EID, opt => opt.MapFrom(src => src.EID));

            // Reverse of the camera map above. IsMuted is passed to MapFrom as it is, with no
            // explicit DALMEVEL_TRUE or DALMEVEL_FALSE choice like the one the EvdaFenInEventMute
            // maps make further down, so the conversion is left to AutoMapper.
            Mapper.CreateMap<CameraEvent, EvdaFenRequestGetMuted>()
                .ForMember(dest => dest.isMuted, opt => opt.MapFrom(src => src.IsMuted));

            //Microphone event
            Mapper.CreateMap<EvdaFenRequestVolume, MicrophoneEvent>()
               .ForMember(dest => dest.Volume, opt => opt.MapFrom(src => src.volume));

            // EvdaFenRequestVolume serves both the microphone and the speaker maps, so the request
            // itself does not record which device it is for. The caller chooses that by the source
            // or destination type it maps.
            Mapper.CreateMap<MicrophoneEvent, EvdaFenRequestVolume>()
               .ForMember(dest => dest.volume, opt => opt.MapFrom(src => src.Volume));

            //Speaker event
            Mapper.CreateMap<EvdaFenRequestVolume, SpeakerEvent>()
                .ForMember(dest => dest.Volume, opt => opt.MapFrom(src => src.volume));

            // Speaker counterpart of the microphone volume map, with the same single volume
            // member. The destination request type is identical to the microphone one.
            Mapper.CreateMap<SpeakerEvent, EvdaFenRequestVolume>()
               .ForMember(dest => dest.volume, opt => opt.MapFrom(src => src.Volume));
            //muted
            Mapper.CreateMap<MicrophoneEvent, EvdaFenRequestGetMuted>()
               .ForMember(dest => dest.isMuted, opt => opt.MapFrom(src => src.IsMuted));

            // Uses the same rule as the camera map, so any native value other than DALMEVEL_TRUE
            // reads as unmuted. The EvdaFenInEventMute maps near the end treat every nonzero value
            // as muted instead, so the same native number can read differently depending on which
            // request type carried it.
            Mapper.CreateMap<EvdaFenRequestGetMuted, MicrophoneEvent>()
               .ForMember(dest => dest.IsMuted, opt => opt.MapFrom(src => src.isMuted == DalmevelBool.DALMEVEL_TRUE));

            // Outbound speaker mute goes into the same EvdaFenRequestGetMuted type that the camera
            // and microphone maps use. IsMuted is handed over with no explicit enum choice.
            Mapper.CreateMap<SpeakerEvent, EvdaFenRequestGetMuted>()
               .ForMember(dest => dest.isMuted, opt => opt.MapFrom(src => src.IsMuted));

            // Inbound speaker mute. Only DALMEVEL_TRUE gives IsMuted true, matching the camera and
            // microphone reads from this request type.
            Mapper.CreateMap<EvdaFenRequestGetMuted, SpeakerEvent>()
               .ForMember(dest => dest.IsMuted, opt => opt.MapFrom(src => src.isMuted == DalmevelBool.DALMEVEL_TRUE));


            // Only Name and URI are named explicitly. Any other members that share a name fall to
            // AutoMapper's convention, so renaming a member on either side quietly stops it being
            // copied.
            Mapper.CreateMap<Minolor.VideoInfra.Models.Participant, Participant>()
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Name))
                .ForMember(dest => dest.URI, opt => opt.MapFrom(src => src.URI));

            // SizingMode is cast to int because the native request stores the sizing method as a
            // plain number. Both sides must keep the same numeric meaning for each method.
            Mapper.CreateMap<Minolor.VideoInfra.Models.SnapResizeModel, EvdaFenRequestSnapResize>()
                .ForMember(dest => dest.width, opt => opt.MapFrom(src => src.Width))
                .ForMember(dest => dest.curHeight, opt => opt.MapFrom(src => src.CurHeight))
                .ForMember(dest => dest.curWidth, opt => opt.MapFrom(src => src.CurWidth))
                .ForMember(dest => dest.height, opt => opt.MapFrom(src => src.Height))
                .ForMember(dest => dest.maxHeight, opt => opt.MapFrom(src => src.MaxHeight))
                .ForMember(dest => dest.maxWidth, opt => opt.MapFrom(src => src.MaxWidth))
                .ForMember(dest => dest.minHeight, opt => opt.MapFrom(src => src.MinHeight))
                .ForMember(dest => dest.minWidth, opt => opt.MapFrom(src => src.MinWidth))
                .ForMember(dest => dest.sizingmethod, opt => opt.MapFrom(src => (int)src.SizingMode));
            #endregion

            #region 1 way second
            // Has no ForMember at all, so every value reaches the model only through name
            // matching. Nothing in this method validates the configuration, so a destination
            // member with no matching source member keeps its default instead of raising an error.
            Mapper.CreateMap<EvdaFenRequestParticipantsLimit, Minolor.VideoInfra.Models.ParticipantLimitModel>();
            // Converts DalmevelRect without the explicit int casts used by the
            // WindowRectangleModel map further down, so any numeric conversion here is left to
            // AutoMapper. DalmevelRect has two registered targets, and the destination type
            // requested at the call decides which map runs.
            Mapper.CreateMap<DalmevelRect, Minolor.VideoInfra.Models.ResolutionModel>()
                .ForMember(dest => dest.X, opt => opt.MapFrom(src => src.xPos))
                .ForMember(dest => dest.Y, opt => opt.MapFrom(src => src.yPos))
                .ForMember(dest => dest.Width, opt => opt.MapFrom(src => src.width))
                .ForMember(dest => dest.Height, opt => opt.MapFrom(src => src.height));

            // Renames the three per-stage frame rates: capture, encode and send. Each stage's
            // value is kept separate, with nothing combined or derived.
            Mapper.CreateMap<EvdaFenRequestFrameRateInfo, Minolor.VideoInfra.Models.FrameRateInfoModel>()
                .ForMember(dest => dest.CaptureFrame, opt => opt.MapFrom(src => src.captureFrameRate))
                .ForMember(dest => dest.EncodeFrame, opt => opt.MapFrom(src => src.encodeFrameRate))
                .ForMember(dest => dest.SendFrame, opt => opt.MapFrom(src => src.sendFrameRate));

            // Inbound direction for participants, naming the native structure type in full. Only
            // Name and URI are set by explicit rules.
            Mapper.CreateMap<EvdaFen.Net.Structures.Participant, Minolor.VideoInfra.Models.Participant>()
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Name))
                .ForMember(dest => dest.URI, opt => opt.MapFrom(src => src.URI));

            // Names, PrivacyModes and URIs come from getter methods on the native struct, which
            // run on each map call. Count is copied from numberParticipants rather than counted
            // from those lists, so the two agree only as far as the native data does.
            Mapper.CreateMap<EvdaFenRequestFeccList, Minolor.VideoInfra.Models.FeccListModel>()
                .ForMember(dest => dest.ParticipantIndex, opt => opt.MapFrom(src => src.feccParticipantIndex))
                .ForMember(dest => dest.Count, opt => opt.MapFrom(src => src.numberParticipants))
                .ForMember(dest => dest.Names, opt => opt.MapFrom(src => src.GetNames()))
                .ForMember(dest => dest.PrivacyModes, opt => opt.MapFrom(src => src.GetPrivacyModes()))
                .ForMember(dest => dest.URIs, opt => opt.MapFrom(src => src.GetURIs()));

            // The visibility flags are derived from the counts rather than read from the source.
            // For example, numApplicationsDocked of 0 gives IsApplicationdockVisible false and 3
            // gives true. A zero or negative count reads as not visible.
            Mapper.CreateMap<EvdaFenRequestGetDockCounts, Minolor.VideoInfra.Models.DockInfoModel>()
                .ForMember(dest => dest.DockedApplicationsCount, opt => opt.MapFrom(src => src.numApplicationsDocked))
                .ForMember(dest => dest.DockedParticipantsCount, opt => opt.MapFrom(src => src.numParticipantsDocked))
                .ForMember(dest => dest.IsApplicationdockVisible, opt => opt.MapFrom(src => src.numApplicationsDocked>0))
                .ForMember(dest => dest.IsParticipantdockVisible, opt => opt.MapFrom(src => src.numParticipantsDocked>0));

            // The device lists come from getter methods on the configuration struct. The two FECC
            // flags are true only when the native value is exactly 1, so 2 or -1 also read as
            // false. The VendorCofiguration map below reuses this map to fill its Device member.
            Mapper.CreateMap<EvdaFenRequestConfiguration, Minolor.VideoInfra.Models.DeviceSettingModel>()
            .ForMember(dest => dest.Cameras, opt => opt.MapFrom(src => src.GetCameras()))
            .ForMember(dest => dest.Speakers, opt => opt.MapFrom(src => src.GetSpeakers()))
            .ForMember(dest => dest.Microphones, opt => opt.MapFrom(src => src.GetMicrophones()))
            .ForMember(dest => dest.CurrentCamera, opt => opt.MapFrom(src => src.currentCamera))
            .ForMember(dest => dest.CurrentMicrophone, opt => opt.MapFrom(src => src.currentMicrophone))
            .ForMember(dest => dest.CurrentSpeaker, opt => opt.MapFrom(src => src.currentSpeaker))
            .ForMember(dest => dest.FeccControllerEnabled, opt => opt.MapFrom(src => src.enableFeccController == 1))
            .ForMember(dest => dest.FeccEndpointEnabled, opt => opt.MapFrom(src => src.enableFeccEndpoint == 1));


            // Builds the proxy and server half of the same configuration struct that the device
            // map reads. CurrentProxy is turned into text with ToString, while the proxy list
            // comes from GetDalmevelProxies. The VendorCofiguration map reuses this map for its
            // Proxy member.
            Mapper.CreateMap<EvdaFenRequestConfiguration, Minolor.VideoInfra.Models.ProxyModel>()
            .ForMember(dest => dest.VendorProxies, opt => opt.MapFrom(src => src.GetDalmevelProxies()))
            .ForMember(dest => dest.CurrentProxy, opt => opt.MapFrom(src => src.currentDalmevelProxy.ToString()))
            .ForMember(dest => dest.MediaHighPort, opt => opt.MapFrom(src => src.mediaHighPort))
            .ForMember(dest => dest.MediaLowPort, opt => opt.MapFrom(src => src.mediaLowPort))
            .ForMember(dest => dest.Password, opt => opt.MapFrom(src => src.password))
            .ForMember(dest => dest.PortalAddress, opt => opt.MapFrom(src => src.portalAddress))
            .ForMember(dest => dest.ProxyAddress, opt => opt.MapFrom(src => src.dalmevelProxyAddress))
            .ForMember(dest => dest.ProxyPort, opt => opt.MapFrom(src => src.dalmevelProxyPort))
            .ForMember(dest => dest.ProxyWebEnable, opt => opt.MapFrom(src => src.ProxyWebEnable))
            .ForMember(dest => dest.ProxyWebIE, opt => opt.MapFrom(src => src.ProxyWebIE))
            .ForMember(dest => dest.ProxyWebLocal, opt => opt.MapFrom(src => src.ProxyWebLocal))
            .ForMember(dest => dest.ProxyWebLocalAutoConfigScript, opt => opt.MapFrom(src => src.ProxyWebLocalAutoConfigScript))
            .ForMember(dest => dest.ProxyWebLocalAutoDetect, opt => opt.MapFrom(src => src.ProxyWebLocalAutoDetect))
            .ForMember(dest => dest.ProxyWebLocalManual, opt => opt.MapFrom(src => src.ProxyWebLocalManual))
            .ForMember(dest => dest.RingtoneDeviceName, opt => opt.MapFrom(src => src.ringtoneDeviceName))
            .ForMember(dest => dest.ServerAddress, opt => opt.MapFrom(src => src.serverAddress))
            .ForMember(dest => dest.ServerPort, opt => opt.MapFrom(src => src.serverPort))
            .ForMember(dest => dest.UserID, opt => opt.MapFrom(src => src.userID))
            .ForMember(dest => dest.VerifyCertPortalAcct, opt => opt.MapFrom(src => src.verifyCertPortalAcct))
            .ForMember(dest => dest.WebProxyAddress, opt => opt.MapFrom(src => src.webProxyAddress))
            .ForMember(dest => dest.WebProxyIEAddress, opt => opt.MapFrom(src => src.webProxyIeAddress))
            .ForMember(dest => dest.WebProxyIEPort, opt => opt.MapFrom(src => src.webProxyIePort))
            .ForMember(dest => dest.WebProxyIEScriptUrl, opt => opt.MapFrom(src => src.webProxyIeScriptUrl))
            .ForMember(dest => dest.WebProxyPassword, opt => opt.MapFrom(src => src.webProxyPassword))
            .ForMember(dest => dest.WebProxyPort, opt => opt.MapFrom(src => src.webProxyPort))
            .ForMember(dest => dest.WebProxyScriptUrl, opt => opt.MapFrom(src => src.webProxyScriptUrl))
            .ForMember(dest => dest.WebProxyUserName, opt => opt.MapFrom(src => src.webProxyUsername));

            // Device and Proxy are both mapped from the whole source object, so AutoMapper fills
            // them through the two configuration maps above. No native value other than 1 reads as
            // true for any flag here, so a native 2 becomes false.
            Mapper.CreateMap<EvdaFenRequestConfiguration, Minolor.VideoInfra.Models.VendorCofiguration>()
            .ForMember(dest => dest.Device, opt => opt.MapFrom(src => src))
            .ForMember(dest => dest.Proxy, opt => opt.MapFrom(src => src))
            .ForMember(dest => dest.ShowToolbarInFullScreenVideo, opt => opt.MapFrom(src => src.showToolbarInFullScreenVideo == 1))
            .ForMember(dest => dest.EnableAudioAGC, opt => opt.MapFrom(src => src.enableAudioAGC == 1))
            .ForMember(dest => dest.VideoPrefrences, opt => opt.MapFrom(src => src.videoPreferences))
            .ForMember(dest => dest.EnableAutoAnswer, opt => opt.MapFrom(src => src.enableAutoAnswer == 1))
            .ForMember(dest => dest.ProxySettings, opt => opt.MapFrom(src => src.proxySettings))
            .ForMember(dest => dest.EnableAutoStart, opt => opt.MapFrom(src => src.enableAutoStart == 1))
            .ForMember(dest => dest.EnableBackgrounding, opt => opt.MapFrom(src => src.enableBackgrounding == 1))
            .ForMember(dest => dest.EnableEchoCancellation, opt => opt.MapFrom(src => src.enableEchoCancellation == 1))
            .ForMember(dest => dest.EnableEchoDetection, opt => opt.MapFrom(src => src.enableEchoDetection.Equals(1)))
            .ForMember(dest => dest.EnableEntryTone, opt => opt.MapFrom(src => src.enableEntryTone.Equals(1)))
            .ForMember(dest => dest.EnableEulaAgreed, opt => opt.MapFrom(src => src.enableEulaAgreed.Equals(1)))
            .ForMember(dest => dest.EnableForceProxy, opt => opt.MapFrom(src => src.enableForceProxy.Equals(1)))
            .ForMember(dest => dest.EnableFullDisplaySharing, opt => opt.MapFrom(src => src.enableFullDisplaySharing == 1))
            .ForMember(dest => dest.EnableFullScreenVideo, opt => opt.MapFrom(src => src.enableFullScreenVideo == 1))
            .ForMember(dest => dest.EnableHideCameraOnJoin, opt => opt.MapFrom(src => src.enableHideCameraOnJoin == 1))
            .ForMember(dest => dest.EnableLogging, opt => opt.MapFrom(src => src.enableLogging == 1))
            .ForMember(dest => dest.EnableLogWindow, opt => opt.MapFrom(src => src.enableLogWindow == 1))
            .ForMember(dest => dest.EnableMuteMicrophoneOnJoin, opt => opt.MapFrom(src => src.enableMuteMicrophoneOnJoin == 1))
            .ForMember(dest => dest.EnableMuteSpeakerOnJoin, opt => opt.MapFrom(src => src.enableMuteSpeakerOnJoin == 1))
            .ForMember(dest => dest.EnableRendering, opt => opt.MapFrom(src => src.enableRendering == 1))
            .ForMember(dest => dest.EnableShowConfParticipantName, opt => opt.MapFrom(src => src.enableShowConfParticipantName == 1))
            .ForMember(dest => dest.SelfViewLoopbackPolicy, opt => opt.MapFrom(src => src.selfViewLoopbackPolicy == 1));

            // Flattens the nested Device and Proxy members back into the single native struct.
            // Every flag is written as 1 or 0, so a native 1 survives a round trip, but a native 2
            // comes back as 0. The device lists, VendorProxies and CurrentProxy are not named
            // here, so they are not written back by an explicit rule.
            Mapper.CreateMap<Minolor.VideoInfra.Models.VendorCofiguration, EvdaFenRequestConfiguration>()
            .ForMember(dest => dest.enableFeccController, opt => opt.MapFrom(src => src.Device.FeccControllerEnabled ? 1 : 0))
            .ForMember(dest => dest.enableFeccEndpoint, opt => opt.MapFrom(src => src.Device.FeccEndpointEnabled ? 1 : 0))
            .ForMember(dest => dest.videoPreferences, opt => opt.MapFrom(src => src.VideoPrefrences))
            .ForMember(dest => dest.mediaHighPort, opt => opt.MapFrom(src => src.Proxy.MediaHighPort))
            .ForMember(dest => dest.mediaLowPort, opt => opt.MapFrom(src => src.Proxy.MediaLowPort))
            .ForMember(dest => dest.password, opt => opt.MapFrom(src => src.Proxy.Password))
            .ForMember(dest => dest.portalAddress, opt => opt.MapFrom(src => src.Proxy.PortalAddress))
            .ForMember(dest => dest.dalmevelProxyAddress, opt => opt.MapFrom(src => src.Proxy.ProxyAddress))
            .ForMember(dest => dest.dalmevelProxyPort, opt => opt.MapFrom(src => src.Proxy.ProxyPort))
            .ForMember(dest => dest.ProxyWebEnable, opt => opt.MapFrom(src => src.Proxy.ProxyWebEnable))
            .ForMember(dest => dest.ProxyWebIE, opt => opt.MapFrom(src => src.Proxy.ProxyWebIE))
            .ForMember(dest => dest.proxySettings, opt => opt.MapFrom(src => src.ProxySettings))
            .ForMember(dest => dest.ProxyWebLocal, opt => opt.MapFrom(src => src.Proxy.ProxyWebLocal))
            .ForMember(dest => dest.ProxyWebLocalAutoConfigScript, opt => opt.MapFrom(src => src.Proxy.ProxyWebLocalAutoConfigScript))
            .ForMember(dest => dest.ProxyWebLocalAutoDetect, opt => opt.MapFrom(src => src.Proxy.ProxyWebLocalAutoDetect))
            .ForMember(dest => dest.ProxyWebLocalManual, opt => opt.MapFrom(src => src.Proxy.ProxyWebLocalManual))
            .ForMember(dest => dest.ringtoneDeviceName, opt => opt.MapFrom(src => src.Proxy.RingtoneDeviceName))
            .ForMember(dest => dest.serverAddress, opt => opt.MapFrom(src => src.Proxy.ServerAddress))
            .ForMember(dest => dest.serverPort, opt => opt.MapFrom(src => src.Proxy.ServerPort))
            .ForMember(dest => dest.userID, opt => opt.MapFrom(src => src.Proxy.UserID))
            .ForMember(dest => dest.verifyCertPortalAcct, opt => opt.MapFrom(src => src.Proxy.VerifyCertPortalAcct))
            .ForMember(dest => dest.webProxyAddress, opt => opt.MapFrom(src => src.Proxy.WebProxyAddress))
            .ForMember(dest => dest.webProxyIeAddress, opt => opt.MapFrom(src => src.Proxy.WebProxyIEAddress))
            .ForMember(dest => dest.webProxyIePort, opt => opt.MapFrom(src => src.Proxy.WebProxyIEPort))
            .ForMember(dest => dest.webProxyIeScriptUrl, opt => opt.MapFrom(src => src.Proxy.WebProxyIEScriptUrl))
            .ForMember(dest => dest.webProxyPassword, opt => opt.MapFrom(src => src.Proxy.WebProxyPassword))
            .ForMember(dest => dest.webProxyPort, opt => opt.MapFrom(src => src.Proxy.WebProxyPort))
            .ForMember(dest => dest.webProxyScriptUrl, opt => opt.MapFrom(src => src.Proxy.WebProxyScriptUrl))
            .ForMember(dest => dest.webProxyUsername, opt => opt.MapFrom(src => src.Proxy.WebProxyUserName))
            .ForMember(dest => dest.showToolbarInFullScreenVideo, opt => opt.MapFrom(src => src.ShowToolbarInFullScreenVideo ? 1 : 0))
            .ForMember(dest => dest.enableAudioAGC, opt => opt.MapFrom(src => src.EnableAudioAGC ? 1 : 0))
            .ForMember(dest => dest.enableAutoAnswer, opt => opt.MapFrom(src => src.EnableAutoAnswer ? 1 : 0))
            .ForMember(dest => dest.enableAutoStart, opt => opt.MapFrom(src => src.EnableAutoStart ? 1 : 0))
            .ForMember(dest => dest.enableBackgrounding, opt => opt.MapFrom(src => src.EnableBackgrounding ? 1 : 0))
            .ForMember(dest => dest.enableEchoCancellation, opt => opt.MapFrom(src => src.EnableEchoCancellation ? 1 : 0))
            .ForMember(dest => dest.enableEchoDetection, opt => opt.MapFrom(src => src.EnableEchoDetection ? 1 : 0))
            .ForMember(dest => dest.enableEntryTone, opt => opt.MapFrom(src => src.EnableEntryTone ? 1 : 0))
            .ForMember(dest => dest.enableEulaAgreed, opt => opt.MapFrom(src => src.EnableEulaAgreed ? 1 : 0))
            .ForMember(dest => dest.enableForceProxy, opt => opt.MapFrom(src => src.EnableForceProxy ? 1 : 0))
            .ForMember(dest => dest.enableFullDisplaySharing, opt => opt.MapFrom(src => src.EnableFullDisplaySharing ? 1 : 0))
            .ForMember(dest => dest.enableFullScreenVideo, opt => opt.MapFrom(src => src.EnableFullScreenVideo ? 1 : 0))
            .ForMember(dest => dest.enableHideCameraOnJoin, opt => opt.MapFrom(src => src.EnableHideCameraOnJoin ? 1 : 0))
            .ForMember(dest => dest.enableLogging, opt => opt.MapFrom(src => src.EnableLogging ? 1 : 0))
            .ForMember(dest => dest.enableLogWindow, opt => opt.MapFrom(src => src.EnableLogWindow ? 1 : 0))
            .ForMember(dest => dest.enableMuteMicrophoneOnJoin, opt => opt.MapFrom(src => src.EnableMuteMicrophoneOnJoin ? 1 : 0))
            .ForMember(dest => dest.enableMuteSpeakerOnJoin, opt => opt.MapFrom(src => src.EnableMuteSpeakerOnJoin ? 1 : 0))
            .ForMember(dest => dest.enableRendering, opt => opt.MapFrom(src => src.EnableRendering ? 1 : 0))
            .ForMember(dest => dest.enableShowConfParticipantName, opt => opt.MapFrom(src => src.EnableShowConfParticipantName ? 1 : 0))
            .ForMember(dest => dest.selfViewLoopbackPolicy, opt => opt.MapFrom(src => src.SelfViewLoopbackPolicy ? 1 : 0))
            .ForMember(dest => dest.currentCamera, opt => opt.MapFrom(src => src.Device.CurrentCamera))
            .ForMember(dest => dest.currentMicrophone, opt => opt.MapFrom(src => src.Device.CurrentMicrophone))
            .ForMember(dest => dest.currentSpeaker, opt => opt.MapFrom(src => src.Device.CurrentSpeaker));



            // Id and State are ignored, so a newly created model keeps their defaults and an
            // existing destination keeps its own values. The app names come from GetRemoteAppName,
            // and the count and the current index are copied from the numeric fields.
            Mapper.CreateMap<EvdaFenWindowShares, Minolor.VideoInfra.Models.ShareWindowModel>()
            .ForMember(dest => dest.Id, opt => opt.Ignore())
            .ForMember(dest => dest.State, opt => opt.Ignore())
            .ForMember(dest => dest.AppCount, opt => opt.MapFrom(src => src.numApp))
            .ForMember(dest => dest.URIs, opt => opt.MapFrom(src => src.GetRemoteAppName()))
            .ForMember(dest => dest.CurrentAppIndex, opt => opt.MapFrom(src => src.currApp));


            // Only the current app index and the app count are written back explicitly. The URI
            // list has no rule in this direction, so remote app names are not copied into the
            // native struct by this map.
            Mapper.CreateMap<Minolor.VideoInfra.Models.ShareWindowModel, EvdaFenWindowShares>()
            .ForMember(dest => dest.currApp, opt => opt.MapFrom(src => src.CurrentAppIndex))
            .ForMember(dest => dest.numApp, opt => opt.MapFrom(src => src.AppCount));


            // Name and URI are read through the Getname and Geturi methods rather than through
            // fields. The frame-rate, bitrate, FIR and NACK counters are copied over under new
            // names.
            Mapper.CreateMap<EvdaFenParticipantStatistics, Minolor.VideoInfra.Models.ParticipantStatisticsModel>()
            .ForMember(dest => dest.AudioKBitsPerSecRecv, opt => opt.MapFrom(src => src.audioKBitsPerSecRecv))
            .ForMember(dest => dest.Firs, opt => opt.MapFrom(src => src.firs))
            .ForMember(dest => dest.Nacks, opt => opt.MapFrom(src => src.nacks))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Getname()))
            .ForMember(dest => dest.URI, opt => opt.MapFrom(src => src.Geturi()))
            .ForMember(dest => dest.VideoDecodedFrameRate, opt => opt.MapFrom(src => src.videoDecodedFrameRate))
            .ForMember(dest => dest.VideoDisplayedFrameRate, opt => opt.MapFrom(src => src.videoDisplayedFrameRate))
            .ForMember(dest => dest.VideoFrameRate, opt => opt.MapFrom(src => src.videoFrameRate))
            .ForMember(dest => dest.VideoKBitsPerSecRecv, opt => opt.MapFrom(src => src.videoKBitsPerSecRecv))
            .ForMember(dest => dest.ResolutionTop, opt => opt.MapFrom(src => src.videoResolution.xPos))
            .ForMember(dest => dest.ResolutionLeft, opt => opt.MapFrom(src => src.videoResolution.yPos))
            .ForMember(dest => dest.ResolutionRight, opt => opt.MapFrom(src => src.videoResolution.width))
            .ForMember(dest => dest.ResolutionBottom, opt => opt.MapFrom(src => src.videoResolution.height));


            // The native context number is cast straight to SessionDisplayContext. A C# enum cast
            // does not check its input, so a native value with no matching enum member still
            // passes through as that number.
            Mapper.CreateMap<EvdaFenRequestSessionDisplayInfo, Minolor.VideoInfra.Models.SessionDisplayInfoModel>()
                .ForMember(dest => dest.Context, opt => opt.MapFrom(src => (Minolor.VideoInfra.SessionDisplayContext)src.sessionDisplayContext))
                .ForMember(dest => dest.DisplayText, opt => opt.MapFrom(src => src.sessionDisplayText));

            // Recording and webcast use a nonzero test after an int cast: 0 reads as false and
            // every other value, including negative ones, reads as true. The configuration flags
            // above test for exactly 1 instead.
            Mapper.CreateMap<EvdaFenRequestConferenceInfo, Minolor.VideoInfra.Models.ConferenceInfoModel>()
                .ForMember(dest => dest.IsRecording, opt => opt.MapFrom(src => (int)src.recording != 0))
                .ForMember(dest => dest.IsWebCast, opt => opt.MapFrom(src => (int)src.webcast != 0));

            // Copies the media counters (round-trip time, FIRs, I-frames and NACKs) under
            // PascalCase names. Nothing is derived or converted.
            Mapper.CreateMap<EvdaFenRequestMediaInfo, Minolor.VideoInfra.Models.MediaInfoModel>()
            .ForMember(dest => dest.MediaRTT, opt => opt.MapFrom(src => src.mediaRTT))
            .ForMember(dest => dest.NumFirs, opt => opt.MapFrom(src => src.numFirs))
            .ForMember(dest => dest.NumIFrames, opt => opt.MapFrom(src => src.numIFrames))
            .ForMember(dest => dest.NumNacks, opt => opt.MapFrom(src => src.numNacks));


            // Like the participant-limit map, this one relies only on name matching. A member that
            // is renamed on either side keeps its default value without warning.
            Mapper.CreateMap<EvdaFenRequestBandwidthInfo, Minolor.VideoInfra.Models.BandwidthInfoModel>();
            // Same convention-only pattern as the bandwidth map above. No member has an explicit
            // rule.
            Mapper.CreateMap<EvdaFenRequestRateShaperInfo, Minolor.VideoInfra.Models.RateShaperInfoModel>();
            #endregion

            #region two way third
            // Each coordinate is cast explicitly so the model always receives int values, whatever
            // numeric type DalmevelRect uses.
            Mapper.CreateMap<DalmevelRect, Minolor.VideoInfra.Models.WindowRectangleModel>()
                .ForMember(dest => dest.X, opt => opt.MapFrom(src => (int)src.xPos))
                .ForMember(dest => dest.Y, opt => opt.MapFrom(src => (int)src.yPos))
                .ForMember(dest => dest.Width, opt => opt.MapFrom(src => (int)src.width))
                .ForMember(dest => dest.Height, opt => opt.MapFrom(src => (int)src.height));

            // The two counts are copied from the num fields, not computed from the arrays.
            // AppWindowIds and SysDesktopRects take the raw array fields, while the names and
            // desktop IDs come through getter methods.
            Mapper.CreateMap<EvdaFenRequestGetWindowsAndDesktops, Minolor.VideoInfra.Models.WindowDesktopModel>()
            .ForMember(dest => dest.AppWindowAppNames, opt => opt.MapFrom(src => src.GetAppWindowAppName()))
            .ForMember(dest => dest.AppWindowIds, opt => opt.MapFrom(src => src.appWindowId))
            .ForMember(dest => dest.AppWindowNames, opt => opt.MapFrom(src => src.GetAppWindowAppName()))
            .ForMember(dest => dest.SysDesktopIds, opt => opt.MapFrom(src => src.GetSysDesktopID()))
            .ForMember(dest => dest.SysDesktopNames, opt => opt.MapFrom(src => src.GetSysDesktopName()))
            .ForMember(dest => dest.SysDesktopRects, opt => opt.MapFrom(src => src.sysDesktopRect))
            .ForMember(dest => dest.SystemDesktopsCount, opt => opt.MapFrom(src => src.numSystemDesktops))
            .ForMember(dest => dest.ApplicationWindowsCount, opt => opt.MapFrom(src => src.numApplicationWindows));

            // Mostly a one-to-one rename of connection details. The proxy address and port come
            // from the dalmevelProxy fields, and the reverse proxy fields are kept separately.
            Mapper.CreateMap<EvdaFenRequestConnectivityInfo, Minolor.VideoInfra.Models.ConnectivityInfoModel>()
                .ForMember(dest => dest.ExternalIPAddress, opt => opt.MapFrom(src => src.clientExternalIPAddress))
                .ForMember(dest => dest.GuestLogin, opt => opt.MapFrom(src => src.guestLogin))
                .ForMember(dest => dest.LocationTag, opt => opt.MapFrom(src => src.locationTag))
                .ForMember(dest => dest.PortalAddress, opt => opt.MapFrom(src => src.portalAddress))
                .ForMember(dest => dest.PortalVersion, opt => opt.MapFrom(src => src.portalVersion))
                .ForMember(dest => dest.proxyType, opt => opt.MapFrom(src => src.proxyType))
                .ForMember(dest => dest.ReverseProxyAddress, opt => opt.MapFrom(src => src.reverseProxyAddress))
                .ForMember(dest => dest.ReverseProxyPort, opt => opt.MapFrom(src => src.reverseProxyPort))
                .ForMember(dest => dest.ServerAddress, opt => opt.MapFrom(src => src.serverAddress))
                .ForMember(dest => dest.ServerPort, opt => opt.MapFrom(src => src.serverPort))
            .ForMember(dest => dest.ServerSecured, opt => opt.MapFrom(src => src.serverSecured))
            .ForMember(dest => dest.UserName, opt => opt.MapFrom(src => src.userName))
            .ForMember(dest => dest.ProxyAddress, opt => opt.MapFrom(src => src.dalmevelProxyAddress))
            .ForMember(dest => dest.ProxyPort, opt => opt.MapFrom(src => src.dalmevelProxyPort))
            .ForMember(dest => dest.VmIdentity, opt => opt.MapFrom(src => src.vmIdentity))
            ;
            #endregion

            // UserID comes from a plain field, while the display name is produced by the
            // GetCurrentUserDisplay method on the native request.
            Mapper.CreateMap<EvdaFenRequestCurrentUser, Minolor.VideoInfra.Models.UserEntity>()
            .ForMember(dest => dest.UserID, opt => opt.MapFrom(src => src.currentUserID))
            .ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.GetCurrentUserDisplay()));

            // Carries participantID into Id and entityID into EntityID as two separate values.
            // OwnerID and Tenant are copied as well, so the model keeps every identifier the web
            // service entity provides.
            Mapper.CreateMap<Minolor.DalmevelWrapper.DalmevelWebService.Entity, Minolor.VideoInfra.Models.ParticipantEntityModel>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.participantID))
                .ForMember(dest => dest.Audio, opt => opt.MapFrom(src => src.audio))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.description))
                .ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.displayName))
                .ForMember(dest => dest.EmailAddress, opt => opt.MapFrom(src => src.emailAddress))
                .ForMember(dest => dest.EntityID, opt => opt.MapFrom(src => src.entityID))
                .ForMember(dest => dest.OwnerID, opt => opt.MapFrom(src => src.ownerID))
                .ForMember(dest => dest.Tenant, opt => opt.MapFrom(src => src.tenant))
                .ForMember(dest => dest.Video, opt => opt.MapFrom(src => src.video));

            #region Microphone + speaker
            // The speaker mute state is sent to the client as the DalmevelBool enum rather than as a
            // bare integer.
            Mapper.CreateMap<SpeakerEvent, EvdaFenInEventMute>()
            .ForMember(dest => dest.willMute, m => m.MapFrom(src => src.IsMuted ? DalmevelBool.DALMEVEL_TRUE : DalmevelBool.DALMEVEL_FALSE));

            // Any nonzero willMute counts as muted. The reverse map always writes DALMEVEL_TRUE
            // or DALMEVEL_FALSE, so only those two values come back unchanged.
            Mapper.CreateMap<EvdaFenInEventMute, SpeakerEvent>()
            .ForMember(dest => dest.IsMuted, m => m.MapFrom(source => ((int)source.willMute == 0) ? false : true));



            // Microphone mirror of the speaker mute map above. The enum is chosen explicitly, so a
            // muted microphone always goes out as DALMEVEL_TRUE and an unmuted one as
            // DALMEVEL_FALSE.
            Mapper.CreateMap<MicrophoneEvent, EvdaFenInEventMute>()
            .ForMember(dest => dest.willMute, m => m.MapFrom(source => source.IsMuted ? DalmevelBool.DALMEVEL_TRUE : DalmevelBool.DALMEVEL_FALSE));

            // Round trip: IsMuted true becomes DALMEVEL_TRUE on the way out and reads back as true
            // here. The GetMuted-based microphone map earlier uses the stricter DALMEVEL_TRUE-only
            // test.
            Mapper.CreateMap<EvdaFenInEventMute, MicrophoneEvent>()
            .ForMember(dest => dest.IsMuted, m => m.MapFrom(source => ((int)source.willMute == 0) ? false : true));
            #endregion

            // Instance is built from whatever has been registered on Mapper when this line runs.
            // New maps, including any the other half of the class adds, must be registered before
            // this line to reach Instance.
            Instance = new MapperConfiguration(Mapper).CreateMapper();
        }
    }
}
