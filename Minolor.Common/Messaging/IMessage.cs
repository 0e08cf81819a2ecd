/*
 * A message reduced to a single read-only string, Value.
 */
namespace Minolor.Common.Messaging
{
    public interface IMessage
    {
        string Value { get; }
    }
}
