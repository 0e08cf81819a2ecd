/*
 * Passes each incoming message to handlers in order and stops at the first one that reports it
 * handled.
 */
using System.Collections.Generic;
using System.Linq;

namespace Minolor.Common.Messaging
{
    public class ChannelMessageListener : IMessageListener
    {
        public ChannelMessageListener(IEnumerable<IMessageHandler> messageHandlers)
        {
            Handlers = messageHandlers;
        }

        internal ChannelMessageListener()
            : this(Enumerable.Empty<IMessageHandler>())
        {

        }

        /// <summary>
        /// A message that no handler accepts is dropped silently, and a null handler list is
        /// tolerated.
        /// </summary>
        public void ListenMessage(IMessage message)
        {
            if (Handlers != null)
            {
                foreach (var handler in Handlers)
                {
                    if (handler.HandledMessage(message))
                        return;
                }
            }
        }

        public IEnumerable<IMessageHandler> Handlers
        {
            get; private set;
        }
    }
}
