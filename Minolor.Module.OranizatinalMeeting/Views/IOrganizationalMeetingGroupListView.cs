using Minolor.Core.View;

namespace Minolor.Module.OranizatinalMeeting.Views
{
    /// <summary>
    /// The list of the user's organizational groups.
    /// </summary>
    public interface IOrganizationalMeetingGroupListView : IView
    {
    }
}
