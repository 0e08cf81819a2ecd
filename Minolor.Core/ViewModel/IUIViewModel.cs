using System.Linq;
using System.Windows.Input;

namespace Minolor.Core.ViewModel
{
    /// <summary>
    /// Contract for a view model that backs a window: adds busy, title and error state plus the
    /// window commands on top of IViewModel. Every member has a setter, so a consumer can replace a
    /// command or flag, and bindings see the change only if the implementation raises
    /// PropertyChanged for it.
    /// </summary>
    public interface IUIViewModel : IViewModel
    {
        /// <summary>
        /// Gets or sets whether this ViewModel is busy doing something.
        /// </summary>
        bool IsBusy { get; set; }
        /// <summary>
        /// Gets or sets the title of this ViewModel.
        /// </summary>
        string Title { get; set; }
        /// <summary>
        /// Gets or sets whether this ViewModel has an error.
        /// </summary>
        bool HasError { get; set; }
        /// <summary>
        /// Gets or sets whether to show error summary's popup
        /// </summary>
        bool ShowSummary { get; set; }
        /// <summary>
        /// Gets or sets description of the error
        /// </summary>
        string ErrorSummary { get; set; }
        /// <summary>
        /// Loading data from the this ViewModel.
        /// </summary>
        ICommand LoadCommand { get; set; }
        /// <summary>
        /// Hide the window command that link to this ViewModel.
        /// </summary>
        ICommand HideWindowCommand { get; set; }
        /// <summary>
        /// Move the window of this ViewModel.
        /// </summary>
        ICommand MoveWindowCommand { get; set; }
        /// <summary>
        ///  Minimize the window command that link to this ViewModel.
        /// </summary>
        ICommand MinimizeWindowCommand { get; set; }
        /// <summary>
        ///  Maximize the window command that link to this ViewModel.        
        /// </summary>
        ICommand MaximizeWindowCommand { get; set; }



    }
}
