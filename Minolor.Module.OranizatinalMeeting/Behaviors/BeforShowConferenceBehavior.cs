/*
 * Registers a strategy that, when run, unmutes the microphone and sharing through the conference
 * controller injected at construction; CanDo always returns true, so a caller that checks it never
 * skips Do.
 */
using Minolor.Common.Patterns;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.Common.ServiceLocators;

namespace Minolor.Module.OranizatinalMeeting.Behaviors
{
    [Dependency(typeof(IBeforShowConferenceBehavior), typeof(BeforShowConferenceBehavior))]
    public class BeforShowConferenceBehavior : IBeforShowConferenceBehavior, IStrategy
    {
        private IConferenceController _conferenceController;

        public BeforShowConferenceBehavior(IConferenceController conferenceController)
        {
            _conferenceController = conferenceController;
        }

        public void Do()
        {
            // Both calls go to the same controller instance, microphone first, then sharing.
            _conferenceController.UnMuteMicrophone();
            _conferenceController.UnMuteShare();
        }

        public bool CanDo()
        {
            return true;
        }
    }
}
