/*
 * A NetworkChannelMessage that adds one flag, Connect, which is set at construction. The shared
 * header fields come from NetworkChannelMessage.
 */
namespace Minolor.Common.Messaging.Actions
{
    public class ConnectionApplicationMessage : NetworkChannelMessage
    {
        public ConnectionApplicationMessage(string requestId, string callerType, string date, string terminalCode,bool connect)
            : base(requestId, callerType, date, terminalCode)
        {
            Connect = connect;
        }

        public bool Connect
        {
            get;private set;
        }
    }
}
