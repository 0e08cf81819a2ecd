using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// Page shown when logging out failed.
    /// </summary>
    public interface ILogoutExceptionView : IView
    {
    }
}
