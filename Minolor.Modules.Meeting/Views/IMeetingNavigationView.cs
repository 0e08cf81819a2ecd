using Minolor.Core.View;

namespace Minolor.Modules.Meeting.Views
{
    /// <summary>
    /// The meeting module's navigation view.
    /// </summary>
    public interface IMeetingNavigationView : IView
    {
    }
}
