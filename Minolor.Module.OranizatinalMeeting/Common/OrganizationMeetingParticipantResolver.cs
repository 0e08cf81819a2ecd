/*
 * Maps a chat participant to a contact string by matching the participant's name against the view
 * model's group members, ignoring case and surrounding whitespace, and returning that member's
 * mobile number as text. A missing member list, no match or any exception yields an empty string
 * rather than an error.
 */
using Minolor.UI.WPF.Common.Resolvers;
using Minolor.VideoInfra.Models;
using Minolor.Module.OranizatinalMeeting.ViewModels;
using System.Linq;

namespace Minolor.Module.OranizatinalMeeting.Common
{
    public class OrganizationMeetingParticipantResolver : IChatParticipantResolver
    {
        private IOrganizationalMeetingViewModel _organizationalMeetingViewModel;
        public OrganizationMeetingParticipantResolver(IOrganizationalMeetingViewModel viewModel)
        {
            _organizationalMeetingViewModel = viewModel;
        }
        public string ResolveURI(Participant p)
        {
            try
            {
                if (_organizationalMeetingViewModel.GroupMembers == null)
                {
                    return string.Empty;
                }
                // Example: a participant named " Ann " matches a member whose display name is
                // "ann"; when several names match, the first one wins.
                var groupMember = _organizationalMeetingViewModel.GroupMembers.FirstOrDefault(member => member.DisplayName.ToLower().Trim().Equals(p.Name.ToLower().Trim()));

                if (groupMember == null)
                {
                    return string.Empty;
                }
                else
                {
                    return groupMember.MobileNumber.ToString();
                }
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
