/*
 * Abstract base for message channels. It keeps the options, listener and optional sender given at
 * construction, and leaves opening, closing and the actual send to subclasses through protected
 * hooks. SendMessage rejects a null or empty message, hands it to the send hook, and logs any
 * exception raised along the way instead of rethrowing it.
 */
using Minolor.Common.Loggers;
using System;


namespace Minolor.Common.Messaging
{
    using Log = Minolor.Common.Loggers.Log;

    public abstract class Channel : IChannel
    {

        #region ChannelMembers

        public IMessageSender Sender { get; private set; }

        public ChannelOptions Options { get; private set; }

        public IMessageListener MessageListener { get; private set; }

        #endregion

        #region ContructorMembers

        /// <summary>
        /// Chains to the full constructor with no sender, so Sender stays null for channels built
        /// this way.
        /// </summary>
        protected Channel(ChannelOptions options, IMessageListener listener)
            : this(options, listener, null)
        {

        }

        protected Channel(ChannelOptions options, IMessageListener listener, IMessageSender sender)
        {
            Sender = sender;

            Options = options;

            MessageListener = listener;
        }

        #endregion

        #region MethodsMembers

        public void Open()
        {
            OnOpening();
        }

        protected abstract void OnOpening();

        public void Close()
        {
            Onclosing();
        }

        protected abstract void Onclosing();

        public void SendMessage(ChannelMessage message)
        {
            try
            {
                // This throw lands in the catch below, so an empty message is logged, not reported
                // to the caller.
                if (message == null || string.IsNullOrEmpty(message.Value))
                {
                    throw new System.Exception("CHANNEL_SEND_MESSAGE_MESSAGE_NULL_EXCEPTION_CODE");
                }

                SendMessageEventArgs e = new SendMessageEventArgs();

                OnSendingMessage(message, e);
            }
            catch (System.Exception ex)
            {
                Log.SetException(99809,
                    "CHANNEL_SEND_MESSAGE_ON_SENDING_MESSAGE_EXCEPTION_CODE",
                    WhoisLog.Support,
                    CategoryLog.Exceptions, ex.Message, ex.StackTrace);
            }
        }

        protected abstract bool OnSendingMessage(ChannelMessage message, SendMessageEventArgs e);


        #endregion

        #region Properties Members

        /// <summary>
        /// Open and Close do not change this value; subclasses set it from their hooks.
        /// </summary>
        public bool IsOpen { get; protected set; }

        #endregion
    }
}
