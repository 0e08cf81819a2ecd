/*
 * Hosts a Windows Forms panel for the conference video and publishes its native handle and its
 * position inside the window as read-only dependency properties, first on Loaded and again on each
 * panel resize. A separate ConferenceLayerWindow is created with the window and kept in step with
 * its size, position, window state, activation and visibility; ShowToolbar and HideToolbar show
 * and hide it. Resizing also tells the Dalmevel API the panel's new size. Clicking the close
 * button never closes the window directly: it runs the view model's ConferenceEndCommand if there
 * is one and logs what happened.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using TaldeRio.Views;
using Minolor.Common.ServiceLocators;
using Minolor.Common.Loggers;
using Minolor.Common;
using Minolor.Common.Log;
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Common.ViewModels;

namespace TaldeRio.Windows
{
    [Dependency(typeof(IConferenceView), typeof(ConferenceWindow), true)]
    public partial class ConferenceWindow : IConferenceView
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ConferenceWindow" /> class.
        /// </summary>
        public ConferenceWindow()
        {
            InitializeComponent();
        }
        #endregion
        #region DependencyProperties
        /// <summary>
        /// The ChatView dependency property.
        /// </summary>
        public static readonly DependencyProperty ChatViewProperty = DependencyProperty.Register("ChatView", typeof(IConferenceChatView), typeof(ConferenceWindow), new PropertyMetadata(null));
 
        /// <summary>
        /// The ParticipantView dependency property.
        /// </summary>
        public static readonly DependencyProperty ParticipantViewProperty = DependencyProperty.Register("ParticipantView", typeof(Minolor.Core.View.IView), typeof(ConferenceWindow), new PropertyMetadata(null));

        /// <summary>
        /// The MediaPanelHandle dependency property.
        /// </summary>
        public static readonly DependencyPropertyKey MediaPanelHandlePropertyKey = DependencyProperty.RegisterReadOnly("MediaPanelHandle", typeof(IntPtr), typeof(ConferenceWindow), new PropertyMetadata(IntPtr.Zero));

        /// <summary>
        /// The MediaRectangle dependency property.
        /// </summary>
        public static readonly DependencyPropertyKey MediaRectanglePropertyKey = DependencyProperty.RegisterReadOnly("MediaRectangle", typeof(Rectangle), typeof(ConferenceWindow), new PropertyMetadata(Rectangle.Empty));

        /// <summary>
        /// The MediaWindowHandle dependency property.
        /// </summary>
        public static readonly DependencyPropertyKey MediaWindowHandlePropertyKey = DependencyProperty.RegisterReadOnly("MediaWindowHandle", typeof(IntPtr), typeof(ConferenceWindow), new PropertyMetadata(IntPtr.Zero));

        /// <summary>
        /// The ConferenceLayerView dependency property.
        /// </summary>
        public static readonly DependencyPropertyKey ConferenceLayerViewPropertyKey = DependencyProperty.RegisterReadOnly("ConferenceLayerView", typeof(IConferenceLayerView), typeof(ConferenceWindow), new PropertyMetadata(null));

        /// <summary>
        /// The ToolbarView dependency property.
        /// </summary>
        public static readonly DependencyProperty ToolbarViewProperty = DependencyProperty.Register("ToolbarView", typeof(IConferenceToolbarView), typeof(ConferenceWindow), new PropertyMetadata(null));
        #endregion
        #region IView Properties
        /// <summary>
        /// Gets or sets the ChatView.
        /// </summary>
        public IConferenceChatView ChatView
        {
            get { return (IConferenceChatView)GetValue(ChatViewProperty); }
            set { SetValue(ChatViewProperty, value); }
        }

        /// <summary>
        /// Gets or sets the ParticipantView.
        /// </summary>
        public Minolor.Core.View.IView ParticipantView
        {
            get { return (Minolor.Core.View.IView)GetValue(ParticipantViewProperty); }
            set { SetValue(ParticipantViewProperty, value); }
        }

        /// <summary>
        /// Gets the MediaPanelHandle.
        /// </summary>
        public IntPtr MediaPanelHandle
        {
            // Stays IntPtr.Zero until ConferenceWindow_Loaded reads the panel's handle; only this
            // class can set it, through the private setter.
            get { return (IntPtr)GetValue(MediaPanelHandlePropertyKey.DependencyProperty); }
            private set { SetValue(MediaPanelHandlePropertyKey, value); }
        }

        /// <summary>
        /// Gets the MediaRectangle.
        /// </summary>
        public object MediaRectangle
        {
            // Holds Rectangle.Empty until Loaded and is replaced on every panel resize, so readers
            // should expect it to change while the window is open.
            get { return GetValue(MediaRectanglePropertyKey.DependencyProperty); }
            private set { SetValue(MediaRectanglePropertyKey, value); }
        }

        /// <summary>
        /// Gets the MediaWindowHandle.
        /// </summary>
        public IntPtr MediaWindowHandle
        {
            get { return (IntPtr)GetValue(MediaWindowHandlePropertyKey.DependencyProperty); }
            private set { SetValue(MediaWindowHandlePropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the ConferenceLayerView.
        /// </summary>
        public IConferenceLayerView ConferenceLayerView
        {
            get { return layerWindow; }
            set { SetValue(ConferenceLayerViewPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the ToolbarView.
        /// </summary>
        public IConferenceToolbarView ToolbarView
        {
            get { return (IConferenceToolbarView)GetValue(ToolbarViewProperty); }
            set { SetValue(ToolbarViewProperty, value); }
        }
        #endregion
        #region IConferenceView Methods
        /// <summary>
        /// FullScreens this instance.
        /// </summary>
        public void FullScreen()
        {
            // Only the window state changes, so "full screen" here is an ordinary maximize.
            WindowState = WindowState.Maximized;
        }

        /// <summary>
        /// ExitFullScreens this instance.
        /// </summary>
        public void ExitFullScreen()
        {
            // Always returns to Normal, even if the window was minimized or maximized before
            // FullScreen was called.
            WindowState = WindowState.Normal;
        }

        /// <summary>
        /// These explicit IConferenceView members forward straight to the base window's own
        /// members, so code that holds only the interface can move, hide and drag the window.
        /// </summary>
        bool IConferenceView.ShowHeader
        {
            get { return base.ShowHeader; }
            set { base.ShowHeader = value; }
        }

        void IConferenceView.Hide()
        {
            base.Hide();
        }

        void IConferenceView.DragMove()
        {
            base.DragMove();
        }

        double IConferenceView.Left
        {
            get { return base.Left; }
            set { base.Left = value; }
        }

        double IConferenceView.Top
        {
            get { return base.Top; }
            set { base.Top = value; }
        }
        #endregion
        #region Control Events
        /// <summary>
        /// One overlay is made per conference window. It is shown or hidden only through
        /// ShowToolbar, HideToolbar and the visibility handler, and the event handlers below keep
        /// it matched to this window.
        /// </summary>
        private ConferenceLayerWindow layerWindow = new ConferenceLayerWindow();

        private void ConferenceWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // PointToScreen gives the host's top-left corner in screen coordinates, and
            // subtracting the window's Left and Top turns that into an offset from the window's
            // outer corner. For example, a host at screen (310,140) in a window at (300,100) gives
            // a rectangle starting at (10,40).
            System.Windows.Point location = _ConferenceFormHost.PointToScreen(new System.Windows.Point(0, 0));

            // The cast requires the host's child to be a WinForms Panel; its native Handle is what
            // MediaPanelHandle exposes.
            MediaPanelHandle = ((System.Windows.Forms.Panel)_ConferenceFormHost.Child).Handle;
            MediaRectangle = new System.Drawing.Rectangle(((int)(location.X - this.Left)), (int)(location.Y - this.Top), (int)_ConferenceFormHost.Width, (int)_ConferenceFormHost.Height);

            // GetTemplateChild returns null when the template has no element named MainGrid, and
            // in that case the margin is simply not set.
            Grid mainGrid = (Grid)GetTemplateChild("MainGrid");
            if (mainGrid != null)
            {
                mainGrid.Margin = new Thickness(1);
            }
        }

        private void ConferenceWindow_Closing(object sender, CancelEventArgs e)
        {
            // Closing is cancelled before any check, so this handler never lets the window close
            // on its own; ending the conference is left to the view model's command.
            e.Cancel = true;
            var conferenceViewModel = DataContext as IConferenceViewModel;
            if (conferenceViewModel != null && conferenceViewModel.ConferenceEndCommand != null)
            {
                conferenceViewModel.ConferenceEndCommand.Execute(null);
                LogManager.Instance.LogInfo(new LogData("conference", "کنفرانس توسط کاربر با دکمه ضربدر بسته شد"));
                Log.SetInfolog(11111, "کنفرانس توسط کاربر با دکمه ضربدر بسته شد", WhoisLog.UI,CategoryLog.UserAction, "کنفرانس توسط کاربر با دکمه ضربدر بسته شد");
            }
            else
            {
                // With no IConferenceViewModel or no ConferenceEndCommand, the window stays open
                // and only the attempt is logged.
                LogManager.Instance.LogInfo(new LogData("conference", "کاربر دکمه ضربدر کنفرانس را زد, کنفرانس بسته نشد"));
                Log.SetInfolog(11111, "کاربر دکمه ضربدر کنفرانس را زد, کنفرانس بسته نشد", WhoisLog.UI, CategoryLog.UserAction, "کاربر دکمه ضربدر کنفرانس را زد, کنفرانس بسته نشد");
            }
        }

        private void _ConferencePanel_Resize(object sender, EventArgs e)
        {
            // The overlay takes this window's outer size, so it covers the whole conference window
            // and not just the panel.
            layerWindow.Width = this.Width;
            layerWindow.Height = this.Height;

            if (_ConferenceFormHost.Child != null)
            {
                // A new APIHandler is created for each resize, and it receives the panel's pixel
                // size with the origin at (0,0).
                var api = new Minolor.DalmevelWrapper.DalmevelAPI.APIHandler();
                var panel = (System.Windows.Forms.Panel)_ConferenceFormHost.Child;
                var panelRectangle = new Minolor.VideoInfra.Models.WindowRectangleModel
                    {
                        X = 0,
                        Y = 0,
                        Width = panel.Width,
                        Height = panel.Height
                    };
                api.VideoLayoutResize(panelRectangle);
                try
                {
                    // TranslatePoint gives the host's position relative to this window, unlike
                    // Loaded, which measures from the window's screen corner. For example, a host
                    // at (0,32) with a 640x480 panel gives (0,32,640,480).
                    System.Windows.Point location = _ConferenceFormHost.TranslatePoint(new System.Windows.Point(0, 0), this);

                    this.MediaRectangle = new System.Drawing.Rectangle((int)location.X, (int)location.Y, panelRectangle.Width, panelRectangle.Height);
                }
                catch
                {
                    // If translating the point throws, the rectangle falls back to the window
                    // origin but still keeps the panel's current size.
                    this.MediaRectangle = new System.Drawing.Rectangle(0, 0, panelRectangle.Width, panelRectangle.Height);
                }
            }
        }

        private void WindowBase_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The resize handler is called with null arguments, which it does not read, so the
            // media rectangle is recalculated whenever visibility changes.
            _ConferencePanel_Resize(null, null);
            var conferenceViewModel = DataContext as IConferenceViewModel;
            // The overlay follows this window's visibility only when the view model reports
            // IsToolbarAvalaible; otherwise it is left as it is.
            if (conferenceViewModel.IsToolbarAvalaible)
            {
                if (this.Visibility == Visibility.Visible)
                    ShowToolbar();
                else
                    HideToolbar();
            }
        }

        private void WindowBase_Activated(object sender, EventArgs e)
        {
            // The overlay stays on top only while the conference window is active and drops back
            // when another window takes focus.
            layerWindow.Topmost = true;
        }
        private void WindowBase_Deactivated(object sender, EventArgs e)
        {
            layerWindow.Topmost = false;
        }

        private void WindowBase_LocationChanged(object sender, EventArgs e)
        {
            // Copying Top and Left keeps the overlay pinned over the window as it moves; together
            // with the resize handler, this keeps the two aligned.
            layerWindow.Top = this.Top;
            layerWindow.Left = this.Left;
        }
        private void WindowBase_StateChanged(object sender, EventArgs e)
        {
            // Mirroring the state means maximizing or minimizing the conference window does the
            // same to the overlay.
            layerWindow.WindowState = this.WindowState;
        }
        /// <summary>
        /// Shows the internal toolbar.
        /// </summary>
        public void ShowToolbar()
        {
            layerWindow.Show();
        }

        /// <summary>
        /// Hides the internal toolbar.
        /// </summary>
        public void HideToolbar()
        {
            layerWindow.Hide();
        }
        #endregion
    }
}
