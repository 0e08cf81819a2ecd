/*
 * Declares a UI controller contract that exposes the organizational meeting view and its view
 * model to callers.
 */
using Minolor.Core.Controller;
using Minolor.Module.OranizatinalMeeting.ViewModels;
using Minolor.Module.OranizatinalMeeting.Views;

namespace Minolor.Module.OranizatinalMeeting.Controllers
{
    public interface IOrganizationalMeetingModuleController : IUIController
    {
        IOrganizationalMeetingView ViewCore { get; }
        IOrganizationalMeetingViewModel ViewModelCore { get; }
    }
}
