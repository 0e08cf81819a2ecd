/*
 * How devices are chosen: from history, kiosk mode, the OS default audio device, or by overriding
 * that default.
 */
namespace EvdaFen.Net.Enums
{
    public enum EvdaFenDeviceSelectionMethod
    {
        HISTORY_BASED_SELECTION = 0,
        KIOSK_DEVICE_SELECTION = 1,
        OS_DEFAULT_AUDIO_DEVICE_SELECTION = 2,
        OVERRIDE_OS_DEFAULT_AUDIO_DEVICE_SELECTION = 3
    }
}
