/*
 * Chains message handlers: HandledMessage tries this handler's Handle first and passes the same
 * message to NextHandler only when Handle returns false; with no next handler, false comes back.
 */
namespace Minolor.Common.Messaging.MessageHandlers
{
    public abstract class MessageHandlerBase : IMessageHandler
    {
        public MessageHandlerBase() : this(null)
        {

        }

        public MessageHandlerBase(IMessageHandler nextHandler)
        {
            NextHandler = nextHandler; ;
        }

        protected IMessageHandler NextHandler { get; private set; }

        public bool HandledMessage(IMessage message)
        {
            bool handled = this.Handle(message);
            if (handled)
                return true;

            return NextHandler == null ? handled : NextHandler.HandledMessage(message);
        }
        protected abstract bool Handle(IMessage message);
    }
}
