using Minolor.Core.View;

namespace Minolor.Module.CallCenter.Views
{
    /// <summary>
    /// The caller's page: the call center's notice, the queue length and the call buttons.
    /// </summary>
    public interface ICallCenterCallerView : IView
    {
    }
}
