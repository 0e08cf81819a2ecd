using Minolor.Core.View;

namespace Minolor.Module.OranizatinalMeeting.Views
{
    /// <summary>
    /// The participants panel that the organizational meeting module hands to the conference window
    /// for a member's room, the own room and a direct call. It lives here, below the module and the
    /// program, because the program names it too.
    /// </summary>
    public interface IAdminParticipantsOranizationalView : IView
    {
    }
}
