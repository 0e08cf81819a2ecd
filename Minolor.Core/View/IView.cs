/*
 * Lets controllers set a view's view model, show the view modeless or as a dialog, and close it.
 */
using Minolor.Core.ViewModel;

namespace Minolor.Core.View
{
    public interface IView
    {
        #region Properties

        IViewModel DataContext { get; set; }
        #endregion
        #region Methods

        void Show();
        void Close();
        void ShowDialog();

        #endregion
    }
}
