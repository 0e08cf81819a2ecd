/*
 * Exposes the call-center controller's typed view and view model on top of the general UI
 * controller contract.
 */
using Minolor.Core.Controller;
using Minolor.Module.CallCenter.ViewModels;
using Minolor.Module.CallCenter.Views;

namespace Minolor.Module.CallCenter.Controllers
{
    public interface ICallCenterController : IUIController
    {
        ICallCenterView ViewCore { get; }
        ICallCenterViewModel ViewModelCore { get; }
    }
}
