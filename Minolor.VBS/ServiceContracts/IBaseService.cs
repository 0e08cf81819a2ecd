namespace Minolor.VBS.ServiceContracts
{
    /// <summary>
    /// The VBS back end as one service: every contract of this namespace, plus the endpoint and the server's date and time.
    /// </summary>
    public interface IBaseService : IZamanakService, IAuthenticationService, IAuthenticationServiceAsync, IUserProfileService,
        IGroupManagementService, IConferenceService, ICallCenterService, ICallCenterServiceAsync, IMeetginService,
        IVersionControlService, IVersionControlServiceAsync
    {
        void SetURL(string PortalUrl, int PortalPort);
        void AbortProxy();
        string GetCurrentDate();
        string GetCurrentTime();
        string ChangeMiladiToFarsi(string miladiDate);
    }
}
