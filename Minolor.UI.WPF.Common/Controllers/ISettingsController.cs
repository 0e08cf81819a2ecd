using Minolor.Core.Controller;

namespace Minolor.UI.WPF.Common.Controllers
{
    /// <summary>
    /// The settings screen's controller; the host runs it by this key.
    /// </summary>
    public interface ISettingsController : IUIController
    {
    }
}
