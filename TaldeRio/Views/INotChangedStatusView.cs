using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// Page shown when the user's status could not be changed.
    /// </summary>
    public interface INotChangedStatusView : IView
    {
    }
}
