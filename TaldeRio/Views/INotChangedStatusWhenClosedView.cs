using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// Page shown when the user's status could not be changed on closing.
    /// </summary>
    public interface INotChangedStatusWhenClosedView : IView
    {
    }
}
