using Minolor.Common.ServiceLocators;
using Minolor.Module.OranizatinalMeeting.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Module.OranizatinalMeeting.UserControls
{
    /// <summary>
    /// The participants panel the module hands to the conference window.
    /// </summary>
    [Dependency(typeof(IAdminParticipantsOranizationalView), typeof(AdminParticipantsOranizationalUserControl))]
    public partial class AdminParticipantsOranizationalUserControl : UserControlBase, IAdminParticipantsOranizationalView
    {
        public AdminParticipantsOranizationalUserControl()
        {
            InitializeComponent();
        }
    }
}
