/*
 * Takes an IMessage through ListenMessage and exposes its sequence of IMessageHandler objects.
 */
using System.Collections.Generic;

namespace Minolor.Common.Messaging
{
    public interface IMessageListener
    {
        void ListenMessage(IMessage message);

        IEnumerable<IMessageHandler> Handlers { get; }
    }
}
