/*
 * Converts an IMessage into a value of a destination type that the implementer chooses.
 */
using Minolor.Common.Messaging;

namespace Minolor.Common.Formatters
{
    public interface IMessageFormatter<TDestination>
    {
        TDestination Convert(IMessage message);
    }
}
