using Minolor.Core.View;

namespace Minolor.Module.CallCenter.Views
{
    /// <summary>
    /// The frame an operator's room is shown in.
    /// </summary>
    public interface IAdminCallerView : IView
    {
        IView ContentView { get; set; }
    }
}
