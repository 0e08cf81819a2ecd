/*
 * Holds an invitation to a room: the sender and sender name, the room id, the mapped user id, and
 * the user name, password and portal URL. The constructor sets each property once. The userMappId
 * argument is stored in UserMapID.
 */
namespace Minolor.Common.Messaging.Actions
{
    public class InvitetoRoomMessage:MessageBase
    {
        public InvitetoRoomMessage(string sender, string senderName, long roomId, string userName, string password, string url,long userMappId)
        {
            PortalUrl = url;
            Sender = sender;
            RoomId = roomId;
            UserName = userName;
            Password = password;
            UserMapID = userMappId;
            SenderName = senderName;
        }

        public string Sender { get; private set;}
        public long RoomId { get; private set; }
        public long UserMapID { get; private set; }
        public string UserName { get; private set; }
        public string Password { get; private set; }
        public string PortalUrl { get; private set; }
        public string SenderName { get; private set; }
    }
}
