/*
 * Declares sign-in and sign-out events plus ClosedShareEvent; only SignedOutEvent carries data.
 */
namespace Minolor.VideoInfra.Event.OUT
{
    #region ParticipantDock

    #region Share

    public class SignedInEvent : VendorEventBase
    {
    }

    public class SignedOutEvent : VendorEventBase
    {
        /// <summary>
        /// Error and Reason are stored unchecked. Unlike LoginEvent, no HasError combines them, so
        /// readers must test both.
        /// </summary>
        public SignedOutEvent(uint error, string reason)
        {
            Error = error;
            Reason = reason;
        }

        public uint Error { get; private set; }

        public string Reason { get; private set; }
    }


    public class SignInEvent : VendorEventBase
    {
        
    }

    public class SignOutEvent : VendorEventBase
    {
    }

    public class ClosedShareEvent : VendorEventBase
    {
    }

    #endregion

    #endregion
}
