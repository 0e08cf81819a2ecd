/*
 * Code-behind for a popup notification window, mapped to ISystemNotificationView, that shows a
 * message, a sub-message and an icon, then closes itself. On Loaded it starts a DispatcherTimer
 * using Delay (five seconds by default), and the timer's tick closes the window. OnClosed stops
 * the timer and drops it. The Grid_MouseLeftButtonUp handler runs the optional callback from
 * SetClickCallback and then closes the window.
 */
using Minolor.UI.WPF.Common.Views;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Minolor.Common.ServiceLocators;

namespace TaldeRio.Windows
{
    /// <summary>
    /// SystemNotificationWindow.xaml 的交互逻辑
    /// </summary>
    [Dependency(typeof(ISystemNotificationView), typeof(SystemNotificationWindow))]
    public partial class SystemNotificationWindow : Minolor.UI.WPF.Controls.WindowBase, ISystemNotificationView
    {
        /// <summary>
        /// Created along with the window but only started on Loaded. OnClosed sets it to null,
        /// which is why it is checked for null there.
        /// </summary>
        private DispatcherTimer closeTimer = new DispatcherTimer();

        private Action _clickCallback;

        public SystemNotificationWindow()
        {
            InitializeComponent();

            Loaded += SystemNotificationWindow_Loaded;
        }

        private void SystemNotificationWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Delay is read only once, here, so changing it after the window has loaded does not
            // reschedule the close.
            closeTimer.Interval = this.Delay;
            // The first tick calls Close, which triggers OnClosed. OnClosed stops the timer, so
            // the tick does not fire again.
            closeTimer.Tick += (s, ex) => Close();
            closeTimer.Start();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            if (closeTimer != null)
            {
                closeTimer.Stop();
                closeTimer = null;
            }
        }
        
        /// <summary>
        /// Explicit implementation: the interface's Top and Left map straight onto the Window's own
        /// position properties through base.
        /// </summary>
        double ISystemNotificationView.Top
        {
            get { return base.Top; }
            set { base.Top = value; }
        }

        double ISystemNotificationView.Left
        {
            get { return base.Left; }
            set { base.Left = value; }
        }

        /// <summary>
        /// 通知消息弹出多久后自动关闭
        /// </summary>
        public static readonly DependencyProperty DelayProperty = DependencyProperty.Register("Delay",
            typeof(TimeSpan), typeof(SystemNotificationWindow), new PropertyMetadata(TimeSpan.FromSeconds(5)));

        public TimeSpan Delay
        {
            get { return (TimeSpan)GetValue(DelayProperty); }
            set { SetValue(DelayProperty, value); }
        }

        /// <summary>
        /// 消息
        /// </summary>
        public static readonly DependencyProperty MessageProperty = DependencyProperty.Register("Message",
            typeof(string), typeof(SystemNotificationWindow), new PropertyMetadata(string.Empty));

        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        /// <summary>
        /// 副消息
        /// </summary>
        public static readonly DependencyProperty SubMessageProperty = DependencyProperty.Register("SubMessage",
            typeof(string), typeof(SystemNotificationWindow), new PropertyMetadata(string.Empty));

        public string SubMessage
        {
            get { return (string)GetValue(SubMessageProperty); }
            set { SetValue(SubMessageProperty, value); }
        }

        /// <summary>
        /// 通知显示的图标
        /// </summary>
        public static readonly DependencyProperty NotifyIconProperty = DependencyProperty.Register("NotifyIcon",
            typeof(BitmapImage),
            typeof(SystemNotificationWindow),
            new PropertyMetadata(null));

        public BitmapImage NotifyIcon
        {
            get { return (BitmapImage)GetValue(NotifyIconProperty); }
            set { SetValue(NotifyIconProperty, value); }
        }
        

        /// <summary>
        /// Replaces any earlier callback. Passing null makes a click only close the window.
        /// </summary>
        public void SetClickCallback(Action callback)
        {
            _clickCallback = callback;
        }

        /// <summary>
        /// The callback runs before Close. With no callback set, a click simply dismisses the
        /// notification.
        /// </summary>
        private void Grid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_clickCallback != null)
            {
                _clickCallback();
            }
            Close();
        }
    }
}
