using Minolor.Core.View;

namespace Minolor.Modules.Meeting.Views
{
    /// <summary>
    /// Far-end camera control of the selected participant.
    /// </summary>
    public interface IParticipantCameraSettingView : IView
    {
    }
}
