using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// Panel listing the participants of the room.
    /// </summary>
    public interface IParticipantsView : IView
    {
    }
}
