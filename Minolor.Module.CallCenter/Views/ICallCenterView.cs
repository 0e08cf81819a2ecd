using Minolor.Core.View;

namespace Minolor.Module.CallCenter.Views
{
    /// <summary>
    /// The call-center module's main view; the strategies swap the step they show into its content.
    /// </summary>
    public interface ICallCenterView : IView
    {
        IView CallCenterContentView { get; set; }
    }
}
