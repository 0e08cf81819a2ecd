/*
 * Declares a settings view with two settable child view slots for its parts.
 */
using Minolor.Core.View;

namespace Minolor.UI.WPF.Common.Views
{
    public interface ISettingsView : IView
    {
        IView SettingView { get; set; }
        Minolor.Core.View.IView SettingContentView { get; set; }

    }
}
