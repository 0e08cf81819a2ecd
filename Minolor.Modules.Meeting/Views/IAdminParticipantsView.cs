using Minolor.Core.View;

namespace Minolor.Modules.Meeting.Views
{
    /// <summary>
    /// The admin's side of a meeting: holds the participants list or the voting view.
    /// </summary>
    public interface IAdminParticipantsView : IView
    {
        IView ContentView { get; set; }
    }
}
