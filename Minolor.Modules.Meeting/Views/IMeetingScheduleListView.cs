using Minolor.Core.View;

namespace Minolor.Modules.Meeting.Views
{
    /// <summary>
    /// The list of today's meeting schedules.
    /// </summary>
    public interface IMeetingScheduleListView : IView
    {
    }
}
