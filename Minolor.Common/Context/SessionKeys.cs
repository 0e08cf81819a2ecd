/*
 * String constants that name keys for identity and device data, culture, directories, the shared
 * monitor index and window placement values. Readers and writers of an entry that both use these
 * constants instead of typed literals always agree on its spelling.
 */
namespace Minolor.Common.Context
{
    public static class SessionKeys
    {
        /// <summary>
        /// The values mix camelCase and all-lowercase text, so under a case-sensitive lookup
        /// "appId" and "appid" are two different keys.
        /// </summary>
        public const string APP_ID_SESSION_KEY = "appId";
        public const string CURRENT_DATE_SESSION_KEY = "date";
        public const string CURRENT_TIME_SESSION_KEY = "time";
        public const string MOBILE_NUMBER_SESSION_KEY = "mobile";
        public const string Area_Code_SESSION_KEY = "AreaCode";
        public const string SESSION_ID_SESSION_KEY = "sessionId";
        public const string MAC_ADDRESS_SESSION_KEY = "macaddress";
        public const string IS_IN_CONFERENCE_KEY = "isinconference";
        public const string USER_PROFILE_SESSION_KEY = "userprofile";
        public const string DISPLAY_NAME_SESSION_KEY = "displayName";
        public const string APP_LANGUAGE_CULTURE_NAME_KEY = "culture";
        public const string DATA_DIRECTORY_SESSION_KEY = "datadirectorykey";
        public const string USER_EMAIL_ADDRESS_SESSION_KEY = "emailaddress";
        public const string CURRENT_MAIN_WINDOW_TOP_SESSION_KEY = "maintop";
        public const string CURRENT_MAIN_WINDOW_LEFT_SESSION_KEY = "mainleft";
        public const string INSTALLATION_CODE_SESSION_KEY = "installationCode";

        /// <summary>
        /// The conference window has keys for width, height, left and top, while the main window
        /// keys above cover only top and left.
        /// </summary>
        public const string CURRENT_CONFERENCE_WINDOW_WIDTH_SESSION_KEY = "conferencewidth";
        public const string CURRENT_CONFERENCE_WINDOW_HEIGHT_SESSION_KEY = "conferenceheight";
        public const string CURRENT_CONFERENCE_WINDOW_LEFT_SESSION_KEY = "conferenceleft";
        public const string CURRENT_CONFERENCE_WINDOW_TOP_SESSION_KEY = "conferencetop";
        public const string RECORDER_DIRECTORY_SESSION_KEY = "recorderDirectory";
        public const string ACTIVE_CONFERENCE_TOOLBAR_SESSION_KEY = "activeToolbar";
        public const string MONITOR_TO_SHARE_INDEX_SESSION_KEY = "sharedmonitorid";
    }
}
