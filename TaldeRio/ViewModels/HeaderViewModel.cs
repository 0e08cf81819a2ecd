/*
 * An empty public subclass of UIViewModel that the Dependency attribute pairs with
 * IHeaderViewModel. All its behaviour comes from the base class.
 */
using Minolor.Common.ServiceLocators;
using Minolor.Core.ViewModel;

namespace TaldeRio.ViewModels
{

    [Dependency(typeof(IHeaderViewModel), typeof(HeaderViewModel))]
    public class HeaderViewModel: UIViewModel, IHeaderViewModel
    {
        
    }
}
