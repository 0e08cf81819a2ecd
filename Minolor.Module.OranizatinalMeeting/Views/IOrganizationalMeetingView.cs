using Minolor.Core.View;

namespace Minolor.Module.OranizatinalMeeting.Views
{
    /// <summary>
    /// The module's main view: a content region where the controller shows the group list, a group, the save form or the invite list.
    /// </summary>
    public interface IOrganizationalMeetingView : IView
    {
        IView MainContent { get; set; }
    }
}
