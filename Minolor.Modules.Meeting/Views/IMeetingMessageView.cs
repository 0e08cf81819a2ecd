using Minolor.Core.View;

namespace Minolor.Modules.Meeting.Views
{
    /// <summary>
    /// A short-lived window with a meeting message.
    /// </summary>
    public interface IMeetingMessageView : IView
    {
    }
}
