namespace TaldeRio.Host
{
    /// <summary>
    /// What the main window tells VBS about the user; ChangesStatus is the status sent on entering the
    /// main page (MemberStatus.Available).
    /// </summary>
    public enum UserNotifyAction
    {
        ChangesStatus = 1
    }
}
