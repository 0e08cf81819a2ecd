/*
 * A handler takes an IMessage and returns a bool from HandledMessage.
 */
namespace Minolor.Common.Messaging
{
    public interface IMessageHandler
    {
        bool HandledMessage(IMessage message);
    }
}
