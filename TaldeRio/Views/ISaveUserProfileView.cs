using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// Page where a new user saves the profile (name and department).
    /// </summary>
    public interface ISaveUserProfileView : IView
    {
    }
}
