using System.Windows;

using Minolor.Common.ServiceLocators;
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Common.ViewModels;
using Minolor.UI.WPF.Controls;
using TaldeRio.Views;

namespace TaldeRio.Windows
{
    [Dependency(typeof(IInviteToRoomView), typeof(InviteToRoomWindow))]
    public partial class InviteToRoomWindow : WindowBase, IInviteToRoomView
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="InviteToRoomWindow" /> class.
        /// </summary>
        public InviteToRoomWindow()
        {
            // Builds the room-invitation prompt from its XAML. The sender text starts out empty.
            InitializeComponent();
        }
        #endregion
        #region DependencyProperties
        /// <summary>
        /// The Sender dependency property.
        /// </summary>
        public static readonly DependencyProperty SenderProperty = DependencyProperty.Register("Sender", typeof(string), typeof(InviteToRoomWindow), new PropertyMetadata(string.Empty));
        #endregion
        #region IView Properties
        /// <summary>
        /// Gets or sets the Sender.
        /// </summary>
        public string Sender
        {
            // Defaults to an empty string instead of null until a sender is set.
            get { return (string)GetValue(SenderProperty); }
            set { SetValue(SenderProperty, value); }
        }
        #endregion
    }
}
