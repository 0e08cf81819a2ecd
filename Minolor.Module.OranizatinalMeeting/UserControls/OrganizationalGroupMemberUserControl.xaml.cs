/*
 * Code-behind of a group's member view; the Dependency attribute pairs
 * IOrganizationalGroupMemberView with this control, which only loads its markup.
 */
using Minolor.Common.ServiceLocators;
using Minolor.Module.OranizatinalMeeting.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Module.OranizatinalMeeting.UserControls
{
    /// <summary>
    /// A group as a member sees it.
    /// </summary>
    [Dependency(typeof(IOrganizationalGroupMemberView), typeof(OrganizationalGroupMemberUserControl))]
    public partial class OrganizationalGroupMemberUserControl : UserControlBase, IOrganizationalGroupMemberView
    {
        public OrganizationalGroupMemberUserControl()
        {
            // Named XAML elements are available only after this call.
            InitializeComponent();
        }
    }
}
