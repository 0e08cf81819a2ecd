using Minolor.Core.View;

namespace Minolor.Modules.Meeting.Views
{
    /// <summary>
    /// A participant's reply to a multiple-choice (test) vote.
    /// </summary>
    public interface IMeetingTestVoteReplyView : IView
    {
    }
}
