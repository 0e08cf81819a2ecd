using Minolor.Core.View;

namespace Minolor.Module.CallCenter.Views
{
    /// <summary>
    /// The step where the user picks the call-center role to enter with.
    /// </summary>
    public interface ICallCenterSelectRoleView : IView
    {
    }
}
