namespace Minolor.Common
{
    /// <summary>
    /// Intended reader of a log entry. Names differing only in case stand for the same member.
    /// </summary>
    public enum WhoisLog
    {
        developer,
        Support,
        ADABASI,
        AllApps,
        Application,
        CLIENT_SERVICE,
        Client,
        ClientSide,
        ClientWindow,
        Controller,
        FrameWork,
        HostApplication,
        Integration,
        Ip,
        MINOLOR,
        MediaController,
        MinolorClient,
        Out,
        Sender,
        Server,
        ServerLog,
        Services,
        TaldeRio,
        TaldeRioApp,
        UI,
        UnspecifiedUse,
        VBS_WEB,
        VbsService,
        VideoController,
        VinfraAPIHandler,
        WPF,
        WPF_CLIENT,
        icsCurrentMethod,
        Developer = developer,
        client = Client,
        server = Server,
        VBSService = VbsService
    }
}
