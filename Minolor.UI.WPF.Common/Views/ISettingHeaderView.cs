/*
 * Empty view contract for the settings header, adding nothing to IView.
 */
using Minolor.Core.View;

namespace Minolor.UI.WPF.Common.Views
{
    public interface ISettingHeaderView : IView
    {
    }
}
