/*
 * Defines integer codes that tag log and info entries. The codes are grouped by the part of the
 * program that raises them: server (VBS) requests, controller steps, conference events, vendor
 * actions, message queue channel steps and UI messages. Every member is an int and all but one are
 * const, so callers get the values compiled into their own code and can switch on them. Changing a
 * number therefore means rebuilding the code that uses it. Values are unique only inside a group:
 * several groups reuse the same numbers, so a code alone does not name its source and must be read
 * with the context it was logged in.
 */
namespace Minolor.InfoLog
{
    public static class InfoLogCode
    {


        /// <summary>
        /// Zero is the code for an entry with no specific code; no other group here uses 0, since
        /// the server request block starts at 1.
        /// </summary>
        public const int UNHANDLED_CODE = 0;
        /// <summary>
        /// 11111 lies above every other range in this class, so this code cannot clash with any
        /// group code.
        /// </summary>
        public const int Not_Improtant_Information = 11111;

        // ************************ بردار سرور

        public const int VBS_ALT_LOGIN = 1;                       /* don't verify session id and act login */
        public const int VBS_ALT_LOGOUT = 2;                    /* don't verify session id */
        public const int VBS_I_AM_ALIVE = 3;
        public const int VBS_GET_CURRENT_DATE = 4;
        public const int VBS_GET_CURRENT_TIME = 5;
        public const int VBS_USER_EXIST = 6;                        /* to check whether a U-ID exists or not */
        public const int VBS_PROFILE_EXIST = 7;
        public const int VBS_UPDATE_USER_MAP = 8;
        public const int VBS_CHECK_EMAIL = 9;
        public const int VBS_SEND_SMS = 10;
        public const int VBS_LOGOUT = 11;
        public const int VBS_SEARCH_MINOLOR_USER = 12;
        public const int VBS_SEND_RABBIT_MQ = 13;
        public const int VBS_UPDATE_PRIVATE_ROOM = 14;
        public const int VBS_IS_EXPIRED = 15; 
        public const int VBS_REMOVE_MEMBER = 16;
        public const int VBS_CHANGE_MILADI_TO_FARSI = 17;
        public const int VBS_GET_DURING_QUEUE_OPERATOR = 18;
        public const int VBS_GET_ONLINE_OPERATOR_COUNT = 19;
        public const int VBS_UPDATE_PRIVATE_ROOM_PLUS = 20;
        public const int VBS_GET_ROOM_GROUP = 21;
        public const int VBS_UPDATE_MEMBER = 22;
        public const int VBS_GET_DURING_QUEUE_CUSTOMER = 23;
        public const int VBS_REQUEST_REFUSE_CUSTOMER = 24;
        public const int VBS_GET_USER_PROFILE = 25;
        public const int VBS_SAVE_MAC_ADDRESS = 26;
        public const int VBS_CHECK_MAC_ADDRESS = 27;
        public const int VBS_GET_CALL_CENTER_LIST = 28;
        public const int VBS_CHANGE_STATUS = 29;
        public const int VBS_UPDATE_MAC_ADDRESS = 30;
        public const int VBS_LOGOUT_ASYNC = 31;
        public const int VBS_CHECK_ENTER_CODE = 32;
        public const int VBS_SAVE_APP = 33;
        public const int VBS_UPDATE_MEMBER_NEW = 34;
        public const int VBS_GET_SCHEDULE_USERS = 35;
        public const int VBS_GET_USER_ROLES = 36;
        public const int VBS_LEAVE_CONFERENCE = 37;
        public const int VBS_GET_GROUP_MEMBERS = 38;
        public const int VBS_CHECK_APP = 39;
        public const int VBS_ADD_MEMBER = 40;
        public const int VBS_ADD_MEMBER_NEW = 41;
        public const int VBS_CHANGE_PASSWORD = 42;
        public const int VBS_GET_OPERATORS = 43;
        public const int VBS_GET_SCHEDULE_ATTENDANCE = 44;
        public const int VBS_DEQUEUE_CALL_CENTER = 45;
        public const int VBS_JOIN_TO_OWN_ROOM = 46;
        public const int VBS_CHECK_VERSION = 47;
        public const int VBS_GET_URL_AND_NOTIFICATION = 48;
        public const int VBS_LOGIN = 49;
        public const int VBS_GET_ORGANIZATIONAL_GROUPS = 50;
        public const int VBS_GET_CALLERS_QUEUE = 51;
        public const int VBS_ASSIGN_MEETING_USER = 52;
        public const int VBS_JOIN_TO_MEMBER_ROOM = 53;
        public const int VBS_GET_SCHEDULES = 54;
        public const int VBS_DIRECT_CALL = 55;
        public const int VBS_DEQUEUE_CALL_CENTER_ASYNC = 56;
        public const int VBS_INVITE = 57;
        public const int VBS_ASSIGN_USER_OPERATOR = 58;
        /// <summary>
        /// Holds 59, a separate value from VBS_DEQUEUE_CALL_CENTER at 45, so entries logged with
        /// either name stay distinguishable by number.
        /// </summary>
        public const int VBS_DEQUQUE_CALL_CENTER = 59;
        public const int VBS_LOGIN_ASYNC = 60;
        public const int VBS_CHECK_SESSION = 61;
        public const int VBS_GET_OPERATOR_CALL_CENTERS = 62;
        public const int VBS_CREATE_CALL_CENTER_QUEUE = 63;
        public const int VBS_SAVE_MINOLOR_USER = 64;
        public const int VBS_SAVE_USER = 65;
        public const int VBS_assign_User_Conference = 66;
        ///********************* MainController ***********************
        public const int MainController_Initialized = 1001;
        /// <summary>
        /// MainController codes run from 1001 to 1021, and Profile_Result takes 1022 right after
        /// them. The numbers 1001 to 1004 are the same as the RabbitMq channel codes further down,
        /// so a logged 1002 can mean a MAC address step or a channel opening depending on which
        /// part wrote it.
        /// </summary>
        public const int MainController_GetMACAddress = 1002;
        public const int MainController_InitializeSession = 1003;
        public const int MainController_CustomAuthentication = 1004;
        public const int MainController_GotoRetryCustomLoginPage = 1005;
        public const int MainController_InitializeVendor = 1006;
        public const int MainController_SignOffUser = 1007;
        public const int MainController_InitializeRabbitMq = 1008;
        public const int MainController_InitializeUI = 1009;
        public const int MainController_StopApplication = 1010;
        public const int MainController_GotoMainUserControl = 1011;
        public const int MainController_CloseAction = 1012;
        public const int MainController_Logout = 1013;
        public const int MainController_ReInitializeConfigAction = 1014;
        public const int MainController_DownloadNewVersion = 1015;
        public const int MainController_NetworkStatusEventHandler= 1016;
        public const int MainController_SaveUserProfileAction = 1017;
        public const int MainController_ValidateConfirmationCodeAction = 1018;
        public const int MainController_GenerateInstallationCode = 1019;
        public const int MainController_GetConfirmationCodeAction = 1020;

        public const int MainController_Update_server_Url = 1021;
        /// <summary>
        /// Sits in the MainController run without the controller prefix, at 1022, the next slot
        /// after MainController_Update_server_Url.
        /// </summary>
        public const int Profile_Result = 1022;




        ///********************* ConferenceController *********************
        public const int ConferenceController_Initialized = 1500;
        /// <summary>
        /// Conference controller step codes run from 1500 to 1518. The numbers 1500 to 1502 match
        /// the UiMessageEventArgs codes at the end of the class.
        /// </summary>
        public const int ConferenceController_RejectInviteToRoomAction = 1501;
        public const int ConferenceController_RejectIncommingCallAction = 1502;
        public const int ConferenceController_VbsMessageHandler_Invite = 1503;
        public const int ConferenceController_VbsMessageHandler_DirectCall = 1504;
        public const int ConferenceController_VbsMessageHandler_CallMe = 1505;
        public const int ConferenceController_VbsMessageHandler_ThrowOut = 1506;
        public const int ConferenceController_VbsMessageHandler_CallCenterJoinToOperator = 1507;
        public const int ConferenceController_VbsMessageHandler_PrivateMessage = 1508;
        public const int ConferenceController_VbsMessageHandler_PublicMessage = 1509;
        public const int ConferenceController_AcceptInviteToRoomAction = 1510;
        public const int ConferenceController_AcceptIncommingCallAction = 1511;
        public const int ConferenceController_HideWindow = 1512;
        public const int ConferenceController_ShowWindow = 1513;
        public const int ConferenceController_DirectCallToMember = 1514;
        public const int ConferenceController_LoginToVendor = 1515;
        public const int ConferenceController_JoiningToRoom = 1516;
        public const int ConferenceController_LoginToVendorRetry = 1517;
        /// <summary>
        /// Declared static rather than const, so its value is read at run time and can be
        /// reassigned while the program runs. It also cannot be used as a switch case label or an
        /// attribute argument, unlike every other member here.
        /// </summary>
        public static int ConferenceController_ReDirectCallToMember = 1518;




        /// <summary>
        /// The call center strategy codes 1060 and 1061 fall between the MainController block
        /// ending at 1022 and the conference block starting at 1500, a span where no other code is
        /// defined.
        /// </summary>
        public const int DefaultCallCenterCallerStrategy_ = 1060;
        public const int DefaultCallCenterSterategy_CallToOperatorAction = 1061;
        ///********************* OperatorController *********************
        public const int DirectCallToMember = 2060;



        /// <summary>
        /// 3000 is a single vendor manager code, kept below the conference event block that starts
        /// at 3500.
        /// </summary>
        public const int vendorManager_Login = 3000;

        /// ConferenceController----->
        public const int ConferenceController_SignedOutEvent = 3500;
        /// <summary>
        /// Conference event codes run from 3500 to 3513, apart from the step codes at 1500, so an
        /// event and an action of the same controller never share a number.
        /// </summary>
        public const int ConferenceController_AddShareEvent = 3501;
        public const int ConferenceController_RemoveShareEvent = 3502;
        public const int ConferenceController_ParticipantsChangedEvent = 3503;
        public const int ConferenceController_IncomingCallEvent = 3504;
        public const int ConferenceController_IncomingCallEndEvent = 3505;
        public const int ConferenceController_CallingEvent = 3506;
        public const int ConferenceController_EndCallingEvent = 3507;
        public const int ConferenceController_UserMessageEvent = 3508;
        public const int ConferenceController_PrivateMessageEvent = 3509;
        public const int ConferenceController_GroupMessageEvent = 3510;
        public const int ConferenceController_ConferenceEndEvent = 3511;
        public const int ConferenceController_ConferenceActiveEvent = 3512;
        public const int ConferenceController_SignedInEvent = 3513;

        ///<------ConferenceController

        ///********************* MessageActions *********************
        public const int MessageActions_MonitorID = 1000;

        ///********************* OnOpening *********************


        public const int OnOpening = 1300;

        //***************************
        ///********************* Vendor_Dalmevel *********************


        public const int Dalmevel_GetParticipantID = 1;
        /// <summary>
        /// Dalmevel vendor action codes start again at 1 and run to 12, the same numbers as the first
        /// server request codes. An entry with one of these values has to be read together with its
        /// vendor context.
        /// </summary>
        public const int Dalmevel_MuteAudioServerAll = 2;
        public const int Dalmevel_MuteAudio = 3;
        public const int Dalmevel_UnMuteAudio = 4;
        public const int Dalmevel_UnMuteAudioServerAll = 5;
        public const int Dalmevel_StartVideo = 6;
        public const int Dalmevel_StopVideo = 7;
        public const int Dalmevel_GetParticipants = 8;
        public const int Dalmevel_InviteToConverence = 9;
        public const int Dalmevel_DirectCall = 10;
        public const int Dalmevel_LeaveConference = 11;
        /// <summary>
        /// 12 ends the Dalmevel run; a further vendor action numbered 13 would match
        /// VBS_SEND_RABBIT_MQ.
        /// </summary>
        public const int Dalmevel_JoinConference = 12;


        /// <summary>
        /// Codes 500 to 504 cover call messages and server reply outcomes: access denied, request
        /// error and a null return. No other group uses the 500 range, so these stay unambiguous.
        /// </summary>
        public const int DirectCallMessage = 500;
        public const int CallMeMessage = 501;
        public const int VBS_Access_Denied = 502;
        public const int VBS_Request_Error = 503;
        public const int VBS_ret_Null = 504;


        //***************************
        ///********************* RabbitMq_Channle *********************


        public const int RabbitMq_Channle_IsExist = 1001;
        /// <summary>
        /// Channel step codes are numbered 1001 to 1004, the same values as the first four
        /// MainController codes.
        /// </summary>
        public const int RabbitMq_Channle_Opening = 1002;
        public const int RabbitMq_Channle_Closing = 1003;
        public const int RabbitMq_Channle_SendingMessage = 1004;


        //***************************
        ///********************* UiMessageEventArgs *********************


        public const int Show_Message_Recive_Later = 1500;
        /// <summary>
        /// The UI message codes 1500 to 1502 repeat the first three ConferenceController step
        /// numbers, so a reader of the log needs the event type to tell them apart.
        /// </summary>
        public const int End_Message_Send_for_App_luncher = 1501;
        public const int Music_Action = 1502;

    }
}
