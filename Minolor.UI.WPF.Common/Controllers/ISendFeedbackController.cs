using Minolor.Core.Controller;

namespace Minolor.UI.WPF.Common.Controllers
{
    /// <summary>
    /// The feedback form's controller; the host runs it by this key.
    /// </summary>
    public interface ISendFeedbackController : IUIController
    {
    }
}
