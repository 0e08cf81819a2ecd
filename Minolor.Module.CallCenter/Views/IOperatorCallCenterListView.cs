using Minolor.Core.View;

namespace Minolor.Module.CallCenter.Views
{
    /// <summary>
    /// The list of call centers the user serves as an operator.
    /// </summary>
    public interface IOperatorCallCenterListView : IView
    {
    }
}
