using Minolor.Common.ServiceLocators;
using Minolor.Core.View;
using Minolor.Module.OranizatinalMeeting.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Module.OranizatinalMeeting.UserControls
{
    /// <summary>
    /// The module's main view: MainContent is the view the controller shows in its content region.
    /// </summary>
    [Dependency(typeof(IOrganizationalMeetingView), typeof(OrganizationalMeetingUserControl))]
    public partial class OrganizationalMeetingUserControl : UserControlBase, IOrganizationalMeetingView
    {
        private IView _mainContent;

        public OrganizationalMeetingUserControl()
        {
            InitializeComponent();
        }

        public IView MainContent
        {
            get { return _mainContent; }
            set
            {
                _mainContent = value;
                MainContentControl.Content = value;
            }
        }
    }
}
