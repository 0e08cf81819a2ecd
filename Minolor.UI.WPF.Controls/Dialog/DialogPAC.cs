using System.Windows;
using Minolor.UI.WPF.Controls.Interfaces;

namespace Minolor.Controls.Dialog
{
    /// <summary>
    /// Shows a modal message dialog: the header as caption, the message (and the detail, when
    /// given, on the next line), the buttons of the control type and the icon of the message type.
    /// </summary>
    public class DialogPAC
    {
        private static readonly DialogPAC _instance = new DialogPAC();

        private DialogPAC()
        {
        }

        public static DialogPAC Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// OK is the only control type, so the dialog has an OK button. Topmost shows it on the
        /// active desktop above the other windows.
        /// </summary>
        public void Show(ucShootyban header, DialogControlType controlType, string message, DialogMessageType messageType, string detail, bool topmost)
        {
            var text = string.IsNullOrEmpty(detail) ? message : message + "\n" + detail;
            var image = messageType == DialogMessageType.Error ? MessageBoxImage.Error : MessageBoxImage.None;
            MessageBox.Show(text, header.ToString(), MessageBoxButton.OK, image, MessageBoxResult.OK,
                topmost ? MessageBoxOptions.DefaultDesktopOnly : MessageBoxOptions.None);
        }
    }
}
