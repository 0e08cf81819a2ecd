using Minolor.Core.View;

namespace Minolor.Module.OranizatinalMeeting.Views
{
    /// <summary>
    /// The form that registers a new user for the group.
    /// </summary>
    public interface ISaveUserView : IView
    {
    }
}
