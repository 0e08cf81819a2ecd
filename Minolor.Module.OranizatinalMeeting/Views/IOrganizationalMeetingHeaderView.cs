using Minolor.Core.View;

namespace Minolor.Module.OranizatinalMeeting.Views
{
    /// <summary>
    /// The module's title view in the main window.
    /// </summary>
    public interface IOrganizationalMeetingHeaderView : IView
    {
    }
}
