/*
 * Reports a login outcome, with user, portal, reason and error fixed at construction.
 */
namespace Minolor.VideoInfra.Event.OUT
{
    public class LoginEvent : VendorEventBase
    {
        public LoginEvent(string userName, string portalUri, string reason, uint error)
        {
            Error = error;
            Reason = reason;
            UserName = userName;
            PortalUri = portalUri;
        }

        public string Reason { get; private set; }

        public string UserName { get; private set; }

        public string PortalUri { get; private set; }

        public uint Error { get; private set; }

        /// <summary>
        /// True when Reason is non-empty or Error is non-zero. Reason "" with Error 0 gives false;
        /// Reason null with Error 7 gives true; Reason "x" with Error 0 gives true.
        /// </summary>
        public bool HasError { get { return !string.IsNullOrEmpty(Reason) || (Error != 0); } }
    }
}
