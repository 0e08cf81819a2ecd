/*
 * Code-behind for the invite list control; the Dependency attribute pairs IInviteParticipantView
 * with this class, and the control adds no members of its own.
 */
using Minolor.Common.ServiceLocators;
using Minolor.Module.OranizatinalMeeting.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Module.OranizatinalMeeting.UserControls
{
    /// <summary>
    /// The own room's member list to invite from.
    /// </summary>
    [Dependency(typeof(IInviteParticipantView), typeof(InviteParticipantUserControl))]
    public partial class InviteParticipantUserControl : UserControlBase, IInviteParticipantView
    {
        public InviteParticipantUserControl()
        {
            // Builds the elements declared in the XAML; without this call the control would show
            // nothing.
            InitializeComponent();
        }
    }
}
