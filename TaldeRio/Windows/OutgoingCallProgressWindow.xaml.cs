/*
 * Code-behind for a window that the Dependency attribute maps to IDialProgressView. It exposes two
 * dependency properties that code or bindings can set: the dialled destination text, which
 * defaults to an empty string, and a cancel command, which defaults to null.
 */
using TaldeRio.Views;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Minolor.Common.ServiceLocators;

namespace TaldeRio.Windows
{
    /// <summary>
    /// OutgoingCallProgressWindow.xaml 的交互逻辑
    /// </summary>
    [Dependency(typeof(IDialProgressView), typeof(OutgoingCallProgressWindow))]
    public partial class OutgoingCallProgressWindow : Minolor.UI.WPF.Controls.WindowBase, IDialProgressView {

        public OutgoingCallProgressWindow() {
            InitializeComponent();
        }

        /// <summary>
        /// The default is string.Empty rather than null, so reading Destination before anything
        /// sets it returns an empty string.
        /// </summary>
        public static readonly DependencyProperty DestinationProperty = DependencyProperty.Register("Destination",
            typeof(string), typeof(OutgoingCallProgressWindow), new PropertyMetadata(string.Empty));

        public string Destination {
            get { return (string)GetValue(DestinationProperty); }
            set { SetValue(DestinationProperty, value); }
        }

        public static readonly DependencyProperty CancelDialCommandProperty = DependencyProperty.Register(
            "CancelDialCommand", typeof(ICommand), typeof(OutgoingCallProgressWindow), new PropertyMetadata(null));

        /// <summary>
        /// Stores any ICommand. Nothing in this class executes the command itself.
        /// </summary>
        public ICommand CancelDialCommand {
            get { return (ICommand)GetValue(CancelDialCommandProperty); }
            set { SetValue(CancelDialCommandProperty, value); }
        }
    }
}
