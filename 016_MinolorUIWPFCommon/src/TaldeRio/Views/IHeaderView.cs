using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// Header region of the main content (IMainContentView.HeaderUserControl).
    /// </summary>
    public interface IHeaderView : IView
    {
    }
}
