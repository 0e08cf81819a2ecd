/*
 * Wraps a native video-conferencing client and a portal web service behind the application's
 * vendor interfaces. Calls to the client take two forms. Request lets the client fill a structure
 * in place through a ref and returns a raw uint, while SendEvent sends one-way data. Most public
 * methods build one of these structures, call one of the two, then cast the filled structure back
 * and map it to an application model with AutoMapper. Client events come back through
 * ReceivedEvent, which copies each native payload into a managed structure, logs it and
 * republishes most of them on CompositeVideoInfraEvent. A second group of methods calls the portal
 * web service through DalmevelServiceProxy with the credentials stored by Login, so Login must run
 * first and a LOGGED_OUT event clears them.
 */
using AutoMapper;
using Minolor.Common;
using Minolor.Common.Context;
using Minolor.Common.Event;
using Minolor.Common.Helpers;
using Minolor.Common.Loggers;
using Minolor.Common.Log;
using Minolor.Configuration;
using Minolor.VideoInfra;
using Minolor.VideoInfra.Event;
using Minolor.VideoInfra.Event.OUT;
using Minolor.VideoInfra.Interfaces;
using Minolor.VideoInfra.Models;
using Minolor.VideoInfra.VideoEvent;
using Minolor.DalmevelWrapper.DalmevelWebService;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using EvdaFen.Net;
using EvdaFen.Net.Enums;
using EvdaFen.Net.Structures;
using Participant = Minolor.VideoInfra.Models.Participant;

namespace Minolor.DalmevelWrapper.DalmevelAPI
{
    public partial class APIHandler : IVendor, IRequest, IVendorConfiguration
    {
        /// <summary>
        /// Wraps the native client. Requests fill a structure passed by ref, events are sent one
        /// way, and client events come back through ReceivedEvent and are republished on the
        /// composite event.
        /// </summary>
        private IApplicationSettingsHelper ApplicationSettingsHelper;
        /// <summary>
        /// Holds the entity id of the last conference join request.
        /// </summary>
        private string _currentConferenceEntityId;
        /// <summary>
        /// Assigned only in the constructor and bound to this instance's ReceivedEvent, so events
        /// from the client run against this handler's own state, such as _currentLoginModel and its
        /// settings helper.
        /// </summary>
        private readonly EvdaFenOutEventCallback _dalmevelEventListener;
        /// <summary>
        /// Set by Login and cleared when the client reports LOGGED_OUT. Every portal web-service
        /// method below dereferences it, so they need a Login since the last logout, or they throw
        /// NullReferenceException.
        /// </summary>
        private LoginModel _currentLoginModel;

        /// <summary>
        /// Runs once before the first instance or static member is used, so the AutoMapper maps
        /// exist before any Mapper.Map call in this class.
        /// </summary>
        static APIHandler()
        {
            // If MapObjects throws here, the type initializer fails and every later use of
            // APIHandler throws TypeInitializationException instead of reaching the mapping code.
            AutoMapperConfig.MapObjects();
        }

        /// <summary>
        /// Only prepares the callback and the settings helper. Nothing is sent to the client until
        /// Start runs.
        /// </summary>
        public APIHandler()
        {
            // Kept in a field so the same delegate instance goes to both native start-up calls and
            // stays reachable for as long as this handler lives. A delegate passed to native code
            // only as a temporary can be garbage-collected while the client still calls back
            // through it.
            _dalmevelEventListener = ReceivedEvent;
            // The helper is read when the INITIALIZED event arrives and is read and written by
            // SetConfiguration.
            ApplicationSettingsHelper = new ApplicationSettingsHelper();
        }

        /// <summary>
        /// Overload for requests that carry no structure. It passes a null request by ref and
        /// returns the client's raw result. IsWebProxySkipped compares that result with 1, while
        /// InitCamera and SetStatisticsEnable ignore it.
        /// </summary>
        internal static uint Request(EvdaFenRequest request)
        {
            IEvdaFenRequest req = null;
            return Request(request, ref req);
        }

        /// <summary>
        /// Logs the request, then sends it. The client fills req in place, so callers cast it back
        /// to the type they passed in. The raw uint result is returned unchanged.
        /// </summary>
        internal static uint Request(EvdaFenRequest request, ref IEvdaFenRequest req)
        {
            // The log entry uses the request's numeric value as its code and its name as the text,
            // and it is written before the native call, so a request that then fails or throws is
            // still logged.
            Common.Loggers.Log.SetInfolog((int) request, request.ToString(), WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelApiRequest);
            // Because req is passed by ref, whatever the native call writes back lands in the
            // caller's variable. Callers therefore keep an IEvdaFenRequest local and cast it after
            // the call instead of reading the object they created.
            return DalmevelMethods.EvdaFenSendRequest(request, ref req);
        }

        /// <summary>
        /// One-way event to the client. param may be null for events that take no data.
        /// </summary>
        internal static DalmevelBool SendEvent(EvdaFenInEvent e, IEvdaFenInEvent param = null)
        {
            // Events are logged under their own category, separate from requests, and before the
            // native call.
            Common.Loggers.Log.SetInfolog((int) e, e.ToString(), WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelActionApiCall);
            // The client's DalmevelBool result is returned, but every caller in this class
            // discards it, so a refused event shows up only through later client events or not at
            // all.
            return DalmevelMethods.EvdaFenSendEvent(e, param);
        }

        /// <summary>
        /// Receives every client event. param points to a native structure whose type depends on
        /// actionType and is copied with PtrToStructure before use.
        /// </summary>
        private void ReceivedEvent(EvdaFenOutEvent actionType, IntPtr param, uint paramSize, IntPtr data)
        {
            // Mouse-move events while sharing are not logged. Every other event is logged by its
            // numeric value and name before dispatch.
            if (actionType != EvdaFenOutEvent.EVDAFEN_OUT_EVENT_MOUSE_MOVE_WHILE_SHARING)
            {
                Common.Loggers.Log.SetInfolog((int) actionType, actionType.ToString(), WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelEvent);
            }
            // An event type with no case below leaves the switch having only written the log entry
            // above. Nothing is published for it.
            switch (actionType)
            {
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_USER_MESSAGE:
                {
                    // For this event param points at an EvdaFenOutEventUserMessage. PtrToStructure
                    // copies it into a managed value, and the other cases use the same pattern
                    // with the structure that matches their event.
                    var outEventUserMessage = (EvdaFenOutEventUserMessage) Marshal.PtrToStructure(param, typeof (EvdaFenOutEventUserMessage));
                    var message = outEventUserMessage.GetMessageString();
                    // Strips every "EVDAFEN_" from the SDK enum name and parses the rest as a
                    // UserMessageType. For example, a client value named EVDAFEN_X becomes
                    // UserMessageType.X. A client value with no matching member makes Enum.Parse
                    // throw ArgumentException inside the callback.
                    var messageType =
                        (UserMessageType)
                        Enum.Parse(typeof (UserMessageType),
                            outEventUserMessage.messageType.ToString().Replace("EVDAFEN_", ""));
                    // The extra data joins the numeric message type and the message text with a
                    // dash, so a type of value 3 with the text abc is logged as 3-abc.
                    Log.SetInfolog((int) actionType, messageType.ToString(), WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelEvent,
                        (int) messageType + "-" + message);
                    // Only the parsed type is published. The message text goes only to the log.
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new UserMessageEvent(messageType));
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_INITIALIZED:
                {
                    // Runs once the client reports it is initialized. The saved UseProxyIE setting
                    // decides the proxy mode. When it is true, web proxy and IE proxy are on and
                    // the local proxy is off. When it is false, all three flip. Auto-detect is
                    // always turned off.
                    var config = GetConfiguration();
                    // In the chained assignment, ProxyWebIE receives the saved value first and
                    // ProxyWebEnable then receives the same value.
                    config.Proxy.ProxyWebEnable = config.Proxy.ProxyWebIE = ApplicationSettingsHelper.GetSetting().UseProxyIE;
                    config.Proxy.ProxyWebLocalAutoDetect = false;
                    config.Proxy.ProxyWebLocal = !config.Proxy.ProxyWebIE;
                    // SetConfiguration writes UseProxyIE back to the application settings, so this
                    // round trip leaves the saved value as it was read.
                    SetConfiguration(config);
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_SIGNED_IN:
                {
                    // The signed-in payload is copied so its active EID can be checked and logged.
                    var outEventSignIn = (EvdaFenOutEventSignIn) Marshal.PtrToStructure(param, typeof (EvdaFenOutEventSignIn));
                    // An active EID of 0 makes the handler ask the client to activate one. The
                    // value is logged either way.
                    if (outEventSignIn.activeEid == 0)
                    {
                        // Activation uses the one-way event, not the request that ActiveEID sends,
                        // so nothing here waits for activation to finish.
                        SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_ACTIVATE_EID);
                    }
                    // The EID is written twice, once through LogManager and once through the
                    // category log with the fixed code 11111. Several cases below repeat this
                    // double logging.
                    LogManager.Instance.LogInfo(new LogData("VINFRA",
                        string.Format("EID : {0}", outEventSignIn.activeEid)));
                    Common.Loggers.Log.SetInfolog(11111, string.Format("EID : {0}", outEventSignIn.activeEid),
                        WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelLog, string.Format("EID : {0}", outEventSignIn.activeEid));
                }

                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_LOGGED_OUT:
                {
                    // Clearing the login model here means the portal web-service methods need a
                    // fresh Login before they can be used again.
                    _currentLoginModel = null;
                    // SignOutEvent carries no data. The login model has already been cleared when
                    // subscribers receive it.
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new SignOutEvent());
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_SUBSCRIBING:
                {
                    // Published with no payload, and param is not read.
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new SubscribingEvent());
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_APP_SHUTDOWN:
                {
                    // Shutdown is only logged. Nothing is published for it.
                    LogManager.Instance.LogInfo(new LogData("VINFRA", "App Successfully exit"));
                    Common.Loggers.Log.SetInfolog(11111, "App Successfully exit", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelLog,
                        "App Successfully exit");
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_SELECTED_DEVICE_CHANGED:
                {
                    // This writes the same text as the DEVICE_SELECTED case, but only through
                    // LogManager and without the category log.
                    LogManager.Instance.LogInfo(new LogData("VINFRA", "Device Selection changed"));
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_DEVICE_LIST_CHANGED:
                {
                    LogManager.Instance.LogInfo(new LogData("VINFRA", "Device list changed"));
                    Common.Loggers.Log.SetInfolog(11111, "Device list changed", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelLog,
                        "Device list changed");
                    // DeviceListChangedEvent carries no device data, and the list itself is not
                    // read here.
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new DeviceListChangedEvent());
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_DEVICE_SELECTED:
                {
                    LogManager.Instance.LogInfo(new LogData("VINFRA", "Device Selection changed"));
                    Common.Loggers.Log.SetInfolog(11111, "Device Selection changed", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelLog,
                        "Device Selection changed");
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_PHONE_RINGING:
                {
                    // Ringing start, progress and end each publish a separate event with no
                    // payload.
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new PhoneRingingEvent());
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_PHONE_RINGING_PROGRESS:
                {
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new PhoneRingingProgressEvent());
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_PHONE_END_RINGING:
                {
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new PhoneEndRingingEvent());
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_CALL_ESTABLISHED:
                {
                    // The call-established payload is read with the start-progress structure, and
                    // its caption is the only value passed on.
                    var outEventStartProgress =
                        (EvdaFenOutEventStartProgress) Marshal.PtrToStructure(param, typeof (EvdaFenOutEventStartProgress));
                    string caption = outEventStartProgress.GetCaption();
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new CallingEvent(caption));
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_START_CONFERENCE_PROGRESS:
                {
                    // Conference-start progress is published without reading param.
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new CallingProgressEvent());
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_END_CONFERENCE:
                {
                    // EndCallingEvent is a different event from ConferenceEndEvent, which the
                    // CONFERENCE_IN_ACTIVE case publishes.
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new EndCallingEvent());
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_JOIN_CONFERENCE_PROGRESS:
                {
                    // The join, retry and end-processing cases from here to END_PROCESSING are
                    // only logged, and none of them publishes an event.
                    LogManager.Instance.LogInfo(new LogData("VINFRA", "App Joining"));
                    Common.Loggers.Log.SetInfolog(11111, "App Joining", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelLog,
                        "App Joining");
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_JOIN_CONFERENCE_PROGRESS_PRE_SCAN:
                {
                    LogManager.Instance.LogInfo(new LogData("VINFRA", "App Joining progress"));
                    Common.Loggers.Log.SetInfolog(11111, "App Joining progress", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelLog,
                        "App Joining progress");
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_RETRYING_START_CONFERENCE:
                {
                    LogManager.Instance.LogInfo(new LogData("VINFRA", "App retrying"));
                    Common.Loggers.Log.SetInfolog(11111, "App retrying", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelLog,
                        "App retrying");
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_RETRYING_START_CONFERENCE_PRE_SCAN:
                {
                    LogManager.Instance.LogInfo(new LogData("VINFRA", "App retrying progress"));
                    Common.Loggers.Log.SetInfolog(11111, "App retrying progress", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelLog,
                        "App retrying progress");
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_END_PROCESSING:
                {
                    LogManager.Instance.LogInfo(new LogData("VINFRA", "End Processing"));
                    Common.Loggers.Log.SetInfolog(11111, "End Processing", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelLog,
                        "End Processing");
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_PARTICIPANTS_CHANGED:
                {
                    // Only the count is read from this payload. Names and URIs come from a
                    // separate GET_PARTICIPANTS request.
                    var participantsChanged = (EvdaFenOutEventParticipantsChanged) Marshal.PtrToStructure(param, typeof (EvdaFenOutEventParticipantsChanged));
                    // A count of zero publishes an empty list without querying the client.
                    // Otherwise the current list is fetched through GetParticipants.
                    if (participantsChanged.participantCount > 0)
                    {
                        // GetParticipants sends a request to the client from inside the client's
                        // own callback. The first argument of ParticipantsChangedEvent is true in
                        // both branches.
                        EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                            .Publish(new ParticipantsChangedEvent(true, GetParticipants()));
                    }
                    else
                    {
                        EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                            .Publish(new ParticipantsChangedEvent(true, new List<Participant>()));
                    }
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_CONFERENCE_ACTIVE:
                {
                    // The event is published before the session flag is set, while the inactive
                    // case clears the flag before publishing. A handler that reads
                    // "isinconference" while Publish is running sees the previous value here.
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new ConferenceActiveEvent());
                    ClientContext.Current.Session["isinconference"] = true;
                    // The flag is added to the text by string concatenation, so the entry reads
                    // IsInConferenceTrue.
                    Common.Loggers.Log.SetInfolog(123456, "IsInConference" + ClientContext.Current.Session["isinconference"],
                        WhoisLog.VinfraAPIHandler, CategoryLog.Global);
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_CONFERENCE_IN_ACTIVE:
                {
                    // The flag is cleared before ConferenceEndEvent is published, so handlers that
                    // read it during Publish already see false.
                    ClientContext.Current.Session["isinconference"] = false;
                    // After the flag is cleared, this entry reads IsInConferenceFalse.
                    Common.Loggers.Log.SetInfolog(123456, "IsInConference" + ClientContext.Current.Session["isinconference"],
                        WhoisLog.VinfraAPIHandler, CategoryLog.Global);
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new ConferenceEndEvent());
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_INCOMING_CALL:
                {
                    // Only the inviting user's name is taken from the payload.
                    var incomingCall = (EvdaFenOutEventIncomingCall) Marshal.PtrToStructure(param, typeof (EvdaFenOutEventIncomingCall));
                    string invitingUser = incomingCall.GetInvitingUser();
                    // GetConfiguration sends a GET_CONFIGURATION request during the callback, so
                    // the event carries the client's current auto-answer setting at the moment of
                    // the call.
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new IncomingCallEvent(invitingUser, GetConfiguration().EnableAutoAnswer));
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_AUDIO_MUTED_AND_MUTED_BY_LOCAL:
                {
                    // The mute cases from here to VIDEO_MUTED_AND_MUTED_BY_SERVER, both local and
                    // server, are only logged. None of them publishes an event.
                    LogManager.Instance.LogInfo(new LogData("VINFRA", "Muted Audio in"));
                    Common.Loggers.Log.SetInfolog(11111, "Muted Audio in", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelLog,
                        "Muted Audio in");
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_AUDIO_UNMUTED_AND_MUTED_BY_LOCAL:
                {
                    LogManager.Instance.LogInfo(new LogData("VINFRA", "Muted Audio out"));
                    Common.Loggers.Log.SetInfolog(11111, "Muted Audio out", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelLog,
                        "Muted Audio out");
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_VIDEO_MUTED_AND_MUTED_BY_LOCAL:
                {
                    LogManager.Instance.LogInfo(new LogData("VINFRA", "Video Muted"));
                    Common.Loggers.Log.SetInfolog(11111, "Video Muted", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelLog,
                        "Video Muted");
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_AUDIO_MUTED_AND_MUTED_BY_SERVER:
                {
                    LogManager.Instance.LogInfo(new LogData("VINFRA", "Muted Server Audio in"));
                    Common.Loggers.Log.SetInfolog(11111, "Muted Server Audio in", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelLog,
                        "Muted Server Audio in");
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_VIDEO_MUTED_AND_MUTED_BY_SERVER:
                {
                    LogManager.Instance.LogInfo(new LogData("VINFRA", "Muted Server Video"));
                    Common.Loggers.Log.SetInfolog(11111, "Muted Server Video", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelLog,
                        "Muted Server Video");
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_CONTENT_SHARE_ADDED:
                {
                    // The share URI is read from a field of the copied structure, then logged
                    // twice and published in AddShareEvent.
                    var shareAdded = (EvdaFenOutEventAddShare) Marshal.PtrToStructure(param, typeof (EvdaFenOutEventAddShare));
                    string shareUri = shareAdded.URI;
                    LogManager.Instance.LogInfo(new LogData("VINFRA", string.Format("Share added : {0}", shareUri)));
                    Common.Loggers.Log.SetInfolog(11111, string.Format("Share added : {0}", shareUri), WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelLog,
                        string.Format("Share added : {0}", shareUri));
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new AddShareEvent(shareUri));
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_CONTENT_SHARE_REMOVED:
                {
                    // Mirrors the added case, but publishes RemoveShareEvent with the removed
                    // share's URI.
                    var removeShare = (EvdaFenOutEventRemoveShare) Marshal.PtrToStructure(param, typeof (EvdaFenOutEventRemoveShare));
                    string shareUri = removeShare.URI;
                    LogManager.Instance.LogInfo(new LogData("VINFRA", string.Format("Share removed : {0}", shareUri)));
                    Common.Loggers.Log.SetInfolog(11111, string.Format("Share removed : {0}", shareUri),
                        WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelLog, string.Format("Share removed : {0}", shareUri));
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new RemoveShareEvent(shareUri));
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_ALL_CONTENT_SHARES_CLOSED:
                {
                    // Closing every share is only logged. No RemoveShareEvent is published for the
                    // individual shares.
                    LogManager.Instance.LogInfo(new LogData("VINFRA", "Share closed"));
                    Common.Loggers.Log.SetInfolog(11111, "Share closed", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelLog,
                        "Share closed");
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_MOUSE_MOVE_WHILE_SHARING:
                {
                    // Published without any log entry, because the check at the top of the method
                    // skips logging for this event type.
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new MouseMoveEvent());
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_LICENSE:
                {
                    var license = (EvdaFenOutEventLicense) Marshal.PtrToStructure(param, typeof (EvdaFenOutEventLicense));
                    // LicenseEvent carries outOfLicenses, where true means no licence is
                    // available. The "License : {0}" log entry logs the inverse, where True means
                    // a licence is available.
                    bool outOfLicenses = license.OutOfLicenses == DalmevelBool.DALMEVEL_TRUE;
                    // The licence error is logged by name and then by number twice, so an error of
                    // value 5 gives the extra data 5-5.
                    Common.Loggers.Log.SetInfolog((int) actionType, license.error.ToString(), WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelEvent,
                        (int) license.error + "-" + (int) license.error);
                    if (outOfLicenses)
                    {
                        Common.Loggers.Log.SetInfolog((int) actionType, "Out of licence", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelEvent,
                            "Out of licence");
                        LogManager.Instance.LogInfo(new LogData("VINFRA", string.Format("License : {0}", !outOfLicenses)));
                    }
                    Common.Loggers.Log.SetInfolog(11111, string.Format("License : {0}", !outOfLicenses), WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelLog,
                        string.Format("License : {0}", !outOfLicenses));
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new LicenseEvent(outOfLicenses));
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_LINKED:
                {
                    // Logged before param is read, so the entry is written even if copying the
                    // payload throws.
                    LogManager.Instance.LogInfo(new LogData("VINFRA", "Linked"));
                    Common.Loggers.Log.SetInfolog(11111, "Linked", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelLog, "Linked");
                    var linked = (EvdaFenOutEventLinked) Marshal.PtrToStructure(param, typeof (EvdaFenOutEventLinked));
                    // Only the error field of the linked payload is published.
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new LinkedEvent(linked.error));
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_LOGGED_IN:
                {
                    // The success event carries no data. The failure case below passes the user
                    // name, portal and error taken from the client payload.
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new SignedInEvent());
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_LOGGED_IN_FAILED:
                {
                    var outEventLogIn = (EvdaFenOutEventLogIn) Marshal.PtrToStructure(param,
                        typeof (EvdaFenOutEventLogIn));
                    string reason = string.Empty;
                    // Any error above zero gets one fixed localized message. Zero or below passes
                    // an empty string along with the raw error code.
                    if (outEventLogIn.error > 0)
                    {
                        reason = "ورود با مشکل مواجه شد";
                    }
                    // The user name and portal URI come from the client payload, not from
                    // _currentLoginModel, which still holds the values given to Login.
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new LoginEvent(outEventLogIn.userName, outEventLogIn.portalUri, reason,
                            outEventLogIn.error));
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_LOGGED_OUT_WITH_INFO:
                {
                    var signedOut = (EvdaFenOutEventSignedOut) Marshal.PtrToStructure(param, typeof (EvdaFenOutEventSignedOut));
                    // The entry holds the cause name, then the error and cause numbers joined by a
                    // dash. For example, error 401 with a cause of value 2 gives 401-2.
                    Common.Loggers.Log.SetInfolog((int) actionType, signedOut.cause.ToString(), WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelEvent,
                        (int) signedOut.error + "-" + (int) signedOut.cause);
                    string reason = string.Empty;
                    // Only error codes 401 and 408 get a localized message. Every other code
                    // publishes an empty string together with the raw code.
                    switch (signedOut.error)
                    {
                        case 401:
                            reason = " نام یا رمز ورود اشتباه است.";
                            break;
                        case 408:
                            reason = "اتصال به پورتال امکان پذیر نیست.";
                            break;
                    }
                    // Unlike plain LOGGED_OUT, this case leaves _currentLoginModel set, so the
                    // portal web-service methods still have credentials afterwards.
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new SignedOutEvent(signedOut.error, reason));
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_CALL_STATE:
                {
                    var state = (EvdaFenOutEventCallState) Marshal.PtrToStructure(param, typeof (EvdaFenOutEventCallState));

                    // The call state name is the text and its numeric value is the extra data.
                    Common.Loggers.Log.SetInfolog((int) actionType, state.callState.ToString(), WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelEvent, (int) state.callState);
                    // Only the idle and click-to-call states publish an event. All other call
                    // states are just logged.
                    switch (state.callState)
                    {
                        case EvdaFenCallState.EVDAFEN_CALL_STATE_IDLE:
                        {
                            EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                                .Publish(new IdleStateEvent());
                        }
                            break;
                        case EvdaFenCallState.EVDAFEN_CALL_STATE_CLICK2CALL:
                        {
                            EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                                .Publish(new DirectCallingEvent());
                        }
                            break;
                        default:
                            break;
                    }
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_GROUP_CHAT:
                {
                    var message = (EvdaFenOutEventGroupChat) Marshal.PtrToStructure(param, typeof (EvdaFenOutEventGroupChat));
                    string displayName = message.GetDisplayName();
                    string text = message.GetMessage();
                    // The sender's uri field is published as it is, together with the display name
                    // and text read through the structure's getters.
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new GroupMessageEvent(message.uri, displayName, text));
                }
                    break;
                case EvdaFenOutEvent.EVDAFEN_OUT_EVENT_PRIVATE_CHAT:
                {
                    var chat = (EvdaFenOutEventPrivateChat) Marshal.PtrToStructure(param, typeof (EvdaFenOutEventPrivateChat));
                    string displayName = chat.GetDisplayName();
                    string text = chat.GetMessage();
                    // Same shape as the group chat case, but published as PrivateMessageEvent.
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>()
                        .Publish(new PrivateMessageEvent(chat.uri, displayName, text));
                }
                    break;
            }
        }

        /// <summary>
        /// Stopping does not uninitialize the client. Uninitialize is a separate call.
        /// </summary>
        public bool Stop()
        {
            // Blocks the calling thread for 20 milliseconds before the stop call.
            Thread.Sleep(20);
            // True only when the client reports DALMEVEL_TRUE.
            return DalmevelMethods.EvdaFenStop() == DalmevelBool.DALMEVEL_TRUE;
        }

        public void Uninitialize()
        {
            // The native result is not read. No field of this handler is reset here.
            DalmevelMethods.EvdaFenUninitialize();
        }

        public bool Start(Dictionary<string, object> parameters)
        {
            // Read before the dictionary lookups so its PortNumber can go into the profile below.
            var wrapperVendorElement = ConfigurationManager.GetVendorElement();
            // The dictionary must hold "panelHandle" as an IntPtr, "logFilePath" as a string and
            // "rectHandle" as a Rectangle. A missing key throws KeyNotFoundException, and a wrong
            // type throws InvalidCastException.
            IntPtr windowHandle = (IntPtr) parameters["panelHandle"];
            string path = (string) parameters["logFilePath"];
            Rectangle rect = (Rectangle) parameters["rectHandle"];
            // The video area always starts at the window's top-left corner. Width and height are
            // cast unchecked to uint, so a negative size wraps, for example -1 becomes 4294967295.
            DalmevelRect windowDimensions = new DalmevelRect
            {
                xPos = 0,
                yPos = 0,
                width = (uint) rect.Width,
                height = (uint) rect.Height
            };

            // CreateDirectory does nothing if the folder already exists. The same folder holds
            // logs and dumps and also serves as the program and client directories below.
            System.IO.Directory.CreateDirectory(path);

            EvdaFenLogParams logParams = new EvdaFenLogParams();
            // 10485760 bytes is 10 × 1024 × 1024, which is 10 MiB per log file.
            logParams.logSize = 10485760;
            logParams.setpathToLogDir(path);
            // Log files in that folder get the base name dalmevel_.
            logParams.setlogBaseFileName("dalmevel_");
            logParams.setPathToDumpDir(path);

            // The profile gives the client its settings key, the documents folder, the port, the
            // product name and its program, client and install folders.
            EvdaFenProfileParams profile = new EvdaFenProfileParams();
            // A fixed backslash-separated key path, passed as it is.
            profile.setCONFIG_KEY_PATH("Software\\TaldeRio");
            // The Personal special folder is the current user's documents folder.
            profile.setMYDOCS_DIR(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            // The port comes from the vendor configuration element read at the top of the method.
            profile.portNumber = wrapperVendorElement.PortNumber;
            profile.setPRODUCT_NAME(ConfigurationManager.GetApplicationName());
            profile.setPROGFILES_DIR(path);
            profile.setDALMEVEL_DIR(path);
            // The install directory is the application's base directory, not path.
            profile.setINSTALLED_APP_DIR(AppDomain.CurrentDomain.BaseDirectory);


            // Initialize and Start get the same listener and log parameters, and Start must follow
            // Initialize. Only Start's result decides the return value.
            DalmevelMethods.EvdaFenInitialize(_dalmevelEventListener,
                IntPtr.Zero,
                logParams);

            // Start gets the window handle and the DalmevelRect built above, plus the profile, in
            // addition to the listener and log parameters that Initialize received.
            DalmevelBool response = DalmevelMethods.EvdaFenStart(_dalmevelEventListener,
                IntPtr.Zero,
                logParams,
                windowHandle,
                windowDimensions,
                IntPtr.Zero,
                profile,
                DalmevelBool.DALMEVEL_FALSE
                );

            // Any value other than DALMEVEL_TRUE, including one outside the enum's named members,
            // gives false.
            return response == DalmevelBool.DALMEVEL_TRUE;
        }

        /// <summary>
        /// Builds the current participant list from a client request. ReceivedEvent calls this on
        /// PARTICIPANTS_CHANGED when the count is above zero.
        /// </summary>
        public IEnumerable<Participant> GetParticipants()
        {
            EvdaFenRequestParticipants participants = new EvdaFenRequestParticipants();
            IEvdaFenRequest baseRequest = participants;

            // The raw uint result is ignored, and the list comes only from the filled structure.
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_PARTICIPANTS, ref baseRequest);

            // The cast converts the ref variable back to the type passed in. If it held a
            // different type, this would throw InvalidCastException.
            participants = (EvdaFenRequestParticipants) baseRequest;

            // The client fills the request in place, and AutoMapper turns its participant array
            // into the shared model list.
            return Mapper.Map<EvdaFen.Net.Structures.Participant[], List<Participant>>(participants.GetParticipants());
        }

        /// <summary>
        /// Looks up a participant id by display name through the portal web service, not the native
        /// client, using the room's full participant list.
        /// </summary>
        public string GetParticipantId(string name, string roomId)
        {

            // The start time is captured before the call and passed to the completion log entry.
            var requestId = DateTime.Now;
            Common.Loggers.Log.SetInfolog((int) mServiceType.GetParticipantID, "Dalmevel_GetParticipantID", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelWebService);
            // A new proxy is built for each call from the stored portal URI, user name and
            // password.
            var response = DalmevelServiceProxy.CreateRequest(_currentLoginModel.Uri, _currentLoginModel.UserName,
                _currentLoginModel.Password).getParticipants(new GetParticipantsRequest() {conferenceID = roomId});
            Common.Loggers.Log.SetInfolog((int) mServiceType.GetParticipantID, requestId, "Count : " + response.total, WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelWebService, response.total);
            if (response == null) return string.Empty;
            // An entity list that is null or empty gives an empty string.
            if (response.Entity == null || !response.Entity.Any()) return string.Empty;
            // Matches display names without regard to case, using culture-sensitive ToLower.
            // SingleOrDefault throws InvalidOperationException if two participants match the same
            // name, and a null displayName throws NullReferenceException.
            var participant = response.Entity.SingleOrDefault(s => s.displayName.ToLower().Equals(name.ToLower()));
            // An unknown name gives an empty string, the same result as an empty or missing
            // participant list.
            if (participant == null)
            {
                return string.Empty;
            }
            // The participantID string is returned exactly as the service gave it.
            return participant.participantID;
        }

        /// <summary>
        /// Volume goes through the INPUT_VOLUME request, not an event. The value is passed as
        /// given, with no range check in this method.
        /// </summary>
        public void SetMicrophoneVolume(uint volume)
        {
            IEvdaFenRequest request = new EvdaFenRequestVolume
            {
                volume = volume
            };

            Request(EvdaFenRequest.EVDAFEN_REQUEST_INPUT_VOLUME, ref request);
        }

        public void MuteMicrophone()
        {
            // Microphone, speaker and camera mute all use this EvdaFenInEventMute shape. The event
            // type picks the device, and willMute picks mute or unmute.
            var param = new EvdaFenInEventMute
            {
                willMute = DalmevelBool.DALMEVEL_TRUE
            };

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_MUTE_INPUT_DEVICE, param);
        }

        public void UnMuteMicrophone()
        {
            var param = new EvdaFenInEventMute
            {
                willMute = DalmevelBool.DALMEVEL_FALSE
            };

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_MUTE_INPUT_DEVICE, param);
        }

        /// <summary>
        /// Same as MuteMicrophone but with the output-device event.
        /// </summary>
        public void MuteSpeaker()
        {
            var param = new EvdaFenInEventMute
            {
                willMute = DalmevelBool.DALMEVEL_TRUE
            };

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_MUTE_OUTPUT_DEVICE, param);
        }

        public void UnMuteSpeaker()
        {
            var param = new EvdaFenInEventMute
            {
                willMute = DalmevelBool.DALMEVEL_FALSE
            };

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_MUTE_OUTPUT_DEVICE, param);
        }

        /// <summary>
        /// Output-device counterpart of SetMicrophoneVolume, with the same unchecked value.
        /// </summary>
        public void SetSpeakerVolume(uint volume)
        {
            IEvdaFenRequest request = new EvdaFenRequestVolume
            {
                volume = volume
            };

            Request(EvdaFenRequest.EVDAFEN_REQUEST_OUTPUT_VOLUME, ref request);
        }

        public void SetSendBandWidth(int sendBandwidth, uint sLayers)
        {
            // Both values go to the client unchanged. This method does no range or sign check on
            // sendBandwidth.
            var eventParam = new EvdaFenInEventSetSendBandwidth
            {
                sendBandwidth = sendBandwidth,
                sLayers = sLayers
            };

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_SET_SEND_BANDWIDTH, eventParam);
        }

        public void SetConfiguration(VendorCofiguration config)
        {
            // Reads the client's current configuration first. AutoMapper then maps onto that
            // existing object, so any field the map does not cover keeps the client's current
            // value instead of a default.
            IEvdaFenRequest request = new EvdaFenRequestConfiguration();
            // Only the filled configuration is used. The raw result of this GET is ignored.
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_CONFIGURATION, ref request);

            IEvdaFenRequest model = Mapper.Map<VendorCofiguration, EvdaFenRequestConfiguration>(config, (EvdaFenRequestConfiguration) request);
            // From here on the cast value is changed, and it is the one that goes into the SET
            // request.
            var param = (EvdaFenRequestConfiguration)model;
            // With IE proxy off, the web proxy is forced off whatever the caller passed in.
            if(!param.ProxyWebIE)
                param.ProxyWebEnable = false;
            // Assigning param back to model makes the forced ProxyWebEnable change part of what is
            // sent, whether the structure is a class or a boxed struct.
            model = param;
            // Writes the merged configuration back to the client. The raw result is not checked.
            Request(EvdaFenRequest.EVDAFEN_REQUEST_SET_CONFIGURATION, ref model);
            // The IE-proxy choice is saved to application settings, so the INITIALIZED handler
            // restores it on the next start.
            var setting = ApplicationSettingsHelper.GetSetting();
            setting.UseProxyIE = param.ProxyWebIE;
            ApplicationSettingsHelper.SaveSetting(setting);
        }

        /// <summary>
        /// Reads the client configuration and maps it to VendorCofiguration. The INITIALIZED and
        /// INCOMING_CALL cases of ReceivedEvent call this during client callbacks.
        /// </summary>
        public VendorCofiguration GetConfiguration()
        {
            IEvdaFenRequest request = new EvdaFenRequestConfiguration();
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_CONFIGURATION, ref request);

            return Mapper.Map<EvdaFenRequestConfiguration, VendorCofiguration>((EvdaFenRequestConfiguration)request);
        }

        /// <summary>
        /// Whenever this returns, the nullable holds a value. Enum.Parse either succeeds or throws,
        /// so null is never returned.
        /// </summary>
        public CallState? GetCallState()
        {
            EvdaFenRequestCallState requestCallState = new EvdaFenRequestCallState();
            IEvdaFenRequest request = requestCallState;
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_CALL_STATE, ref request);
            requestCallState = (EvdaFenRequestCallState) request;
            Type callStateType = typeof (CallState);
            string format = "{0}";
            // With a single {0} placeholder, the string.Format below returns the stripped name
            // unchanged.
            object[] formatArgs = new object[1] {requestCallState.callState.ToString().Replace("EVDAFEN_CALL_", "")};
            // Strips the client prefix, so EVDAFEN_CALL_STATE_IDLE parses as CallState.STATE_IDLE.
            // Enum.Parse throws ArgumentException for any state without a matching member.
            return (CallState?) Enum.Parse(callStateType, string.Format(format, formatArgs));
        }

        public void CancelEntering()
        {
            // Payload-free one-way event. Nothing is returned to show whether the client acted on
            // it.
            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_CANCEL_ENTER, null);
        }

        public void AnswerIncommingCall()
        {
            // Answering and cancelling an incoming call send no data. The call itself is not named
            // in the event.
            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_ANSWER_INCOMING_CALL, null);
        }

        public void CancelIncommingCall()
        {
            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_CANCEL_INCOMING_CALL, null);
        }

        public void InitCamera()
        {
           // Uses the overload with no structure, so only the discarded uint comes back.
           Request(EvdaFenRequest.EVDAFEN_REQUEST_INIT_CAMERA_USING_SETTINGS);
        }

        public void ControlCamera(string uri, CameraControlCommand command = CameraControlCommand.PREPOSITION_GOTO)
        {
            var commandData = string.Empty;
            // Only PREPOSITION_GOTO sends command data. Every other command goes out with an empty
            // string.
            if (command == CameraControlCommand.PREPOSITION_GOTO)
            {
                commandData = "8101060218180000000000000000ff";
            }
            // The command's name is turned into the client's member name. For example,
            // PREPOSITION_GOTO becomes EVDAFEN_CAMERA_CONTROL_PREPOSITION_GOTO. A command with no
            // matching client member throws ArgumentException before anything is sent.
            var inEventControlCamera = new EvdaFenInEventControlCamera
            {
                uri = uri,
                cameraCommand =
                    (EvdaFenCameraControlCommand)
                    Enum.Parse(typeof (EvdaFenCameraControlCommand),
                        string.Format("EVDAFEN_CAMERA_CONTROL_{0}", command.ToString())),
                commandData = commandData
            };
            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_CONTROL_CAMERA, inEventControlCamera);
        }

        /// <summary>
        /// The default freezes the image, and passing false sends DALMEVEL_FALSE.
        /// </summary>
        public void FreezeImage(bool freeze_image = true)
        {
            var param = new EvdaFenInEventSetFlag();
            param.willEnable = freeze_image ? DalmevelBool.DALMEVEL_TRUE : DalmevelBool.DALMEVEL_FALSE;

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_SET_FREEZE_IMAGE, param);

        }

        public FeccListModel GetFeccList()
        {
            // The FECC list is read with the same fill-then-map pattern as the other getters.
            EvdaFenRequestFeccList feccList = new EvdaFenRequestFeccList();
            IEvdaFenRequest request = feccList;
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_FECC_LIST, ref request);

            return Mapper.Map<EvdaFenRequestFeccList, FeccListModel>((EvdaFenRequestFeccList) request);
        }

        public void ShareWindow(object windowPtr, bool isDesktop)
        {
            // For a desktop share, windowPtr must be the desktop id as a string, and the window
            // handle is set to 1. For a window share, it must be a boxed IntPtr. Any other type
            // throws InvalidCastException. Desktop shares use the desktop-with-audio share type.
            var param = new EvdaFenInEventShare
            {
                window = isDesktop ? (IntPtr) 1 : (IntPtr) windowPtr,
                desktopId = isDesktop ? (string) windowPtr : null,
                shareType = isDesktop ? EvdaFenContentsShareType.EVDAFEN_CONTENTS_SHARE_TYPE_DESKTOP_AUDIO : EvdaFenContentsShareType.EVDAFEN_CONTENTS_SHARE_TYPE_REGULAR
            };

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_SHARE, param);
        }

        /// <summary>
        /// Stops sharing with an event that carries no data.
        /// </summary>
        public void StopShare()
        {
            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_STOP_SHARE, null);
        }

        public void UnShareWindow()
        {
            // Sends the same stop event as StopShare.
            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_STOP_SHARE, null);
        }

        /// <summary>
        /// Converts the bool to DalmevelBool, as the other flag setters in this class do.
        /// </summary>
        public void SetOffline(bool offline)
        {
            DalmevelBool dalmevelBool = offline ? DalmevelBool.DALMEVEL_TRUE : DalmevelBool.DALMEVEL_FALSE;
            EvdaFenInEventSetOffline param = new EvdaFenInEventSetOffline
            {
                offline = dalmevelBool
            };

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_SET_OFFLINE, param);
        }

        public ShareWindowModel GetWindowShare()
        {
            EvdaFenRequestWindowShares request = new EvdaFenRequestWindowShares();
            IEvdaFenRequest baseRequest = request;
            // Only the filled shareList is read afterwards. The raw result is ignored.
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_WINDOW_SHARES, ref baseRequest);

            // Maps only the share list from the filled request, not the request itself.
            return Mapper.Map<EvdaFenWindowShares, ShareWindowModel>(((EvdaFenRequestWindowShares) baseRequest).shareList);
        }

        public void DisplaySharedWindow(int share_index)
        {
            EvdaFenRequestWindowShares req = new EvdaFenRequestWindowShares();
            IEvdaFenRequest baseReq = req;
            // Fetches the current share list so it can be sent back unchanged except for newApp.
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_WINDOW_SHARES, ref baseReq);

            EvdaFenRequestWindowShares currentShares = (EvdaFenRequestWindowShares) baseReq;
            // A new request carries the REGISTER type. The fetched request is used only for its
            // share list.
            var windowRequest = new EvdaFenRequestWindowShares();
            windowRequest.shareReqType = EvdaFenWindowShareRequestType.EVDAFEN_SHARE_REQ_REGISTER;
            windowRequest.shareList = currentShares.shareList;
            // The caller's index is zero-based and the client's newApp is one-based, so
            // share_index 0 selects newApp 1. StopDisplayingAllSharedWindows sends newApp 0 with
            // the same REGISTER request type.
            windowRequest.shareList.newApp = share_index + 1;

            baseReq = windowRequest;
            Request(EvdaFenRequest.EVDAFEN_REQUEST_SET_WINDOW_SHARE, ref baseReq);
        }

        /// <summary>
        /// FOREGROUND_NEXT sends only the request type, with the share list left as constructed.
        /// </summary>
        public void DisplayNextSharedWindow()
        {
            IEvdaFenRequest request = new EvdaFenRequestWindowShares
            {
                shareReqType = EvdaFenWindowShareRequestType.EVDAFEN_SHARE_REQ_FOREGROUND_NEXT
            };
            Request(EvdaFenRequest.EVDAFEN_REQUEST_SET_WINDOW_SHARE, ref request);
        }

        public void StopDisplayingAllSharedWindows()
        {
            // Unlike DisplaySharedWindow, the current share list is not fetched first. Only newApp
            // is set on the new request's list.
            EvdaFenRequestWindowShares windowShares = new EvdaFenRequestWindowShares();
            windowShares.shareReqType = EvdaFenWindowShareRequestType.EVDAFEN_SHARE_REQ_REGISTER;
            // newApp 0 with REGISTER is the value used to stop displaying all shares.
            windowShares.shareList.newApp = 0;
            IEvdaFenRequest request = windowShares;
            Request(EvdaFenRequest.EVDAFEN_REQUEST_SET_WINDOW_SHARE, ref request);
        }

        public void StopDisplayingSharedWindow()
        {
            EvdaFenRequestWindowShares windowShares = new EvdaFenRequestWindowShares();
            // The STOP request type is sent with the share list left as constructed.
            windowShares.shareReqType = EvdaFenWindowShareRequestType.EVDAFEN_SHARE_REQ_STOP;
            IEvdaFenRequest request = windowShares;
            Request(EvdaFenRequest.EVDAFEN_REQUEST_SET_WINDOW_SHARE, ref request);
        }

        public string GetOwnerURI()
        {
            return string.Empty;
        }

        public IEnumerable<ParticipantInfoModel> GetParticipantInfo()
        {
            // One model is built per name, combining the participant's identity with its
            // statistics from the same index.
            var models = new List<ParticipantInfoModel>();

            EvdaFenRequestParticipantInfo participantInfo = new EvdaFenRequestParticipantInfo();
            IEvdaFenRequest baseRequest = participantInfo;
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_PARTICIPANT_INFO, ref baseRequest);

            participantInfo = (EvdaFenRequestParticipantInfo) baseRequest;

            string[] namesList = participantInfo.GetNames();
            string[] uriList = participantInfo.GetURI();

            // The client returns parallel arrays indexed by participant. The names array sets the
            // count, so the URI array and every statistics array must be at least that long, or
            // indexing throws IndexOutOfRangeException. An empty names array gives an empty list.
            for (var index = 0; index < namesList.Length; index++)
            {
                ParticipantInfoModel model = new ParticipantInfoModel();
                model.Participant = new Participant()
                {
                    Name = namesList[index],
                    URI = uriList[index]
                };
                // Each statistic is copied one for one from the array entry at the current index.
                model.BytesRcvd = participantInfo.bytesRcvd[index];
                model.DecodedFrameRate = participantInfo.decodedFrameRate[index];
                model.DisplayedFrameRate = participantInfo.displayedFrameRate[index];
                model.NumDistinctNacksSent = participantInfo.numDistinctNacksSent[index];
                model.NumFirsSent = participantInfo.numFirsSent[index];
                model.NumNacksSent = participantInfo.numNacksSent[index];
                model.ReceivedBpsAudio = participantInfo.receivedBpsAudio[index];
                model.ReceivedBpsVideo = participantInfo.receivedBpsVideo[index];
                model.ReceivedBytesAudio = participantInfo.receivedBytesAudio[index];
                model.ReceivedBytesVideo = participantInfo.receivedBytesVideo[index];
                model.ReceivedFrameRate = participantInfo.receivedFrameRate[index];
                model.ReceivedHeight = participantInfo.receivedHeight[index];
                model.ReceivedPacketRate = participantInfo.receivedPacketRate[index];
                model.ReceivedWidth = participantInfo.receivedWidth[index];
                models.Add(model);
            }

            return models;
        }

        public string GetParticipantNameAt(uint index)
        {
            string str = string.Empty;
            EvdaFenRequestGetParticipantNameAt participantNameAt = new EvdaFenRequestGetParticipantNameAt();
            // The index is passed to the client as it is. The client fills result and name for
            // that position.
            participantNameAt.index = index;

            IEvdaFenRequest request = participantNameAt;
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_PARTICIPANT_NAME_AT, ref request);

            // A result of 0 gives an empty string.
            if ((int) ((EvdaFenRequestGetParticipantNameAt) request).result == 0)
            {
                return string.Empty;
            }

            // Only reached when result is nonzero. The name field of the filled request is
            // returned.
            str = ((EvdaFenRequestGetParticipantNameAt) request).name;
            return str;
        }

        public ParticipantStatisticsModel GetParticipantStatisticsAt(uint index)
        {
            EvdaFenRequestParticipantStatisticsAt participantStatisticsAt = new EvdaFenRequestParticipantStatisticsAt();
            // The index is passed unchanged. No bounds check against the participant count is done
            // here.
            participantStatisticsAt.index = index;
            IEvdaFenRequest baseRequest = participantStatisticsAt;

            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_PARTICIPANT_STATS_AT, ref baseRequest);

            participantStatisticsAt = (EvdaFenRequestParticipantStatisticsAt) baseRequest;

            // A result of 0 means the client returned no statistics. A zeroed structure is then
            // mapped, so the caller gets all-zero values instead of an error.
            var hasStatistics = (int) participantStatisticsAt.result != 0;

            var stat = new EvdaFenParticipantStatistics();

            if (hasStatistics)
                stat = participantStatisticsAt.statistics;

            // Maps either the client's statistics or the zeroed fallback, so the caller cannot
            // tell the two apart.
            return Mapper.Map<EvdaFenParticipantStatistics, ParticipantStatisticsModel>(stat);
        }

        public IEnumerable<string> GetParticipantNameList(uint start_index)
        {
            EvdaFenRequestGetParticipantNameList participantNameList = new EvdaFenRequestGetParticipantNameList();
            // The start index is passed to the client as it is.
            participantNameList.startIndex = start_index;
            IEvdaFenRequest baseRequest = participantNameList;

            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_PARTICIPANT_NAME_LIST, ref baseRequest);

            participantNameList = (EvdaFenRequestGetParticipantNameList) baseRequest;

            // Returns whatever array GetNames produces from the filled request, so the client
            // decides how many names come back.
            return participantNameList.GetNames();
        }

        /// <summary>
        /// Same pattern as the other getters: build an empty request, let the client fill it, cast
        /// it back and map it.
        /// </summary>
        public SessionDisplayInfoModel GetCurrentSessionDisplayInfo()
        {
            EvdaFenRequestSessionDisplayInfo displayInfo = new EvdaFenRequestSessionDisplayInfo();
            IEvdaFenRequest baseRequest = displayInfo;
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_SESSION_DISPLAY_INFO, ref baseRequest);

            return
                Mapper.Map<EvdaFenRequestSessionDisplayInfo, SessionDisplayInfoModel>(
                    (EvdaFenRequestSessionDisplayInfo) baseRequest);
        }

        public ConferenceInfoModel GetConferenceInfo()
        {
            // The filled conference info is mapped to ConferenceInfoModel. The raw result is
            // ignored.
            EvdaFenRequestConferenceInfo conferenceInfo = new EvdaFenRequestConferenceInfo();
            IEvdaFenRequest baseRequest = conferenceInfo;
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_CONFERENCE_INFO, ref baseRequest);

            return
                Mapper.Map<EvdaFenRequestConferenceInfo, ConferenceInfoModel>(
                    (EvdaFenRequestConferenceInfo) baseRequest);
        }

        public void SetStatisticsEnable(bool enable = true)
        {
            // Enabling sends the usage-data request, and disabling sends the reset request.
            // Neither result is returned.
            if (enable)
                Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_SYSTEM_USAGE_STATS_DATA);
            else
                Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_SYSTEM_USAGE_STATS_RESET);
        }

        public MediaInfoModel GetMediaInfo()
        {
            // The media info is read by the same fill, cast and map steps.
            EvdaFenRequestMediaInfo mediaInfo = new EvdaFenRequestMediaInfo();
            IEvdaFenRequest request = mediaInfo;
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_MEDIA_INFO, ref request);

            return Mapper.Map<EvdaFenRequestMediaInfo, MediaInfoModel>((EvdaFenRequestMediaInfo) request);
        }

        public RateShaperInfoModel GetRateShaperInfo()
        {
            // The rate shaper figures are mapped as they were filled, with no check of the raw
            // result.
            EvdaFenRequestRateShaperInfo rateShaperInfo = new EvdaFenRequestRateShaperInfo();
            IEvdaFenRequest request = rateShaperInfo;
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_RATE_SHAPER_INFO, ref request);

            return
                Mapper.Map<EvdaFenRequestRateShaperInfo, RateShaperInfoModel>(
                    (EvdaFenRequestRateShaperInfo) request);
        }

        public BandwidthInfoModel GetBandwidthInfo()
        {
            // Bandwidth figures are read with the same fill-then-map pattern.
            EvdaFenRequestBandwidthInfo bandwidthInfo = new EvdaFenRequestBandwidthInfo();
            IEvdaFenRequest request = bandwidthInfo;
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_BANDWIDTH_INFO, ref request);

            return
                Mapper.Map<EvdaFenRequestBandwidthInfo, BandwidthInfoModel>(
                    (EvdaFenRequestBandwidthInfo) request);
        }



        public WindowDesktopModel GetWindowsAndDesktops()
        {
            // The client's window and desktop list is mapped into WindowDesktopModel.
            EvdaFenRequestGetWindowsAndDesktops windowsAndDesktops = new EvdaFenRequestGetWindowsAndDesktops();
            IEvdaFenRequest request = windowsAndDesktops;

            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_WINDOWS_AND_DESKTOPS, ref request);

            return
                Mapper.Map<EvdaFenRequestGetWindowsAndDesktops, WindowDesktopModel>(
                    (EvdaFenRequestGetWindowsAndDesktops) request);
        }

        public string GetCurrentLanguage()
        {
            EvdaFenRequestGetLanguage currentLanguage = new EvdaFenRequestGetLanguage();
            IEvdaFenRequest request = currentLanguage;
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_LANGUAGE, ref request);

            // Turns the client's enum name into a lower-case tag. For example, a member named
            // EVDAFEN_LANGUAGE_CODE_EN_US would give "en-us".
            return
                ((EvdaFenRequestGetLanguage) request).Languagecode.ToString()
                    .Replace("EVDAFEN_LANGUAGE_CODE_", "")
                    .Replace("_", "-")
                    .ToLower();
        }

        public void SetMaxReceiveKbps(int max_speed)
        {
            // The limit is wrapped in DalmevelInt, which serves as the request structure.
            IEvdaFenRequest request = new DalmevelInt
            {
                Value = max_speed
            };

            Request(EvdaFenRequest.EVDAFEN_REQUEST_SET_MAX_RECEIVE_KBPS, ref request);
        }

        public void SetMaxSendKbps(int max_speed)
        {
            // Send counterpart of SetMaxReceiveKbps, using the same DalmevelInt wrapper.
            IEvdaFenRequest request = new DalmevelInt
            {
                Value = max_speed
            };

            Request(EvdaFenRequest.EVDAFEN_REQUEST_SET_MAX_SEND_KBPS, ref request);
        }

        public void SetWebProxyUserInfo(bool isSave, string username, string password)
        {
            // isSave is converted to DalmevelBool. The user name and password go to the client as
            // given.
            IEvdaFenRequest param = new EvdaFenRequestWebProxySetUsernamePassword
            {
                isSaved=isSave?DalmevelBool.DALMEVEL_TRUE:DalmevelBool.DALMEVEL_FALSE,
                webProxyPassword = password,
                webProxyUsername = username
            };

            Request(EvdaFenRequest.EVDAFEN_REQUEST_WEB_PROXY_USERNAME_PASSWORD, ref param);
            
        }

        public void GetSecureConnectionState(uint secureConnectionState, string verifyCertPortalAcct)
        {
            // Both values are sent in a SECURE_CONNECTION_STATE request. Nothing read back is
            // returned.
            EvdaFenRequestSecureConnection param = new EvdaFenRequestSecureConnection
            {
                secureConnectionState = secureConnectionState,
                verifyCertPortalAcct = verifyCertPortalAcct
            };
            IEvdaFenRequest request = param;

            Request(EvdaFenRequest.EVDAFEN_REQUEST_SECURE_CONNECTION_STATE, ref request);
        }

        public bool IsWebProxySkipped()
        {
            // True only when the client returns exactly 1 for this request.
            return Request(EvdaFenRequest.EVDAFEN_REQUEST_CHECK_WEB_PROXY_IS_CONFIGURED) == 1;
        }

        public void MuteAllMicrophone(string conferenceId, params string[] except)
        {
            var requestId = DateTime.Now;
            Common.Loggers.Log.SetInfolog((int) mServiceType.MuteAudioServerAll, "Dalmevel_MuteAudioServerAll", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelWebService);
            // Server-wide mute through the portal web service with muteState true. UnMuteAll uses
            // the same call with false.
            DalmevelServiceProxy.CreateRequest(_currentLoginModel.Uri, _currentLoginModel.UserName,
                _currentLoginModel.Password).muteAudioServerAll(new muteAudioServerAllRequest
                {
                    conferenceID = conferenceId,
                    muteState = true
                });
            // Written only once the call returns. If the call throws, this entry and the unmute
            // step are both skipped.
            Common.Loggers.Log.SetInfolog((int) mServiceType.MuteAudioServerAll, requestId, "OK", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelWebService);
            // A null or empty exception list leaves everyone muted.
            if (except == null || except.Length == 0)
            {
                return;
            }
            // Each listed participant is unmuted on its own pool task, started from an async
            // lambda that nothing awaits. The method returns once the tasks are started. The
            // unmutes finish later, in no fixed order, and their exceptions do not reach this
            // caller.
            except.ToList().ForEach(async e =>
                {
                    try
                    {
                        // Calls the web-service overload UnMuteMicrophone(conferenceID,
                        // participantID), not the parameterless one that unmutes the local device.
                        await Task<bool>.Factory.StartNew(() => UnMuteMicrophone(conferenceId, e));
                    }
                    catch (Exception ex)
                    {
                        // Only the exception message is logged.
                        LogManager.Instance.LogInfo(new LogData("VINFRA", string.Format("Unmute failed : {0}", ex.Message)));
                    }
                });
        }

        /// <summary>
        /// Web-service overload that mutes one participant in one conference. The parameterless
        /// MuteMicrophone mutes the local device through the client.
        /// </summary>
        public bool MuteMicrophone(string conferenceID, string participantID)
        {
            var requestId = DateTime.Now;
            Common.Loggers.Log.SetInfolog((int) mServiceType.MuteAudio, "Dalmevel_MuteAudio", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelWebService);
            // The response is not inspected, so the result depends only on whether this call
            // throws.
            var response = DalmevelServiceProxy.CreateRequest(_currentLoginModel.Uri, _currentLoginModel.UserName,
                _currentLoginModel.Password).muteAudio(new MuteAudioRequest
                {
                    conferenceID = conferenceID,
                    participantID = participantID
                });
            Common.Loggers.Log.SetInfolog((int) mServiceType.MuteAudio, requestId, "OK", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelWebService);
             // Always returns true once the call returns. A failed call shows up only as an
             // exception.
             return true;
        }

        /// <summary>
        /// Web-service counterpart of the per-participant mute, using the unmuteAudio call.
        /// </summary>
        public bool UnMuteMicrophone(string conferenceID, string participantID)
        {
            var requestId = DateTime.Now;
            Common.Loggers.Log.SetInfolog((int) mServiceType.UnmuteAudio, "Dalmevel_UnMuteAudio", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelWebService);
            var response = DalmevelServiceProxy.CreateRequest(_currentLoginModel.Uri, _currentLoginModel.UserName,
                _currentLoginModel.Password).unmuteAudio(new UnmuteAudioRequest
                {
                    conferenceID = conferenceID,
                    participantID = participantID
                });
            Common.Loggers.Log.SetInfolog((int) mServiceType.UnmuteAudio, requestId, "OK", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelWebService);
            
            // Always returns true once the call returns. A failed call shows up only as an
            // exception.
            return true;
        }

        public void UnMuteAll(string conferenceID, params string[] exceptions)
        {
            var requestId = DateTime.Now;
            Common.Loggers.Log.SetInfolog((int) mServiceType.UnmuteAudioAll, "Dalmevel_UnMuteAudioServerAll", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelWebService);
            // Same web-service call as MuteAllMicrophone, but with muteState false.
            DalmevelServiceProxy.CreateRequest(_currentLoginModel.Uri, _currentLoginModel.UserName,
                _currentLoginModel.Password).muteAudioServerAll(new muteAudioServerAllRequest
                {
                    conferenceID = conferenceID,
                    muteState = false
                });
            Common.Loggers.Log.SetInfolog((int) mServiceType.UnmuteAudioAll, requestId, "OK", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelWebService);
            
            // A null or empty exception list leaves everyone unmuted.
            if (exceptions == null || exceptions.Length == 0)
            {
                return;
            }

            // Each listed participant is muted again on its own unawaited task after the
            // server-wide unmute. The method returns before these calls finish, and their
            // exceptions do not reach this caller.
            exceptions.ToList().ForEach(async e =>
            {
                try
                {
                    // Calls the web-service MuteMicrophone overload for each listed participant.
                    // These calls can finish in any order relative to each other.
                    await Task<bool>.Factory.StartNew(() => MuteMicrophone(conferenceID, e));
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged.
                    LogManager.Instance.LogInfo(new LogData("VINFRA", string.Format("Mute failed : {0}", ex.Message)));
                }
            });
        }

        public void StartVideo(string conferenceID, string participantID)
        {
            var requestId = DateTime.Now;
            Common.Loggers.Log.SetInfolog((int) mServiceType.StartVideo, "Dalmevel_StartVideo", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelWebService);
            // Starts one participant's video through the portal web service with the stored
            // credentials.
            var response = DalmevelServiceProxy.CreateRequest(_currentLoginModel.Uri, _currentLoginModel.UserName,
                _currentLoginModel.Password).startVideo(new StartVideoRequest
                {
                    conferenceID = conferenceID,
                    participantID = participantID
                });
            Common.Loggers.Log.SetInfolog((int) mServiceType.StartVideo, requestId, "OK", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelWebService);
        }

        public void StopVideo(string conferenceID, string participantID)
        {
            var requestId = DateTime.Now;
            Common.Loggers.Log.SetInfolog((int) mServiceType.StopVideo, "Dalmevel_StopVideo", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelWebService);
            // Counterpart of StartVideo using the stopVideo call.
            var response = DalmevelServiceProxy.CreateRequest(_currentLoginModel.Uri, _currentLoginModel.UserName,
                _currentLoginModel.Password).stopVideo(new StopVideoRequest
                {
                    conferenceID = conferenceID,
                    participantID = participantID
                });
            Common.Loggers.Log.SetInfolog((int) mServiceType.StopVideo, requestId, "OK", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelWebService);
        }

        public void MediaControl(string conferenceID, string participantID, string ownerParticipantID, string DisplayName)
        {
            // Order matters: everyone is muted first, then the owner and the given participant are
            // unmuted, and then that participant's video is started. With no exceptions,
            // MuteAllMicrophone returns right after its server call, so the unmutes below run
            // after it, one after the other.
            MuteAllMicrophone(conferenceID);
            // The owner is unmuted before the given participant, each through its own web-service
            // call.
            UnMuteMicrophone(conferenceID, ownerParticipantID);
            UnMuteMicrophone(conferenceID, participantID);
            StartVideo(conferenceID, participantID);
        }

        public IEnumerable<ParticipantEntityModel> GetParticipants(string conferenceID, string search = null)
        {
            
            var requestId = DateTime.Now;
            Common.Loggers.Log.SetInfolog((int) mServiceType.GetParticipants, "Dalmevel_GetParticipants", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelWebService);
            // The whole participant list of the conference is fetched in one call.
            var response = DalmevelServiceProxy.CreateRequest(_currentLoginModel.Uri, _currentLoginModel.UserName,
                _currentLoginModel.Password).getParticipants(new GetParticipantsRequest
                {
                    conferenceID = conferenceID
                });
            Common.Loggers.Log.SetInfolog((int) mServiceType.GetParticipants, requestId, "Count : " + response.total, WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelWebService, response.total);
            // A null or empty entity list gives an empty sequence, never null.
            if (response.Entity == null || !response.Entity.Any())
            {
                return Enumerable.Empty<ParticipantEntityModel>();
            }
            // AutoMapper turns the service entities into ParticipantEntityModel values.
            return Mapper.Map<IEnumerable<Entity>, IEnumerable<ParticipantEntityModel>>(response.Entity);
        }

        public void MuteCamera()
        {
            // Local camera mute uses the same EvdaFenInEventMute shape as the audio devices, with
            // the local-camera event.
            var param = new EvdaFenInEventMute
            {
                willMute = DalmevelBool.DALMEVEL_TRUE
            };

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_MUTE_LOCAL_CAMERA, param);
        }

        public void UnMuteCamera()
        {
            var param = new EvdaFenInEventMute
            {
                willMute = DalmevelBool.DALMEVEL_FALSE
            };

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_MUTE_LOCAL_CAMERA, param);
        }

        public void PlaySound(string sound_data)
        {
            EvdaFenInEventPlaySound param = new EvdaFenInEventPlaySound
            {
                soundData = sound_data
            };

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_PLAY_SOUND, param);
        }

        public void PlayRingTone(string sound_data)
        {
            // Same payload as PlaySound. Only the event type differs.
            EvdaFenInEventPlaySound param = new EvdaFenInEventPlaySound
            {
                soundData = sound_data
            };

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_PLAY_RINGTONE, param);
        }

        public void SetEchoDetect(bool enable)
        {
            // Echo detection, echo cancellation and automatic gain control each send
            // EvdaFenInEventSetFlag with willEnable. The event type picks which setting changes.
            var param = new EvdaFenInEventSetFlag
            {
                willEnable = enable ? DalmevelBool.DALMEVEL_TRUE : DalmevelBool.DALMEVEL_FALSE
            };

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_SET_AUDIO_ECHO_DETECT, param);
        }

        public void SetEchoCancel(bool enable)
        {
            var param = new EvdaFenInEventSetFlag
            {
                willEnable = enable ? DalmevelBool.DALMEVEL_TRUE : DalmevelBool.DALMEVEL_FALSE
            };

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_SET_AUDIO_ECHO_CANCEL, param);
        }

        public void SetAudioAutomaticGainControl(bool enable)
        {
            var param = new EvdaFenInEventSetFlag
            {
                willEnable = enable ? DalmevelBool.DALMEVEL_TRUE : DalmevelBool.DALMEVEL_FALSE
            };

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_SET_AUDIO_AUTO_GAIN_CONTROL, param);
        }

        public void PlayDialTone(char tone, int duration)
        {
            // (byte) tone keeps only the low 8 bits of the char. So '5' becomes 53, and a char of
            // value 321 wraps to 65.
            var param = new EvdaFenInEventPlayDialTone
            {
                tone = (byte) tone,
                duration = duration
            };

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_PLAY_DIAL_TONE, param);
        }

        public void StartPlayingContinuousDialTone(char tone)
        {
            // Uses the same narrowing as PlayDialTone. StopPlayingContinuousDialTone sends the
            // matching stop event with no payload.
            var param = new EvdaFenInEventPlayContinuousDialTone
            {
                tone = (byte)tone
            };

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_START_PLAYING_CONTINUOUS_DIAL_TONE, param);
        }

        public void StopPlayingContinuousDialTone()
        {
            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_STOP_PLAYING_CONTINUOUS_DIAL_TONE, null);
        }

        public bool RecommendedMicrophone(uint index)
        {
            // The microphone, speaker and camera variants use the device types that exclude
            // virtual devices. The ringtone variant has no such filter.
            return RecommendedDevice(EvdaFenDeviceType.EVDAFEN_DEVICE_TYPE_INPUT_EXCLUDE_VIRTUAL, index);
        }

        public bool RecommendedSpeaker(uint index)
        {
            // Passes the device type and index to RecommendedDevice and returns its result
            // unchanged.
            return RecommendedDevice(EvdaFenDeviceType.EVDAFEN_DEVICE_TYPE_OUTPUT_EXCLUDE_VIRTUAL, index);
        }

        public bool RecommendedCamera(uint index)
        {
            return RecommendedDevice(EvdaFenDeviceType.EVDAFEN_DEVICE_TYPE_CAMERA_EXCLUDE_VIRTUAL, index);
        }

        public bool RecommendedRingtoneDevice(uint index)
        {
            return RecommendedDevice(EvdaFenDeviceType.EVDAFEN_DEVICE_TYPE_RING_TONE, index);
        }

        public void SetParticipantVideoMode(string uri, ParticipantVideoMode video_mode, ActionMode type)
        {
            // Both values are mapped by name, as EVDAFEN_VIDEO_MODE_ or EVDAFEN_ACTION_TYPE_
            // followed by the model name. A name with no client member throws ArgumentException
            // before anything is sent.
            var param = new EvdaFenInEventSetParticipantVideoMode
            {
                uri = uri,
                videoMode =
                    (EvdaFenParticipantVideoMode)
                    Enum.Parse(typeof (EvdaFenParticipantVideoMode),
                        string.Format("EVDAFEN_VIDEO_MODE_{0}", video_mode.ToString())),
                actionType =
                    (EvdaFenActionType)
                    Enum.Parse(typeof (EvdaFenActionType), string.Format("EVDAFEN_ACTION_TYPE_{0}", type.ToString()))
            };

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_SET_PARTICIPANT_VIDEO_MODE, param);
        }

        public void GroupChat(string message)
        {
            // Sends the same event as SendGroupChat.
            EvdaFenInEventGroupChat param = new EvdaFenInEventGroupChat();

            param.SetMessage(message);

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_GROUP_CHAT, param);
        }

        public void SetDisplyName(string uri, string name)
        {
            // Sends the uri and name together in one SET_DISPLAY_NAME event. ResetDisplayName
            // sends only the uri.
            EvdaFenInEventSetDisplayName param = new EvdaFenInEventSetDisplayName
            {
                uri = uri,
                displayName = name
            };
            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_SET_DISPLAY_NAME, param);
        }

        public void ResetDisplayName(string uri)
        {
            EvdaFenInEventResetDisplayName param = new EvdaFenInEventResetDisplayName
            {
                uri = uri
            };
            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_RESET_DISPLAY_NAME, param);
        }

        public bool Login(LoginModel model)
        {
            // The model is stored before the event is sent, so its portal URI and credentials are
            // reused by every later web-service call. This returns true at once. The actual
            // outcome arrives later as a LOGGED_IN or LOGGED_IN_FAILED event.
            _currentLoginModel = model;
            // If model is null, the field has already been set to null and reading its Uri here
            // throws NullReferenceException.
            var param = new EvdaFenInEventLogin
            {
                portalUri = _currentLoginModel.Uri,
                userName = _currentLoginModel.UserName,
                userPass = _currentLoginModel.Password
            };

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_LOGIN, param);
            // The return value does not reflect the login result.
            return true;
        }

        public bool CancelLogin()
        {
            // Returns true regardless of what the client does with the event.
            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_CANCEL_LOGIN, null);
            return true;
        }

        public bool SignOff()
        {
            // Returns true at once. The client reports the logout through its events.
            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_LOGOUT, null);
            return true;
        }

        public void ActiveEID()
        {
            // This is the request form of EID activation. The SIGNED_IN handler uses the event
            // form instead.
            IEvdaFenRequest request = new EvdaFenRequestActivateEid();
            Request(EvdaFenRequest.EVDAFEN_REQUEST_ACTIVATE_EID, ref request);
        }

        public ConnectivityInfoModel GetConnectivityInfo()
        {
            EvdaFenRequestConnectivityInfo connectivityInfo = new EvdaFenRequestConnectivityInfo();
            IEvdaFenRequest request = connectivityInfo;
            // Connectivity info is read with the same fill-then-map pattern.
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_CONNECTIVITY_INFO, ref request);

            return
                Mapper.Map<EvdaFenRequestConnectivityInfo, ConnectivityInfoModel>(
                    (EvdaFenRequestConnectivityInfo) request);
        }

        public UserEntity GetCurrentUser()
        {
            EvdaFenRequestCurrentUser currentUser = new EvdaFenRequestCurrentUser();
            IEvdaFenRequest baseRequest = currentUser;
            // The current user is filled by the client and mapped to UserEntity.
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_CURRENT_USER, ref baseRequest);

            return
                Mapper.Map<EvdaFenRequestCurrentUser, UserEntity>((EvdaFenRequestCurrentUser) baseRequest);
        }

        public EndpointStatus? GetEndpointStatus()
        {
            EvdaFenRequestGetEndpointStatus request = new EvdaFenRequestGetEndpointStatus();
            IEvdaFenRequest req = request;
            // The raw result is ignored. The status is read from the filled structure.
            Request(EvdaFenRequest.EVDAFEN_GET_ENDPOINT_STATUS, ref req);
            Type endpointStatusType = typeof (EndpointStatus);
            request = (EvdaFenRequestGetEndpointStatus) req;

            // Strips the client prefix and parses the rest as an EndpointStatus. A status with no
            // matching member throws ArgumentException.
            return (EndpointStatus?) Enum.Parse(endpointStatusType,
                request.endPointStatus.ToString().Replace("EVDAFEN_ENDPOINT_STATUS_", ""));
        }

        /// <summary>
        /// async void: the caller cannot await this or see its exceptions. The proxy is built on
        /// the calling thread, and only the web-service call runs on a pool task.
        /// </summary>
        public async void InviteToConference(string roomId, string invitationID, bool gateway = false)
        {
            var requestId = DateTime.Now;
            Common.Loggers.Log.SetInfolog((int) mServiceType.InviteToConverence, "Dalmevel_InviteToConverence", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelWebService);
            // gateway picks the element name under which the service reads Item, either
            // inviteeGatewayID or inviteeEntityID.
            var request = new InviteToConferenceRequest()
            {
                conferenceID = roomId,
                Item = invitationID,
                ItemElementName =
                    gateway ? ItemChoiceType.inviteeGatewayID : ItemChoiceType.inviteeEntityID
            };
            var proxy = DalmevelServiceProxy.CreateRequest(_currentLoginModel.Uri, _currentLoginModel.UserName,
                _currentLoginModel.Password);
            // The await returns control to the caller while the invitation runs on a pool thread.
            var response = await Task<InviteToConferenceResponse>.Factory.StartNew(
                () => proxy.inviteToConference(request));
            // Written only after the task completes. An exception from the call skips this entry.
            Common.Loggers.Log.SetInfolog((int) mServiceType.InviteToConverence, requestId, "OK", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelWebService);

        }

        public void DirectCall(string entityID, bool gateway = false)
        {
            // A direct call goes through the native client as a portal-service event, not through
            // the web service, so it does not read _currentLoginModel.
            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_PORTAL_SERVICE, new EvdaFenPortalServiceDirectCall
            {
                typeRequest = EvdaFenPortalServiceTypeRequest.EVDAFEN_PORTAL_SERVICE_TYPE_DIRECT_CALL,
                entityID = entityID,
                entityType =
                    gateway
                        ? EvdaFenPortalServiceEntityType.EVDAFEN_PORTAL_SERVICE_ENTITY_TYPE_GATEWAY
                        : EvdaFenPortalServiceEntityType.EVDAFEN_PORTAL_SERVICE_ENTITY_TYPE_ENTITY
            });
        }

        public bool LeaveConference(long roomId, string participantId)
        {
            var requestId = DateTime.Now;
            Common.Loggers.Log.SetInfolog((int) mServiceType.LeaveConference, "Dalmevel_LeaveConference", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelWebService);
            // roomId is sent as its decimal string, so 42 becomes "42". The method returns true
            // once the call returns.
            var response = DalmevelServiceProxy.CreateRequest(_currentLoginModel.Uri, _currentLoginModel.UserName,
                _currentLoginModel.Password).leaveConference(new LeaveConferenceRequest
                {
                    conferenceID = roomId.ToString(),
                    participantID = participantId
                });
            Common.Loggers.Log.SetInfolog((int) mServiceType.LeaveConference, requestId, "OK", WhoisLog.VinfraAPIHandler, CategoryLog.DalmevelWebService);
            return true;
        }

        public void LeaveConference()
        {
            // Leaves through the native client with a payload-free event. No web-service call is
            // made.
            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_LEAVE_CONFERENCE, null);
        }

        public void JoinToConference(string entityId, string pin = "")
        {
            // Uses the add-to-schedule-and-join service type, and the PIN defaults to an empty
            // string.
            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_PORTAL_SERVICE,
                new EvdaFenPortalServiceJoinConferenceRequest
                {
                    typeRequest = EvdaFenPortalServiceTypeRequest.EVDAFEN_PORTAL_SERVICE_TYPE_ADD_TO_SCHEDULE_AND_JOIN,
                    entityID = entityId,
                    roomPIN = pin
                });

            // Recorded only after the join request has been handed to the client, not when the
            // join succeeds.
            _currentConferenceEntityId = entityId;
        }

        public void JoinIPCConference(string entityID, string part, string PIN = "")
        {
        }

        public void VideoLayoutPreview(LayoutPreviewMode previewMode)
        {
            // Mapped by name to EVDAFEN_PREVIEW_MODE_ followed by the mode. GetPreviewMode
            // reverses this by stripping that prefix, and an unmatched name throws
            // ArgumentException.
            var param = new EvdaFenInEventPreview
            {
                PreviewMode =
                    (EvdaFenPreviewMode)
                    Enum.Parse(typeof (EvdaFenPreviewMode), string.Format("EVDAFEN_PREVIEW_MODE_{0}", previewMode.ToString()))
            };

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_PREVIEW, param);
        }

        public void VideoLayoutResize(WindowRectangleModel rect)
        {
            // Each coordinate is cast unchecked to uint, so an X of -1 becomes 4294967295.
            var param = new EvdaFenInEventResize
            {
                x = (uint) rect.X,
                y = (uint) rect.Y,
                width = (uint) rect.Width,
                height = (uint) rect.Height
            };

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_RESIZE, param);
        }

        public void ParticipantsLimit(int maxParticipants)
        {
            // The limit is sent as a signed int with no check. GetParticipantsLimit reads the
            // client's value back.
            var param = new EvdaFenInEventParticipantsLimit {maxNumParticipants = maxParticipants};

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_PARTICIPANTS_LIMIT, param);
        }

        public void SetVideoLayout(bool show_preferred_participant_larger)
        {
            // 1 shows the preferred participant larger, and 0 uses the even layout.
            var param = new EvdaFenInEventLayout {numPreferred = (uint) (show_preferred_participant_larger ? 1 : 0)};

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_SET_LAYOUT, param);
        }

        public void RendererShowIcon(bool webcasting, bool visible)
        {
            // webcasting chooses between the webcast and recording icons, and visible shows or
            // hides the chosen one.
            var param = new EvdaFenInEventRendererShowIcon
            {
                rendererIcon = webcasting
                                   ? EvdaFenRendererIcon.EVDAFEN_RENDERER_ICON_WEBCAST_ON
                                   : EvdaFenRendererIcon.EVDAFEN_RENDERER_ICON_RECORDING_ON,
                setVisible = visible ? DalmevelBool.DALMEVEL_TRUE : DalmevelBool.DALMEVEL_FALSE
            };

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_RENDERER_SHOW_ICON, param);
        }

        public void SetFontFile(string fontFileName)
        {
            // The file name is stored through SetFontFileName, not a plain field, and is sent
            // without checking that the file exists.
            EvdaFenInEventSetFontFile param = new EvdaFenInEventSetFontFile();
            param.SetFontFileName(fontFileName);

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_SET_FONT_FILE, param);
        }

        public void SetLabel(LabelType type, string label)
        {
            // LabelType maps by name to EVDAFEN_LABEL_ followed by its name. An unmatched name
            // throws ArgumentException before the request is sent.
            IEvdaFenRequest request = new EvdaFenRequestSetLabel
            {
                labelID =
                    (EvdaFenLabelType)
                    Enum.Parse(typeof (EvdaFenLabelType), string.Format("EVDAFEN_LABEL_{0}", type.ToString())),
                labelText = label
            };

            Request(EvdaFenRequest.EVDAFEN_REQUEST_SET_LABEL, ref request);
        }

        public void SnapResize(SnapResizeModel model)
        {
            // AutoMapper builds the whole request from the model, with no fields set by hand.
            IEvdaFenRequest request = Mapper.Map<SnapResizeModel, EvdaFenRequestSnapResize>(model);

            Request(EvdaFenRequest.EVDAFEN_REQUEST_SNAP_RESIZE, ref request);
        }

        public void SetLayoutRect(WindowRectangleModel rect)
        {
            // Uses the same unchecked uint casts as VideoLayoutResize, but is sent as a request
            // instead of an event.
            IEvdaFenRequest request = new EvdaFenRequestSetLayoutRect
            {
                xPos = (uint) rect.X,
                yPos = (uint) rect.Y,
                width = (uint) rect.Width,
                height = (uint) rect.Height
            };

            Request(EvdaFenRequest.EVDAFEN_REQUEST_SET_LAYOUT_RECT, ref request);
        }

        public LayoutPreviewMode? GetPreviewMode()
        {
            EvdaFenInEventPreview evdaFenInEventPreview = new EvdaFenInEventPreview();
            IEvdaFenRequest request = evdaFenInEventPreview;
            // The preview event structure doubles as the request type, and the client fills its
            // PreviewMode.
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_PREVIEW_MODE, ref request);

            // Strips the client prefix and parses the rest as LayoutPreviewMode. An unmatched name
            // throws ArgumentException.
            return (LayoutPreviewMode?) Enum.Parse(typeof (LayoutPreviewMode),
                ((EvdaFenInEventPreview) request).PreviewMode.ToString()
                    .Replace("EVDAFEN_PREVIEW_MODE_", ""));
        }

        public ParticipantLimitModel GetParticipantsLimit()
        {
            EvdaFenRequestParticipantsLimit participantsLimit = new EvdaFenRequestParticipantsLimit();
            IEvdaFenRequest request = participantsLimit;
            // The client's current limit is read and mapped into ParticipantLimitModel.
            Request(EvdaFenRequest.EVDAFEN_GET_PARTICIPANTS_LIMIT, ref request);

            return
                Mapper.Map<EvdaFenRequestParticipantsLimit, ParticipantLimitModel>(
                    (EvdaFenRequestParticipantsLimit) request);
        }

        public ResolutionModel GetEncodeResolution()
        {
            DalmevelRect encodeResolution = new DalmevelRect();
            IEvdaFenRequest request = encodeResolution;
            // A DalmevelRect serves as the request, and the client fills it with the encode
            // resolution.
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_ENCODE_RESOLUTION, ref request);

            return Mapper.Map<DalmevelRect, ResolutionModel>((DalmevelRect) request);
        }

        public FrameRateInfoModel GetFrameRateInfo()
        {
            EvdaFenRequestFrameRateInfo frameRateInfo = new EvdaFenRequestFrameRateInfo();
            IEvdaFenRequest request = frameRateInfo;
            // Frame-rate figures are read with the same fill-then-map pattern.
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_FRAME_RATE_INFO, ref request);

            return
                Mapper.Map<EvdaFenRequestFrameRateInfo, FrameRateInfoModel>(
                    (EvdaFenRequestFrameRateInfo) request);
        }

        public DockInfoModel GetdockInfo()
        {
            EvdaFenRequestGetDockCounts dockCounts = new EvdaFenRequestGetDockCounts();
            IEvdaFenRequest request = dockCounts;
            // Dock counts are filled by the client and mapped into DockInfoModel.
            Request(EvdaFenRequest.EVDAFEN_REQUEST_GET_DOCK_COUNTS, ref request);

            return Mapper.Map<EvdaFenRequestGetDockCounts, DockInfoModel>((EvdaFenRequestGetDockCounts) request);
        }

        public void SendGroupChat(string message)
        {
            EvdaFenInEventGroupChat param = new EvdaFenInEventGroupChat();
            // The message text is set through SetMessage rather than through a field.
            param.SetMessage(message);

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_GROUP_CHAT, param);
        }

        public void SendPrivateChat(string participant_uri, string message)
        {
            EvdaFenInEventPrivateChat param = new EvdaFenInEventPrivateChat();
            // The message goes only to the participant with this URI.
            param.uri = participant_uri;
            param.SetMessage(message);

            SendEvent(EvdaFenInEvent.EVDAFEN_IN_EVENT_PRIVATE_CHAT, param);
        }
    }
}
