using Minolor.Common.Data.Model;
using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// Header region of the main content (IMainContentView.HeaderUserControl).
    /// </summary>
    public interface IHeaderView : IView
    {
        /// <summary>
        /// Text of the network quality (the ping time, or why it is unknown).
        /// </summary>
        string StatusQualityText { get; set; }
        /// <summary>
        /// The signed-in user the header shows.
        /// </summary>
        User CurrentUser { get; set; }
    }
}
