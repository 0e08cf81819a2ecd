/*
 * Moves a cursor over a fixed array of strategies and raises Navigated after each move. After
 * Reset the cursor sits before the first item, with index -1 and Current null. In any mode other
 * than None, once the handlers return, the current strategy runs if no handler set IsHandled and
 * its CanDo returns true. With no handler attached, no strategy runs, whatever the mode.
 */
using System;
using System.Linq;

namespace Minolor.Common.Patterns
{
    public class StrategyNavigator : IStrategyNavigator
    {
        public StrategyNavigator(IStrategy[] algorithms)
            : this(algorithms, StrategyNavigationMode.None)
        {
        }

        /// <summary>
        /// Reset runs at the end, so a null or empty array throws NullReferenceException from the
        /// constructor.
        /// </summary>
        public StrategyNavigator(IStrategy[] algorithms, StrategyNavigationMode mode)
        {
            this.Algorithms = algorithms;
            this.Mode = mode;

            //restart navigator
            this.Reset();
        }

        public int CurrentIndex { get; private set; }

        public IStrategy Current { get; private set; }

        public IStrategy[] Algorithms { get; private set; }

        public StrategyNavigationMode Mode { get; private set; }

        public int Length
        {
            get
            {
                return this.Algorithms.Length;
            }
        }

        /// <summary>
        /// Raises Navigated even when the cursor is already on the first item.
        /// </summary>
        public void GoFirst()
        {
            this.CurrentIndex = 0;
            this.Current = this.Algorithms[this.CurrentIndex];

            this.OnNavigated();
        }

        /// <summary>
        /// From the reset state, index -1 becomes 0, so the first GoNext lands on the first item;
        /// with Length 3 and index 2, nothing moves and no event is raised.
        /// </summary>
        public void GoNext()
        {
            if (this.Length > 0 && this.CurrentIndex < this.Length - 1)
            {
                this.CurrentIndex++;
                this.Current = this.Algorithms[this.CurrentIndex];

                this.OnNavigated();
            }
        }

        /// <summary>
        /// At index 0, or at -1 after Reset, the cursor stays put and no event is raised.
        /// </summary>
        public void GoPrev()
        {
            if (this.Length > 0 && this.CurrentIndex > 0)
            {
                this.CurrentIndex--;
                this.Current = this.Algorithms[this.CurrentIndex];

                this.OnNavigated();
            }
        }

        /// <summary>
        /// Like GoFirst, this raises Navigated even if the cursor is already last.
        /// </summary>
        public void GoLast()
        {
            this.CurrentIndex = this.Length - 1;
            this.Current = this.Algorithms[this.CurrentIndex];

            this.OnNavigated();
        }

        public void Reset()
        {
            if (Algorithms == null || !Algorithms.Any())
            {
                throw new NullReferenceException("navigator does not have any items");
            }

            this.Current = null;
            this.CurrentIndex = -1;
        }


        public event EventHandler<NavigationEventArgs> Navigated;
        /// <summary>
        /// The whole body, including running the strategy, sits under the subscriber check, so the
        /// strategy runs only when Navigated has handlers.
        /// </summary>
        protected virtual void OnNavigated()
        {
            if (Navigated != null)
            {
                var args = new NavigationEventArgs();
                Navigated(this, args);

                // In None mode navigation only notifies handlers; the strategy is never run here.
                if (this.Mode == StrategyNavigationMode.None)
                {
                    return;
                }

                if(args.IsHandled)
                {
                    return;
                }

                if (this.Current != null)
                {
                    if (this.Current.CanDo())
                    {
                        this.Current.Do();
                    }
                }
            }
        }
    }
}
