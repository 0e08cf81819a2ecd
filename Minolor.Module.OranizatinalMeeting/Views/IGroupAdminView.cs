using Minolor.Core.View;

namespace Minolor.Module.OranizatinalMeeting.Views
{
    /// <summary>
    /// A group as its moderator sees it: members, user search, seats.
    /// </summary>
    public interface IGroupAdminView : IView
    {
    }
}
