/*
 * Returns an event object chosen by its type; TEvent must be a reference type.
 */
namespace Minolor.Common.Event
{
    public interface IEventAggregator
    {
        TEvent GetEvent<TEvent>() where TEvent:class;
    } 
}
