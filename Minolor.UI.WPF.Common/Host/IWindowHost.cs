using System;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Minolor.Core.ViewModel;
using Minolor.UI.WPF.Common;

namespace Minolor.Core.Host
{
    /// <summary>
    /// The WPF host as controllers and modules use it: the application's state, the busy indicator,
    /// message boxes, notifications, the call dialogs and the conference state messages. It lives in
    /// Minolor.UI.WPF.Common, below the modules and the program, because its members take the
    /// message box and status types of that assembly.
    /// </summary>
    public interface IWindowHost : IHost
    {
        #region Properties

        ApplicationStatus AppStatus { get; }

        bool IsServerAvailable { get; }

        bool IsRabbitMQAvailable { get; }
        #endregion
        #region Methods

        void ShowBusyIndicator();

        void HideBusyIndicator();

        void ShowMainWindow();

        /// <summary>
        /// Shows the message box without blocking; the callback gets the button the user picked.
        /// </summary>
        void ShowDialogMessageBox(string message, Action<MessageBoxResult> callback = null);

        void ShowDialogMessageBox(string message, string title, Action<MessageBoxResult> callback = null);

        void ShowDialogMessageBox(string message, string title, MessageBoxButton button, Action<MessageBoxResult> callback = null);

        void ShowDialogMessageBox(string message, string title, MessageBoxButton button, MessageBoxIcon icon, Action<MessageBoxResult> callback = null);

        /// <summary>
        /// Shows the message box and returns the button the user picked.
        /// </summary>
        MessageBoxResult ShowDialogMessageBox(string message, MessageBoxButton button);

        void ShowStatusMessage(string message, bool autoHide);

        void ShowThrowedMessage();

        void ShowFaildDirectCallMessage();

        void NotifyTrayMessage(string message);

        void ShowNotification(string message);

        void ShowNotification(string message, string subMessage, BitmapImage icon);

        void ShowNotification(string message, string subMessage, BitmapImage icon, Action clickedNotificationCallback);

        void ShowInviteToRoomWindow(string inviter, IViewModel viewModel);

        void CloseInviteToRoomWindow();

        void ShowIncommingCallProgressWindow(string caller, IViewModel viewModel);

        void CloseIncommingCallProgressWindow();

        void ShowDialProgressWindow(string destination, ICommand cancelCallCommand);

        void CloseDialProgressWindow();

        void ShowDialConnectWindow(string destination, ICommand cancelCallCommand);

        void CloseDialConnectWindow();

        void ShowConferenceStateMessage();

        void HideConferenceStateMessage();

        void SetConferenceStateTime();

        void HideQuitConferenceWindow();

        /// <summary>
        /// Runs the action on the UI dispatcher at the given priority; owner is the caller.
        /// </summary>
        void RunOnDispatcherPriority(object owner, Action action, ActionPriority priority);

        /// <summary>
        /// Closes the panel that the owner (a controller) has open in the main window.
        /// </summary>
        void CloseClientBasePanel(object owner);
        #endregion
    }
}
