namespace Minolor.Common.Messaging
{
    /// <summary>
    /// Marks a channel as one that sends messages; it declares no members.
    /// </summary>
    public interface IMessageSender
    {
    }
}
