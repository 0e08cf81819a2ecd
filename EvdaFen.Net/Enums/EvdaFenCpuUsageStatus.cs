/*
 * CPU load report: normal (1) or high (2); no member is zero.
 */
namespace EvdaFen.Net.Enums
{
    public enum EvdaFenCpuUsageStatus
    {
        EVDAFEN_NORMAL_CPU_USAGE = 1,
        EVDAFEN_HIGH_CPU_USAGE = 2
    }
}
