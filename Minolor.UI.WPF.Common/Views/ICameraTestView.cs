/*
 * Declares a view whose one settable Frame is a System.Drawing image, not a WPF image.
 */
using System.Drawing;
using System.Windows;
using Minolor.Core.View;
using Minolor.Common.Collections;

namespace Minolor.UI.WPF.Common.Views
{
    public interface ICameraTestView : IView
    {
        Image Frame { get; set; }

    }
}
