using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// Title region of the main content (IMainContentView.TitleUserControl).
    /// </summary>
    public interface ITitleView : IView
    {
    }
}
