namespace Minolor.UI.WPF.Common
{
    /// <summary>
    /// Where the application stands, from start and installation through sign-in to sign-out;
    /// the host keeps it in AppStatus.
    /// </summary>
    public enum ApplicationStatus
    {
        Started,
        Loading,
        NewInstallation,
        NewVersionDownloaded,
        NoPluggins,
        ApplicationAvailable,
        Connected,
        Disconnecting,
        Login,
        LoginFinished,
        LoggedIn,
        Main,
        FloatButton,
        AdminMeeting,
        Logout,
        LoggedOut
    }
}
