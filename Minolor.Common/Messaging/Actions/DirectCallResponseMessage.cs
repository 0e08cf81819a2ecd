/*
 * Holds a sender, the sender's number, and the user name, password, portal URL and mapped user id
 * for a direct call. Every property is fixed at construction except UserMappedId, which has a
 * public setter and can be changed afterwards.
 */
namespace Minolor.Common.Messaging.Actions
{
    public class DirectCallResponseMessage : MessageBase
    {
        public DirectCallResponseMessage(string sender,string senderNumber, string userName, string password, string url, long userMappedId)
        {
            PortalUrl = url;
            Sender = sender;
            UserName = userName;
            Password = password;
            SenderNumber = senderNumber;
            UserMappedId = userMappedId;
        }

        public string Sender { get; private set; }
        public string UserName { get; private set; }
        public string Password { get; private set; }
        public string PortalUrl { get; private set; }
        public string SenderNumber { get; private set; }
        public long UserMappedId
        {
            get;
            set;
        }
    }
}
