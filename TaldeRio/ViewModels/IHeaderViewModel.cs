using Minolor.Core.ViewModel;

namespace TaldeRio.ViewModels
{
    /// <summary>
    /// The view model of the main content's header.
    /// </summary>
    public interface IHeaderViewModel : IUIViewModel
    {
    }
}
