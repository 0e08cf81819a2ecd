/*
 * Carries only the EvdaFenDeviceType whose OS-level selection changed.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventSelectedDeviceOnOsChanged
    {
        public EvdaFenDeviceType deviceType;
    }
}
