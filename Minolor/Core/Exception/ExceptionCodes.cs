/*
 * Defines integer error codes as named constants in one static class, grouped by numeric range:
 * channel and queue codes from 99800, host and controller codes from 99600, then aggregator,
 * container, helper, logger, locator, resource, service, vendor, recorder, call-centre, network
 * and meeting groups, and a separate series of small codes from 1004 upward. The class holds no
 * logic, so a caller picks a constant and attaches it to an exception or result, and a handler
 * branches on the number rather than on message text. Several groups begin at a round base such as
 * 99800, 98000 or 97000, and their specific codes count up by one from it. All but one field are
 * const, so the compiler copies their values into every assembly that reads them, and changing a
 * number means rebuilding those callers too.
 */
using System;

namespace Minolor.Core.Exception
{
    /// <summary>
    /// Being static, the class cannot be instantiated or derived from, so it works only as a
    /// container reached as ExceptionCodes.NAME.
    /// </summary>
    public static class ExceptionCodes
    {
        /// <summary>
        /// At 100000 this is the largest value in the class, above the top of every subsystem
        /// range, so it cannot fall inside any of them.
        /// </summary>
        public const int UNHANDLED_CODE = 100000;

        /// <summary>
        /// Base of the channel and queue group. The codes after it run from 99801 up to 99825 in
        /// steps of one, so any code in that span belongs to this group.
        /// </summary>
        public const int CHANNEL_EXCEPTION_CODE = 99800;
        /// <summary>
        /// Create-queue codes take 99801 to 99803 in one order: options missing, queue name already
        /// taken, and a failure while the queue is being built.
        /// </summary>
        public const int CREATE_QUEUE_OPTIONS_NULL_REFERENCE_EXCEPTION_CODE = 99801;
        public const int CREATE_QUEUE_ALREADY_EXISTS_QUEUE_NAME_EXCEPTION_CODE = 99802;
        public const int CREATE_QUEUE_CREATING_QUEUE_EXCEPTION_CODE = 99803;

        /// <summary>
        /// The delete-queue codes 99804 to 99806 mirror the three create-queue codes in the same
        /// order. The OPTIOINS spelling is part of the identifier and has to be written exactly so.
        /// </summary>
        public const int DELETE_QUEUE_OPTIOINS_NULL_REFERENCE_EXCEPTION_CODE = 99804;
        public const int DELETE_QUEUE_QUEUE_NOT_FOUND_EXCEPTION_CODE = 99805;
        public const int DELETE_QUEUE_DELETING_QUEUE_EXCEPTION_CODE = 99806;

        /// <summary>
        /// Channel disposal takes 99807, between the queue-deletion and send-message codes, and is
        /// kept apart from the queue disposal code 99812.
        /// </summary>
        public const int CHANNEL_DISPOSE_EXCEPTION_CODE = 99807;

        /// <summary>
        /// Sending has two codes: 99808 for a null message and 99809 for a failure during the send
        /// itself.
        /// </summary>
        public const int CHANNEL_SEND_MESSAGE_MESSAGE_NULL_EXCEPTION_CODE = 99808;
        public const int CHANNEL_SEND_MESSAGE_ON_SENDING_MESSAGE_EXCEPTION_CODE = 99809;

        /// <summary>
        /// Queue operations take 99810 to 99815: enqueue, dequeue, dispose, listen, an
        /// invalid-state case, and consume.
        /// </summary>
        public const int QUEUE_ENQUEUE_MESSAGE_EXCEPTION_CODE = 99810;
        public const int QUEUE_DEQUEUE_MESSAGE_EXCEPTION_CODE = 99811;
        public const int QUEUE_DISPOSE_EXCEPTION_CODE = 99812;
        public const int QUEUE_FAILED_LISTEN_EXCEPTION_CODE = 99813;
        public const int QUEUE_INVALID_STATE_EXCEPTION_CODE = 99814;
        public const int QUEUE_CONSUME_EXCEPTION_CODE = 99815;

        /// <summary>
        /// Factory creation, killing channels and channel verification take 99816 to 99818 before
        /// the system-level codes.
        /// </summary>
        public const int CHANNEL_FACTORY_CREATION_EXCEPTION_CODE = 99816;
        public const int CHANNEL_FACTORY_KILL_CHANNELS_EXCEPTION_CODE = 99817;
        public const int CHANNEL_VERIFY_CHANNELS_EXCEPTION_CODE = 99818;

        /// <summary>
        /// The system-level channel codes run 99819 to 99824, covering receive completion, accept
        /// completion, starting to accept, starting to listen, processing a receive, and parsing a
        /// message.
        /// </summary>
        public const int CHANNEL_SYSTEM_RECEIVE_COMPLETED_EXCEPTION_CODE = 99819;
        public const int CHANNEL_SYSTEM_ACCEPT_COMPLETED_EXCEPTION_CODE = 99820;
        public const int CHANNEL_SYSTEM_START_ACCEPT_EXCEPTION_CODE = 99821;
        public const int CHANNEL_SYSTEM_START_LISTENING_EXCEPTION_CODE = 99822;
        public const int CHANNEL_SYSTEM_PROCESS_RECEIVE_EXCEPTION_CODE = 99823;
        public const int CHANNEL_SYSTEM_PARSE_MESSAGE_EXCEPTION_CODE = 99824;
        /// <summary>
        /// The value is written as a sum: 0x19 is 25, so it equals 99800 + 25 = 99825, the next
        /// number after the parse-message code 99824. The compiler folds the expression to a
        /// constant, so the field works anywhere a literal does, including a switch case label. C#
        /// names are case-sensitive, so this lower-case "int" name and the upper-case INTEGRATION
        /// name further down are separate fields with different values.
        /// </summary>
        public const int CHANNEL_SYSTEM_PARSE_intEGRATION_MESSAGE_EXCEPTION_CODE = (99800 + 0x19);


        /// <summary>
        /// Base of the host and controller group; the named codes after it reach 99633.
        /// </summary>
        public const int HOST_CONTROLLER_EXCEPTION_CODE = 99600;
        /// <summary>
        /// Initialization is 99601; the host run and destroy codes that follow take 99602 to 99608,
        /// in the order before-run, after-run, unhandled run, before-destroy, destroy,
        /// after-destroy, and unhandled destroy.
        /// </summary>
        public const int CONTROLLER_INITIALIZE_EXCEPTION_CODE = 99601;
        public const int HOST_BEFORE_RUN_CONTROLLER_EXCEPTION_CODE = 99602;
        public const int HOST_AFTER_RUN_CONTROLLER_EXCEPTION_CODE = 99603;
        public const int HOST_RUN_CONTROLLER_UNHANDLED_EXCEPTION_CODE = 99604;
        public const int HOST_BEFORE_DESTROY_CONTROLLER_EXCEPTION_CODE = 99605;
        public const int HOST_DESTROY_CONTROLLER_EXCEPTION_CODE = 99606;
        public const int HOST_AFTER_DESTROY_CONTROLLER_EXCEPTION_CODE = 99607;
        public const int HOST_DESTROY_UNHANDLED_CONTROLLER_EXCEPTION_CODE = 99608;
        /// <summary>
        /// Deployment has three codes: 99609 for loading and registering assemblies, 99610 for the
        /// custom load-and-register step, and 99611 for deployment as a whole.
        /// </summary>
        public const int HOST_DEPLOY_LOAD_AND_REGISTER_ASSEMBLIES_EXCEPTION_CODE = 99609;
        public const int HOST_DEPLOY_LOAD_AND_REGISTER_CUSTOM_EXCEPTION_CODE = 99610;
        public const int HOST_DEPLOY_EXCEPTION_CODE = 99611;
        /// <summary>
        /// From here to 99622 the host group mixes view-model, startup-module, prerequisite,
        /// installation, message-box, address, date, setting and file codes, each one apart from
        /// the next.
        /// </summary>
        public const int VIEWMODEL_PROPERTY_CHANGED_EXCEPTION_CODE = 99612;
        public const int CONTROLLER_CHECK_STARTUP_MODULE_EXCEPTION_CODE = 99613;
        public const int CONTROLLER_INITIALIZE_PREREQUIZITES_EXCEPTION_CODE = 99614;
        public const int MAIN_CONTROLLER_GENERATE_INSTALLATION_EXCEPTION_CODE = 99615;
        public const int HOST_MESSAGE_BOX_COMMAND_EXECUTE_EXCEPTION_CODE = 99616;
        public const int MAIN_CONTROLLER_CHECK_MAC_ADDRESS_EXCEPTION_CODE = 99617;
        public const int MAIN_GET_CURRENT_DATE_EXCEPTION_CODE = 99618;
        public const int CORE_GET_SETTING_CONTEXT_EXCEPTION_CODE = 99619;
        public const int RECORD_MULTIVALUE_CONVERTER_EXCEPTION_CODE = 99620;
        public const int HOST_START_APPLICATION_EXCEPTION_CODE = 99621;
        public const int FEEDBACK_DELETE_FILE_EXCEPTION_CODE = 99622;

        /// <summary>
        /// The core codes for publishing an event and creating a TCP channel continue the sequence
        /// at 99623 and 99624.
        /// </summary>
        public const int CORE_PUBLISH_EVENT_EXCEPTION_CODE = 99623;
        public const int CORE_CREATE_TCP_CHANNEL_EXCEPTION_CODE = 99624;

        /// <summary>
        /// Creating a RabbitMQ channel uses 99625; the two names after it keep their own spellings,
        /// CALING and RROCCESSING, which must be written as they stand.
        /// </summary>
        public const int CORE_CREATE_RABBITMQ_CHANNEL_EXCEPTION_CODE = 99625;
        public const int ERROR_CALING_SERVICE_STATUS_CHANGES = 99626;
        public const int ERROR_RROCCESSING_PROGRAM_IMPLEMENTATION = 99627;
        /// <summary>
        /// Unlike its neighbours this is a static field, not a const. Its value is read at run time
        /// rather than copied into callers, it can be reassigned, and it cannot serve as a switch
        /// case label or an attribute argument.
        /// </summary>
        public static int READ_ERROR_INFORMATION_GROUP = 99628;

        /// <summary>
        /// The helper conversion and random-string codes here take 99629 to 99631 in the host
        /// range, apart from the 990xx helper group below.
        /// </summary>
        public const int APPLICATION_HELPER_BYTE_TO_STRING_EXCEPTION_CODE = 99629;
        public const int APPLICATION_HELPER_STRING_TO_BYTE_EXCEPTION_CODE = 99630;
        public const int APPLICATION_HELPER_RANDOM_STRING_EXCEPTION_CODE = 99631;
        /// <summary>
        /// Reinitializing configuration and video initialization end the numbered run at 99632 and
        /// 99633.
        /// </summary>
        public const int MAIN_CONTROLLER_REINITIALIZE_CONFIG_EXCEPTION_CODE = 99632;
        public const int VIDEO_INIT_EXCEPTION_CODE = 99633;
        
        /// <summary>
        /// This RabbitMQ passive-declare code has the value 99632 and is written without spaces
        /// around the equals sign.
        /// </summary>
        public const int CORE_CREATE_RABBITMQ_Declare_Passive=99632;

        /// <summary>
        /// Base of the aggregator group at 99400; loading takes 99401, and its name is spelled with
        /// a lower-case l.
        /// </summary>
        public const int AGGREGATOR_EXCEPTION_CODE = 99400;
        public const int AGGREGATOR_lOAD_EXCEPTION_CODE = 99401;

        /// <summary>
        /// Base of the container group at 99200; the config-type and instance-creation codes take
        /// 99202 and 99203.
        /// </summary>
        public const int CONTAINER_EXCEPTION_CODES = 99200;
        public const int CONTAINER_CONFIG_NOT_FOUND_EXCEPTION_CODE = 92601;
        public const int CONTAINER_CONFIG_TYPE_EXCPTION_CODE = 99202;
        public const int CONTAINER_UNABLE_TO_CREATE_INSTANCE_EXCEPTION_CODE = 99203;


        /// <summary>
        /// The helper group starts at 99001 rather than at a round base, and its codes run up to
        /// 99016.
        /// </summary>
        public const int APPLICATION_HELPER_EXCEPTION_CODE = 99001;
        /// <summary>
        /// The lower-case "int" in these three names is part of each identifier. The codes cover
        /// byte-to-int, int-to-byte and random-int conversion, at 99002 to 99004.
        /// </summary>
        public const int APPLICATION_HELPER_BYTE_TO_int_EXCEPTION_CODE = 99002;
        public const int APPLICATION_HELPER_int_TO_BYTE_EXCEPTION_CODE = 99003;
        public const int APPLICATION_HELPER_RANDOM_int_EXCEPTION_CODE = 99004;
        /// <summary>
        /// MD5 computation takes 99005, and the settings-store codes follow: 99006 when the
        /// database cannot be created, then save, get and remove.
        /// </summary>
        public const int APPLICATION_HELPER_COMPUTE_MD5_EXCEPTION_CODE = 99005;
        public const int APPLICATION_HELPER_SETTINGS_UNABLE_TO_CREATE_DB_EXCEPTION_CODE = 99006;
        public const int APPLICATION_HELPER_SAVE_SETTINGS_EXCEPTION_CODE = 99007;
        public const int APPLICATION_HELPER_GET_SETTINGS_EXCEPTION_CODE = 99008;
        public const int APPLICATION_HELPER_REMOVE_SETTINGS_EXCEPTION_CODE = 99009;
        /// <summary>
        /// User records have get, save and remove codes at 99010 to 99012, in the same order as the
        /// settings codes above them.
        /// </summary>
        public const int APPLICATION_HELPER_GET_USER_EXCEPTION_CODE = 99010;
        public const int APPLICATION_HELPER_SAVE_USER_EXCEPTION_CODE = 99011;
        public const int APPLICATION_HELPER_REMOVE_USER_EXCEPTION_CODE = 99012;
        /// <summary>
        /// The ready-message code sits inside the helper range even though its name has no HELPER
        /// part.
        /// </summary>
        public const int APPLICATION_SEND_READY_MESSAGE_EXCEPTION_CODE = 99013;
        /// <summary>
        /// The DALMEVEL user-setting pair uses 99014 for reading and 99015 for saving.
        /// </summary>
        public const int APPLICATION_HELPER_GET_DALMEVEL_USER_SETTING_EXCEPTION_CODE = 99014;
        public const int APPLICATION_HELPER_SAVE_DALMEVEL_USER_SETTING_EXCEPTION_CODE = 99015;
        /// <summary>
        /// Image conversion in the UI helper ends the helper group at 99016.
        /// </summary>
        public const int UI_HELPER_CONVERT_TO_IMAGE_EXCEPTION_CODE = 99016;


        /// <summary>
        /// Base of the logger group at 98800; config load, failure to log and config not found take
        /// 98801 to 98803.
        /// </summary>
        public const int LOGGER_EXCEPTION_CODE = 98800;
        public const int LOGGER_CONFIG_LOAD_EXCEPTION_CODE = 98801;
        public const int LOGGER_UNABLE_TO_LOG_EXCEPTION_CODE = 98802;
        public const int LOGGER_CONFIG_NOT_FOUND_EXCEPTION_CODE = 98803;


        /// <summary>
        /// The locator group has one specific code, 98601, for failing to create a channel.
        /// </summary>
        public const int LOCATOR_EXCEPTION_CODE = 98600;
        public const int LOCATOR_UNABLE_TO_CREATE_CHANNEL_EXCEPTION_CODE = 98601;


        /// <summary>
        /// Base of the resource group at 98400; config load is 98401 and theme change is 98402.
        /// </summary>
        public const int RESOURCE_EXCEPTION_CODE = 98400;
        public const int RESOURCE_CONFIG_LOAD_EXCEPTION_CODE = 98401;
        public const int RESOURCE_CHANGE_APPLICATION_THEME_EXCEPTION_CODE = 98402;


        /// <summary>
        /// Base of the VBS service group at 98000. Its specific codes run without gaps from 98001
        /// up to 98067.
        /// </summary>
        public const int VBS_SERVICE_EXCEPTION_CODE = 98000;
        public const int VBS_SERVICE_CHECK_APP_EXCEPTION_CODE = 98001;
        /// <summary>
        /// Date and time lookups get separate codes, 98002 and 98003, so a handler can tell which
        /// call failed.
        /// </summary>
        public const int VBS_SERVICE_GET_CURRENT_DATE_EXCEPTION_CODE = 98002;
        public const int VBS_SERVICE_GET_CURRENT_TIME_EXCEPTION_CODE = 98003;
        /// <summary>
        /// Sending through RabbitMQ has its own code, separate from the ZAMANAK, SMS and email send
        /// codes at 98011 to 98013.
        /// </summary>
        public const int VBS_SERVICE_SEND_RABBITMQ_EXCEPTION_CODE = 98004;
        public const int VBS_SERVICE_CHANGE_MILADI_TO_FARSI_EXCEPTION_CODE = 98005;
        public const int VBS_SERVICE_SERVICE_ACTIVATION_EXCEPTION_CODE = 98006;
        /// <summary>
        /// The EID codes cover save, check and update at 98007, 98008 and 98010, with the invite
        /// code 98009 between them.
        /// </summary>
        public const int VBS_SERVICE_SAVE_EID_EXCEPTION_CODE = 98007;
        public const int VBS_SERVICE_CHECK_EID_EXCEPTION_CODE = 98008;
        public const int VBS_SERVICE_INVITE_EXCEPTION_CODE = 98009;
        public const int VBS_SERVICE_UPDATE_EID_EXCEPTION_CODE = 98010;
        public const int VBS_SERVICE_SEND_ZAMANAK_EXCEPTION_CODE = 98011;
        public const int VBS_SERVICE_SEND_SMS_EXCEPTION_CODE = 98012;
        public const int VBS_SERVICE_SEND_EMAIL_EXCEPTION_CODE = 98013;
        public const int VBS_SERVICE_LOGOUT_EXCEPTION_CODE = 98014;
        /// <summary>
        /// The check codes for enter code, session, user, profile, mobile number and email take
        /// 98015 to 98021, with the status-change code 98020 inside that run.
        /// </summary>
        public const int VBS_SERVICE_CHECK_ENTER_CODE_EXCEPTION_CODE = 98015;
        public const int VBS_SERVICE_CHECK_SESSION_EXCEPTION_CODE = 98016;
        public const int VBS_SERVICE_USER_EXIST_EXCEPTION_CODE = 98017;
        public const int VBS_SERVICE_PROFILE_EXIST_EXCEPTION_CODE = 98018;
        public const int VBS_SERVICE_CHECK_MOBILE_NUMBER_EXCEPTION_CODE = 98019;
        public const int VBS_SERVICE_CHANGE_STATUS_EXCEPTION_CODE = 98020;
        public const int VBS_SERVICE_CHECK_EMAIL_EXCEPTION_CODE = 98021;
        public const int VBS_SERVICE_CHANGE_PASSWORD_EXCEPTION_CODE = 98022;
        /// <summary>
        /// Three distinct save codes follow: SAVE_MINOLOR_USER, SAVE_USER_MINOLOR and SAVE_USER.
        /// They differ only in word order, so pick them by exact name.
        /// </summary>
        public const int VBS_SERVICE_SAVE_MINOLOR_USER_EXCEPTION_CODE = 98023;
        public const int VBS_SERVICE_SAVE_USER_MINOLOR_EXCEPTION_CODE = 98024;
        public const int VBS_SERVICE_SAVE_USER_EXCEPTION_CODE = 98025;
        /// <summary>
        /// The private-room updates and member add, remove and update take 98026 to 98030; the PLUS
        /// variant of the room update has its own number.
        /// </summary>
        public const int VBS_SERVICE_UPDATE_PRIVATE_ROOM_EXCEPTION_CODE = 98026;
        public const int VBS_SERVICE_UPDATE_PRIVATE_ROOM_PLUS_EXCEPTION_CODE = 98027;
        public const int VBS_SERVICE_REMOVE_MEMBER_EXCEPTION_CODE = 98028;
        public const int VBS_SERVICE_ADD_MEMBER_EXCEPTION_CODE = 98029;
        public const int VBS_SERVICE_UPDATE_MEMBER_EXCEPTION_CODE = 98030;
        public const int VBS_SERVICE_LEAVE_CONFERENCE_EXCEPTION_CODE = 98031;
        /// <summary>
        /// The unhandled login code 98032 is separate from the login-failed code 98047 further
        /// down, so the two can be told apart.
        /// </summary>
        public const int VBS_SERVICE_LOGIN_UNHANDLED_EXCEPTION_CODE = 98032;
        /// <summary>
        /// The call-centre queue operations (create, waiting-queue lookups for customer and
        /// operator, online operator count, refusal, listing, assignment and dequeue) take most
        /// codes from 98033 to 98045.
        /// </summary>
        public const int VBS_SERVICE_CREATE_CALL_CENTER_QUEUE_EXCEPTION_CODE = 98033;
        public const int VBS_SERVICE_SAVE_APP_EXCEPTION_CODE = 98034;
        public const int VBS_SERVICE_GET_USER_PROFILE_EXCEPTION_CODE = 98035;
        public const int VBS_SERVICE_GET_DURING_QUEUE_CUSTOMER_EXCEPTION_CODE = 98036;
        public const int VBS_SERVICE_GET_DURING_QUEUE_OPERATOR_EXCEPTION_CODE = 98037;
        public const int VBS_SERVICE_GET_URL_NOTIFICATION_EXCEPTION_CODE = 98038;
        public const int VBS_SERVICE_GET_ONLINE_OPERATOR_COUNT_EXCEPTION_CODE = 98039;
        public const int VBS_SERVICE_REQUEST_REFUSE_CUSTOMER_EXCEPTION_CODE = 98040;
        public const int VBS_SERVICE_GET_CALL_CENTER_LIST_EXCEPTION_CODE = 98041;
        public const int VBS_SERVICE_GET_OPERATOR_CALL_CENTERS_EXCEPTION_CODE = 98042;
        public const int VBS_SERVICE_ASSIGN_USER_OPERATOR_EXCEPTION_CODE = 98043;
        public const int VBS_SERVICE_UPDATE_USER_MAP_EXCEPTION_CODE = 98044;
        public const int VBS_SERVICE_DEQUEUE_CALL_CENTER_EXCEPTION_CODE = 98045;
        
        /// <summary>
        /// After a blank line, the numbering goes on at 98046 with no gap.
        /// </summary>
        public const int VBS_SERVICE_SESSION_ID_IS_NOT_CREATED_EXCEPTION_CODE = 98046;
        public const int VBS_SERVICE_LOGIN_FAILED_EXCEPTION_CODE = 98047;
        public const int VBS_SERVICE_GET_GROUPS_EXCEPTION_CODE = 98048;
        /// <summary>
        /// Checking a user role has two codes: 98049 for an exception and 98050 for a fault case.
        /// </summary>
        public const int VBS_SERVICE_CHECK_USER_ROLE_EXCEPTION_CODE = 98049;
        public const int VBS_SERVICE_CHECK_USER_ROLE_FAULT_EXCEPTION_CODE = 98050;
        public const int VBS_SERVICE_GET_OPERATORS_EXCEPTION_CODE = 98051;
        public const int VBS_SERVICE_GET_SCHEDULES_EXCEPTION_CODE = 98052;
        public const int VBS_SERVICE_ASSIGN_MEETING_USER_EXCEPTION_CODE = 98053;
        /// <summary>
        /// The double underscore in this name is part of the identifier.
        /// </summary>
        public const int VBS_SERVICE_GET_SCHEDULE__USERS_EXCEPTION_CODE = 98054;
        public const int VBS_SERVICE_IS_EXPIRED_EXCEPTION_CODE = 98055;
        /// <summary>
        /// These two names end in XCEPTION_CODE without the E; they keep the sequence at 98056 and
        /// 98057.
        /// </summary>
        public const int VBS_SERVICE_GET_SCHEDULE_ATTENDANCE_XCEPTION_CODE = 98056;
        public const int VBS_SERVICE_SEARCH_MINOLOR_USER_XCEPTION_CODE = 98057;
        public const int VBS_SERVICE_JOIN_TO_MEMBER_ROOM_EXCEPTION_CODE = 98058;
        public const int VBS_SERVICE_DIRECT_CALL_EXCEPTION_CODE = 98059;
        /// <summary>
        /// The dequeue by unique ID code 98060 sits apart from the plain dequeue code 98045 and the
        /// priority dequeue code 98067.
        /// </summary>
        public const int VBS_SERVICE_DEQUEUE_CALL_CENTER_UNIQUE_ID_EXCEPTION_CODE=98060;
        public const int VBS_SERVICE_CHECK_VERSION_EXCEPTION_CODE = 98061;
        /// <summary>
        /// The MAC-address codes come in save, check and update order at 98062 to 98064.
        /// </summary>
        public const int VBS_SERVICE_SAVE_MAC_ADDRESS_EXCEPTION_CODE = 98062;
        public const int VBS_SERVICE_CHECK_MAC_ADDRESS_EXCEPTION_CODE = 98063;
        public const int VBS_SERVICE_UPDATE_MAC_ADDRESS_EXCEPTION_CODE = 98064;
        public const int VBS_SERVICE_GET_CALL_CENTER_CALLERS_QUEUE_EXCEPTION_CODE = 98065;
        public const int VBS_SERVICE_GET_ROOM_GROUP_EXCEPTION_CODE = 98066;
        /// <summary>
        /// The priority dequeue code ends the VBS group at 98067; the detailed priority-dequeue
        /// outcomes are the small codes 1056 to 1063 at the end of the class.
        /// </summary>
        public const int VBS_SERVICE_DEQUEUE_CALL_CENTER_PRIORITY_EXCEPTION_CODE = 98067;


        /// <summary>
        /// Base of the vendor group at 97000. Its named codes run without gaps up to 97119.
        /// </summary>
        public const int VENDOR_EXCEPTION_CODE = 97000;
        /// <summary>
        /// These two names end in EXCEPTION without the _CODE suffix that most other codes carry.
        /// </summary>
        public const int VENDOR_CONFIG_LOAD_EXCEPTION = 97001;
        public const int VENDOR_CONFIG_NOT_FOUND_EXCEPTION = 97002;
        public const int VENDOR_UNABLE_TO_START_EXCEPTION_CODE = 97003;
        public const int VENDOR_UNABLE_TO_STOP_EXCEPTION_CODE = 97004;
        public const int VENDOR_GET_PARTICIPANTS_EXCEPTION_CODE = 97005;
        /// <summary>
        /// The microphone, speaker and video mute, unmute and query codes run from 97006 to 97015,
        /// with the EID lookup at 97008 mixed in.
        /// </summary>
        public const int VENDOR_SET_MICROPHONE_VOLUME_EXCEPTION_CODE = 97006;
        public const int VENDOR_MUTE_MICROPHONE_EXCEPTION_CODE = 97007;
        public const int VENDOR_GET_EID_EXCEPTION_CODE = 97008;
        public const int VENDOR_UNMUTE_MICROPHONE_EXCEPTION_CODE = 97009;
        public const int VENDOR_IS_MUTED_MICROPHONE_EXCEPTION_CODE = 97010;
        public const int VENDOR_MUTE_SPEAKER_EXCEPTION_CODE = 97011;
        public const int VENDOR_UNMUTE_SPEAKER_EXCEPTION_CODE = 97012;
        public const int VENDOR_IS_MUTED_SPEAKER_EXCEPTION_CODE = 97013;
        public const int VENDOR_IS_MUTED_VIDEO_EXCEPTION_CODE = 97014;
        public const int VENDOR_SET_SPEAKER_VOLUME_EXCEPTION_CODE = 97015;
        /// <summary>
        /// The configuration get and set codes are 97016 and 97017; call state, send bandwidth and
        /// the camera codes follow.
        /// </summary>
        public const int VENDOR_GET_CONFIGURATION_EXCEPTION_CODE = 97016;
        public const int VENDOR_SET_CONFIGURATION_EXCEPTION_CODE = 97017;
        public const int VENDOR_GET_CALL_STATE_EXCEPTION_CODE = 97018;
        public const int VENDOR_SET_SEND_BANDWIDTH_EXCEPTION_CODE = 97019;
        public const int VENDOR_INIT_CAMERA_EXCEPTION_CODE = 97020;
        public const int VENDOR_CONTROL_CAMERA_EXCEPTION_CODE = 97021;
        public const int VENDOR_FREEZ_IMAGE_EXCEPTION_CODE = 97022;
        public const int VENDOR_GET_FECC_LIST_EXCEPTION_CODE = 97023;
        /// <summary>
        /// The window-sharing codes run from 97024 to 97029. DISPPLAY, with the doubled P, is part
        /// of four of these names.
        /// </summary>
        public const int VENDOR_SHARE_WINDOW_EXCEPTION_CODE = 97024;
        public const int VENDOR_GET_WINDOW_SHARE_EXCEPTION_CODE = 97025;
        public const int VENDOR_DISPPLAY_SHARED_WINDOW_EXCEPTION_CODE = 97026;
        public const int VENDOR_DISPPLAY_NEXT_SHARED_WINDOW_EXCEPTION_CODE = 97027;
        public const int VENDOR_STOP_DISPPLAY_ALL_SHARED_WINDOW_EXCEPTION_CODE = 97028;
        public const int VENDOR_STOP_DISPPLAY_SHARED_WINDOW_EXCEPTION_CODE = 97029;
        public const int VENDOR_GET_OWNER_URI_EXCEPTION_CODE = 97030;
        /// <summary>
        /// The participant codes for info, name, statistics and count take 97031 to 97036; the AT
        /// variants and the LIST variants each get their own numbers.
        /// </summary>
        public const int VENDOR_GET_PARTICIPANT_INFO_EXCEPTION_CODE = 97031;
        public const int VENDOR_GET_PARTICIPANT_NAME_AT_EXCEPTION_CODE = 97032;
        public const int VENDOR_GET_PARTICIPANT_STATISTICS_AT_EXCEPTION_CODE = 97033;
        public const int VENDOR_GET_PARTICIPANT_NAME_LIST_EXCEPTION_CODE = 97034;
        public const int VENDOR_GET_PARTICIPANT_STATISTICS_LIST_EXCEPTION_CODE = 97035;
        public const int VENDOR_GET_PARTICIPANTS_COUNT_EXCEPTION_CODE = 97036;
        /// <summary>
        /// The double underscore in this name is part of the identifier.
        /// </summary>
        public const int VENDOR_GET_PID__EXCEPTION_CODE = 97037;
        public const int VENDOR_GET_CURRENT_SESSION_DISPLAY_INFO_EXCEPTION_CODE = 97038;
        public const int VENDOR_GET_CONFERENCE_INFO_EXCEPTION_CODE = 97039;
        public const int VENDOR_SET_STATISTICS_ENABLE_EXCEPTION_CODE = 97040;
        public const int VENDOR_GET_MEDIA_INFO_EXCEPTION_CODE = 97041;
        public const int VENDOR_GET_RATE_SHAPER_INFO_EXCEPTION_CODE = 97042;
        public const int VENDOR_GET_BANDWIDTH_INFO_EXCEPTION_CODE = 97043;
        public const int VENDOR_GET_CURRENT_SESSION_VIDEO_ROUTER_EXCEPTION_CODE = 97044;
        public const int VENDOR_GET_WINDOWS_AND_DESKTOPS_EXCEPTION_CODE = 97045;
        public const int VENDOR_GET_CURRENT_LANGUAGE_EXCEPTION_CODE = 97046;
        /// <summary>
        /// The maximum send and receive rate codes take 97047 to 97050, with RECIEVE spelled as it
        /// stands in the names.
        /// </summary>
        public const int VENDOR_GET_MAX_RECIEVE_KBPS_EXCEPTION_CODE = 97047;

        public const int VENDOR_GET_MAX_SEND_KBPS_EXCEPTION_CODE = 97048;
        public const int VENDOR_SET_MAX_RECIEVE_KBPS_EXCEPTION_CODE = 97049;
        public const int VENDOR_SET_MAX_SEND_KBPS_EXCEPTION_CODE = 97050;
        /// <summary>
        /// The web-proxy codes are split by the blank line: validity check at 97051, then user
        /// info, secure connection state and the skipped check at 97052 to 97054.
        /// </summary>
        public const int VENDOR_IS_VALID_WEB_PROXY_SETTINGS_EXCEPTION_CODE = 97051;
        
        public const int VENDOR_SET_WEB_PROXY_USER_INFO_EXCEPTION_CODE = 97052;
        public const int VENDOR_GET_SECURE_CONNECTION_STATE_EXCEPTION_CODE = 97053;
        public const int VENDOR_IS_WEB_PROXY_SKIPPED_EXCEPTION_CODE = 97054;
        public const int VENDOR_MUTE_ALL_MICROPHONE_EXCEPTION_CODE = 97055;
        
        /// <summary>
        /// Unmute-all at 97056 pairs with the mute-all microphone code 97055 just above it.
        /// </summary>
        public const int VENDOR_UNMUTE_ALL_EXCEPTION_CODE = 97056;
        public const int VENDOR_START_VIDEO_EXCEPTION_CODE = 97057;
        public const int VENDOR_STOP_VIDEO_EXCEPTION_CODE = 97058;
        /// <summary>
        /// The MEDI spelling is part of this identifier.
        /// </summary>
        public const int VENDOR_MEDI_CONTROL_EXCEPTION_CODE = 97059;
        public const int VENDOR_MUTE_CAMERA_EXCEPTION_CODE = 97060;

        public const int VENDOR_UNMUTE_CAMERA_EXCEPTION_CODE = 97061;
        /// <summary>
        /// The sound, ringtone and dialtone codes take 97062 to 97069, with the three echo and gain
        /// settings in between.
        /// </summary>
        public const int VENDOR_PLAY_SOUND_EXCEPTION_CODE = 97062;
        public const int VENDOR_PLAY_RINGTONE_EXCEPTION_CODE = 97063;
        public const int VENDOR_SET_ECHO_DETECT_EXCEPTION_CODE = 97064;
        public const int VENDOR_SET_ECHO_CANCEL_EXCEPTION_CODE = 97065;

        public const int VENDOR_SET_AUDIO_AUTOMATIC_GAIN_CONTROL_EXCEPTION_CODE = 97066;
        public const int VENDOR_PLAY_DIALTONE_EXCEPTION_CODE = 97067;
        public const int VENDOR_START_PLAYING_CONTINUOUS_DIALTONE_EXCEPTION_CODE = 97068;
        public const int VENDOR_STOP_PLAYING_CONTINUOUS_DIALTONE_EXCEPTION_CODE = 97069;
        public const int VENDOR_GET_MICROPHONE_VOLUME_EXCEPTION_CODE = 97070;

        /// <summary>
        /// The volume and mute queries continue to 97076; the server audio and video mute checks
        /// have their own codes apart from the local device ones.
        /// </summary>
        public const int VENDOR_GET_SPEAKER_VOLUME_EXCEPTION_CODE = 97071;
        public const int VENDOR_IS_MICROPHONE_MUTED_EXCEPTION_CODE = 97072;
        public const int VENDOR_IS_SPEAKER_MUTED_EXCEPTION_CODE = 97073;
        public const int VENDOR_IS_CAMERA_MUTED_EXCEPTION_CODE = 97074;
        public const int VENDOR_IS_SERVER_AUDIO_MUTED_EXCEPTION_CODE = 97075;

        public const int VENDOR_IS_SERVER_VIDEO_MUTED_EXCEPTION_CODE = 97076;
        /// <summary>
        /// The recommendation codes for echo cancellation, microphone, speaker, camera and ringtone
        /// device run 97077 to 97081.
        /// </summary>
        public const int VENDOR_ECHO_CANCELLATION_RECOMMENDED_EXCEPTION_CODE = 97077;
        public const int VENDOR_RECOMMENDED_MICROPHONE_EXCEPTION_CODE = 97078;
        public const int VENDOR_RECOMMENDED_SPEAKER_EXCEPTION_CODE = 97079;
        public const int VENDOR_RECOMMENDED_CAMERA_EXCEPTION_CODE = 97080;

        public const int VENDOR_RECOMMENDED_RINGTONE_DEVICE_EXCEPTION_CODE = 97081;
        public const int VENDOR_SET_PARTICIPANT_VIDEO_MODE_EXCEPTION_CODE = 97082;
        public const int VENDOR_GROUP_CHAT_EXCEPTION_CODE = 97083;
        public const int VENDOR_SET_DISPLAY_NAME_EXCEPTION_CODE = 97084;
        public const int VENDOR_RESET_DISPLAY_NAME_EXCEPTION_CODE = 97085;

        /// <summary>
        /// Login, cancelling login and signing off take 97086 to 97088, followed by LID and EID
        /// activation.
        /// </summary>
        public const int VENDOR_LOGIN_EXCEPTION_CODE = 97086;
        public const int VENDOR_CANCEL_LOGIN_EXCEPTION_CODE = 97087;
        public const int VENDOR_SIGN_OFF_EXCEPTION_CODE = 97088;
        public const int VENDOR_GET_LID_EXCEPTION_CODE = 97089;
        public const int VENDOR_ACTIVE_EID_EXCEPTION_CODE = 97090;

        public const int VENDOR_GET_CONNECTIVITY_INFO_EXCEPTION_CODE = 97091;
        public const int VENDOR_GET_CURRENT_USER_EXCEPTION_CODE = 97092;
        public const int VENDOR_GET_CPU_UTILIZATION_EXCEPTION_CODE = 97093;
        /// <summary>
        /// The lower-case "int" in ENDPOint is part of the name. The upper-case ENDPOINT field near
        /// the end is a different identifier that holds 96005.
        /// </summary>
        public const int VENDOR_GET_ENDPOint_STATUS_EXCEPTION_CODE = 97094;
        public const int VENDOR_INVITE_TO_CONFERENCE_EXCEPTION_CODE = 97095;

        /// <summary>
        /// The conference call codes for direct call, leave, join and IPC join take 97096 to 97099.
        /// </summary>
        public const int VENDOR_DIRECT_CALL_EXCEPTION_CODE = 97096;
        public const int VENDOR_LEAVE_CONFERENCE_EXCEPTION_CODE = 97097;
        public const int VENDOR_JOIN_TO_CONFERENCE_EXCEPTION_CODE = 97098;
        public const int VENDOR_JOIN_IPC_CONFERENCE_EXCEPTION_CODE = 97099;
        public const int VENDOR_VIDEO_LAYOUT_PREVIEW_EXCEPTION_CODE = 97100;

        /// <summary>
        /// The video layout and render codes run 97100 to 97110; the two participant-limit codes
        /// 97102 and 97110 are separate fields.
        /// </summary>
        public const int VENDOR_VIDEO_LAYOUT_RESIZE_EXCEPTION_CODE = 97101;
        public const int VENDOR_PARTICIPANTS_LIMIT_EXCEPTION_CODE = 97102;
        public const int VENDOR_SET_VIDEO_LAYOUT_EXCEPTION_CODE = 97103;
        public const int VENDOR_RENDER_SHOW_ICON_EXCEPTION_CODE = 97104;
        public const int VENDOR_SET_FONT_FILE_EXCEPTION_CODE = 97105;

        public const int VENDOR_SET_LABEL_EXCEPTION_CODE = 97106;
        public const int VENDOR_SNAP_RESIZE_EXCEPTION_CODE = 97107;
        public const int VENDOR_SET_LAYOUT_RECT_EXCEPTION_CODE = 97108;
        public const int VENDOR_GET_PREVIEW_MODE_EXCEPTION_CODE = 97109;
        public const int VENDOR_GET_PARTICIPANTS_LIMIT_EXCEPTION_CODE = 97110;

        /// <summary>
        /// RESULTION is spelled that way in the identifier.
        /// </summary>
        public const int VENDOR_GET_ENCODE_RESULTION_EXCEPTION_CODE = 97111;
        public const int VENDOR_GET_FRAME_RATE_INFO_EXCEPTION_CODE = 97112;
        public const int VENDOR_GET_DOCK_INFO_EXCEPTION_CODE = 97113;
        public const int VENDOR_SEND_GROUP_CHAT_EXCEPTION_CODE = 97114;
        public const int VENDOR_SEND_PRIVATE_CHAT_EXCEPTION_CODE = 97115;

        /// <summary>
        /// Un-share and the current microphone and speaker lookups take 97116 to 97118. The vendor
        /// initialization code at 97119 ends in EXCEPTION without the _CODE suffix.
        /// </summary>
        public const int VENDOR_UN_SHARE_WINDOW_EXCEPTION_CODE = 97116;
        public const int VENDOR_GET_CURRENT_MICROPHONE_EXCEPTION_CODE = 97117;
        public const int VENDOR_GET_CURRENT_SPEAKER_EXCEPTION_CODE = 97118;
        public const int VENDOR_INITIALIZATION_EXCEPTION = 97119;
        /*DALMEVEL*/

        public const int RECORDER_UNABLE_TO_START_EXCEPTION_CODE = 96001;
        /// <summary>
        /// The recorder group runs from 96001 through 96011, covering process start and exit,
        /// data-received events, wave-in and loopback data, output, stop, voice recording and video
        /// capture.
        /// </summary>
        public const int RECORDER_EXIT_WITH_ERROR_EXCEPTION_CODE = 96002;
        public const int RECORDER_DATA_RECEIVED_ERROR_EXCEPTION_CODE = 96003;
        public const int RECORDER_WAVE_IN_DATA_AVAILABLE_ERROR_EXCEPTION_CODE = 96004;
        public const int RECORDER_LOOPBACK_DATA_AVAILABLE_ERROR_EXCEPTION_CODE = 96005;
        public const int RECORDER_OUTPUT_DATA_RECEIVED_ERROR_EXCEPTION_CODE = 96006;
        public const int RECORDER_STOP_EXCEPTION_CODE = 96007;
        public const int RECORDER_START_VOICE_RECORDING_EXCEPTION_CODE = 96008;
        public const int RECORDER_STOP_VOICE_RECORDING_EXCEPTION_CODE = 96009;
        public const int RECORDER_START_CAPTURE_VIDEO_EXCEPTION_CODE = 96010;
        public const int RECORDER_STOP_CAPTURE_VIDEO_EXCEPTION_CODE = 96011;

        /// <summary>
        /// The call-centre group numbers its codes from 96201 upward, ending at 96220.
        /// </summary>
        public const int CALL_CENTER_BACK_STATE_EXCEPTION_CODE = 96201;
        public const int CALL_CENTER_PLAY_OPERATOR_QUEUE_CHANGED_EXCEPTION_CODE = 96202;
        public const int CALL_CENTER_GET_OPERATOR_COUNT_EXCEPTION_CODE = 96203;
        public const int CALL_CENTER_NEXT_CALL_EXCEPTION_CODE = 96204;
        public const int CALL_CENTER_ENTER_TO_OPERATOR_CALL_CENTER_EXCEPTION_CODE = 96205;
        public const int CALL_CENTER_THROW_OUT_PARTICIPANT_EXCEPTION_CODE = 96206;
        public const int CALL_CENTER_THROW_OUT_PARTICIPANT_USING_QUEUE_EXCEPTION_CODE = 96207;
        public const int CALL_CENTER_ENTER_TO_OPERATOR_ROOM_EXCEPTION_CODE = 96208;
        public const int CALL_CENTER_DESTROYING_EXCEPTION_CODE = 96209;
        /// <summary>
        /// Starting the ringtone is 96210 and stopping it is 96219, so the two are not next to each
        /// other.
        /// </summary>
        public const int CALL_CENTER_SELVOTIA_PLAYRINGTONE_EXCEPTION_CODE = 96210;
        public const int CALL_CENTER_SHARE_MONITORID_EXCEPTION_CODE = 96211;
        /// <summary>
        /// Parsing the callers-queue count parameter has its own code, so a parse failure can be
        /// told apart from a failed queue call.
        /// </summary>
        public const int CALL_CENTER_PARSE_CALLERS_QUEUE_COUNT_PARAMETER_EXCEPTION_CODE = 96212;
        public const int CALL_CENTER_REMOVE_CALLER_WAITINGLIST_EXCEPTION_CODE = 96213;
        /// <summary>
        /// CAMREA is spelled that way in the identifier.
        /// </summary>
        public const int CALL_CENTER_PARTICIPANT_CAMREA_CONTROL_EXCEPTION_CODE = 96214;
        public const int CALL_CENTER_PARTICIPANT_MICROPHONE_CONTROL_EXCEPTION_CODE = 96215;
        public const int CALL_CENTER_SHOW_WAITING_VIEW_EXCEPTION_CODE = 96216;
        public const int CALL_CENTER_CLOSE_WAITING_VIEW_EXCEPTION_CODE = 96217;
        public const int CALL_CENTER_SEND_READY_MESSAGE_EXCEPTION_CODE = 96218;
        public const int CALL_CENTER_SELVOTIA_STOP_PLAYRINGTONE_EXCEPTION_CODE = 96219;

        /// <summary>
        /// This last call-centre code uses mixed case (Monitor_ID_Not_Convert), unlike the
        /// upper-case names above it.
        /// </summary>
        public const int CALL_CENTER_Monitor_ID_Not_Convert = 96220;

        /// <summary>
        /// The setting group has one code, 96401, for reading the release date from configuration.
        /// </summary>
        public const int SETTING_RELEASE_DATE_READ_FROM_CONFIG_EXCEPTION_CODE = 96401;

        /// <summary>
        /// The hardware group has one code, 96601, for starting the microphone test.
        /// </summary>
        public const int HARDWARE_MICROPHONE_START_TEST_EXCEPTION_CODE = 96601;

        /// <summary>
        /// The mail codes take 96801 to 96803; EXCEPTIOB in the first name is part of that
        /// identifier.
        /// </summary>
        public const int MAIL_MANAGER_SEND_MAIL_ASYNC_EXCEPTIOB_CODE = 96801;
        public const int MAIL_MANAGER_SEND_MAIL_EXCEPTION_CODE = 96802;
        public const int MAIL_MANAGER_SEND_WRITE_TO_FILE_EXCEPTION_CODE = 96803;


        /// <summary>
        /// The network codes take 96601 to 96611, covering sending messages, URL and port checks,
        /// the internet check, and the update steps.
        /// </summary>
        public const int NETWORK_MANAGER_SEND_MESSAGE_EXCEPTION_CODE = 96601;
        public const int NETWORK_MANAGER_SEND_MESSAGE_CONNECTION_EXCEPTION_CODE = 96602;
        public const int NETWORK_CONNECTIONS_CHECK_URL_EXCEPTION_CODE = 96603;
        public const int NETWORK_CONNECTIONS_CHECK_URL_TCP_PORT_EXCEPTION_CODE = 96604;
        public const int NETWORK_CONNECTIONS_CHECK_URL_UDP_PORT_EXCEPTION_CODE = 96605;
        /// <summary>
        /// The lower-case "int" in this name makes it a different identifier from the upper-case
        /// INTERNET field below, which holds 96003.
        /// </summary>
        public const int NETWORK_CONNECTIONS_CHECK_intERNET_EXCEPTION_CODE = 96606;
        /// <summary>
        /// The update codes run check, download, delete old version, then request to download, at
        /// 96607 to 96610.
        /// </summary>
        public const int NETWORK_CHECK_UPDATE_EXCEPTION_CODE = 96607;
        public const int NETWORK_DOWNLOAD_UPDATE_EXCEPTION_CODE = 96608;
        public const int NETWORK_DELETE_OLD_VERSION_UPDATE_EXCEPTION_CODE = 96609;
        public const int NETWORK_REQUEST_TO_DOWNLOAD_UPDATE_EXCEPTION_CODE = 96610;
        public const int NETWORK_CONNECTIONS_CHECKER_URL_EXCEPTION_CODE = 96611;

        /// <summary>
        /// The meeting codes take 96401 to 96403 for loading participants, saving roll-call history
        /// and converting user status.
        /// </summary>
        public const int MEETING_LOAD_PARTICIPANTS_EXCEPTION_CODE = 96401;
        public const int MEETING_SAVE_ROLL_CALL_HISTORY_EXCEPTION_CODE = 96402;
        public const int MEETING_USER_STATUS_CONVERTER_EXCEPTION_CODE = 96403;

        /// <summary>
        /// The organizational meeting codes take 96201 to 96204 for sending an invite, searching
        /// users, loading group members and conversion.
        /// </summary>
        public const int ORGANIZATIONAL_MEETING_SEND_INVITE_MESSAGE_EXCEPTION_CODE = 96201;
        public const int ORGANIZATIONAL_SEARCH_USER_EXCEPTION_CODE = 96202;
        public const int ORGANIZATION_MEETING_LOAD_GROUP_MEMBER_EXCEPTION_CODE = 96203;
        public const int ORGANIZATIONAL_MEETING_CONVERTER_EXCEPTION_CODE = 96204;

        /// <summary>
        /// The conference login timer code is 96001, and the codes added after it count up from
        /// 96002.
        /// </summary>
        public const int CONFERENCE_LOGIN_TIMER_END_EXCEPTION_CODE = 96001;
        /*add 990511 for error user message type mapping*/
        public const int ERROR_SENDING_USER_MAPPING_VIDEO = 96002;
        /// <summary>
        /// The upper-case INTERNET, INTEGRATION and ENDPOINT fields here sit alongside similarly
        /// named lower-case "int" fields earlier in the class. C# treats them as separate names
        /// with separate values: 96003, 96004 and 96005.
        /// </summary>
        public const int NETWORK_CONNECTIONS_CHECK_INTERNET_EXCEPTION_CODE = 96003;
        public const int CHANNEL_SYSTEM_PARSE_INTEGRATION_MESSAGE_EXCEPTION_CODE = 96004;
        public const int VENDOR_GET_ENDPOINT_STATUS_EXCEPTION_CODE = 96005;

        /// <summary>
        /// Getting the destination number takes 96006, followed by 96007 for vendor
        /// uninitialization and 96008 for resetting user status.
        /// </summary>
        public const int ERROR_GETTING_THE_DESTINATION_NUMBER = 96006;
        /*add 990722 unable to uninitialize vendor*/
        public const int VENDOR_UNABLE_TO_UNINITIALIZE_EXCEPTION_CODE = 96007;

        /*add 990925 reget user status*/
        public const int RESET_USER_STATUS = 96008;

        /// <summary>
        /// The four-digit codes from here on form a separate series from the five-digit exception
        /// codes. This one is 1004, and the next is 1020.
        /// </summary>
        public const int Connection_To_Server_Error_Code = 1004;
        public const int USER_MESSAGE_TYPE_DISCONNECTED_FROM_CONFERENCE_Error_Code = 1020;

        /// <summary>
        /// The wave-out playback-stopped code is 95001, on its own below the 96xxx groups.
        /// </summary>
        public const int WAVEOUT_PLAYBACKSTOPPED_EXCEPTION_CODE = 95001;

        #region SMS_Exception

        /// <summary>
        /// The SMS codes take 1005 to 1008 for mobile length, server error, a general exception and
        /// the lock-try case.
        /// </summary>
        public const int SMS_Mobile_Length_Exception_Error_Code = 1005;
        public const int SMS_Server_Error_Exception_Error_Code = 1006;
        public const int SMS_Exception_Error_Code = 1007;
        public const int SMS_Lock_Try_Exception_Error_Code = 1008;
        
        #endregion


        /*add 990805 DownLoad NewVersion*/
        public const int Error_Download_New_Version_Error_Code = 1010;

        #region ERROR_UJOIN_STATUS

        /// <summary>
        /// The join-status codes take 1011 to 1020. The last of them, the user-not-in-meeting code,
        /// has the same number, 1020, as the disconnected-from-conference code above.
        /// </summary>
        public const int Dont_Start_Session_Error_CODE = 1011;
        public const int Time_Session_Finished_Error_CODE = 1012;
        public const int Join_Meeting_Room_Contract_Is_Finished_Error_CODE = 1013;
        public const int Authentication_Error_Code = 1014;
        public const int Join_To_Meeting_Room_Location_Tag_Not_Found_Error_Code = 1015;
        public const int Join_To_Meeting_Room_Null_Input_Parameters_Error_Code = 1016;
        public const int Join_To_Meeting_Room_Not_Mapped_User_Error_Code = 1017;
        public const int Join_To_Meeting_Room_Not_Found_Free_Dalmevel_User_Error_Code = 1018;
        public const int Join_To_Meeting_Room_Exception_Error_Code = 1019;
        public const int Join_To_Meeting_Room_User_Not_In_Meeting_Error_Code = 1020;

        /// <summary>
        /// The log-report code 1021 and the unavailable-room code 1022 come before the
        /// organizational meeting codes.
        /// </summary>
        public const int Send_Log_Report_Error_Code = 1021;

        public const int Not_Avalible_Room_Error_Code = 1022;
        /// <summary>
        /// The Oranizatinal spelling is part of every organizational meeting name in this region.
        /// The codes run from 1023 to 1053, with the direct-call codes 1028 to 1037 in the middle.
        /// </summary>
        public const int Oranizatinal_Meeting_Zero_Room_For_Seat_Error_Code = 1023;
        public const int Oranizatinal_Meeting_User_Not_Found_Error_Code = 1024;
        public const int Oranizatinal_Meeting_Null_Input_Parameters_Error_Code = 1025;
        public const int Oranizatinal_Meeting_Server_Exception_Error_Code = 1026;
        public const int Oranizatinal_Meeting_Exception_Error_Code = 1027;
        /// <summary>
        /// The direct-call outcomes cover missing callee or caller, null input, an offline or busy
        /// callee, no free DALMEVEL user, group membership, a missing location tag, a finished
        /// contract and a general exception.
        /// </summary>
        public const int Direct_Call_Callee_Not_Found_Error_Code = 1028;
        public const int Direct_Call_Input_Parameters_Null_Error_Code = 1029;
        public const int Direct_Call_User_Callee_Off_line_Busy_Error_Code = 1030;
        public const int Direct_Call_Dalmevel_User_Not_Free_Error_Code = 1031;
        public const int Direct_Call_Callee_Not_In_Group_Error_Code = 1032;
        public const int Direct_Call_Caller_Not_Found_Error_Code = 1033;
        public const int Direct_Call_Caller_Is_Not_Group_Member_Error_Code = 1034;
        public const int Direct_Call_Location_Tag_Not_Found_Error_Code = 1035;
        public const int Direct_Call_Contract_Is_Finished_Error_Code = 1036;
        public const int Direct_Call_Exception_Error_Code = 1037;
        /// <summary>
        /// The join variants of the organizational meeting take 1038 to 1048; the invite variants
        /// follow at 1049 to 1053.
        /// </summary>
        public const int Oranizatinal_Meeting_Join_Invalid_Room_Owner_Error_Code = 1038;
        public const int Oranizatinal_Meeting_Join_Null_Input_Parameters_Error_Code = 1039;
        public const int Oranizatinal_Meeting_Join_Owner_Not_In_Group_Error_Code = 1040;
        public const int Oranizatinal_Meeting_Join_Not_Found_Free_Dalmevel_User_Error_Code = 1041;
        public const int Oranizatinal_Meeting_Join_Owner_Not_In_Room_Error_Code = 1042;
        public const int Oranizatinal_Meeting_Join_User_Not_Found_Error_Code = 1043;
        public const int Oranizatinal_Meeting_Join_User_Not_In_Group_Error_Code = 1044;
        public const int Oranizatinal_Meeting_Join_Not_Assigned_Dalmevel_User_Error_Code = 1045;
        public const int Oranizatinal_Meeting_Join_Location_Tag_Not_Found_Error_Code = 1046;
        public const int Oranizatinal_Meeting_Join_Contract_Is_Finished_Error_Code = 1047;
        public const int Oranizatinal_Meeting_Join_Exception_Error_Code = 1048;
        public const int Oranizatinal_Meeting_Invite_Not_Found_Free_Dalmevel_User_Error_Code = 1049;
        public const int Oranizatinal_Meeting_Invite_Null_Input_Parameters_Error_Code = 1050;
        public const int Oranizatinal_Meeting_Invite_Location_Tag_Not_Found_Error_Code = 1051;
        public const int Oranizatinal_Meeting_Invite_Contract_Is_Finished_Error_Code = 1052;
        public const int Oranizatinal_Meeting_Invite_Exception_Error_Code = 1053;


        /// <summary>
        /// The proxy connect error is 1054 and the finished DALMEVEL license is 1055, the last
        /// codes before the priority-dequeue region.
        /// </summary>
        public const int USER_MESSAGE_TYPE_PROXY_CONNECT_ERROR_Error_Code = 1054;

        public const int Dalmevel_Finished_License_Dalmevel_Error_Code = 1055;

        #endregion

        #region ERROR_DEQUEUE_CALL_CENTER_PRIORITY

        /// <summary>
        /// The priority-dequeue outcomes take 1056 to 1063, in order: empty queue, null parameter,
        /// user find, user not free, user not online, location tag, finished contract and
        /// exception. Exeption and Find are spelled as they stand in the names.
        /// </summary>
        public const int VBS_Dequeue_Priority_Queue_IS_Empty = 1056;
        public const int VBS_Dequeue_Priority_Null_Parameter = 1057;
        public const int VBS_Dequeue_Priority_Dalmevel_User_Find = 1058;
        public const int VBS_Dequeue_Priority_Dalmevel_User_Not_Free = 1059;
        public const int VBS_Dequeue_Priority_User_Not_Online = 1060;
        public const int VBS_Dequeue_Priority_Location_Tag_Not_Find = 1061;
        public const int VBS_Dequeue_Priority_Contract_Is_Finished = 1062;
        public const int VBS_Dequeue_Priority_Exeption = 1063;

        /// <summary>
        /// The default response code 1064 is the largest value in the four-digit series.
        /// </summary>
        public const int VBS_Respons_Default = 1064;

        #endregion

    }
}
