using System.Collections.Generic;
using Minolor.Core.Controller;
using Minolor.Core.Host;
using TaldeRio.Views;

namespace TaldeRio.Host
{
    /// <summary>
    /// The program's main controller as the host and the other controllers reach it: the main window,
    /// its view model and content view, and the errors the host hands on.
    /// </summary>
    public interface IMainController : IUIController
    {
        new IMainView ViewCore { get; }

        new IMainViewModel ViewModelCore { get; }

        IMainContentView MainContentView { get; }

        void HandleError(IEnumerable<HostErrorData> enumerable);
    }
}
