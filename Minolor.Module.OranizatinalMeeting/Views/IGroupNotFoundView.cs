using Minolor.Core.View;

namespace Minolor.Module.OranizatinalMeeting.Views
{
    /// <summary>
    /// Shown when the user's groups cannot be read.
    /// </summary>
    public interface IGroupNotFoundView : IView
    {
    }
}
