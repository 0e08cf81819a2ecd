using Minolor.Core.View;

namespace Minolor.Modules.Meeting.Views
{
    /// <summary>
    /// The meeting module's main view: a content region the controller swaps (schedule list, participants) and a footer region.
    /// </summary>
    public interface IMeetingView : IView
    {
        IView MeetingMainContentView { get; set; }

        IView MeetgingFooterView { get; set; }
    }
}
