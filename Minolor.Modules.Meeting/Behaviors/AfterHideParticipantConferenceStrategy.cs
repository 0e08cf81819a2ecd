/*
 * Lifts in-meeting restrictions through the injected conference controller by unmuting screen
 * sharing and the microphone and unblocking the recorder. The camera is not touched.
 */
using Minolor.UI.WPF.Common.Controllers;
using Minolor.Common.ServiceLocators;
namespace Minolor.Modules.Meeting.Behaviors
{
    [Dependency(typeof(IAfterHideParticipantConferenceStrategy), typeof(AfterHideParticipantConferenceStrategy))]
    public class AfterHideParticipantConferenceStrategy : IAfterHideParticipantConferenceStrategy
    {
        IConferenceController _conferenceController;
        public AfterHideParticipantConferenceStrategy(IConferenceController conferenceController)
        {
            _conferenceController = conferenceController;
        }
        public void Do()
        {
            _conferenceController.UnMuteShare();
            _conferenceController.UnMuteMicrophone();
            _conferenceController.UnBlockRecorder();
        }

        /// <summary>
        /// Returns true with no check, because the strategy holds no state that could make it
        /// inapplicable.
        /// </summary>
        public bool CanDo()
        {
            return true;
        }
    }
}
