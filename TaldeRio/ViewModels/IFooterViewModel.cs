using Minolor.Core.ViewModel;

namespace TaldeRio.ViewModels
{
    /// <summary>
    /// The view model of the main content's footer.
    /// </summary>
    public interface IFooterViewModel : IUIViewModel
    {
    }
}
