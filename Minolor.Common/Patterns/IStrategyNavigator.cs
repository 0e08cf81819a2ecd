/*
 * Moves through IStrategy items by first, next, previous, last and reset, and exposes the current
 * index, the current item and a Navigated event.
 */
using System;

namespace Minolor.Common.Patterns
{
    public interface IStrategyNavigator
    {
        void GoFirst();

        void GoNext();

        void GoPrev();

        void GoLast();

        void Reset();

        int CurrentIndex { get; }

        IStrategy Current { get; }

        event EventHandler<NavigationEventArgs> Navigated;
    }
}
