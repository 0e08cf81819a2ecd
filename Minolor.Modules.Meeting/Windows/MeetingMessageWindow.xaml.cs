/*
 * A window registered as the IMeetingMessageView implementation; it shows text held in the
 * MeetingMessage dependency property and closes itself about two seconds after it has loaded,
 * using a one-shot DispatcherTimer created in the Loaded handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using Minolor.UI.WPF.Controls;
using System.Windows.Threading;
using Minolor.Common.ServiceLocators;
using Minolor.Modules.Meeting.Views;

namespace Minolor.Modules.Meeting.Windows
{
    [DependencyAttribute(typeof(IMeetingMessageView), typeof(MeetingMessageWindow))]
    public partial class MeetingMessageWindow : WindowBase, IMeetingMessageView
    {
        /// <summary>
        /// The default is string.Empty, so an unset message reads as empty text rather than null.
        /// </summary>
        public static readonly DependencyProperty MeetingMessageProperty = DependencyProperty.Register("MeetingMessage", typeof(string), typeof(MeetingMessageWindow), new PropertyMetadata(string.Empty));

        public string MeetingMessage
        {
            get
            {
                return (string)GetValue(MeetingMessageProperty);
            }
            set
            {
                SetValue(MeetingMessageProperty, value);
            }
        }

        public MeetingMessageWindow ()
        {
            InitializeComponent();
            // The timer is started on Loaded rather than in the constructor, so the two seconds
            // count from when the window is loaded, not from when it is constructed.
            this.Loaded += MeetingMessageWindow_Loaded;
        }

        private void MeetingMessageWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Using the application dispatcher runs Tick on the UI thread, where Close may be
            // called; "00:00:02" parses as hours:minutes:seconds, giving two seconds.
            DispatcherTimer closeTimer = new DispatcherTimer(DispatcherPriority.Normal, System.Windows.Application.Current.Dispatcher){ Interval = TimeSpan.Parse("00:00:02") };
            closeTimer.Tick += (t, args) =>
            {
                // Stopping first makes the timer fire only once.
                closeTimer.Stop();
                this.Close();
            };
            closeTimer.Start();
        }
    }
}
