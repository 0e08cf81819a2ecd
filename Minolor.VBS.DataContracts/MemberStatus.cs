/*
 * Presence states with only four distinct values, 1 to 4; every other name is an alias, so
 * Available, Free and Idle all compare equal to Online.
 */
namespace Minolor.VBS.DataContracts
{
    public enum MemberStatus
    {
        Online = 1,
        Offline = 2,
        Busy = 3,
        NoResponse = 4,
        OnLine = Online,
        Available = Online,
        Connected = Online,
        Free = Online,
        Idle = Online,
        NotDec = Online,
        NotInitialize = NoResponse,
        OffLine = Offline,
        Unavailable = Offline,
        Urgent = Busy
    }
}
