using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// The main window's content layout: title, header, navigation, controller content and footer regions.
    /// Shared by the application and the modules, so it lives below both.
    /// </summary>
    public interface IMainContentView : IView
    {
        IView TitleUserControl { get; set; }
        IHeaderView HeaderUserControl { get; set; }
        IView NavigationUserControl { get; set; }
        IView ControllerContentUserControl { get; set; }
        IFooterView FooterUserControl { get; set; }
    }
}
