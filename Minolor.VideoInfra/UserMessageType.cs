/*
 * Lists message kinds in one enum numbered implicitly from 0 in declaration order; no member has
 * an explicit value. A block of USER_MESSAGE_TYPE_ names comes first, a block of PascalCase names
 * follows, and USER_MESSAGE_TYPE_NO_MESSAGE ends the list. Because values are positional,
 * inserting or removing a member shifts every later value, which matters wherever these values are
 * stored or compared as integers.
 */
namespace Minolor.VideoInfra
{
    /// <summary>
    /// Identifies a user facing message that needs to be shown to the user or logged.
    /// </summary>
    public enum UserMessageType
    {
        /// <summary>
        /// As the first member it is 0, so it is the default of an unset UserMessageType rather
        /// than USER_MESSAGE_TYPE_NO_MESSAGE.
        /// </summary>
        USER_MESSAGE_TYPE_CHANGES_TO_AUDIO_VIDEO_DEVICES,

        USER_MESSAGE_TYPE_CANNOT_DETERMINE_LOG_PATH,

        USER_MESSAGE_TYPE_CANNOT_DETERMINE_INSTALLED_PATH,

        USER_MESSAGE_TYPE_CANNOT_WRITE_LOG_FILE,

        /// <summary>
        /// The generic INIT_ERROR and the specific INIT_ERROR_ members after it, through
        /// SSE2_CHECK_FAILED, form one contiguous run.
        /// </summary>
        USER_MESSAGE_TYPE_INIT_ERROR,

        USER_MESSAGE_TYPE_INIT_ERROR_DALMEVEL_SDK_BASE,

        USER_MESSAGE_TYPE_INIT_ERROR_FRAMEWORK_LOG,

        USER_MESSAGE_TYPE_INIT_ERROR_DALMEVEL_DESKTOP_LOG,

        USER_MESSAGE_TYPE_INIT_ERROR_VIDYOPROXY_LOG,

        USER_MESSAGE_TYPE_INIT_ERROR_SDK_CLIENT,

        USER_MESSAGE_TYPE_INIT_ERROR_CONSTRUCTION_VD_LOGIC,

        USER_MESSAGE_TYPE_INIT_ERROR_START_VD_LOGIC,

        USER_MESSAGE_TYPE_INIT_ERROR_VD_HELPER_CONSTRUCT,

        USER_MESSAGE_TYPE_INIT_ERROR_VD_HELPER_START,

        USER_MESSAGE_TYPE_INIT_ERROR_CONSTRUCTION_STRING_TRANSLATION_TABLE,

        USER_MESSAGE_TYPE_INIT_ERROR_SSE2_CHECK_FAILED,

        USER_MESSAGE_TYPE_TASKBAR_ICON_ERROR,

        USER_MESSAGE_TYPE_CONF_STATUS_HOTKEY,

        USER_MESSAGE_TYPE_AUDIO_DEBUG_HOTKEY,

        USER_MESSAGE_TYPE_LOG_SETTINGS_HOTKEY,

        USER_MESSAGE_TYPE_APP_SERVER_COMM_ERROR,

        USER_MESSAGE_TYPE_PROTOCOL_VERSION_ERROR, 

        USER_MESSAGE_TYPE_INVALIDUSER_ERROR, 

        USER_MESSAGE_TYPE_INVALIDMAC_ERROR, 

        USER_MESSAGE_TYPE_USERINCONF_ERROR, 

        USER_MESSAGE_TYPE_INVALIDCONF_ERROR, 

        USER_MESSAGE_TYPE_MAXPORTS_ERROR, 

        USER_MESSAGE_TYPE_LOCKEDCONF_ERROR, 

        USER_MESSAGE_TYPE_NOROUTER_ERROR, 

        USER_MESSAGE_TYPE_CONFMAXUSERS_ERROR, 

        USER_MESSAGE_TYPE_MAXDESKTOPS_ERROR, 
        
        USER_MESSAGE_TYPE_OFFLINECALLER_ERROR, 
        
        USER_MESSAGE_TYPE_OFFLINECALLEE_ERROR, 

        USER_MESSAGE_TYPE_INTERNAL_ERROR, 

        USER_MESSAGE_TYPE_START_VIDEO_INTERNAL_ERROR, 

        USER_MESSAGE_TYPE_START_AUDIO_INTERNAL_ERROR, 

        USER_MESSAGE_TYPE_CONTACT_USER_INTERNAL_ERROR, 

        USER_MESSAGE_TYPE_USER_NO_ANSWER, 

        USER_MESSAGE_TYPE_ROUTER_REJECT_JOIN_ERROR, 

        USER_MESSAGE_TYPE_OTHER_PARTY_HANGUP, 

        USER_MESSAGE_TYPE_NO_CAMERA, 

        USER_MESSAGE_TYPE_NO_MICROPHONE, 

        USER_MESSAGE_TYPE_JOIN_INTERNAL_ERROR, 

        USER_MESSAGE_TYPE_NO_SPEAKERS, 

        USER_MESSAGE_TYPE_COMPLETE_CALL_INTERNAL_ERROR, 

        USER_MESSAGE_TYPE_JOIN_ERROR, 

        USER_MESSAGE_TYPE_CALLER_CANCELLED, 

        USER_MESSAGE_TYPE_CALLEE_DECLINED, 

        USER_MESSAGE_TYPE_LOGGED_IN_ELSEWHERE_ERROR, 

        USER_MESSAGE_TYPE_NOT_LOGGED_IN_ERROR, 

        USER_MESSAGE_TYPE_IN_CALL_ERROR, 

        USER_MESSAGE_TYPE_IN_CALL_OR_CONFERENCE_ERROR, 

        USER_MESSAGE_TYPE_UNEXPECTED_ERROR, 
        
        USER_MESSAGE_TYPE_CALL_INTERNAL_ERROR, 
        
        USER_MESSAGE_TYPE_SIGNIN_INTERNAL_ERROR, 
        
        USER_MESSAGE_TYPE_ACCEPT_INTERNAL_ERROR, // also for reject 
        
        USER_MESSAGE_TYPE_IGNORE_INTERNAL_ERROR, 
        
        USER_MESSAGE_TYPE_RESTART_VIDEO_INTERNAL_ERROR, 
        
        USER_MESSAGE_TYPE_LOCK_INTERNAL_ERROR, 

        /// <summary>
        /// Option errors come as MISSING_VALUE_ members, and only the LS, CH, CW, LP and MD options
        /// also have a RANGE_ member; the F, L, P, S and U options do not.
        /// </summary>
        USER_MESSAGE_TYPE_MISSING_VALUE_F_OPTION_ERROR, 

        USER_MESSAGE_TYPE_MISSING_VALUE_L_OPTION_ERROR, 

        USER_MESSAGE_TYPE_MISSING_VALUE_LS_OPTION_ERROR, 

        USER_MESSAGE_TYPE_RANGE_LS_OPTION_ERROR, 

        USER_MESSAGE_TYPE_MISSING_VALUE_CH_OPTION_ERROR, 

        USER_MESSAGE_TYPE_RANGE_CH_OPTION_ERROR, 

        USER_MESSAGE_TYPE_MISSING_VALUE_CW_OPTION_ERROR, 

        USER_MESSAGE_TYPE_RANGE_CW_OPTION_ERROR, 

        USER_MESSAGE_TYPE_MISSING_VALUE_LP_OPTION_ERROR, 

        USER_MESSAGE_TYPE_RANGE_LP_OPTION_ERROR, 

        USER_MESSAGE_TYPE_MISSING_VALUE_MD_OPTION_ERROR, 

        USER_MESSAGE_TYPE_RANGE_MD_OPTION_ERROR, 

        USER_MESSAGE_TYPE_MISSING_VALUE_P_OPTION_ERROR, 

        USER_MESSAGE_TYPE_MISSING_VALUE_S_OPTION_ERROR, 
        
        USER_MESSAGE_TYPE_MISSING_VALUE_U_OPTION_ERROR, 
        
        USER_MESSAGE_TYPE_DIRECT_X_DISABLED_ERROR, 
        
        USER_MESSAGE_TYPE_NO_DIRECT_X_ERROR, 
        
        USER_MESSAGE_TYPE_NO_MAC_ADDR_ERROR, 

        USER_MESSAGE_TYPE_DISCONNECTED_FROM_CONFERENCE, 

        USER_MESSAGE_TYPE_CONNECTION_TO_SERVER_LOST, 

        USER_MESSAGE_TYPE_HEARTBEAT_FAILED, 

        USER_MESSAGE_TYPE_DISCONNECTED, 

        /// <summary>
        /// Separate from HTTP_RESPONSE_407, which names the single HTTP status for proxy
        /// authentication required.
        /// </summary>
        USER_MESSAGE_TYPE_HTTP_RESPONSE_CODE, 

        USER_MESSAGE_TYPE_HTTP_RESPONSE_407, 

        USER_MESSAGE_TYPE_INVITATION_TIMED_OUT, 

        USER_MESSAGE_TYPE_PROXY_CONNECT_ERROR, 

        USER_MESSAGE_TYPE_COULDNT_RESOLVE_PROXY, 

        USER_MESSAGE_TYPE_QUEUE_INTERNAL_ERROR, 

        USER_MESSAGE_TYPE_INACTIVE_EID, 

        USER_MESSAGE_TYPE_LOGGED_OUT_BY_SERVER, 

        USER_MESSAGE_TYPE_NETWORK_CONNECTIVITY, 

        USER_MESSAGE_TYPE_CALL_TIMED_OUT, 

        USER_MESSAGE_TYPE_WEB_PROXY_ERROR,

        USER_MESSAGE_TYPE_REGISTER_LICENSE_COM_ERROR, 

        USER_MESSAGE_TYPE_REGISTER_LICENSE_OTHER, 

        USER_MESSAGE_TYPE_CHECK_UPDATES_NORMAL_MSG, 

        USER_MESSAGE_TYPE_SELECTED_DEVICE_LOST_MSG, 

        USER_MESSAGE_TYPE_DEVICE_SELECTION_CHANGED_MSG, 

        USER_MESSAGE_TYPE_AUDIO_ECHO_COUPLING_WARNING, 

        USER_MESSAGE_TYPE_DIAGNOSTICS_REPORT_GENERATED, 

        USER_MESSAGE_TYPE_TOO_FREQUENT_START_VIDEO_IGNORED, 

        USER_MESSAGE_TYPE_TOO_FREQUENT_STOP_VIDEO_IGNORED, 

        USER_MESSAGE_TYPE_BAD_STUN_SERVER,

        /// <summary>
        /// These three members sit without blank lines between them but number the same way, ending
        /// the first block at 104.
        /// </summary>
        USER_MESSAGE_TYPE_NO_NW_INTERFACES,
        USER_MESSAGE_TYPE_FAILED_OPEN_MEDIA_CONNECTION,
        USER_MESSAGE_TYPE_QUEUE_FATAL_ERROR,

        /// <summary>
        /// Messages of the video service's redial, invitation and participant notices, as the
        /// conference controller reads them.
        /// </summary>
        RedirectToVendor,
        /// <summary>
        /// The PascalCase block continues the same numbering: RedirectToVendor is 105, so this
        /// member is 106.
        /// </summary>
        InviteFailure,
        InviteSuccessful,
        ParticipantLogout,
        ParticipantLogin,
        ReconnectFailed,
        RedialFromVendor,
        Redial,
        CommandNotPermitted,
        GuestFailedToSignIn,

        /// <summary>
        /// Declared last, its value equals the number of members above it, 115 here, and it shifts
        /// whenever a member is added before it.
        /// </summary>
        USER_MESSAGE_TYPE_NO_MESSAGE
    }
}
