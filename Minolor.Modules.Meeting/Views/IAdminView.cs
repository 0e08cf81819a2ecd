using Minolor.Core.View;

namespace Minolor.Modules.Meeting.Views
{
    /// <summary>
    /// The admin's participants list with their permissions.
    /// </summary>
    public interface IAdminView : IView
    {
    }
}
