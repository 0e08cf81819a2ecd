/*
 * Selects whose AEC/AGC applies: the library's own, the OS's, both, or either.
 */
namespace EvdaFen.Net.Enums
{
    public enum EvdaFenAecAgcMethod
    {
        DALMEVEL_INTERNAL_AEC_AGC = 0,
        OS_INTERNAL_AEC_AGC = 1,
        DALMEVEL_AND_OS_AEC_AGC = 2,
        OS_INTERNAL_OR_DALMEVEL_AEC_AGC = 3
    }
}
