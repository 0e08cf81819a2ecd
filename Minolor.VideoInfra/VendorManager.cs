/*
 * Wraps one media and video backend, chosen by configuration, behind a single object that the rest
 * of the application reaches through Instance. The static constructor builds that object once. The
 * private constructor reads the vendor element from configuration, checks that the configured type
 * implements IVendor and creates it by reflection into _currentVendor. Most public methods forward
 * to the matching IVendor member inside a try/catch. On an exception they log it with their own
 * error code through Log.SetException and return a fallback (false, null, 0, -1, an empty string
 * or an empty sequence) instead of throwing. A few properties hold per-session values, such as the
 * last user and room and the chat parties, for other code to read and write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Minolor.Common;
using Minolor.Common.Log;
using Minolor.Common.Loggers;
using Minolor.Configuration;
using Minolor.VideoInfra.Interfaces;
using Minolor.VideoInfra.Models;

namespace Minolor.VideoInfra
{
    /// <summary>
    /// Takes no lock anywhere. Calls from several threads reach the same _currentVendor and the
    /// same static properties at the same time, with nothing here ordering them.
    /// </summary>
    public class VendorManager
    {
        /// <summary>
        /// Assigned only once, in the constructor, and never replaced afterwards. If construction
        /// failed it stays null. Each wrapper that calls it inside a try then hits a
        /// NullReferenceException, which its catch logs and turns into that wrapper's fallback
        /// value.
        /// </summary>
        private IVendor _currentVendor;


        /// <summary>
        /// Assigned only by the static constructor, so Instance returns this one object for the
        /// life of the process.
        /// </summary>
        private static VendorManager _instance;
        /// <summary>
        /// The runtime runs a static constructor once, before any static member is first used. That
        /// gives a single, race-free creation of the shared instance without an explicit lock.
        /// </summary>
        static VendorManager()
        {
            _instance = new VendorManager();
        }

        /// <summary>
        /// Private, so the static constructor is the only place an instance is made. Every
        /// exception raised in the try body, including the two thrown on purpose, ends in the catch
        /// below. Construction therefore completes even when no vendor could be created;
        /// _currentVendor is simply left null.
        /// </summary>
        private VendorManager()
        {
            try
            {
                LogManager.Instance.LogInfo(new LogData("vendor", "سازنده مدیر ویدیو صدا زده شد"));
                // The vendor element names the handler type to create. A missing element, a
                // missing type and a type not assignable to IVendor all take the same error path.
                VendorElement velement = ConfigurationManager.GetVendorElement();
                if (velement == null || velement.VendorHandler == null || !typeof(IVendor).IsAssignableFrom(velement.VendorHandler))
                {
                    // This exception does not leave the constructor. It only jumps to the catch
                    // below, where it is logged.
                    throw new Exception("VENDOR_CONFIG_NOT_FOUND_EXCEPTION");
                }

                // Activator.CreateInstance needs a public parameterless constructor on the
                // configured type. An abstract type, or one without such a constructor, throws
                // here and also ends in the catch.
                _currentVendor = (IVendor)Activator.CreateInstance(velement.VendorHandler);
                // A second guard, on the created object itself. A null result logs an error at
                // this site and then throws to the same catch.
                if (_currentVendor == null)
                {
                    LogManager.Instance.LogError(new LogData("vendor", "هیچ کنترا کننده ویدیو یافت نشده"));
                    throw new Exception("VENDOR_CONFIG_NOT_FOUND_EXCEPTION");
                }
            }
            catch (Exception ex)
            {
                // Every failure in the try writes this LogManager error and the Log.SetException
                // entry with 97059. The null-instance branch above adds a third entry of its own
                // before reaching here.
                LogManager.Instance.LogError(new LogData("vendor", "خطا در سازنده مدیر ویدیو"));
                Log.SetException(97059, "VENDOR_MEDI_CONTROL_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the shared instance even when no vendor was created. In that case the forwarding
        /// methods hand back their fallback values instead of real results.
        /// </summary>
        public static VendorManager Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// The user and room of the last join-room request; a later room switch reuses the user.
        /// </summary>
        public static string UserName { get; set; }

        /// <summary>
        /// Static, like UserName, so the value belongs to the process rather than to the instance.
        /// Each keeps its value until some caller overwrites it.
        /// </summary>
        public static string RoomID { get; set; }

        /// <summary>
        /// The room the main video window shows (ChangeRoomModeEvent.MCURoom or P2PRoom) and the two
        /// parties of a point-to-point chat.
        /// </summary>
        public string MainWindowSource { get; set; }

        /// <summary>
        /// SenderName and ReceiverName are plain storage on the shared instance. Nothing in this
        /// class reads or writes them, so they hold whatever the last caller stored.
        /// </summary>
        public string SenderName { get; set; }

        public string ReceiverName { get; set; }

        /// <summary>
        /// Written only by StartVendor, from the value Start returns. If Start throws, the
        /// assignment is skipped and IsStarted keeps its earlier value.
        /// </summary>
        public bool IsStarted { get; private set; }

        /// <summary>
        /// Passes the parameter dictionary unchanged to the vendor's Start. It returns the same
        /// flag it stores in IsStarted. An exception yields false and leaves IsStarted as it was.
        /// </summary>
        public bool StartVendor(Dictionary<string, object> parameters)
        {
            try
            {
                IsStarted = _currentVendor.Start(parameters);
                return IsStarted;
            }
            catch (Exception ex)
            {
                Log.SetException(97003, "VENDOR_UNABLE_TO_START_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Returns the vendor's own Stop result, or false when Stop throws. IsStarted is not
        /// written here.
        /// </summary>
        public bool StopVendor()
        {
            try
            {
                return _currentVendor.Stop();
            }
            catch (Exception ex)
            {
                Log.SetException(97004, "VENDOR_UNABLE_TO_STOP_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Forwards to the vendor's Uninitialize. A failure is logged under 96007 and otherwise
        /// dropped, so the caller gets no return value telling it whether the vendor was released.
        /// </summary>
        public void Uninitialize()
        {
            try
            {
                _currentVendor.Uninitialize();
            }
            catch (Exception ex)
            {
                Log.SetException(96007, "VENDOR_UNABLE_TO_UNINITIALIZE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the vendor's participant sequence as it comes. On failure it returns an empty
        /// sequence, so callers can enumerate the result without a null check.
        /// </summary>
        public IEnumerable<Participant> GetParticipants()
        {
            try
            {
                return _currentVendor.GetParticipants();
            }
            catch (Exception ex)
            {
                Log.SetException(97005, "VENDOR_GET_PARTICIPANTS_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return Enumerable.Empty<Participant>();
            }
        }

        /// <summary>
        /// Looks up an id by name and room through the vendor, and returns an empty string on
        /// failure. It logs with the same code, 97005, as both GetParticipants overloads, so that
        /// code alone does not show which of the three lookups failed.
        /// </summary>
        public string GetParticipantId(string name, string roomId)
        {
            try
            {
                return _currentVendor.GetParticipantId(name, roomId);
            }
            catch (Exception ex)
            {
                Log.SetException(97005, "VENDOR_GET_PARTICIPANTS_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// The volume value is passed through as is; no range check is made in this method.
        /// </summary>
        public void SetMicrophoneVolume(uint volume)
        {
            try
            {
                _currentVendor.SetMicrophoneVolume(volume);
            }
            catch (Exception ex)
            {
                Log.SetException(97006, "VENDOR_SET_MICROPHONE_VOLUME_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// This overload takes no arguments and returns nothing. The overload with conference and
        /// participant ids returns a bool. Both log failures under 97007.
        /// </summary>
        public void MuteMicrophone()
        {
            try
            {
                _currentVendor.MuteMicrophone();
            }
            catch (Exception ex)
            {
                Log.SetException(97007, "VENDOR_MUTE_MICROPHONE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Exposes the vendor's GetEID under this name. It returns an empty string when the call
        /// throws.
        /// </summary>
        public string GetEntityID()
        {
            try
            {
                return _currentVendor.GetEID();
            }
            catch (Exception ex)
            {
                Log.SetException(97008, "VENDOR_GET_EID_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// Logs failures under 97009, the same code as the two-argument UnMuteMicrophone overload
        /// further down.
        /// </summary>
        public void UnMuteMicrophone()
        {
            try
            {
                _currentVendor.UnMuteMicrophone();
            }
            catch (Exception ex)
            {
                Log.SetException(97009, "VENDOR_UNMUTE_MICROPHONE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns false both when the vendor reports the microphone as not muted and when the call
        /// throws. A false result alone therefore does not prove that the microphone is live.
        /// </summary>
        public bool GetIsMutedMicrophone()
        {
            try
            {
                return _currentVendor.GetIsMutedMicrophone();
            }
            catch (Exception ex)
            {
                Log.SetException(97010, "VENDOR_IS_MUTED_MICROPHONE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Forwards with no arguments. Failures are logged under 97011 and nothing is returned to
        /// signal them.
        /// </summary>
        public void MuteSpeaker()
        {
            try
            {
                _currentVendor.MuteSpeaker();
            }
            catch (Exception ex)
            {
                Log.SetException(97011, "VENDOR_MUTE_SPEAKER_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Counterpart of MuteSpeaker. Failures are logged under 97012 and swallowed.
        /// </summary>
        public void UnMuteSpeaker()
        {
            try
            {
                _currentVendor.UnMuteSpeaker();
            }
            catch (Exception ex)
            {
                Log.SetException(97012, "VENDOR_UNMUTE_SPEAKER_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// As with the microphone query, false covers both "not muted" and a failed call.
        /// </summary>
        public bool GetIsMutedSpeaker()
        {
            try
            {
                return _currentVendor.GetIsMutedSpeaker();
            }
            catch (Exception ex)
            {
                Log.SetException(97013, "VENDOR_IS_MUTED_SPEAKER_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Returns false on failure, the same value as an unmuted video report from the vendor.
        /// </summary>
        public bool GetIsMutedVideo()
        {
            try
            {
                return _currentVendor.GetIsMutedVideo();
            }
            catch (Exception ex)
            {
                Log.SetException(97014, "VENDOR_IS_MUTED_VIDEO_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// The volume value goes to the vendor unchanged. Failures are logged under 97015 and
        /// swallowed.
        /// </summary>
        public void SetSpeakerVolume(uint volume)
        {
            try
            {
                _currentVendor.SetSpeakerVolume(volume);
            }
            catch (Exception ex)
            {
                Log.SetException(97015, "VENDOR_SET_SPEAKER_VOLUME_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the vendor's configuration object, or null on failure. GetCurrentSpeaker and
        /// GetCurrentMicrophone read device lists from this result. Their own catch turns a null
        /// result into an empty string.
        /// </summary>
        public VendorCofiguration GetConfiguration()
        {
            try
            {
                return _currentVendor.GetConfiguration();
            }
            catch (Exception ex)
            {
                Log.SetException(97016, "VENDOR_GET_CONFIGURATION_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Hands the object to the vendor. No validation or null check happens in this method.
        /// </summary>
        public void SetConfiguration(VendorCofiguration config)
        {
            try
            {
                _currentVendor.SetConfiguration(config);
            }
            catch (Exception ex)
            {
                Log.SetException(97017, "VENDOR_SET_CONFIGURATION_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Nullable so that null can mark a failed query, distinct from every CallState value the
        /// vendor can return.
        /// </summary>
        public CallState? GetCallState()
        {
            try
            {
                return _currentVendor.GetCallState();
            }
            catch (Exception ex)
            {
                Log.SetException(97018, "VENDOR_GET_CALL_STATE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Both arguments go unchanged to the vendor's SetSendBandWidth.
        /// </summary>
        public void SetSendBandwidth(int sendBandwidth, uint sLayers)
        {
            try
            {
                _currentVendor.SetSendBandWidth(sendBandwidth, sLayers);
            }
            catch (Exception ex)
            {
                Log.SetException(97019, "VENDOR_SET_SEND_BANDWIDTH_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Forwards with no arguments. Failures are logged under 97020 and not reported back to the
        /// caller.
        /// </summary>
        public void InitCamera()
        {
            try
            {
                _currentVendor.InitCamera();
            }
            catch (Exception ex)
            {
                Log.SetException(97020, "VENDOR_INIT_CAMERA_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// The uri and command pass through unchanged to the vendor's ControlCamera.
        /// </summary>
        public void ControlCamera(string uri, CameraControlCommand command)
        {
            try
            {
                _currentVendor.ControlCamera(uri, command);
            }
            catch (Exception ex)
            {
                Log.SetException(97021, "VENDOR_CONTROL_CAMERA_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// The flag is forwarded as is. Failures are logged under 97022 and swallowed.
        /// </summary>
        public void FreezeImage(bool freeze_image)
        {
            try
            {
                _currentVendor.FreezeImage(freeze_image);
            }
            catch (Exception ex)
            {
                Log.SetException(97022, "VENDOR_FREEZ_IMAGE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns null when the vendor call throws, so callers must check for null before reading
        /// the list.
        /// </summary>
        public FeccListModel GetFeccList()
        {
            try
            {
                return _currentVendor.GetFeccList();
            }
            catch (Exception ex)
            {
                Log.SetException(97023, "VENDOR_GET_FECC_LIST_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// windowPtr is an untyped object passed through without inspection. The vendor interprets
        /// it together with isDesktop.
        /// </summary>
        public void ShareWindow(object windowPtr, bool isDesktop)
        {
            try
            {
                _currentVendor.ShareWindow(windowPtr, isDesktop);
            }
            catch (Exception ex)
            {
                Log.SetException(97024, "VENDOR_SHARE_WINDOW_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Forwards to the vendor's StopShare. Failures are logged under 97116.
        /// </summary>
        public void StopShareWindow()
        {
            try
            {
                _currentVendor.StopShare();
            }
            catch (Exception ex)
            {
                Log.SetException(97116, "VENDOR_UN_SHARE_WINDOW_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the vendor's share model, or null on failure.
        /// </summary>
        public ShareWindowModel GetWindowShare()
        {
            try
            {
                return _currentVendor.GetWindowShare();
            }
            catch (Exception ex)
            {
                Log.SetException(97025, "VENDOR_GET_WINDOW_SHARE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// share_index is forwarded without a bounds check in this method.
        /// </summary>
        public void DisplaySharedWindow(int share_index)
        {
            try
            {
                _currentVendor.DisplaySharedWindow(share_index);
            }
            catch (Exception ex)
            {
                Log.SetException(97026, "VENDOR_DISPPLAY_SHARED_WINDOW_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Takes no index; the vendor picks which shared window comes next. Failures are logged
        /// under 97027.
        /// </summary>
        public void DisplayNextSharedWindow()
        {
            try
            {
                _currentVendor.DisplayNextSharedWindow();
            }
            catch (Exception ex)
            {
                Log.SetException(97027, "VENDOR_DISPPLAY_NEXT_SHARED_WINDOW_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Failures are logged under 97028 and swallowed.
        /// </summary>
        public void StopDisplayingAllSharedWindows()
        {
            try
            {
                _currentVendor.StopDisplayingAllSharedWindows();
            }
            catch (Exception ex)
            {
                Log.SetException(97028, "VENDOR_STOP_DISPPLAY_ALL_SHARED_WINDOW_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Forwards with no arguments. Failures are logged under 97029.
        /// </summary>
        public void StopDisplayingSharedWindow()
        {
            try
            {
                _currentVendor.StopDisplayingSharedWindow();
            }
            catch (Exception ex)
            {
                Log.SetException(97029, "VENDOR_STOP_DISPPLAY_SHARED_WINDOW_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns an empty string when the vendor call throws.
        /// </summary>
        public string GetOwnerURI()
        {
            try
            {
                return _currentVendor.GetOwnerURI();
            }
            catch (Exception ex)
            {
                Log.SetException(97030, "VENDOR_GET_OWNER_URI_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns an empty sequence on failure, so the result can always be enumerated.
        /// </summary>
        public IEnumerable<ParticipantInfoModel> GetParticipantInfo()
        {
            try
            {
                return _currentVendor.GetParticipantInfo();
            }
            catch (Exception ex)
            {
                Log.SetException(97031, "VENDOR_GET_PARTICIPANT_INFO_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return Enumerable.Empty<ParticipantInfoModel>();
            }
        }

        /// <summary>
        /// The index is passed through. If the vendor throws for it, an empty string comes back
        /// instead of an exception.
        /// </summary>
        public string GetParticipantNameAt(uint index)
        {
            try
            {
                return _currentVendor.GetParticipantNameAt(index);
            }
            catch (Exception ex)
            {
                Log.SetException(97032, "VENDOR_GET_PARTICIPANT_NAME_AT_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns null on failure, so callers must check for null before reading the statistics.
        /// </summary>
        public ParticipantStatisticsModel GetParticipantStatisticsAt(uint index)
        {
            try
            {
                return _currentVendor.GetParticipantStatisticsAt(index);
            }
            catch (Exception ex)
            {
                Log.SetException(97033, "VENDOR_GET_PARTICIPANT_STATISTICS_AT_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Unlike GetParticipantStatisticsList, this returns null rather than an empty sequence on
        /// failure. Callers must check for null before enumerating.
        /// </summary>
        public IEnumerable<string> GetParticipantNameList(uint start_index)
        {
            try
            {
                return _currentVendor.GetParticipantNameList(start_index);
            }
            catch (Exception ex)
            {
                Log.SetException(97034, "VENDOR_GET_PARTICIPANT_NAME_LIST_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// start_index is passed through. On failure an empty sequence comes back.
        /// </summary>
        public IEnumerable<ParticipantStatisticsModel> GetParticipantStatisticsList(uint start_index)
        {
            try
            {
                return _currentVendor.GetParticipantStatisticsList(start_index);
            }
            catch (Exception ex)
            {
                Log.SetException(97035, "VENDOR_GET_PARTICIPANT_STATISTICS_LIST_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return Enumerable.Empty<ParticipantStatisticsModel>();
            }
        }

        /// <summary>
        /// Returns 0 on failure, which callers cannot tell apart from a count of zero reported by
        /// the vendor.
        /// </summary>
        public uint GetParticipantsCount()
        {
            try
            {
                return _currentVendor.GetParticipantsCount();
            }
            catch (Exception ex)
            {
                Log.SetException(97036, "VENDOR_GET_PARTICIPANTS_COUNT_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return 0;
            }
        }

        /// <summary>
        /// Returns an empty string when the vendor call throws.
        /// </summary>
        public string GetPID()
        {
            try
            {
                return _currentVendor.GetPID();
            }
            catch (Exception ex)
            {
                Log.SetException(97037, "VENDOR_GET_PID__EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns null on failure, like the other model-returning queries below.
        /// </summary>
        public SessionDisplayInfoModel GetCurrentSessionDisplayInfo()
        {
            try
            {
                return _currentVendor.GetCurrentSessionDisplayInfo();
            }
            catch (Exception ex)
            {
                Log.SetException(97038, "VENDOR_GET_CURRENT_SESSION_DISPLAY_INFO_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Returns null when the vendor call throws.
        /// </summary>
        public ConferenceInfoModel GetConferenceInfo()
        {
            try
            {
                return _currentVendor.GetConferenceInfo();
            }
            catch (Exception ex)
            {
                Log.SetException(97039, "VENDOR_GET_CONFERENCE_INFO_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Called with no argument, it enables statistics. Pass false to turn them off.
        /// </summary>
        public void SetStatisticsEnable(bool enable = true)
        {
            try
            {
                _currentVendor.SetStatisticsEnable(enable);
            }
            catch (Exception ex)
            {
                Log.SetException(97040, "VENDOR_SET_STATISTICS_ENABLE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// This query and the two after it, rate shaper and bandwidth info, each return null on
        /// failure, each logging its own code.
        /// </summary>
        public MediaInfoModel GetMediaInfo()
        {
            try
            {
                return _currentVendor.GetMediaInfo();
            }
            catch (Exception ex)
            {
                Log.SetException(97041, "VENDOR_GET_MEDIA_INFO_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return null;
            }
        }

        public RateShaperInfoModel GetRateShaperInfo()
        {
            try
            {
                return _currentVendor.GetRateShaperInfo();
            }
            catch (Exception ex)
            {
                Log.SetException(97042, "VENDOR_GET_RATE_SHAPER_INFO_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return null;
            }
        }

        public BandwidthInfoModel GetBandwidthInfo()
        {
            try
            {
                return _currentVendor.GetBandwidthInfo();
            }
            catch (Exception ex)
            {
                Log.SetException(97043, "VENDOR_GET_BANDWIDTH_INFO_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Returns an empty string when the vendor call throws.
        /// </summary>
        public string GetCurrentSessionVideoRouter()
        {
            try
            {
                return _currentVendor.GetCurrentSessionVideoRouter();
            }
            catch (Exception ex)
            {
                Log.SetException(97044, "VENDOR_GET_CURRENT_SESSION_VIDEO_ROUTER_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns null on failure.
        /// </summary>
        public WindowDesktopModel GetWindowsAndDesktops()
        {
            try
            {
                return _currentVendor.GetWindowsAndDesktops();
            }
            catch (Exception ex)
            {
                Log.SetException(97045, "VENDOR_GET_WINDOWS_AND_DESKTOPS_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Returns an empty string on failure.
        /// </summary>
        public string GetCurrentLanguage()
        {
            try
            {
                return _currentVendor.GetCurrentLanguage();
            }
            catch (Exception ex)
            {
                Log.SetException(97046, "VENDOR_GET_CURRENT_LANGUAGE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// The fallback here is -1, not 0. Callers that compare the result must allow for it.
        /// </summary>
        public int GetMaxReceiveKbps()
        {
            try
            {
                return _currentVendor.GetMaxReceiveKbps();
            }
            catch (Exception ex)
            {
                Log.SetException(97047, "VENDOR_GET_MAX_RECIEVE_KBPS_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return -1;
            }
        }

        /// <summary>
        /// Same -1 fallback as GetMaxReceiveKbps, logged under 97048.
        /// </summary>
        public int GetMaxSendKbps()
        {
            try
            {
                return _currentVendor.GetMaxSendKbps();
            }
            catch (Exception ex)
            {
                Log.SetException(97048, "VENDOR_GET_MAX_SEND_KBPS_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return -1;
            }
        }

        /// <summary>
        /// max_speed is forwarded unchanged. No range check is made here.
        /// </summary>
        public void SetMaxReceiveKbps(int max_speed)
        {
            try
            {
                _currentVendor.SetMaxReceiveKbps(max_speed);
            }
            catch (Exception ex)
            {
                Log.SetException(97049, "VENDOR_SET_MAX_RECIEVE_KBPS_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Same pass-through as SetMaxReceiveKbps, logged under 97050.
        /// </summary>
        public void SetMaxSendKbps(int max_speed)
        {
            try
            {
                _currentVendor.SetMaxSendKbps(max_speed);
            }
            catch (Exception ex)
            {
                Log.SetException(97050, "VENDOR_SET_MAX_SEND_KBPS_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns false both for settings the vendor rejects and for a failed call.
        /// </summary>
        public bool IsValidWebProxySettings()
        {
            try
            {
                return _currentVendor.IsValidWebProxySettings();
            }
            catch (Exception ex)
            {
                Log.SetException(97051, "VENDOR_IS_VALID_WEB_PROXY_SETTINGS_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// All three arguments are forwarded unchanged. The failure log records only the exception
        /// message and stack trace, not the arguments.
        /// </summary>
        public void SetWebProxyUserInfo(bool isSave, string username, string password)
        {
            try
            {
                _currentVendor.SetWebProxyUserInfo(isSave, username, password);
            }
            catch (Exception ex)
            {
                Log.SetException(97052, "VENDOR_SET_WEB_PROXY_USER_INFO_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns nothing: both parameters are inputs handed to the vendor.
        /// </summary>
        public void GetSecureConnectionState(uint secureConnectionState, string verifyCertPortalAcct)
        {
            try
            {
                _currentVendor.GetSecureConnectionState(secureConnectionState, verifyCertPortalAcct);
            }
            catch (Exception ex)
            {
                Log.SetException(97053, "VENDOR_GET_SECURE_CONNECTION_STATE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns false on failure, the same value as a proxy the vendor reports as not skipped.
        /// </summary>
        public bool IsWebProxySkipped()
        {
            try
            {
                return _currentVendor.IsWebProxySkipped();
            }
            catch (Exception ex)
            {
                Log.SetException(97054, "VENDOR_IS_WEB_PROXY_SKIPPED_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Because except is a params array, callers may list any number of entries to exclude, or
        /// none. With none, the vendor receives an empty array.
        /// </summary>
        public void MuteAllMicrophone(string conferenceId, params string[] except)
        {
            try
            {
                _currentVendor.MuteAllMicrophone(conferenceId, except);
            }
            catch (Exception ex)
            {
                Log.SetException(97055, "VENDOR_MUTE_ALL_MICROPHONE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the vendor's result for one participant in one conference, or false on failure.
        /// A false result covers both a refusal and an exception.
        /// </summary>
        public bool MuteMicrophone(string conferenceID, string participantID)
        {
            try
            {
                return _currentVendor.MuteMicrophone(conferenceID, participantID);
            }
            catch (Exception ex)
            {
                Log.SetException(97007, "VENDOR_MUTE_MICROPHONE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Same contract as the two-argument MuteMicrophone. It shares code 97009 with the
        /// parameterless UnMuteMicrophone.
        /// </summary>
        public bool UnMuteMicrophone(string conferenceID, string participantID)
        {
            try
            {
                return _currentVendor.UnMuteMicrophone(conferenceID, participantID);
            }
            catch (Exception ex)
            {
                Log.SetException(97009, "VENDOR_UNMUTE_MICROPHONE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        public void UnMuteAll(string conferenceID, string[] exceptions)
        {

        }

        public void StartVideo(string conferenceID, string participantID)
        {

        }

        public void StopVideo(string conferenceID, string participantID)
        {

        }

        public void MediaControl(string conferenceID, string participantID, string ownerParticipantID, string DisplayName)
        {

        }

        /// <summary>
        /// search defaults to null and is forwarded as is. Returns an empty sequence on failure,
        /// logged with 97005 like the other participant lookups.
        /// </summary>
        public IEnumerable<ParticipantEntityModel> GetParticipants(string conferenceID, string search = null)
        {
            try
            {
                return _currentVendor.GetParticipants(conferenceID, search);
            }
            catch (Exception ex)
            {
                Log.SetException(97005, "VENDOR_GET_PARTICIPANTS_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return Enumerable.Empty<ParticipantEntityModel>();
            }
        }

        /// <summary>
        /// Forwards with no arguments. Failures are logged under 97060 and swallowed.
        /// </summary>
        public void MuteCamera()
        {
            try
            {
                _currentVendor.MuteCamera();
            }
            catch (Exception ex)
            {
                Log.SetException(97060, "VENDOR_MUTE_CAMERA_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Counterpart of MuteCamera, logged under 97061.
        /// </summary>
        public void UnMuteCamera()
        {
            try
            {
                _currentVendor.UnMuteCamera();
            }
            catch (Exception ex)
            {
                Log.SetException(97061, "VENDOR_UNMUTE_CAMERA_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// sound_data is passed through as a string, with no conversion here.
        /// </summary>
        public void PlaySound(string sound_data)
        {
            try
            {
                _currentVendor.PlaySound(sound_data);
            }
            catch (Exception ex)
            {
                Log.SetException(97062, "VENDOR_PLAY_SOUND_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Same pass-through as PlaySound, but to the vendor's PlayRingTone, logged under 97063.
        /// </summary>
        public void PlayRingTone(string sound_data)
        {
            try
            {
                _currentVendor.PlayRingTone(sound_data);
            }
            catch (Exception ex)
            {
                Log.SetException(97063, "VENDOR_PLAY_RINGTONE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// The flag is forwarded unchanged. Failures are logged under 97064.
        /// </summary>
        public void SetEchoDetect(bool enable)
        {
            try
            {
                _currentVendor.SetEchoDetect(enable);
            }
            catch (Exception ex)
            {
                Log.SetException(97064, "VENDOR_SET_ECHO_DETECT_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// The flag is forwarded unchanged. Failures are logged under 97065.
        /// </summary>
        public void SetEchoCancel(bool enable)
        {
            try
            {
                _currentVendor.SetEchoCancel(enable);
            }
            catch (Exception ex)
            {
                Log.SetException(97065, "VENDOR_SET_ECHO_CANCEL_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// The flag is forwarded unchanged. Failures are logged under 97066.
        /// </summary>
        public void SetAudioAutomaticGainControl(bool enable)
        {
            try
            {
                _currentVendor.SetAudioAutomaticGainControl(enable);
            }
            catch (Exception ex)
            {
                Log.SetException(97066, "VENDOR_SET_AUDIO_AUTOMATIC_GAIN_CONTROL_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// tone and duration go through unchanged; no unit conversion happens in this method.
        /// </summary>
        public void PlayDialTone(char tone, int duration)
        {
            try
            {
                _currentVendor.PlayDialTone(tone, duration);
            }
            catch (Exception ex)
            {
                Log.SetException(97067, "VENDOR_PLAY_DIALTONE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// StopPlayingContinuousDialTone is the matching call below, and it takes no tone argument.
        /// </summary>
        public void StartPlayingContinuousDialTone(char tone)
        {
            try
            {
                _currentVendor.StartPlayingContinuousDialTone(tone);
            }
            catch (Exception ex)
            {
                Log.SetException(97068, "VENDOR_START_PLAYING_CONTINUOUS_DIALTONE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        public void StopPlayingContinuousDialTone()
        {
            try
            {
                _currentVendor.StopPlayingContinuousDialTone();
            }
            catch (Exception ex)
            {
                Log.SetException(97069, "VENDOR_STOP_PLAYING_CONTINUOUS_DIALTONE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns 0 on failure, which is indistinguishable from a volume of zero.
        /// </summary>
        public uint GetMicrophoneVolume()
        {
            try
            {
                return _currentVendor.GetMicrophoneVolume();
            }
            catch (Exception ex)
            {
                Log.SetException(97070, "VENDOR_GET_MICROPHONE_VOLUME_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return 0;
            }
        }

        /// <summary>
        /// Same 0 fallback as GetMicrophoneVolume, logged under 97071.
        /// </summary>
        public uint GetSpeakerVolume()
        {
            try
            {
                return _currentVendor.GetSpeakerVolume();
            }
            catch (Exception ex)
            {
                Log.SetException(97071, "VENDOR_GET_SPEAKER_VOLUME_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return 0;
            }
        }

        /// <summary>
        /// Forwards to the vendor's IsMicrophoneMuted, a separate member from the one
        /// GetIsMutedMicrophone calls. Like it, this returns false on failure.
        /// </summary>
        public bool IsMicrophoneMuted()
        {
            try
            {
                return _currentVendor.IsMicrophoneMuted();
            }
            catch (Exception ex)
            {
                Log.SetException(97072, "VENDOR_IS_MICROPHONE_MUTED_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Separate from GetIsMutedSpeaker, and also false on failure.
        /// </summary>
        public bool IsSpeakerMuted()
        {
            try
            {
                return _currentVendor.IsSpeakerMuted();
            }
            catch (Exception ex)
            {
                Log.SetException(97073, "VENDOR_IS_SPEAKER_MUTED_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Returns false on failure, the same value as a camera the vendor reports as live.
        /// </summary>
        public bool IsCameraMuted()
        {
            try
            {
                return _currentVendor.IsCameraMuted();
            }
            catch (Exception ex)
            {
                Log.SetException(97074, "VENDOR_IS_CAMERA_MUTED_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Returns false on failure.
        /// </summary>
        public bool IsServerAudioMuted()
        {
            try
            {
                return _currentVendor.IsServerAudioMuted();
            }
            catch (Exception ex)
            {
                Log.SetException(97075, "VENDOR_IS_SERVER_AUDIO_MUTED_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Returns false on failure.
        /// </summary>
        public bool IsServerVideoMuted()
        {
            try
            {
                return _currentVendor.IsServerVideoMuted();
            }
            catch (Exception ex)
            {
                Log.SetException(97076, "VENDOR_IS_SERVER_VIDEO_MUTED_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Both device indexes are forwarded as is. False means either "not recommended" or a
        /// failed call.
        /// </summary>
        public bool EchoCancellationRecommended(uint mic_idx, uint speaker_idx)
        {
            try
            {
                return _currentVendor.EchoCancellationRecommended(mic_idx, speaker_idx);
            }
            catch (Exception ex)
            {
                Log.SetException(97077, "VENDOR_ECHO_CANCELLATION_RECOMMENDED_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// This method and the three after it, for speaker, camera and ringtone device, each
        /// forward an index and return false on failure as well as on a negative answer.
        /// </summary>
        public bool RecommendedMicrophone(uint index)
        {
            try
            {
                return _currentVendor.RecommendedMicrophone(index);
            }
            catch (Exception ex)
            {
                Log.SetException(97078, "VENDOR_RECOMMENDED_MICROPHONE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        public bool RecommendedSpeaker(uint index)
        {
            try
            {
                return _currentVendor.RecommendedSpeaker(index);
            }
            catch (Exception ex)
            {
                Log.SetException(97079, "VENDOR_RECOMMENDED_SPEAKER_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        public bool RecommendedCamera(uint index)
        {
            try
            {
                return _currentVendor.RecommendedCamera(index);
            }
            catch (Exception ex)
            {
                Log.SetException(97080, "VENDOR_RE0COMMENDED_CAMERA_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        public bool RecommendedRingtoneDevice(uint index)
        {
            try
            {
                return _currentVendor.RecommendedRingtoneDevice(index);
            }
            catch (Exception ex)
            {
                Log.SetException(97081, "VENDOR_RECOMMENDED_RINGTONE_DEVICE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// All three arguments pass through unchanged.
        /// </summary>
        public void SetParticipantVideoMode(string participant_uri, ParticipantVideoMode video_mode, ActionMode action_type)
        {
            try
            {
                _currentVendor.SetParticipantVideoMode(participant_uri, video_mode, action_type);
            }
            catch (Exception ex)
            {
                Log.SetException(97082, "VENDOR_SET_PARTICIPANT_VIDEO_MODE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Forwards to the vendor's GroupChat. SendGroupChat further down forwards to the vendor's
        /// SendGroupChat, and the two log different codes.
        /// </summary>
        public void GroupChat(string message)
        {
            try
            {
                _currentVendor.GroupChat(message);
            }
            catch (Exception ex)
            {
                Log.SetException(97083, "VENDOR_GROUP_CHAT_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Forwards to the vendor member spelled SetDisplyName.
        /// </summary>
        public void SetDisplayName(string uri, string name)
        {
            try
            {
                _currentVendor.SetDisplyName(uri, name);
            }
            catch (Exception ex)
            {
                Log.SetException(97084, "VENDOR_SET_DISPLAY_NAME_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Forwards only the uri. Failures are logged under 97085.
        /// </summary>
        public void ResetDisplayName(string uri)
        {
            try
            {
                _currentVendor.ResetDisplayName(uri);
            }
            catch (Exception ex)
            {
                Log.SetException(97085, "VENDOR_RESET_DISPLAY_NAME_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Writes an info entry before the vendor login and a second one with the boolean result
        /// after it. An exception skips the second entry, logs 97086 and returns false.
        /// </summary>
        public bool Login(LoginModel model)
        {
            try
            {
                DateTime time = new DateTime();
                Log.SetInfolog(3000, "Login", WhoisLog.MediaController, CategoryLog.Connection, "start LoginToVendor");
                var result = _currentVendor.Login(model);
                Log.SetInfolog(3000, time, "Login", WhoisLog.MediaController, CategoryLog.Connection, string.Format("Result : {0}", result));

                return result;
            }
            catch (Exception ex)
            {
                Log.SetException(97086, "VENDOR_LOGIN_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Returns the vendor's own result, or false when the call throws.
        /// </summary>
        public bool CancelLogin()
        {
            try
            {
                return _currentVendor.CancelLogin();
            }
            catch (Exception ex)
            {
                Log.SetException(97087, "VENDOR_CANCEL_LOGIN_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Returns the vendor's own result, or false when the call throws.
        /// </summary>
        public bool SignOff()
        {
            try
            {
                return _currentVendor.SignOff();
            }
            catch (Exception ex)
            {
                Log.SetException(97088, "VENDOR_SIGN_OFF_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Returns an empty string on failure.
        /// </summary>
        public string GetLID()
        {
            try
            {
                return _currentVendor.GetLID();
            }
            catch (Exception ex)
            {
                Log.SetException(97089, "VENDOR_GET_LID_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// Forwards with no arguments and returns nothing. Failures are logged under 97090.
        /// </summary>
        public void ActiveEID()
        {
            try
            {
                _currentVendor.ActiveEID();
            }
            catch (Exception ex)
            {
                Log.SetException(97090, "VENDOR_ACTIVE_EID_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns null on failure.
        /// </summary>
        public ConnectivityInfoModel GetConnectivityInfo()
        {
            try
            {
                return _currentVendor.GetConnectivityInfo();
            }
            catch (Exception ex)
            {
                Log.SetException(97091, "VENDOR_GET_CONNECTIVITY_INFO_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Returns null on failure, so callers must check for null before reading the user.
        /// </summary>
        public UserEntity GetCurrentUser()
        {
            try
            {
                return _currentVendor.GetCurrentUser();
            }
            catch (Exception ex)
            {
                Log.SetException(97092, "VENDOR_GET_CURRENT_USER_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Returns 0 on failure, the same value as an idle reading.
        /// </summary>
        public uint GetCPUUtilization()
        {
            try
            {
                return _currentVendor.GetCPUUtilization();
            }
            catch (Exception ex)
            {
                Log.SetException(97093, "VENDOR_GET_CPU_UTILIZATION_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return 0;
            }
        }

        /// <summary>
        /// Nullable so that a failed query can return null. Failures are logged under 96005.
        /// </summary>
        public EndpointStatus? GetEndpointStatus()
        {
            try
            {
                return _currentVendor.GetEndpointStatus();
            }
            catch (Exception ex)
            {
                Log.SetException(96005, "VENDOR_GET_ENDPOINT_STATUS_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// gateway defaults to false. All three values go to the vendor unchanged.
        /// </summary>
        public void InviteToConference(string room, string invitationID, bool gateway=false)
        {
            try
            {
                _currentVendor.InviteToConference(room, invitationID, gateway);
            }
            catch (Exception ex)
            {
                Log.SetException(97095, "VENDOR_INVITE_TO_CONFERENCE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Any result of the vendor's DirectCall is not used. True only means that no exception was
        /// raised.
        /// </summary>
        public bool DirectCall(string entityID, bool gateway = false)
        {
            try
            {
                _currentVendor.DirectCall(entityID, gateway);
                return true;
            }
            catch (Exception ex)
            {
                Log.SetException(97096, "VENDOR_DIRECT_CALL_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// This overload takes no arguments and returns nothing. The overload below targets one
        /// participant and shares log code 97097.
        /// </summary>
        public void LeaveConference()
        {
            try
            {
                _currentVendor.LeaveConference();
            }
            catch (Exception ex)
            {
                Log.SetException(97097, "VENDOR_LEAVE_CONFERENCE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the vendor's result for the given room and participant, or false on failure.
        /// </summary>
        public bool LeaveConference(long roomId, string participantID)
        {
            try
            {
                return _currentVendor.LeaveConference(roomId, participantID);
            }
            catch (Exception ex)
            {
                Log.SetException(97097, "VENDOR_LEAVE_CONFERENCE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// As with DirectCall, true only means the vendor call did not throw. pin defaults to an
        /// empty string.
        /// </summary>
        public bool JoinToConference(string domain, string pin = "")
        {
            try
            {
                _currentVendor.JoinToConference(domain, pin);
                return true;
            }
            catch (Exception ex)
            {
                Log.SetException(97098, "VENDOR_JOIN_TO_CONFERENCE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// pin defaults to an empty string. Failures are logged under 97099 and not returned.
        /// </summary>
        public void JoinIPCConference(string entityID, string part, string pin = "")
        {
            try
            {
                _currentVendor.JoinIPCConference(entityID, part, pin);
            }
            catch (Exception ex)
            {
                Log.SetException(97099, "VENDOR_JOIN_IPC_CONFERENCE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Reads the device list from GetConfiguration instead of asking the vendor directly. With
        /// Speakers ["A", "B"] and CurrentSpeaker 1 it returns "B"; an empty list gives an empty
        /// string. A null configuration or an index outside the list throws, and the catch turns
        /// that into an empty string.
        /// </summary>
        public string GetCurrentSpeaker()
        {
            try
            {
                var deviceSettings = GetConfiguration().Device;
                return deviceSettings.Speakers.Any() ? deviceSettings.Speakers[deviceSettings.CurrentSpeaker] : string.Empty;
            }
            catch (Exception ex)
            {
                Log.SetException(97118, "VENDOR_GET_CURRENT_SPEAKER_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// Same lookup for microphones, except that CurrentMicrophone is cast to int before
        /// indexing. An empty list, a null configuration or an out-of-range index all end in an
        /// empty string.
        /// </summary>
        public string GetCurrentMicrophone()
        {
            try
            {
                var deviceSettings = GetConfiguration().Device;
                return deviceSettings.Microphones.Any() ? deviceSettings.Microphones[(int)deviceSettings.CurrentMicrophone] : string.Empty;
            }
            catch (Exception ex)
            {
                Log.SetException(97106, "VENDOR_SET_LABEL_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// The preview mode is forwarded unchanged. Failures are logged under 97100.
        /// </summary>
        public void VideoLayoutPreview(LayoutPreviewMode previewMode)
        {
            try
            {
                _currentVendor.VideoLayoutPreview(previewMode);
            }
            catch (Exception ex)
            {
                Log.SetException(97100, "VENDOR_VIDEO_LAYOUT_PREVIEW_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// The rectangle model is passed through unchanged.
        /// </summary>
        public void VideoLayoutResize(WindowRectangleModel rect)
        {
            try
            {
                _currentVendor.VideoLayoutResize(rect);
            }
            catch (Exception ex)
            {
                Log.SetException(97101, "VENDOR_VIDEO_LAYOUT_RESIZE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// maxParticipants is forwarded without a range check here.
        /// </summary>
        public void ParticipantsLimit(int maxParticipants)
        {
            try
            {
                _currentVendor.ParticipantsLimit(maxParticipants);
            }
            catch (Exception ex)
            {
                Log.SetException(97102, "VENDOR_PARTICIPANTS_LIMIT_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// The flag is forwarded unchanged. Failures are logged under 97103.
        /// </summary>
        public void SetVideoLayout(bool show_preferred_participant_larger)
        {
            try
            {
                _currentVendor.SetVideoLayout(show_preferred_participant_larger);
            }
            catch (Exception ex)
            {
                Log.SetException(97103, "VENDOR_SET_VIDEO_LAYOUT_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Both flags are forwarded unchanged.
        /// </summary>
        public void RendererShowIcon(bool webcasting, bool visible)
        {
            try
            {
                _currentVendor.RendererShowIcon(webcasting, visible);
            }
            catch (Exception ex)
            {
                Log.SetException(97104, "VENDOR_RENDER_SHOW_ICON_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Only the file name is passed on. Nothing here checks that the file exists.
        /// </summary>
        public void SetFontFile(string fontFileName)
        {
            try
            {
                _currentVendor.SetFontFile(fontFileName);
            }
            catch (Exception ex)
            {
                Log.SetException(97105, "VENDOR_SET_FONT_FILE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// The label type and text are forwarded unchanged. Failures are logged under 97106.
        /// </summary>
        public void SetLabel(LabelType type, string label)
        {
            try
            {
                _currentVendor.SetLabel(type, label);
            }
            catch (Exception ex)
            {
                Log.SetException(97106, "VENDOR_SET_LABEL_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// The model is forwarded unchanged. Failures are logged under 97107.
        /// </summary>
        public void SnapResize(SnapResizeModel model)
        {
            try
            {
                _currentVendor.SnapResize(model);
            }
            catch (Exception ex)
            {
                Log.SetException(97107, "VENDOR_SNAP_RESIZE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// The rectangle is forwarded unchanged. Failures are logged under 97108.
        /// </summary>
        public void SetLayoutRect(WindowRectangleModel rect)
        {
            try
            {
                _currentVendor.SetLayoutRect(rect);
            }
            catch (Exception ex)
            {
                Log.SetException(97108, "VENDOR_SET_LAYOUT_RECT_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Nullable so that a failed query returns null instead of a real mode.
        /// </summary>
        public LayoutPreviewMode? GetPreviewMode()
        {
            try
            {
                return _currentVendor.GetPreviewMode();
            }
            catch (Exception ex)
            {
                Log.SetException(97109, "VENDOR_GET_PREVIEW_MODE_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Returns null on failure.
        /// </summary>
        public ParticipantLimitModel GetParticipantsLimit()
        {
            try
            {
                return _currentVendor.GetParticipantsLimit();
            }
            catch (Exception ex)
            {
                Log.SetException(97110, "VENDOR_GET_PARTICIPANTS_LIMIT_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Forwards to the vendor's GetEncodeResolution and returns null on failure.
        /// </summary>
        public ResolutionModel GetEncodeResultion()
        {
            try
            {
                return _currentVendor.GetEncodeResolution();
            }
            catch (Exception ex)
            {
                Log.SetException(97111, "VENDOR_SOURE_NAME", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Returns null on failure.
        /// </summary>
        public FrameRateInfoModel GetFrameRateInfo()
        {
            try
            {
                return _currentVendor.GetFrameRateInfo();
            }
            catch (Exception ex)
            {
                Log.SetException(97112, "VENDOR_GET_FRAME_RATE_INFO_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Forwards to the vendor member spelled GetdockInfo, and returns null on failure.
        /// </summary>
        public DockInfoModel GetDockInfo()
        {
            try
            {
                return _currentVendor.GetdockInfo();
            }
            catch (Exception ex)
            {
                Log.SetException(97113, "VENDOR_GET_DOCK_INFO_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Failures are logged under 97114 and not reported to the caller.
        /// </summary>
        public void SendGroupChat(string message)
        {
            try
            {
                _currentVendor.SendGroupChat(message);
            }
            catch (Exception ex)
            {
                Log.SetException(97114, "VENDOR_SEND_GROUP_CHAT_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Sends to one participant identified by participant_uri. Failures are logged under 97115.
        /// </summary>
        public void SendPrivateChat(string participant_uri, string message)
        {
            try
            {
                _currentVendor.SendPrivateChat(participant_uri, message);
            }
            catch (Exception ex)
            {
                Log.SetException(97115, "VENDOR_SEND_PRIVATE_CHAT_EXCEPTION_CODE", WhoisLog.MediaController, CategoryLog.Feature, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Unlike the methods above, this has no try/catch. An exception from the vendor, including
        /// one caused by a null _currentVendor, reaches the caller.
        /// </summary>
        public void AnswerIncommingCall()
        {
            _currentVendor.AnswerIncommingCall();
        }


        /// <summary>
        /// Forwards to the vendor's CancelEntering with no try/catch, so any exception propagates
        /// to the caller.
        /// </summary>
        public void CancelEnteringConference()
        {
            _currentVendor.CancelEntering();
        }


        /// <summary>
        /// Forwards to the vendor's CancelIncommingCall, again without a try/catch.
        /// </summary>
        public void DeclineIncommingCall()
        {
            _currentVendor.CancelIncommingCall();
        }
    }
}
