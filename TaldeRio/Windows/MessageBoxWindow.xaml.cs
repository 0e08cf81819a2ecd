/*
 * Shows a message box whose message, icon, button set and button commands are all dependency
 * properties that the XAML can bind to. The chosen Button value decides which of the OkButton,
 * YesButton and NoButton elements are visible, both when the property callback fires and when the
 * CLR setter is used. Result is a plain property for the caller to read after the box closes. Tag
 * and Topmost are exposed through IMessageBoxView by forwarding to the base window.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;

using Minolor.UI.WPF.Common;
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Common.Views.MessageBox;
using Minolor.UI.WPF.Common.ViewModels;
using Minolor.UI.WPF.Controls;
using System.Windows.Input;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;
using MessageBoxButton = Minolor.UI.WPF.Common.MessageBoxButton;
using MessageBoxResult = Minolor.UI.WPF.Common.MessageBoxResult;

namespace TaldeRio.Windows
{
    [Dependency(typeof(IMessageBoxView), typeof(MessageBoxWindow))]
    public partial class MessageBoxWindow : WindowBase, IMessageBoxView
    {

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MessageBoxWindow" /> class.
        /// </summary>
        public MessageBoxWindow()
        {
            InitializeComponent();
        }
        #endregion
        #region DependencyProperties
        /// <summary>
        /// The Message dependency property.
        /// </summary>
        public static readonly DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(object), typeof(MessageBoxWindow), new PropertyMetadata(null));

        /// <summary>
        /// The MessageIcon dependency property.
        /// </summary>
        public static readonly DependencyProperty MessageIconProperty = DependencyProperty.Register("MessageIcon", typeof(MessageBoxIcon), typeof(MessageBoxWindow), new PropertyMetadata(MessageBoxIcon.Information));

        /// <summary>
        /// The Button dependency property.
        /// </summary>
        public static readonly DependencyProperty ButtonProperty = DependencyProperty.Register("Button", typeof(MessageBoxButton), typeof(MessageBoxWindow), new PropertyMetadata(MessageBoxButton.OK, ButtonStyleChanged));
        #endregion
        #region IView Properties
        /// <summary>
        /// Gets or sets the Message.
        /// </summary>
        public object Message
        {
            get { return GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        /// <summary>
        /// Gets or sets the MessageIcon.
        /// </summary>
        public MessageBoxIcon MessageIcon
        {
            get { return (MessageBoxIcon)GetValue(MessageIconProperty); }
            set { SetValue(MessageIconProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Button.
        /// </summary>
        public MessageBoxButton Button
        {
            get { return (MessageBoxButton)GetValue(ButtonProperty); }
            set
            {
                // Calling OnButtonStyleChanged directly after SetValue makes the visibility update
                // happen even when the value is unchanged and the callback does not fire.
                SetValue(ButtonProperty, value);
                OnButtonStyleChanged();
            }
        }
        /// <summary>
        /// The static callback only forwards to the instance method on the window whose property
        /// changed.
        /// </summary>
        private static void ButtonStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as MessageBoxWindow).OnButtonStyleChanged();
        }

        /// <summary>
        /// Only OK and YesNo are handled; any other MessageBoxButton value leaves the buttons as
        /// they were. For YesNo, OK is collapsed and Yes and No are shown. Collapsed also removes a
        /// button from the layout, so the remaining buttons close up the space.
        /// </summary>
        private void OnButtonStyleChanged()
        {
            switch (this.Button)
            {
                case MessageBoxButton.OK:
                    this.NoButton.Visibility = Visibility.Collapsed;
                    this.YesButton.Visibility = Visibility.Collapsed;
                    this.OkButton.Visibility = Visibility.Visible;
                    break;
                case MessageBoxButton.YesNo:
                    this.OkButton.Visibility = Visibility.Collapsed;
                    this.NoButton.Visibility = Visibility.Visible;
                    this.YesButton.Visibility = Visibility.Visible;
                    break;
            }
        }


        /// <summary>
        /// Gets or sets the Result.
        /// </summary>
        public MessageBoxResult Result { get; set; }

        /// <summary>
        /// Gets or sets the OkButtonCommand.
        /// </summary>
        public ICommand OkButtonCommand
        {
            get { return (ICommand)GetValue(OkButtonCommandProperty); }
            set { SetValue(OkButtonCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the NoButtonCommand.
        /// </summary>
        public ICommand NoButtonCommand
        {
            get { return (ICommand)GetValue(NoButtonCommandProperty); }
            set { SetValue(NoButtonCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the YesButtonCommand.
        /// </summary>
        public ICommand YesButtonCommand
        {
            get { return (ICommand)GetValue(YesButtonCommandProperty); }
            set { SetValue(YesButtonCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CancelButtonCommand.
        /// </summary>
        public ICommand CancelButtonCommand
        {
            get { return (ICommand)GetValue(CancelButtonCommandProperty); }
            set { SetValue(CancelButtonCommandProperty, value); }
        }

        /// <summary>
        /// Forwards to the base window's Tag, so the interface and the window share one value.
        /// </summary>
        object IMessageBoxView.Tag
        {
            get
            {
                return base.Tag;
            }
            set
            {
                base.Tag = value;
            }
        }

        /// <summary>
        /// These command properties all default to null, and the XAML bindings decide which buttons
        /// use them; CancelButtonCommand has no button that OnButtonStyleChanged shows or hides.
        /// </summary>
        public static readonly DependencyProperty OkButtonCommandProperty = 
            DependencyProperty.Register("OkButtonCommand", typeof(ICommand), typeof(MessageBoxWindow), new PropertyMetadata(null));
        public static readonly DependencyProperty NoButtonCommandProperty = DependencyProperty.Register("NoButtonCommand", typeof(ICommand), typeof(MessageBoxWindow), new PropertyMetadata(null));
        public static readonly DependencyProperty YesButtonCommandProperty = DependencyProperty.Register("YesButtonCommand", typeof(ICommand), typeof(MessageBoxWindow), new PropertyMetadata(null));
        public static readonly DependencyProperty CancelButtonCommandProperty = DependencyProperty.Register("CancelButtonCommand", typeof(ICommand), typeof(MessageBoxWindow), new PropertyMetadata(null));
        
        /// <summary>
        /// Forwards to the base window's Topmost, so setting it through the interface changes the
        /// window's real z-order behaviour.
        /// </summary>
        bool IMessageBoxView.Topmost
        {
            get
            {
                return base.Topmost;
            }
            set
            {
                base.Topmost = value;
            }
        }
        #endregion
    }
}
