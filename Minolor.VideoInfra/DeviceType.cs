/*
 * Device kinds numbered from 1, so a default zero value matches no member.
 */
namespace Minolor.VideoInfra
{
    public enum DeviceType
    {
        AUDIO_OUT = 1,
        AUDIO_IN,
        VIDEO,
        RING_TONE
    }
}
