/*
 * Tells whether a device was lost (0) or the device selection changed (1).
 */
namespace EvdaFen.Net.Enums
{
    public enum EvdaFenDeviceChangeType
    {
        EVDAFEN_USER_MESSAGE_DEVICE_LOST = 0,
        EVDAFEN_USER_MESSAGE_DEVICE_SELECTION_CHANGED = 1
    }
}
