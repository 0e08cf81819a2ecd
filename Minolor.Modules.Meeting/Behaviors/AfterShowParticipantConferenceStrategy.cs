/*
 * Restricts the conference through the injected controller by muting screen sharing and the
 * microphone and blocking the recorder. The camera is left as it is.
 */
using Minolor.UI.WPF.Common.Controllers;
using Minolor.Common.ServiceLocators;
namespace Minolor.Modules.Meeting.Behaviors
{
    [Dependency(typeof(IAfterShowParticipantConferenceStrategy), typeof(AfterShowParticipantConferenceStrategy))]
    public class AfterShowParticipantConferenceStrategy : IAfterShowParticipantConferenceStrategy
    {
        IConferenceController _conferenceController;
        public AfterShowParticipantConferenceStrategy(IConferenceController conferenceController)
        {
            _conferenceController = conferenceController;
        }
        public void Do()
        {
            _conferenceController.MuteShare();
            _conferenceController.MuteMicrophone();
            _conferenceController.BlockRecorder();
        }

        /// <summary>
        /// Returns true unconditionally, since nothing is checked before Do runs.
        /// </summary>
        public bool CanDo()
        {
            return true;
        }
    }
}
