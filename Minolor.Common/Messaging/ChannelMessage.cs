using System.Windows;
using Minolor.Common.Context;
using Minolor.Common.Log;

namespace Minolor.Common.Messaging
{
    /// <seealso cref="Minolor.Common.Messaging.MessageBase" />
    public class ChannelMessage : MessageBase
    {

        private string _value;
        /// <summary>
        /// Immutable once built. RabbitMQChannel uses Destination both as the exchange it publishes
        /// to and as the queue and exchange it checks before sending.
        /// </summary>
        public ChannelMessage(string value, string source, string destination)
        {
            _value = value;
            Source = source;
            Destination = destination;

        }

        /// <summary>
        /// Gets the source.
        /// </summary>
        /// <value>
        /// The source.
        /// </value>
        public string Source { get; private set; }

        /// <summary>
        /// Gets the destination.
        /// </summary>
        /// <value>
        /// The destination.
        /// </value>
        public string Destination { get; private set; }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public override string Value
        {
            get
            {
                return _value;
            }
        }
    }

    /// <typeparam name="TMessage">The type of the message.</typeparam>
    /// <seealso cref="Minolor.Common.Event.EventBase{TMessage}" />
    public class CompositeMessage<TMessage>: Event.EventBase<TMessage> where TMessage : MessageBase
    {
    }
}
