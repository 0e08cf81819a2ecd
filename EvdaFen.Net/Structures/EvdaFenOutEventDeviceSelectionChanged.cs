/*
 * Reports a selection change as device type and change type enums, followed by previous and new
 * device names in 128-character inline buffers.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventDeviceSelectionChanged
    {
        public EvdaFenDeviceType deviceType;
        public EvdaFenDeviceChangeType changeType;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string prevDeviceName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string newDeviceName;
    }
}
