using Minolor.Core.View;

namespace Minolor.Modules.Meeting.Views
{
    /// <summary>
    /// A participant's list of the meeting's participants.
    /// </summary>
    public interface IParticipantsView : IView
    {
    }
}
