/*
 * Declares a message box view carrying a title, an untyped message, a WPF button set and result,
 * an icon, a topmost flag and a command for each button.
 */
using System.Windows.Input;
using Minolor.Core.View;
using System.Windows;
using Minolor.Common.Collections;
using System.Windows.Controls;

namespace Minolor.UI.WPF.Common.Views.MessageBox
{
    public interface IMessageBoxView : IView
    {
        object Tag { get; set; }
        string Title { get; set; }
        bool Topmost { get; set; }
        /// <summary>
        /// Message is object rather than string, so it can hold any content an implementation can
        /// show.
        /// </summary>
        object Message { get; set; }
        MessageBoxButton Button { get; set; }
        MessageBoxResult Result { get; set; }
        /// <summary>
        /// Ok, No, Yes and Cancel each get their own settable command; the Button value decides
        /// which set applies.
        /// </summary>
        ICommand OkButtonCommand { get; set; }
        ICommand NoButtonCommand { get; set; }
        ICommand YesButtonCommand { get; set; }
        MessageBoxIcon MessageIcon { get; set; }
        ICommand CancelButtonCommand { get; set; }

    }
}
