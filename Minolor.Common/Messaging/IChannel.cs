/*
 * Channel contract with Open, Close and SendMessage, exposing its open flag, Sender, Options and
 * MessageListener.
 */
namespace Minolor.Common.Messaging
{
    public interface IChannel
    {
        bool IsOpen { get; }

        IMessageSender Sender { get; }

        ChannelOptions Options { get; }

        IMessageListener MessageListener { get; }

        void Open();

        void Close();

        void SendMessage(ChannelMessage message);
    }
}
