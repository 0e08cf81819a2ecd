using Minolor.Core.View;

namespace Minolor.Module.CallCenter.Views
{
    /// <summary>
    /// The operator room: the waiting callers and the next, disconnect and mute commands.
    /// </summary>
    public interface ICallCenterRoomView : IView
    {
    }
}
