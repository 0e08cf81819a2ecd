/*
 * Precall device test record: device type, the test action, and its result.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventPrecallTestDevice
    {
        public EvdaFenDeviceType deviceType;
        public EvdaFenPrecallDeviceTestAction action;
        public EvdaFenPrecallDeviceTestResult result;
    }
}
