namespace Minolor.VBS.DataContracts
{
    /// <summary>
    /// There is no zero member, so a default-valued status field matches no named state.
    /// </summary>
    public enum MemberStatus
    {
        Online = 1,
        Offline = 2,
        Busy = 3
    }
}
