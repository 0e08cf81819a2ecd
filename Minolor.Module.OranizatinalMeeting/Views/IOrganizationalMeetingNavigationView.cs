using Minolor.Core.View;

namespace Minolor.Module.OranizatinalMeeting.Views
{
    /// <summary>
    /// The module's navigation view in the main window.
    /// </summary>
    public interface IOrganizationalMeetingNavigationView : IView
    {
    }
}
