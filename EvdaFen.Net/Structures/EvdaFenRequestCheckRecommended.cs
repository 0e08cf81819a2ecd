using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// The device index is zero-based within the given device type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestCheckRecommended : IEvdaFenRequest
    {
        public EvdaFenDeviceType deviceType; /**< The device type. Refer to EvdaFenDeviceType. */
        public uint deviceIndex; /**< The device index. >=0 */
        public DalmevelBool isRecommended; /**< Whether the device settings are recommended. */
    }
}
