namespace TaldeRio.Host
{
    /// <summary>
    /// Answers of the VBS sign-in operations as MainController compares them (CheckApp, CheckSession,
    /// SaveMacAddress): 1 accepts or saves, 2 means a closed session or an address already saved.
    /// </summary>
    public enum VbsActionMessage
    {
        AcceptedApplication = 1,
        AcceptedSession = 1,
        SaveSucceed = 1,
        CloseSession = 2,
        UpdateSucceed = 2
    }
}
