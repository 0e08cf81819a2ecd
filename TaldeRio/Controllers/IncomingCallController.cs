using Minolor.Common.ServiceLocators;
using Minolor.Core.Host;
using Minolor.UI.WPF.Common.Controllers;

namespace TaldeRio.Controllers
{
    /// <summary>
    /// What ConferenceController.ProcessEvent resolves on an incoming call that is not answered
    /// automatically: a notice with the caller. The prompt with answer and reject is the
    /// incoming-call window that VSEventReceives opens for the same event.
    /// </summary>
    [Dependency(typeof(IIncomingCallController), typeof(IncomingCallController), true)]
    public class IncomingCallController : IIncomingCallController
    {
        public IncomingCallController(IHost host)
        {
            Host = host;
        }

        public IHost Host { get; private set; }

        public void ShowIncomingCall(string displayName, string callerId)
        {
            ((IWindowHost)Host).ShowNotification(displayName);
        }

        public void Run()
        {
        }

        public void Pause()
        {
        }

        public void Resume()
        {
        }

        public void Destroy()
        {
        }
    }
}
