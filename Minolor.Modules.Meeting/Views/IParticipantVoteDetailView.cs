using Minolor.Core.View;

namespace Minolor.Modules.Meeting.Views
{
    /// <summary>
    /// The window with one descriptive answer in full (a WindowBase).
    /// </summary>
    public interface IParticipantVoteDetailView : IView
    {
    }
}
