/*
 * Carries only the EvdaFenDeviceType whose device list changed.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventDevicesChanged
    {
        public EvdaFenDeviceType deviceType;
    }
}
