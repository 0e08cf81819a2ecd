/*
 * Code-behind for a user control that holds one replaceable inner view, ContentView. ContentView
 * is a WPF dependency property, the constructor loads the XAML layout, and the Dependency
 * attribute pairs IAdminParticipantsView with this class.
 */
using System.Windows;
using System.Windows.Controls;
using Minolor.Core.View;
using Minolor.Common.ServiceLocators;
using Minolor.Modules.Meeting.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Modules.Meeting.UserControls
{
    /// <summary>
    /// Interaction logic for AdminParticipantContainerUserControl.xaml
    /// </summary>
    [Dependency(typeof(IAdminParticipantsView), typeof(AdminParticipantContainerUserControl))]
    public partial class AdminParticipantContainerUserControl : UserControlBase, IAdminParticipantsView
    {
        /// <summary>
        /// Registered under the name "ContentView" with this class as owner and a default of null,
        /// so the slot stays empty until an IView is assigned; SetValue rejects values of any other
        /// type.
        /// </summary>
        public static readonly DependencyProperty ContentViewProperty = DependencyProperty.Register(
            "ContentView",
            typeof(IView),
            typeof(AdminParticipantContainerUserControl),
            new PropertyMetadata(null)
            );

        public IView ContentView
        {
            // The cast cannot fail for a set value because registration limits values to IView; an
            // unset property returns the null default.
            get { return (IView)GetValue(ContentViewProperty); }
            set { SetValue(ContentViewProperty, value); }
        }

        public AdminParticipantContainerUserControl()
        {
            InitializeComponent();
        }
    }
}
