/*
 * Implements the host's main view as a WPF window. It exposes two content slots as dependency
 * properties, forwards Top and Left through the view interface, animates its width when the viewer
 * section opens or closes, shows tray notifications and refuses to close. The Dependency attribute
 * pairs Host.IMainView with this class.
 */
namespace TaldeRio
{
    using Minolor.Common.ServiceLocators;
    using Minolor.Core.Resource;
    using Minolor.Core.View;
    using Minolor.UI.WPF.Controls;
    using System;
    using System.Windows;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    [Dependency(typeof(Host.IMainView), typeof(MainWindow))]
    public partial class MainWindow : WindowBase, Host.IMainView
    {
        /// <summary>
        /// Content slot for the viewer area, bindable from XAML; it defaults to null, as
        /// MainContentUserControl does.
        /// </summary>
        public static readonly DependencyProperty ViewerContentControlProperty =
            DependencyProperty.Register("ViewerContentControl", typeof(IView), typeof(MainWindow), new PropertyMetadata(null));
        public static readonly DependencyProperty MainContentUserControlProperty =
            DependencyProperty.Register("MainContentUserControl", typeof(IView), typeof(MainWindow), new PropertyMetadata(null));

        public MainWindow()
        {
            InitializeComponent();

            // The icon is set once the window has loaded, by reading the AppIcon resource as a
            // BitmapImage.
            Loaded += MainWindow_Loaded;
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Icon = (BitmapImage)ResourceManager.Instance.FindResource("AppIcon");
        }

        public IView ViewerContentControl
        {
            get { return (IView)GetValue(ViewerContentControlProperty); }
            set { SetValue(ViewerContentControlProperty, value); }
        }

        /// <summary>
        /// Animates Width over 340 ms. Given a value, the window grows from 340 to that value, so
        /// 900 widens it from 340 to 900; given null, it shrinks from its current ActualWidth back
        /// to 340.
        /// </summary>
        public void ShowViewerSection(double? width)
        {
            if (width != default(double?))
            {
                var storyboard = new Storyboard();
                var animation = new DoubleAnimation(340, width.Value, new Duration(TimeSpan.FromMilliseconds(340)));
                storyboard.Children.Add(animation);
                Storyboard.SetTarget(animation, this);
                Storyboard.SetTargetProperty(animation, new PropertyPath("Width"));
                storyboard.Begin();
            }
            else
            {
                var storyboard = new Storyboard();
                var animation = new DoubleAnimation(ActualWidth, 340, new Duration(TimeSpan.FromMilliseconds(340)));
                storyboard.Children.Add(animation);
                Storyboard.SetTarget(animation, this);
                Storyboard.SetTargetProperty(animation, new PropertyPath("Width"));
                storyboard.Begin();
            }
        }

        /// <summary>
        /// These explicit interface members forward to Window.Top and Window.Left, so callers that
        /// hold IMainView can position the window.
        /// </summary>
        double Host.IMainView.Top
        {
            get { return base.Top; }
            set { base.Top = value; }
        }

        double Host.IMainView.Left
        {
            get { return base.Left; }
            set { base.Left = value; }
        }

        public IView MainContentUserControl
        {
            get { return (IView)GetValue(MainContentUserControlProperty); }
            set { SetValue(MainContentUserControlProperty, value); }
        }

        /// <summary>
        /// Disposes the tray icon and clears the reference to it.
        /// </summary>
        public void DisposeTray()
        {
            TrayIconControl.Dispose();
            TrayIconControl = null;
        }

        /// <summary>
        /// Shows a tray notification titled "info" with the info icon; ShowErrorToolTip does the
        /// same with the error title and icon.
        /// </summary>
        public void ShowInfoTooltip(string content)
        {
            TrayIconControl.ShowNotification("info", content, H.NotifyIcon.Core.NotificationIcon.Info);
        }

        public void ShowErrorToolTip(string content)
        {
            TrayIconControl.ShowNotification("error", content, H.NotifyIcon.Core.NotificationIcon.Error);
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling every close request keeps the window alive, and the base handler then
            // sees the request as cancelled.
            e.Cancel = true;
            base.OnClosing(e);
        }
    }
}
