/*
 * Code-behind of the group list; its Dependency attribute ties IOrganizationalMeetingGroupListView
 * to this class, and the interface asks for no members.
 */
using Minolor.Common.ServiceLocators;
using Minolor.Module.OranizatinalMeeting.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Module.OranizatinalMeeting.UserControls
{
    /// <summary>
    /// The user's organizational groups.
    /// </summary>
    [Dependency(typeof(IOrganizationalMeetingGroupListView), typeof(OrganizationalMeetingGroupListUserControl))]
    public partial class OrganizationalMeetingGroupListUserControl : UserControlBase, IOrganizationalMeetingGroupListView
    {
        public OrganizationalMeetingGroupListUserControl()
        {
            // Loads the XAML that defines the list's layout.
            InitializeComponent();
        }
    }
}
