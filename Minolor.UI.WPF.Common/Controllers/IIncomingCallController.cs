using Minolor.Core.Controller;

namespace Minolor.UI.WPF.Common.Controllers
{
    /// <summary>
    /// Shows an incoming call: the caller's name and id. Its Host stays null until a host has set
    /// the controller up.
    /// </summary>
    public interface IIncomingCallController : IController
    {
        void ShowIncomingCall(string displayName, string callerId);
    }
}
