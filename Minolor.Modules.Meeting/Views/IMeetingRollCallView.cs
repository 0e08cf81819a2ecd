using Minolor.Core.View;

namespace Minolor.Modules.Meeting.Views
{
    /// <summary>
    /// The roll-call window (a WindowBase: the controller activates, closes and saves over it).
    /// </summary>
    public interface IMeetingRollCallView : IView
    {
    }
}
