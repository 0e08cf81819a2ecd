/*
 * Finds the meeting participant whose display name matches a chat participant's name and returns
 * that participant's MobileNumber as text, or an empty string when no match can be made.
 */
using System.Linq;
using Minolor.Modules.Meeting.ViewModels;
using Minolor.UI.WPF.Common.Resolvers;
using Minolor.VideoInfra.Models;

namespace Minolor.Modules.Meeting.Common
{
    public class ParticipantUriResolver : IChatParticipantResolver
    {
        private IMeetingViewModel _meetingViewModel;
        public ParticipantUriResolver(IMeetingViewModel viewModel)
        {
            _meetingViewModel = viewModel;
        }
        public string ResolveURI(Participant p)
        {
            try
            {
                // A null or empty participant list returns an empty string without searching.
                if (_meetingViewModel.Participants != null && _meetingViewModel.Participants.Any())
                {
                    // Names are trimmed and lower-cased, so " Ann " matches "ann". SingleOrDefault
                    // throws if two participants match.
                    var matchedParticipant =
                    _meetingViewModel.Participants.SingleOrDefault(participant =>
                        participant.DisplayName.Trim().ToLower().Equals(p.Name.Trim().ToLower()));
                    if (matchedParticipant == null)
                    {
                        return string.Empty;
                    }
                    return matchedParticipant.MobileNumber.ToString();
                }
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
