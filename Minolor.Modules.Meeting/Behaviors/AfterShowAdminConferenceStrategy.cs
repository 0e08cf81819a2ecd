/*
 * Lifts restrictions through the injected conference controller by unmuting sharing and the
 * camera, unblocking the recorder, then unmuting the microphone.
 */
using Minolor.UI.WPF.Common.Controllers;
using Minolor.Common.ServiceLocators;
namespace Minolor.Modules.Meeting.Behaviors
{
    [Dependency(typeof(IAfterShowAdminConferenceStrategy), typeof(AfterShowAdminConferenceStrategy))]
    public class AfterShowAdminConferenceStrategy : IAfterShowAdminConferenceStrategy
    {
        IConferenceController _conferenceController;
        public AfterShowAdminConferenceStrategy(IConferenceController conferenceController)
        {
            _conferenceController = conferenceController;
        }
        /// <summary>
        /// Unlike the participant-hide strategy, this one also unmutes the camera.
        /// </summary>
        public void Do()
        {
            _conferenceController.UnMuteShare();
            _conferenceController.UnMuteCamera();
            _conferenceController.UnBlockRecorder();
            _conferenceController.UnMuteMicrophone();
        }

        /// <summary>
        /// Has no precondition to test, so it always returns true.
        /// </summary>
        public bool CanDo()
        {
            return true;
        }
    }
}
