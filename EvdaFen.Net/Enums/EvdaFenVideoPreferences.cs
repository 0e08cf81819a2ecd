/*
 * Video preference choices; values 0 to 4 follow from position, and the rest come from explicit
 * assignments.
 */
namespace EvdaFen.Net.Enums
{
    public enum EvdaFenVideoPreferences
    {
        EVDAFEN_VIDEO_PREFERENCES_BEST_QUALITY,
        EVDAFEN_VIDEO_PREFERENCES_BEST_FRAMERATE,
        EVDAFEN_VIDEO_PREFERENCES_BEST_RESOLUTION,
        EVDAFEN_VIDEO_PREFERENCES_LIMITED_BANDWIDTH,
        EVDAFEN_VIDEO_PREFERENCES_ADVANCED_360p30,
        /// <summary>
        /// This is 4 + 6 = 10, so 5 through 9 have no name and the next two members become 11 and
        /// 12.
        /// </summary>
        EVDAFEN_VIDEO_PREFERENCES_ADVANCED_450p30 = EVDAFEN_VIDEO_PREFERENCES_ADVANCED_360p30 + 6,
        EVDAFEN_VIDEO_PREFERENCES_ADVANCED_720p15,
        EVDAFEN_VIDEO_PREFERENCES_ADVANCED_720p30,
        EVDAFEN_VIDEO_PREFERENCES_1080p30 = 20,
        EVDAFEN_VIDEO_PREFERENCES_ADVANCED_360p15 = 22,
        /// <summary>
        /// Numbering restarts at 50, so the following four members are 51 through 54.
        /// </summary>
        EVDAFEN_VIDEO_PREFERENCES_VIDYOROOM_SVGA = 50,
        EVDAFEN_VIDEO_PREFERENCES_VIDYOROOM_VGA,
        EVDAFEN_VIDEO_PREFERENCES_VIDYOROOM_SUB_HD,
        EVDAFEN_VIDEO_PREFERENCES_VIDYOROOM_HD,
        EVDAFEN_VIDEO_PREFERENCES_VIDYOROOM_HD1080
    }
}
