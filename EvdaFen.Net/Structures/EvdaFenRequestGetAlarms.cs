/*
 * Both arrays are inlined into the layout with exactly 14 slots each, for 28 entries in all.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestGetAlarms : IEvdaFenRequest
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
        public DalmevelBool[] alarmTable;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
        public EvdaFenAlarmLevel[] alarmLevel;
    }
}
