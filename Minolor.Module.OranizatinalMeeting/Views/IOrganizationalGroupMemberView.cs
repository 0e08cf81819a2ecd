using Minolor.Core.View;

namespace Minolor.Module.OranizatinalMeeting.Views
{
    /// <summary>
    /// A group as a member sees it: the members, their rooms and calls.
    /// </summary>
    public interface IOrganizationalGroupMemberView : IView
    {
    }
}
