using Minolor.Core.View;

namespace Minolor.Module.CallCenter.Views
{
    /// <summary>
    /// The operators of the chosen call center, with the way into the operator room.
    /// </summary>
    public interface ICallCenterOperatorListView : IView
    {
    }
}
