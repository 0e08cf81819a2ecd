/*
 * Fixed lowercase names for application areas, for use as the source string that the handle
 * methods copy into ExceptionData.Source. Several constant names are spelled unevenly, so code
 * must use them exactly as declared.
 */
using System;

namespace Minolor.Core.Exception
{
    public static class ExceptionSources
    {
        public const String VBS_SORCE_NAME = "vbs";
        public const String CORE_SOURE_NAME = "core";
        public const String VENDOR_SOURE_NAME = "vendor";
        public const String MEETING_SOURCE_NAME = "meeting";
        public const String FEEDBACK_SOURE_BANE = "feedback";
        public const String SETTINGS_SOURCE_NAME = "settings";
        public const String CALL_CENTER_SOURCE_NAME = "callcenter";
        public const String MAIL_MANAGER_SOURCE_NAME = "mailmanager";
        /// <summary>
        /// Its value breaks the pattern of the others by carrying a prefix and underscore.
        /// </summary>
        public const String RECORDER_SOURCE_NAME = "utility_recorder";
        public const String HARDWARE_TEST_SOURCE_NAME = "hardwaretest";
        public const String NETWORK_CHECKER_SOURECE_NAME = "netchecker";
        public const String CONFERENCE_CONTROLLER_SOURCE_NAME = "conference";
        public const String ORGANIZATIONAL_MEEING_SOURCE = "organizationalmeeting";
    }
}
