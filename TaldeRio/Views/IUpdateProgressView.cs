using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// Page showing the download of a new version.
    /// </summary>
    public interface IUpdateProgressView : IView
    {
    }
}
