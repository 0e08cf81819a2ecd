/*
 * A NetworkChannelMessage that carries nothing beyond the shared request header values.
 */
namespace Minolor.Common.Messaging.Actions
{
    public class GetStateApplicationMessage : NetworkChannelMessage
    {
        public GetStateApplicationMessage(string requestId, string callerType, string date, string terminalCode)
            : base(requestId, callerType, date, terminalCode)
        {

        }
    }
}
