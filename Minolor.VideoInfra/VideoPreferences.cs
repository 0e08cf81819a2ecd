/*
 * Video preference presets in three numbered blocks, 0–3, 10–12 and 50–54; values between the
 * blocks name no member.
 */
namespace Minolor.VideoInfra
{
    public enum VideoPreferences
    {
        BEST_QUALITY,
        BEST_FRAMERATE,
        BEST_RESOLUTION,
        LIMITED_BANDWIDTH,
        ADVANCED_450p30 = 10,
        ADVANCED_720p15,
        ADVANCED_720p30,
        VIDYOROOM_SVGA = 50,
        VIDYOROOM_VGA,
        VIDYOROOM_SUB_HD,
        VIDYOROOM_HD,
        VIDYOROOM_HD1080
    }
}
