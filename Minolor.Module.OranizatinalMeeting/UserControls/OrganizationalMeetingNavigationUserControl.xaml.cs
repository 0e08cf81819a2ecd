/*
 * Code-behind of the module's navigation view; the Dependency attribute binds
 * IOrganizationalMeetingNavigationView to this control, and apart from loading its XAML the class
 * adds nothing.
 */
using Minolor.Common.ServiceLocators;
using Minolor.Module.OranizatinalMeeting.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Module.OranizatinalMeeting.UserControls
{
    /// <summary>
    /// The module's navigation in the main window.
    /// </summary>
    [Dependency(typeof(IOrganizationalMeetingNavigationView), typeof(OrganizationalMeetingNavigationUserControl))]
    public partial class OrganizationalMeetingNavigationUserControl : UserControlBase, IOrganizationalMeetingNavigationView
    {
        public OrganizationalMeetingNavigationUserControl()
        {
            // Loads the markup.
            InitializeComponent();
        }
    }
}
