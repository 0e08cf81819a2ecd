using System.Windows;
using System.Windows.Input;

using Minolor.Common.ServiceLocators;
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Common.ViewModels;
using Minolor.UI.WPF.Controls;
using TaldeRio.Views;

namespace TaldeRio.Windows
{
    [Dependency(typeof(IDialConnectView), typeof(OutgoingCallConnectWindow))]
    public partial class OutgoingCallConnectWindow : WindowBase, IDialConnectView
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="OutgoingCallConnectWindow" /> class.
        /// </summary>
        public OutgoingCallConnectWindow ()
        {
            // Builds the outgoing-call dialog from its XAML. The destination starts out empty and
            // there is no cancel command yet.
            InitializeComponent ();
        }
        #endregion
        #region DependencyProperties
        /// <summary>
        /// The Destination dependency property.
        /// </summary>
        public static readonly DependencyProperty DestinationProperty = DependencyProperty.Register("Destination", typeof(string), typeof(OutgoingCallConnectWindow), new PropertyMetadata(string.Empty));

        /// <summary>
        /// The CancelDialCommand dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelDialCommandProperty = DependencyProperty.Register("CancelDialCommand", typeof(ICommand), typeof(OutgoingCallConnectWindow), new PropertyMetadata(null));
        #endregion
        #region IView Properties
        /// <summary>
        /// Gets or sets the Destination.
        /// </summary>
        public string Destination
        {
            // Defaults to an empty string instead of null until a destination is set.
            get { return (string)GetValue(DestinationProperty); }
            set { SetValue(DestinationProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CancelDialCommand.
        /// </summary>
        public ICommand CancelDialCommand
        {
            // Null until assigned, and in that case cancelling the dial does nothing.
            get { return (ICommand)GetValue(CancelDialCommandProperty); }
            set { SetValue(CancelDialCommandProperty, value); }
        }
        #endregion
    }
}
