/*
 * Contract for the meeting module's UI controller, which exposes its typed view model and view.
 */
using Minolor.Core.Controller;
using Minolor.Modules.Meeting.ViewModels;
using Minolor.Modules.Meeting.Views;
namespace Minolor.Modules.Meeting.Controllers
{
    public interface IMeetingModuleController : IUIController
    {
        IMeetingViewModel ViewModelCore { get; }
        IMeetingView ViewCore { get; }
    }
}
