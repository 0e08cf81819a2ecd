/*
 * Names audio, video and ring-tone device classes; a default value of zero matches none of them.
 */
namespace EvdaFen.Net.Enums
{
    public enum EvdaFenDeviceType
    {
        /// <summary>
        /// Starts at 1.
        /// </summary>
        EVDAFEN_DEVICE_TYPE_AUDIO_OUT = 1,
        EVDAFEN_DEVICE_TYPE_AUDIO_IN = 2,
        EVDAFEN_DEVICE_TYPE_VIDEO = 3,
        EVDAFEN_DEVICE_TYPE_RING_TONE = 4,
        /// <summary>
        /// Values 5 to 7 exclude virtual devices.
        /// </summary>
        EVDAFEN_DEVICE_TYPE_INPUT_EXCLUDE_VIRTUAL = 5,
        EVDAFEN_DEVICE_TYPE_OUTPUT_EXCLUDE_VIRTUAL = 6,
        EVDAFEN_DEVICE_TYPE_CAMERA_EXCLUDE_VIRTUAL = 7,
    }
}
