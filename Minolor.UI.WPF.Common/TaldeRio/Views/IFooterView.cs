using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// Footer region of the main content (IMainContentView.FooterUserControl).
    /// </summary>
    public interface IFooterView : IView
    {
    }
}
