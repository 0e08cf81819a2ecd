/*
 * Subscribe and UnSubscribe change the list under a lock. Publish copies the list under that lock
 * and calls the copy outside it.
 */
using System;
using System.Collections.Generic;

namespace Minolor.Common.Event
{
    /// <summary>
    /// An event of the aggregator: Publish calls every subscribed action, in subscription order, on
    /// the publisher's thread.
    /// </summary>
    public class EventBase<TPayload>
    {
        private readonly List<Action<TPayload>> _subscribers = new List<Action<TPayload>>();

        public void Subscribe(Action<TPayload> action)
        {
            lock (_subscribers)
            {
                _subscribers.Add(action);
            }
        }

        public void UnSubscribe(Action<TPayload> action)
        {
            lock (_subscribers)
            {
                // Removes only the first equal delegate, so an action subscribed twice needs two
                // calls; an action that is not in the list is ignored.
                _subscribers.Remove(action);
            }
        }

        public void Publish(TPayload payload)
        {
            Action<TPayload>[] subscribers;
            lock (_subscribers)
            {
                // Because the loop runs over a snapshot, a handler may subscribe or unsubscribe
                // during Publish, and the change takes effect on the next Publish. A handler that
                // throws stops the ones after it.
                subscribers = _subscribers.ToArray();
            }
            foreach (var subscriber in subscribers)
            {
                subscriber(payload);
            }
        }
    }
}
