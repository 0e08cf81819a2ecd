/*
 * Defines what a settings screen's view model exposes for binding: user, router and network
 * details, update download progress, language choice, display and profile models, and a list of
 * setting actions. Navigation is built from pairs, one command that opens a section and one flag
 * marking it selected, plus commands that go back to the list or the root. Apply commands exist
 * for only some sections. Every member has a public setter, so whoever holds the interface can
 * replace commands and collections as well as read them.
 */
using System.Windows.Input;
using Minolor.Common.Collections;
using Minolor.Core.ViewModel;
using Minolor.UI.WPF.Common.Models;
using Minolor.VideoInfra.Models;
using Minolor.Common.Data.Model;

namespace Minolor.UI.WPF.Common.ViewModels
{
    public interface ISettingsViewModel : IUIViewModel
    {
        string UserName { get; set; }
        double ProgressValue { get; set; }
        bool DownloadHasError { get; set; }
        bool ShowDownloadButton { get; set; }
        string DownloadProgressText { get; set; }
        bool ShowTooltip { get; set; }
        string RouterName { get; set; }
        /// <summary>
        /// IsInBackState and IsInRootSetting are plain settable flags here, so keeping them
        /// consistent with the selection flags is left to implementers.
        /// </summary>
        bool IsInBackState { get; set; }
        string MobileNumber { get; set; }
        bool IsInRootSetting { get; set; }

        DisplayModel Display { get; set; }

        ObservableCollection<LanguageModel> Languages { get; set; }
        bool IsAvailableRecorder
        {
            get;
            set;
        }

        Setting CurrentSetting { get; set; }

        string CurrentPortNumber { get; set; }
        ICommand SettingsLogoutCommand { get; set; }
        ICommand ReDownloadUpdateCommand { get; set; }
        LanguageModel SelectedLanguage { get; set; }

        VendorCofiguration Configuration { get; set; }
        ObservableCollection<SettingModel> Actions { get; set; }

        #region Navigation

        /// <summary>
        /// Record is the only section with two open commands, SettingsRecordCommand and
        /// SettingActiveRecordCommand, and both share the single IsRecordSettingSelected flag.
        /// </summary>
        ICommand SettingsRecordCommand { get; set; }
        ICommand SettingActiveRecordCommand { get; set; }
        bool IsRecordSettingSelected { get; set; }

        ICommand SettingsStatusCommand { get; set; }
        bool IsStatusSettingSelected
        {
            get;
            set;
        }

        ICommand SettingsNetworkCommand { get; set; }
        bool IsNetworkSettingSelected
        {
            get;
            set;
        }

        ICommand SettingsDevicesCommand { get; set; }
        bool IsDeviceSettingSelected { get; set; }

        ICommand SettingsDisplayCommand { get; set; }
        bool IsDisplaySettingSelected { get; set; }

        ICommand SettingsOptionsCommand { get; set; }
        bool IsOptionSettingSelected { get; set; }

        ICommand SettingsProfileCommand { get; set; }
        bool IsProfileSettingSelected { get; set; }

        ICommand SettingsVersionCommand { get; set; }
        bool IsVersionSettingSelected { get; set; }

        ICommand SettingsSecurityCommand { get; set; }
        bool IsSecuritySettingSelected { get; set; }

        ICommand BackToSettingListCommand { get; set; }

        UserProfileModel UserProfileModel { get; set; }
        ICommand BackToSettingsRootCommand { get; set; }
        ProductVersionModel ProductVersion { get; set; }
        /// <summary>
        /// Record, Option, Device, Network, Display and Profile have apply commands; Status,
        /// Version and Security have none, so those sections only display or act through other
        /// commands.
        /// </summary>
        ICommand ApplyRecordSettingCommand { get; set; }
        ICommand ApplyOptionSettingCommand { get; set; }
        ICommand ApplyDeviceSettingCommand { get; set; }
        ICommand ApplyNetworkSettingCommand { get; set; }
        ICommand ApplyDisplaySettingCommand { get; set; }
        ICommand ApplyProfileSettingCommand { get; set; }
        ICommand ShowConferenceStatusCommand { get; set; }

        #endregion

    }
}
