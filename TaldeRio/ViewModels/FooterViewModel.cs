/*
 * Adds nothing of its own. The Dependency attribute pairs IFooterViewModel with this internal
 * class, without the extra true argument used by the other view models.
 */
using Minolor.Common.ServiceLocators;
using Minolor.Core.ViewModel;

namespace TaldeRio.ViewModels
{
    [Dependency(typeof(IFooterViewModel), typeof(FooterViewModel))]
    class FooterViewModel : UIViewModel, IFooterViewModel
    {
    }
}
