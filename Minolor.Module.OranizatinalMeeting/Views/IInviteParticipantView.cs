using Minolor.Core.View;

namespace Minolor.Module.OranizatinalMeeting.Views
{
    /// <summary>
    /// The own room's member list, to invite members into the room.
    /// </summary>
    public interface IInviteParticipantView : IView
    {
    }
}
