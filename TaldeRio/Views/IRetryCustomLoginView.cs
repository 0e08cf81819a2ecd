using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// Page offering to retry the user-name login.
    /// </summary>
    public interface IRetryCustomLoginView : IView
    {
    }
}
