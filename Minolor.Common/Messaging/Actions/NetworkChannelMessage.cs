/*
 * Base class for the application-control messages in this document. It holds a request id, caller
 * type, date and terminal code. The date is kept as the string that was passed in and is not
 * parsed. The constructor fixes all four values, and the setters are private.
 */
using Minolor.Common.Messaging;

namespace Minolor.Common.Messaging.Actions
{
    public class NetworkChannelMessage : MessageBase
    {

        public NetworkChannelMessage(string requestId, string callerType, string date, string terminalCode)
        {
            Date = date;
            RequestId = requestId;
            CallerType = callerType;
            TerminalCode = terminalCode;
        }

        public string Date
        {
            get;
            private set;
        }

        public string RequestId
        {
            get;
            private set;
        }

        public string CallerType
        {
            get;
            private set;
        }

        public string TerminalCode
        {
            get;
            private set;
        }
    }
}
