using Minolor.Core.View;

namespace Minolor.Modules.Meeting.Views
{
    /// <summary>
    /// Shown in place of the schedule list when the schedules cannot be loaded.
    /// </summary>
    public interface INotFoundScheduleView : IView
    {
    }
}
