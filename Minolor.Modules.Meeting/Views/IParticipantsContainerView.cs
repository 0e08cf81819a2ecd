using Minolor.Core.View;

namespace Minolor.Modules.Meeting.Views
{
    /// <summary>
    /// A participant's side of a meeting: holds the participants list or a vote reply view.
    /// </summary>
    public interface IParticipantsContainerView : IView
    {
        IView ContentView { get; set; }
    }
}
