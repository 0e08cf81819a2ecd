/*
 * Green, yellow and red levels; MAX equals 3, the number of levels before it.
 */
namespace EvdaFen.Net.Enums
{
    public enum EvdaFenAlarmLevel
    {
        EVDAFEN_ALARM_LEVEL_GREEN = 0,
        EVDAFEN_ALARM_LEVEL_YELLOW = 1,
        EVDAFEN_ALARM_LEVEL_RED = 2,
        EVDAFEN_ALARM_LEVEL_MAX = 3,
    }
}
