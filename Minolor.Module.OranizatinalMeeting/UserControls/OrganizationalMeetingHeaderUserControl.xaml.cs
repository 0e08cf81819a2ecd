/*
 * Code-behind of the module's title view, linked to IOrganizationalMeetingHeaderView by the
 * Dependency attribute; the class holds only the constructor.
 */
using Minolor.Common.ServiceLocators;
using Minolor.Module.OranizatinalMeeting.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Module.OranizatinalMeeting.UserControls
{
    /// <summary>
    /// The module's title in the main window.
    /// </summary>
    [Dependency(typeof(IOrganizationalMeetingHeaderView), typeof(OrganizationalMeetingHeaderUserControl))]
    public partial class OrganizationalMeetingHeaderUserControl : UserControlBase, IOrganizationalMeetingHeaderView
    {
        public OrganizationalMeetingHeaderUserControl()
        {
            // Builds the visual tree from the XAML.
            InitializeComponent();
        }
    }
}
