namespace TaldeRio.Controllers
{
    /// <summary>
    /// Names the conference controller shares with the host: the busy tone it loops while it
    /// retries a busy callee, and the session key under which it keeps the running conference time (WindowHost.SetConferenceStateTime reads it).
    /// </summary>
    public static class TaldeRioConstants
    {
        public const string CalleeBusy = @"Media\calleebusy.wav";

        public const string ConferenceTimeSessionKey = "conferencetime";
    }
}
