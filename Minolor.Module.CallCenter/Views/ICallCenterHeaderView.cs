using Minolor.Core.View;

namespace Minolor.Module.CallCenter.Views
{
    /// <summary>
    /// The call-center module's title view; it shares the call-center view model.
    /// </summary>
    public interface ICallCenterHeaderView : IView
    {
    }
}
