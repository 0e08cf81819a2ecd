/*
 * Fades the window's opacity toward a target value. A 10 ms dispatcher timer moves Opacity in a
 * straight line over 500 ms, starting from the value it had when OpacityDestination last changed.
 * Mouse enter raises the target to 1 and mouse leave drops it to 0.7. ConferenceWindow_Move shows
 * the window at 0.7, then fades it to 0 after two idle seconds unless the mouse enters first. The
 * IView members forward to the matching Window calls.
 */
using System;
using Minolor.Common.ServiceLocators;
using Minolor.Core.ViewModel;
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Controls;
using Minolor.UI.WPF.Common;
using Minolor.Common;
using System.ComponentModel;
using System.Windows;
using Minolor.Core.View;
using System.Windows.Threading;
using System.Windows.Input;

namespace TaldeRio.Windows
{
    [Dependency(typeof(IConferenceLayerView), typeof(ConferenceLayerWindow), true)]
    public partial class ConferenceLayerWindow : Window, IConferenceLayerView, IView, INotifyPropertyChanged
    {
        private IConferenceToolbarView _toolbarViewProperty;
        private DispatcherTimer opacityTimer = new DispatcherTimer();
        private DispatcherTimer moveTimer = new DispatcherTimer();

        private double _opacityDestination = 0.7;
        public double OpacityDestination
        {
            get
            {
                return _opacityDestination;
            }
            set
            {
                // Setting the same value returns early so the fade clock isn't restarted;
                // otherwise the current Opacity becomes the start point, so a change made mid-fade
                // continues smoothly from where the window is.
                if (_opacityDestination == value) return;
                _lastDestinationChange = DateTime.Now;
                _opacityBeforeLastDestinationSet = this.Opacity;
                _opacityDestination = value;
            }
        }

        private DateTime _lastDestinationChange = DateTime.Now;
        private double _opacityBeforeLastDestinationSet = 0.7;

        public ConferenceLayerWindow()
        {
            InitializeComponent();

            // Ticks every 10 ms, and the timer keeps running for the window's whole lifetime, even
            // when no fade is in progress.
            opacityTimer.Interval = new TimeSpan(0, 0, 0, 0, 10);
            opacityTimer.IsEnabled = true;
            opacityTimer.Tick += OpacityTimer_Tick;
            opacityTimer.Start();
        }

        private void OpacityTimer_Tick(object sender, EventArgs e)
        {
            var transitionTime = 500d;
            var millisecondsSinceLastChange = (DateTime.Now - _lastDestinationChange).TotalMilliseconds;
            // Once 500 ms have passed, Opacity snaps to the target, which also absorbs any
            // overshoot from tick timing.
            if (millisecondsSinceLastChange > transitionTime)
            {
                this.Opacity = _opacityDestination;
                return;
            }
            // Example: 250 ms after a change from 0.7 to 1 gives 0.5 * 0.3 + 0.7 = 0.85.
            Opacity = (millisecondsSinceLastChange / transitionTime) * (_opacityDestination - _opacityBeforeLastDestinationSet) + _opacityBeforeLastDestinationSet;
        }


        public event PropertyChangedEventHandler PropertyChanged;
        public IConferenceToolbarView ToolbarView
        {
            get
            {
                return _toolbarViewProperty;
            }
            set
            {
                _toolbarViewProperty = value;
                OnPropertyChanged("ToolbarView");
            }
        }

        IViewModel IView.DataContext
        {
            get
            {
                // The cast throws InvalidCastException if DataContext holds a non-null object that
                // isn't an IViewModel.
                return (IViewModel)this.DataContext;
            }
            set
            {
                this.DataContext = value;
            }
        }


        void IView.ShowDialog()
        {
            this.ShowDialog();
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }


        private void Owner_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Stopping the move timer cancels a pending fade to 0, so the window stays visible
            // while the mouse is over it.
            moveTimer.Stop();
            OpacityDestination = 1;
        }

        private void Owner_MouseLeave(object sender, MouseEventArgs e)
        {
            OpacityDestination = 0.7;
        }

        public void ConferenceWindow_Move()
        {
            // Stopping and replacing the timer on each call restarts the two-second countdown, so
            // repeated moves keep postponing the fade to 0.
            moveTimer.Stop();
            moveTimer = new DispatcherTimer();
            moveTimer.Interval = new TimeSpan(0, 0, 2);
            moveTimer.Tick += (sender, e) =>
            {
                moveTimer.Stop();
                OpacityDestination = 0;
            };
            moveTimer.Start();

            OpacityDestination = 0.7;
        }

        void IView.Show()
        {
            this.Show();
        }

        void IView.Close()
        {
            this.Close();
        }
    }
}
