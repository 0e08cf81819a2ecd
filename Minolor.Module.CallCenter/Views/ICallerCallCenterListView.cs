using Minolor.Core.View;

namespace Minolor.Module.CallCenter.Views
{
    /// <summary>
    /// The list of call centers a caller can call.
    /// </summary>
    public interface ICallerCallCenterListView : IView
    {
    }
}
