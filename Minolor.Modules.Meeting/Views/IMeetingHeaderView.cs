using Minolor.Core.View;

namespace Minolor.Modules.Meeting.Views
{
    /// <summary>
    /// The meeting module's title view.
    /// </summary>
    public interface IMeetingHeaderView : IView
    {
    }
}
