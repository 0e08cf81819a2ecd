/*
 * Holds the details for joining a conference through a vendor service: an action string, the
 * vendor user, password and URI, a conference id, a user map id and an operator id. The
 * constructor sets every value once, and all setters are private, so an instance does not change
 * after it is created.
 */
using Minolor.Common.Messaging;
namespace Minolor.Common.Messaging.Actions
{
    public class CallCenterJoinToOperatorMessage : MessageBase
    {
        public CallCenterJoinToOperatorMessage(string action, string vendorUser, string vendorPass, string vendorUri, int conferenceId, int userMapId, string operatorId)
        {
            Action = action;
            UserMapId = userMapId;
            VendorURI = vendorUri;
            OperatorId = operatorId;
            VendorUser = vendorUser;
            ConferenceId = conferenceId;
            VendorPassword = vendorPass;
        }
        public int UserMapId
        {
            get;
            private set;
        }
        public string Action
        {
            get;
            private set;
        }
        public string OperatorId
        {
            get;
            private set;
        }
        public string VendorURI
        {
            get;
            private set;
        }
        public int ConferenceId
        {
            get;
            private set;
        }
        public string VendorUser
        {
            get;
            private set;
        }
        public string VendorPassword
        {
            get;
            private set;
        }
    }
}
