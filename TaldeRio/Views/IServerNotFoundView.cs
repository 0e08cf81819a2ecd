using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// Page shown while the server cannot be reached, with the retry panel.
    /// </summary>
    public interface IServerNotFoundView : IView
    {
    }
}
