using Minolor.Core.View;

namespace Minolor.Modules.Meeting.Views
{
    /// <summary>
    /// The admin's voting view: the question, its options and the tally.
    /// </summary>
    public interface IMeetingVotingView : IView
    {
    }
}
