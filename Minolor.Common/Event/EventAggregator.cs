/*
 * Hands out one shared instance per event type. GetEvent creates the type through its public
 * parameterless constructor on the first request and returns the stored instance after that, so
 * every caller asking for a type gets the same object.
 */
using System;
using System.Collections.Generic;

namespace Minolor.Common.Event
{
    /// <summary>
    /// Keeps one instance of each event type, created on first request.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        /// <summary>
        /// Keyed by the closed event type, so EventBase&lt;bool&gt; subclasses such as two
        /// differently named events get separate entries.
        /// </summary>
        private readonly Dictionary<Type, object> _events = new Dictionary<Type, object>();

        public TEvent GetEvent<TEvent>() where TEvent : class
        {
            lock (_events)
            {
                object instance;
                if (!_events.TryGetValue(typeof(TEvent), out instance))
                {
                    instance = Activator.CreateInstance(typeof(TEvent));
                    _events.Add(typeof(TEvent), instance);
                }
                return (TEvent)instance;
            }
        }
    }
}
