using Minolor.Core.View;

namespace Minolor.Module.CallCenter.Views
{
    /// <summary>
    /// The window shown to an integrated caller while the call waits for an operator.
    /// </summary>
    public interface ICallCenterWaitingView : IView
    {
        void _BringToFront();
        void NavigateTo(string fileUrl);
        void MoveWindow(int top, int left, int width, int height);
    }
}
