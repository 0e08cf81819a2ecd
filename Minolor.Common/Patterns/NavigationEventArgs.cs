/*
 * Event data whose IsHandled flag lets a Navigated handler stop StrategyNavigator from running the
 * current strategy.
 */
using System;

namespace Minolor.Common.Patterns
{
    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(){}

        public bool IsHandled { get; set; }

    }
}
