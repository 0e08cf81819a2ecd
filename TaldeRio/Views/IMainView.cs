using Minolor.Core.View;

namespace TaldeRio.Host
{
    /// <summary>
    /// The main window: it shows one main content view at a time, an optional viewer section beside it,
    /// and the tray icon's balloons.
    /// </summary>
    public interface IMainView : IView
    {
        IView MainContentUserControl { get; set; }
        IView ViewerContentControl { get; set; }
        double Top { get; set; }
        double Left { get; set; }
        void DisposeTray();
        void ShowInfoTooltip(string content);
        void ShowErrorToolTip(string content);
        /// <summary>
        /// A width opens the viewer section to that width; null closes it.
        /// </summary>
        void ShowViewerSection(double? width = null);
    }
}
