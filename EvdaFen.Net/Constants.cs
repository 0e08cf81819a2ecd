/*
 * Compile-time sizes, limits and default names shared with the native library. Many of these sizes
 * feed MarshalAs SizeConst values in the request structures. That means they fix how many bytes
 * each field takes in the marshalled layout, and they must agree with what the native side
 * expects. Sizes written as N + 1 follow the same form as MAX_CHAT_MESSAGE_LEN, whose comment
 * counts the terminating null.
 */
using System;

namespace EvdaFen.Net
{
    /// <summary>
    /// Has no access modifier, so it is internal to the assembly. Because every member is const,
    /// attribute arguments such as SizeConst can use these values directly.
    /// </summary>
    static class Constants
    {
        /// <summary>
        /// 35 * 1024 = 35840 bytes.
        /// </summary>
        public const Int32 MAX_PRIVATE_EVENT_DATA_SIZE = 1024 * 35;

        public const Int32 MAX_USER_MESSAGE_STRING_SIZE = 256 + 1;
        public const Int32 NUM_USER_MESSAGE_CODES = 3;

        public const Int32 EVDAFEN_OUT_EVENT_BASE = 0x8004;

        public const Int32 FIELD_SIZE = 64;

        public const Int32 USERID_SIZE = 128;
        public const Int32 PASSWORD_SIZE = 256 + 1;
        public const Int32 MAX_NUM_APP_WINDOWS = 128;
        public const Int32 MAX_SHARE_DISPLAY_DEVICE = 16;
        public const Int32 SIGNIN_PORTAL_ACCESS_KEY_SIZE = 256 + 1;
        public const Int32 MAX_GET_PARTICIPANT_NAME = 128;
        public const Int32 EVDAFEN_VERSION_SIZE = 32;

        public const Int32 SERVERADDRESS_SIZE = 64;
        public const Int32 SERVERPORT_SIZE = 6;
        public const Int32 MACADDRESS_SIZE = 18;
        public const Int32 ROOMKEY_SIZE = 128;
        public const Int32 PIN_SIZE = 16 + 1;
        /// <summary>
        /// Sets the number of device slots in the device blocks of EvdaFenRequestConfiguration;
        /// each block there is DEVICE_NAME_SIZE (128) * 30 = 3840 bytes.
        /// </summary>
        public const Int32 MAX_DEVICE_NUMBER = 30;
        /// <summary>
        /// Has the same value as MAX_URI_LEN, 257; the configuration and whitelist structures use
        /// this name.
        /// </summary>
        public const Int32 URI_LEN = 256 + 1;
        /// <summary>
        /// Separate from MAX_DEVICE_NUMBER; the structures shown size their device lists by
        /// MAX_DEVICE_NUMBER, not by this value.
        /// </summary>
        public const Int32 MAX_DEVICE_NUM = 6; /* Opengl, D3D, Quartz, Webcam, NT12, NT13 */
        public const Int32 MAX_PARTICIPANTS_NUM = 24;
        public const Int32 MAX_URI_LEN = 256 + 1;
        public const Int32 MAX_REMOTE_SHARE_APP = 40;
        /// <summary>
        /// Totals 382: 256 + 1 + 1 + 64 + 1 + 30 + 30 - 1.
        /// </summary>
        public const Int32 DISPLAY_CONFERENCE_SIZE = 256 + 1 + 1 + 64 + 1 + 30 + 30 - 1;

        public const Int32 PARTICIPANTS_LIMIT_AUTO = 16;

        public const Int32 MAX_EID_SIZE = 129;
        public const Int32 MAX_PID_SIZE = 129;
        public const Int32 MAX_PORTAL_ADDRESS = 256 + 128 + 1;
        public const Int32 DEVICE_NAME_SIZE = 128;
        public const Int32 DEVICE_ID_SIZE = 256 + 1;
        public const Int32 MAX_PORTAL_HISTORY_NUMBER = 5;
        /// <summary>
        /// Each history entry takes 392 bytes; with MAX_PORTAL_HISTORY_NUMBER (5), the history
        /// block is 1960 bytes.
        /// </summary>
        public const Int32 MAX_PORTAL_HISTORY_SIZE = (256 + 128 + 8);
        public const Int32 DALMEVEL_MANAGER_ID_SIZE = 64;
        public const Int32 ENDPOINT_LOCATION_TAG_SIZE = 40;
        public const Int32 MAX_LABEL_STRING_SIZE = 33;
        public const Int32 MAX_ENTITY_ID = 256 + 1;
        public const Int32 MAX_GET_PARTICIPANT_STATISTICS = 128;
        public const Int32 MAX_VISCA_COMMAND = 128;
        public const Int32 MAX_LOG_STRING_SIZE = 200 + 1;
        public const Int32 MAX_INSTALLER_URI_SIZE = 936;
        public const Int32 MAX_CHAT_MESSAGE_LEN = 1024 + 1;  /** This includes terminating NULL character */
        public const Int32 MAX_PASSPHRASE_SIZE = 1024;
        public const Int32 MAX_EXTERNAL_ACCESS_TOKEN_SIZE = 1024;
        public const Int32 MAX_FONT_PATH_SIZE = 256;

        /* SignIn Server Constants */
        public const Int32 SIGNIN_DALMEVEL_PROXY_NUMBER = 8;
        /// <summary>
        /// In the configuration structure each proxy slot takes address 128 + port 8 + 1 = 137
        /// bytes, and 8 proxies take 1096 bytes.
        /// </summary>
        public const Int32 SIGNIN_DALMEVEL_PROXY_ADDRESS_SIZE = 128;
        public const Int32 SIGNIN_DALMEVEL_PROXY_PORT_SIZE = 8;
        public const Int32 SIGNIN_SERVERADDRESS_SIZE = 192;
        public const Int32 SIGNIN_SERVERPORT_SIZE = 8;
        public const Int32 SIGNIN_USERNAME_SIZE = 128 + 62;
        public const Int32 SIGNIN_PORTALADDRESS_SIZE = 128;
        public const Int32 SIGNIN_PORTALVERSION_SIZE = 256;
        public const Int32 SERVER_ADDRESS_SIZE = 128;
        public const Int32 SERVER_PORT_SIZE = 8;

        /// <summary>
        /// Each doubled backslash in source is one backslash. Check which of these strings start or
        /// end with one before joining them into a path.
        /// </summary>
        public const String DEF_PROGFILES_DIR = "\\Dalmevel\\Dalmevel Desktop\\";
        public const String DEF_CONFIG_KEY_PATH = "SOFTWARE\\Dalmevel\\Dalmevel Desktop\\";
        public const String DEF_PRODUCT_NAME = "DalmevelDesktop";
        public const String DEF_MYDOCS_DIR = "\\Dalmevel Desktop\\";
        public const String DEF_DALMEVEL_DIR = "\\Dalmevel";
        public const Int32 DEF_HELP_PORT = 63457;
        public const String DEF_LOG_BASE_FILENAME = "DalmevelDesktop_";

        public const Int32 MAX_IPADDRESS_LEN = 16 * 3;
        public const Int32 LAC_KEY_SIZE = 128 + 1;
        public const Int32 EVDAFEN_SCREEN_ID_SIZE = 128;
        public const Int32 MAX_PORTAL_PREFIX_SIZE = 16 + 1;
        public const Int32 SIGNIN_MAX_COOKIE_SIZE = 512;
        public const Int32 EVDAFEN_REFERENCE_NUMBER_LEN = 64;
        public const Int32 EVDAFEN_MAX_DYNAMIC_VIEWS = 16;
        public const Int32 EVDAFEN_USERNAME_SIZE = 128;
        public const Int32 DALMEVEL_MAX_EXTENSION_SIZE = 64;
        public const Int32 DALMEVEL_MAX_EMAIL_ADDRESS_SIZE = 128;
        public const Int32 EVDAFEN_MAX_TENANT_ADDRESS_SIZE = 128;
        public const Int32 EVDAFEN_LANGUAGE_CODE_SIZE = 6;
        public const Int32 EVDAFEN_PORTAL_SEARCH_SIZE = 32;
        public const Int32 EVDAFEN_MAX_LOG_LEN = 1024 * 2;
        public const Int32 MAX_ACTIVE_PARTICIPANTS = 3;
        /// <summary>
        /// The whitelist structure holds 64 * URI_LEN (257) = 16448 bytes of window names.
        /// </summary>
        public const Int32 MAX_NUM_SHARABLE_WINDOWS_WHITE_LIST = 64;
    }
}
