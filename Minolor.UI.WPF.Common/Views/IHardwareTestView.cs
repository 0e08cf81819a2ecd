/*
 * Declares a hardware test view whose inner test content view can be swapped.
 */
using Minolor.Core.View;

namespace Minolor.UI.WPF.Common.Views
{
    public interface IHardwareTestView : IView
    {
        Minolor.Core.View.IView TestViewContent { get; set; }

    }
}
