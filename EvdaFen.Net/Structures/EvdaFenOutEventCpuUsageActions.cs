/*
 * Carries the current CPU usage status and the matching actions enum.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventCpuUsageActions
    {
        public EvdaFenCpuUsageStatus currentCpuUsageStatus;
        public EvdaFenCpuUsageActions cpuUsageActions;
    }
}
