using Minolor.Core.View;

namespace Minolor.Modules.Meeting.Views
{
    /// <summary>
    /// A participant's reply to a descriptive vote.
    /// </summary>
    public interface IMeetingDescriptiveVoteReplyView : IView
    {
    }
}
