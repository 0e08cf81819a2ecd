using Minolor.Core.Controller;

namespace Minolor.UI.WPF.Common.Controllers
{
    /// <summary>
    /// The hardware test's controller; the host runs it by this key.
    /// </summary>
    public interface IHardwareTestController : IUIController
    {
    }
}
