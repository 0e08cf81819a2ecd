using Minolor.Common.Collections;
using Minolor.Modules.Meeting.Common;
using Minolor.Modules.Meeting.ViewModels;
using Minolor.VBS.DataContracts;
using Minolor.VideoInfra.Models;
using Xunit;

namespace TaldeRio.Tests.Modules.Meeting
{
    /// <summary>
    /// Entering a meeting hands the conference a ParticipantUriResolver over the meeting's view
    /// model: a chat participant of the conference is found among the meeting's participants by
    /// display name, and the chat goes to that participant's mobile number.
    /// </summary>
    public class ParticipantUriResolverTests
    {
        [Fact]
        public void AChatNameResolvesToTheOneMeetingParticipantOfThatName()
        {
            var viewModel = new MeetingViewModel();
            var resolver = new ParticipantUriResolver(viewModel);
            Assert.Equal(string.Empty, resolver.ResolveURI(new Participant { Name = "Sara" }));

            viewModel.Participants = new ObservableCollection<UserMeetingSchdule>
            {
                new UserMeetingSchdule { DisplayName = "Sara Ahmadi", MobileNumber = "98-9120000001" },
                new UserMeetingSchdule { DisplayName = "Reza", MobileNumber = "98-9120000003" },
                new UserMeetingSchdule { DisplayName = "reza ", MobileNumber = "98-9120000004" }
            };

            Assert.Equal("98-9120000001", resolver.ResolveURI(new Participant { Name = " SARA AHMADI" }));
            Assert.Equal(string.Empty, resolver.ResolveURI(new Participant { Name = "Ali" }));
            // Two participants answer to the name: no one is chosen.
            Assert.Equal(string.Empty, resolver.ResolveURI(new Participant { Name = "Reza" }));
        }
    }
}
