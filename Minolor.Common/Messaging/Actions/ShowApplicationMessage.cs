/*
 * A NetworkChannelMessage that adds one flag, Hidden, set at construction alongside the shared
 * request header values.
 */
namespace Minolor.Common.Messaging.Actions
{
    public class ShowApplicationMessage : NetworkChannelMessage
    {
        public ShowApplicationMessage(string requestId, string callerType, string date, string terminalCode,bool hidden)
            : base(requestId, callerType, date, terminalCode)
        {
            Hidden = hidden;
        }

        public bool Hidden
        {
            get;private set;
        }
    }
}
