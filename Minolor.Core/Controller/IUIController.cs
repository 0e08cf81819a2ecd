/*
 * Describes a controller that owns views and a view model, exposing the main, title and navigation
 * views and a refresh operation.
 */
using Minolor.Core.View;
using Minolor.Core.ViewModel;

namespace Minolor.Core.Controller
{
    public interface IUIController : IController
    {
        #region Properties

        IView ViewCore { get; }

        IView TitleView { get; }

        IView NavigationView { get; }
        IUIViewModel ViewModelCore { get;}
        #endregion
        #region Methods

        void Refresh();
        #endregion
    }
}
