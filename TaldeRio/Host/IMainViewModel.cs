using System.Windows.Input;
using System.Windows.Media.Imaging;
using Minolor.Common.Collections;
using Minolor.Core.Host;
using Minolor.Core.ViewModel;
using Minolor.UI.WPF.Common.Models;
using Minolor.VideoInfra.Models;
using TaldeRio.Models;
using TaldeRio.ViewModels;

namespace TaldeRio.Host
{
    /// <summary>
    /// The main window's view model as MainController and WindowHost use it (the members of MainViewModel).
    /// </summary>
    public interface IMainViewModel : IUIViewModel
    {
        string QualityNet { get; set; }

        ICommand ExtendParticipantBar { get; set; }

        /// <summary>
        /// Flipped by ExtendParticipantBarAction on each invocation.
        /// </summary>
        bool IsExtendParticipantList { get; set; }

        bool CanHelp { get; set; }

        bool CanReport { get; set; }

        bool CanLogout { get; set; }

        bool CanSetting { get; set; }

        bool IsInViewer { get; set; }

        bool IsLoginMode { get; set; }

        double ProgressValue { get; set; }

        bool HasErrorProfile { get; set; }

        /// <summary>
        /// False while the main window is hidden to tray, true once it is restored.
        /// </summary>
        bool IsInDisplayMode { get; set; }

        bool CanTestHardware { get; set; }

        bool HeaderVisibility { get; set; }

        bool DownloadHasError { get; set; }

        bool ShowDownloadButton { get; set; }

        ICommand AboutUsCommand { get; set; }

        string GetConfirmCodeError { get; set; }

        bool IsParticipantsVisible { get; set; }

        string DownloadProgressText { get; set; }

        ICommand AcceptInviteCommand { get; set; }

        ICommand RejectInviteCommand { get; set; }

        ICommand RestoreWindowCommand { get; set; }

        /// <summary>
        /// Switched between the "signalImage" and "signalOffImage" resources as the server and
        /// RabbitMQ availability changes.
        /// </summary>
        BitmapImage SignalImageSource { get; set; }

        bool IsActiveValidationSummary { get; set; }

        ICommand SaveUserProfileCommand { get; set; }

        ICommand LocationChangedCommand { get; set; }

        ICommand WindowActivatedCommand { get; set; }

        ICommand RetryCustomLoginCommand { get; set; }

        ICommand ShowParticipantsCommand { get; set; }

        ICommand ReDownloadUpdateCommand { get; set; }

        UserProfileModel UserProfileModel { get; set; }

        ICommand ReCloseApplicationCommand { get; set; }

        ICommand ReInitializeConfigCommand { get; set; }

        ICommand AcceptIncommingCallCommand { get; set; }

        ICommand RejectIncommingCallCommand { get; set; }

        ICommand DoubleClickTrayIconCommand { get; set; }

        ICommand ReGetConfirmationCodeCommand { get; set; }

        UpdateVersionModel UpdateVersionModel { get; set; }

        ICommand ValidateConfirmationCodeCommand { get; set; }

        /// <summary>
        /// AreaCode and MobileNumber must both parse as long. They are sent as "area-mobile" with
        /// leading zeros dropped: "021" and "0912" give "21-912".
        /// </summary>
        ConfirmCodeModel GetConfirmationCodeModel { get; set; }

        /// <summary>
        /// Filled by HandleError on the UI thread; entries are only appended there.
        /// </summary>
        ObservableCollection<HostErrorData> Errors { get; set; }

        ObservableCollection<PlugginModel> Pluggins { get; set; }

        /// <summary>
        /// SetRoomParticipants always assigns a new collection, never null.
        /// </summary>
        ObservableCollection<Participant> RoomParticipants { get; set; }

        ICommand RunModuleCommand { get; set; }

        ICommand GotoPortalCommand { get; set; }

        ICommand AcceptErrorCommand { get; set; }

        ICommand ReLogoutUserCommand { get; set; }

        ICommand CancelLoginCommand { get; set; }

        ICommand GetConfirmationCodeCommand { get; set; }

        ITitleViewModel TitleViewModel { get; set; }

        IHeaderViewModel HeaderViewModel { get; set; }

        ICommand CloseCommand { get; set; }

        bool ShowProgressbar { get; set; }

        LastViewType LastView { get; set; }
    }
}
