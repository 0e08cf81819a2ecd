using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// The conference statistics window (ConferenceController.ShowConferenceInfo).
    /// </summary>
    public interface IVideoConferenceInfoView : IView
    {
    }
}
