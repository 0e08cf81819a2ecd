/*
 * Message box view whose title, message, icon, button set and button commands are dependency
 * properties that callers set or bind. Setting Button runs a change callback that shows or hides
 * the OK, Cancel, Yes and No buttons defined in the XAML. It also places them on a six-column
 * grid. Result and Topmost are plain properties beside these, not dependency properties.
 */
using Minolor.UI.WPF.Common;
using Minolor.UI.WPF.Common.Views.MessageBox;
using Minolor.UI.WPF.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MessageBoxButton = Minolor.UI.WPF.Common.MessageBoxButton;
using MessageBoxResult = Minolor.UI.WPF.Common.MessageBoxResult;

namespace TaldeRio.UserControls.MessageBox
{
    public partial class MessageBoxUserControl : UserControlBase, IMessageBoxView
    {
        public MessageBoxUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to an empty string rather than null, so a binding to Title has text even when
        /// the caller never sets it.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
          DependencyProperty.Register("Title", typeof(string), typeof(MessageBoxUserControl), new PropertyMetadata(string.Empty));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Typed as object rather than string, so the message can be plain text or any other
        /// content. It defaults to null.
        /// </summary>
        public static readonly DependencyProperty MessageProperty =
         DependencyProperty.Register("Message", typeof(object), typeof(MessageBoxUserControl), new PropertyMetadata(null));

        public object Message
        {
            get { return GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        /// <summary>
        /// Registered under the name "Icon" while the CLR wrapper is MessageIcon. XAML bindings and
        /// styles must use Icon, and code uses MessageIcon. The default is MessageBoxIcon.None.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
        DependencyProperty.Register("Icon", typeof(MessageBoxIcon), typeof(MessageBoxUserControl), new PropertyMetadata(MessageBoxIcon.None));

        public MessageBoxIcon MessageIcon
        {
            get { return (MessageBoxIcon)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        /// <summary>
        /// The change callback fires only when the value differs, so leaving Button at OK never
        /// runs OnButtonStyleChanged and the OK layout comes from the XAML.
        /// </summary>
        public static readonly DependencyProperty ButtonProperty =
         DependencyProperty.Register("Button", typeof(MessageBoxButton), typeof(MessageBoxUserControl), new PropertyMetadata(MessageBoxButton.OK, ButtonStyleChanged));

        public MessageBoxButton Button
        {
            get { return (MessageBoxButton)GetValue(ButtonProperty); }
            set { SetValue(ButtonProperty, value); }
        }

        /// <summary>
        /// The callback is registered only on this type's ButtonProperty, so d is the
        /// MessageBoxUserControl whose Button changed. The as-cast therefore yields the instance.
        /// </summary>
        private static void ButtonStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as MessageBoxUserControl).OnButtonStyleChanged();
        }

        /// <summary>
        /// Lays the buttons out on a grid of six columns. A single OK button spans all six, and
        /// two-button layouts split them three and three. For example, OkCancel puts OK in column 0
        /// with span 3 and Cancel in column 3 with span 3. Each case also collapses every button it
        /// does not use. Switching from YesNo to OK therefore leaves only OK visible at full width.
        /// Any Button value without a case leaves the layout as it was.
        /// </summary>
        private void OnButtonStyleChanged()
        {
            switch (Button)
            {
                case MessageBoxButton.OK:
                    NoButton.Visibility = Visibility.Collapsed;
                    YesButton.Visibility = Visibility.Collapsed;
                    CancelButton.Visibility = Visibility.Collapsed;
                    Grid.SetColumn(OkButton, 0);
                    Grid.SetColumnSpan(OkButton, 6);
                    OkButton.Visibility = Visibility.Visible;
                    break;
                case MessageBoxButton.OkCancel:
                    NoButton.Visibility = Visibility.Collapsed;
                    YesButton.Visibility = Visibility.Collapsed;
                    Grid.SetColumn(OkButton, 0);
                    Grid.SetColumnSpan(OkButton, 3);
                    Grid.SetColumn(CancelButton, 3);
                    Grid.SetColumnSpan(CancelButton, 3);
                    OkButton.Visibility = Visibility.Visible;
                    CancelButton.Visibility = Visibility.Visible;
                    break;
                case MessageBoxButton.YesNo:
                    OkButton.Visibility = Visibility.Collapsed;
                    CancelButton.Visibility = Visibility.Collapsed;
                    Grid.SetColumn(YesButton, 0);
                    Grid.SetColumnSpan(YesButton, 3);
                    Grid.SetColumn(NoButton,3);
                    Grid.SetColumnSpan(NoButton,3);
                    NoButton.Visibility = Visibility.Visible;
                    YesButton.Visibility = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// Plain auto-property rather than a dependency property, so assigning it raises no change
        /// notification and it cannot be a binding target.
        /// </summary>
        public MessageBoxResult Result { get; set; }

        /// <summary>
        /// Null by default. Like the No, Yes and Cancel command properties, it is a dependency
        /// property, so a caller can bind a command to it.
        /// </summary>
        public static readonly DependencyProperty OkButtonCommandProperty =
         DependencyProperty.Register("OkButtonCommand", typeof(ICommand), typeof(MessageBoxUserControl), new PropertyMetadata(null));

        public ICommand OkButtonCommand
        {
            get { return (ICommand)GetValue(OkButtonCommandProperty); }
            set { SetValue(OkButtonCommandProperty, value); }
        }

        public static readonly DependencyProperty NoButtonCommandProperty =
        DependencyProperty.Register("NoButtonCommand", typeof(ICommand), typeof(MessageBoxUserControl), new PropertyMetadata(null));

        public ICommand NoButtonCommand
        {
            get { return (ICommand)GetValue(NoButtonCommandProperty); }
            set { SetValue(NoButtonCommandProperty, value); }
        }

        public static readonly DependencyProperty YesButtonCommandProperty =
         DependencyProperty.Register("YesButtonCommand", typeof(ICommand), typeof(MessageBoxUserControl), new PropertyMetadata(null));

        public ICommand YesButtonCommand
        {
            get { return (ICommand)GetValue(YesButtonCommandProperty); }
            set { SetValue(YesButtonCommandProperty, value); }
        }

        public static readonly DependencyProperty CancelButtonCommandProperty =
         DependencyProperty.Register("CancelButtonCommand", typeof(ICommand), typeof(MessageBoxUserControl), new PropertyMetadata(null));

        public ICommand CancelButtonCommand
        {
            get { return (ICommand)GetValue(CancelButtonCommandProperty); }
            set { SetValue(CancelButtonCommandProperty, value); }
        }
        /// <summary>
        /// Plain auto-property, false unless set, with no change notification.
        /// </summary>
        public bool Topmost { get; set; } 
    }
}
