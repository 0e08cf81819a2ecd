/*
 * Drives the settings screen. It fills one shared view model with application settings, vendor
 * video configuration, language choices, session user data, product version and the user profile,
 * and uses that model as the data context of the header, navigation, list and page views.
 * Initialized wires the commands, loads all data, shows the list view and subscribes to
 * device-list changes. Page commands swap a page view into the settings content area. Apply
 * commands write the model back through the settings helper, the vendor manager or the profile
 * service; record, profile and option apply return to the list, and option apply also restarts the
 * application.
 */
namespace TaldeRio.Controllers
{
    #region Using

    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection;
    using System.Threading.Tasks;
    using Minolor.Common.Commands;
    using Minolor.Common.Context;
    using Minolor.Common.Helpers;
    using Minolor.Common.Loggers;
    using Minolor.Common.ServiceLocators;
    using Minolor.Configuration;
    using Minolor.Core.Controller;
    using Minolor.Core.Host;
    using Minolor.Core.View;
    using Minolor.Core.ViewModel;
    using Minolor.UI.WPF.Common.Controllers;
    using Minolor.UI.WPF.Common.Models;
    using Minolor.UI.WPF.Common.Resources;
    using Minolor.UI.WPF.Common.ViewModels;
    using Minolor.UI.WPF.Common.Views;
    using Minolor.VBS.DataContracts;
    using Minolor.VBS.ServiceContracts;
    using Minolor.VideoInfra;
    using Minolor.VideoInfra.Event;
    using Minolor.VideoInfra.Event.OUT;
    using Minolor.VideoInfra.Models;
    using Minolor.VideoInfra.VideoEvent;
    using TaldeRio.Host;
    using Resource = Minolor.Core.Resource.ResourceManager;
    using Dispatcher = Minolor.UI.WPF.Common.Dispatcher;
    using EventAggregatorManager = Minolor.Common.Event.EventAggregatorManager;
    using DependencyAttribute = Minolor.Common.ServiceLocators.DependencyAttribute;
    using MessageBoxButton = Minolor.UI.WPF.Common.MessageBoxButton;
    using MessageBoxIcon = Minolor.UI.WPF.Common.MessageBoxIcon;
    using MessageBoxResult = Minolor.UI.WPF.Common.MessageBoxResult;
    using ObservableCollection = Minolor.Common.Collections.ObservableCollection<Minolor.UI.WPF.Common.Models.LanguageModel>;
    using PersianDate = Minolor.Common.Date.PersianDate;
    using WhoisLog = Minolor.Common.WhoisLog;
    using CategoryLog = Minolor.Common.CategoryLog;

    #endregion Using

    /// <summary>
    /// The Settings Controller
    /// </summary>
    [DependencyAttribute(typeof(ISettingsController), typeof(SettingsController))]
    public class SettingsController : UIController, ISettingsController
    {
        /// <summary>
        /// Cast to IUserProfileService at each profile call, so the injected service must implement
        /// that interface or the cast throws.
        /// </summary>
        private IBaseService _vbsService;
        /// <summary>
        /// Checked at logout to refuse logging out during a conference, and used to show conference
        /// information.
        /// </summary>
        private IConferenceController _conferenceController;
        /// <summary>
        /// Source of CurrentSetting in Initialized, and where the record and option apply actions
        /// save it.
        /// </summary>
        private IApplicationSettingsHelper _applicationSettingHelper;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsController" /> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="viewModel">The view model.</param>
        /// <param name="vbsService"></param>
        /// <param name="settingHelper">The setting helper.</param>
        /// <param name="titleView">The title view.</param>
        /// <param name="navigationView">The navigation view.</param>
        /// <param name="conferenceController">The conference controller.</param>
        /// <param name="host">The host.</param>
        public SettingsController(ISettingsView view, ISettingsViewModel viewModel, IBaseService vbsService, 
            IApplicationSettingsHelper settingHelper, ISettingHeaderView titleView, ISettingNavigationView navigationView, 
            IConferenceController conferenceController, IHost host)
            : base(view, viewModel, host)
        {
            // Both base members are cast with as, so a view or view model of another type leaves
            // these null. ViewModelCore must be set before the header and navigation views receive
            // it as data context below.
            ViewCore = base.ViewCore as ISettingsView;
            ViewModelCore = base.ViewModelCore as ISettingsViewModel;
            // The header and navigation views bind to the same view model as the main view, so a
            // value changed on any page shows in all of them.
            base.TitleView = (IView)titleView;
            if (base.TitleView != null)
            {
                base.TitleView.DataContext = ViewModelCore;
            }
            base.NavigationView = (IView)navigationView;
            if (base.NavigationView != null)
            {
                base.NavigationView.DataContext = ViewModelCore;
            }
            _vbsService = vbsService;
            _applicationSettingHelper = settingHelper;
            _conferenceController = conferenceController;
            // Logout dialogs go through this window host. It is null when the base host is not an
            // IWindowHost.
            Host = base.Host as IWindowHost;
        }

        #endregion Constructors

        /// <summary>
        /// Gets the host.
        /// </summary>
        /// <value>The host.</value>
        public IWindowHost Host { get; private set; }
        /// <summary>
        /// Gets the view core.
        /// </summary>
        /// <value>The view core.</value>
        public ISettingsView ViewCore { get; protected set; }
        /// <summary>
        /// Gets the view model core.
        /// </summary>
        /// <value>The view model core.</value>
        public ISettingsViewModel ViewModelCore { get; protected set; }
        /// <summary>
        /// Initializeds this instance.
        /// </summary>
        protected async override void Initialized()
        {
            base.Initialized();
            // IsBusy stays true until LoadUserProfile finishes, or until it is cleared directly
            // when the session has no mobile number.
            ViewModelCore.IsBusy = true;
            ViewModelCore.IsInBackState = false;

            ViewModelCore.SettingsLogoutCommand = new RelayCommand(RunSetingLogoutAction);
            ViewModelCore.SettingsStatusCommand = new RelayCommand(RunSettingStatusAction);
            ViewModelCore.SettingsRecordCommand = new RelayCommand(RunSettingRecordAction);
            ViewModelCore.SettingsOptionsCommand = new RelayCommand(RunSettingOptionAction);
            ViewModelCore.SettingsDevicesCommand = new RelayCommand(RunDeviceSettingAction);
            ViewModelCore.SettingsDisplayCommand = new RelayCommand(RunDisplaySettingAction);
            ViewModelCore.SettingsNetworkCommand = new RelayCommand(RunSettingNetworkAction);
            ViewModelCore.SettingsProfileCommand = new RelayCommand(RunSettingProfileAction);
            ViewModelCore.SettingsVersionCommand = new RelayCommand(RunSettingVersionAction);
            ViewModelCore.SettingsSecurityCommand = new RelayCommand(RunSettingSecurityAction);
            // Back returns to the list without saving, and unsaved edits remain in the shared view
            // model.
            ViewModelCore.BackToSettingListCommand = new RelayCommand(o => GotoListview());

            ViewModelCore.ApplyOptionSettingCommand = new RelayCommand(ApplyOptionSettingAction);
            ViewModelCore.ApplyRecordSettingCommand = new RelayCommand(ApplyRecordSettingAction);
            ViewModelCore.ApplyDeviceSettingCommand = new RelayCommand(ApplyDeviceSettingAction);
            ViewModelCore.ApplyDisplaySettingCommand = new RelayCommand(ApplyDisplaySettingAction);
            ViewModelCore.ApplyNetworkSettingCommand = new RelayCommand(ApplyNetworkSettingAction);
            ViewModelCore.ApplyProfileSettingCommand = new RelayCommand(ApplyProfileSettingAction);            

            ViewModelCore.ShowConferenceStatusCommand = new RelayCommand(ShowConferenceStatucAction);

            // Display must exist before SetDisplaySettingsFromConfig sets its flags.
            ViewModelCore.Display = new DisplayModel();
            ViewModelCore.UserProfileModel = new UserProfileModel();           

            ViewModelCore.ProductVersion = new ProductVersionModel();
            ViewModelCore.CurrentSetting = _applicationSettingHelper.GetSetting();
            // Configuration must be loaded before SetDisplaySettingsFromConfig, which reads its
            // video preference to choose the display flags.
            ViewModelCore.Configuration = VendorManager.Instance.GetConfiguration();
            SetDisplaySettingsFromConfig();

            // Two languages are offered: Id 1 with culture fa-IR and Id 2 with en-US.
            // CurrentSetting.CurrentLanguage stores the Id, and the Name is the culture passed to
            // the resource helper when the option page is applied.
            ViewModelCore.Languages = new ObservableCollection();
            ViewModelCore.Languages.Add(new LanguageModel
            {
                Id = 1,
                Name = "fa-IR",
                Description = "فارسی"
            });

            ViewModelCore.Languages.Add(new LanguageModel
            {
                Id = 2,
                Name = "en-US",
                Description = "English"
            });

            // The match is by Id. CurrentLanguage 2 selects en-US, while a value with no match,
            // such as 0, falls back below to the first entry, fa-IR.
            ViewModelCore.SelectedLanguage =
                ViewModelCore.Languages.FirstOrDefault(
                    l => l.Id.Equals(ViewModelCore.CurrentSetting.CurrentLanguage));

            if (ViewModelCore.SelectedLanguage == null)
            {
                ViewModelCore.SelectedLanguage = ViewModelCore.Languages.First();
            }

            var configuration = ConfigurationManager.GetVendorElement();
            ViewModelCore.CurrentPortNumber = configuration.PortNumber.ToString();

            // UserName is replaced only by a non-empty session display name; otherwise it keeps
            // its earlier value.
            var dispalyName = ClientContext.Current.Session["displayName"];
            if (dispalyName != null && !string.IsNullOrEmpty(dispalyName.ToString()))
            {
                ViewModelCore.UserName = dispalyName.ToString();
            }

            var mobile = ClientContext.Current.Session["mobile"];
            var areaCode = ClientContext.Current.Session["AreaCode"];
            // Without a mobile number there is no profile to load, so IsBusy is cleared here. The
            // release date, version, list view and device-change subscription below are set up
            // either way.
            if (mobile == null || string.IsNullOrEmpty(mobile.ToString()))
            {
                ViewModelCore.MobileNumber = string.Empty;
                ViewModelCore.IsBusy = false;
            }
            else
            {
                // Both parts go through long.Parse, so leading zeros are dropped and both must be
                // numeric; AreaCode must be present whenever mobile is. Example: area code "021"
                // and mobile "09121234567" give "21-9121234567". This string is the key used to
                // load and save the profile.
                ViewModelCore.MobileNumber = string.Format("{0}-{1}", long.Parse(areaCode.ToString()), long.Parse(mobile.ToString()));

                // StartNew given an async method yields a task of a task. This await therefore
                // resumes once LoadUserProfile hands back its inner task, not when the profile has
                // arrived. The rest of setup runs while the request may still be pending, and
                // LoadUserProfile clears IsBusy itself.
                await Task.Factory.StartNew(LoadUserProfile);           
            }

            // A missing or empty release date shows today's date. One that fails to parse is
            // logged below and also replaced by today.
            var releaseDateString = ConfigurationManager.GetProductReleaseDate();

            try
            {
                if (string.IsNullOrEmpty(releaseDateString))
                {
                    ViewModelCore.ProductVersion.ReleaseDate = new PersianDate(System.DateTime.Today);
                }
                else
                {
                    ViewModelCore.ProductVersion.ReleaseDate = PersianDate.Parse(releaseDateString);
                }
            }
            catch (Exception exception)
            {
                // Logged with a fixed numeric code and key; the exception does not stop
                // initialization.
                Log.SetException(
                    96401,
                    "SETTING_RELEASE_DATE_READ_FROM_CONFIG_EXCEPTION_CODE",
                    WhoisLog.ClientSide,
                    CategoryLog.ClientCaughtException,
                    exception.Message,
                    exception.StackTrace);

                ViewModelCore.ProductVersion.ReleaseDate = new PersianDate(System.DateTime.Today);
            }
            // The version text is the file version of the process's entry executable, not of this
            // assembly.
            ViewModelCore.ProductVersion.Version = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).FileVersion;     
            // The release description is fixed text, not read from configuration.
            ViewModelCore.ProductVersion.ReleaseDescription = "افزایش پایداری و امنیت";
            ViewModelCore.RouterName = VendorManager.Instance.GetCurrentSessionVideoRouter();

            // The list view is shown only after all model values are in place. The device-change
            // subscription is made last, so its handler can only run once setup reaches this
            // point.
            GotoListview();
            EventAggregatorManager.Current
                .GetEvent<CompositeVideoInfraEvent>()
                .Subscribe(SettingsEventHandler);
        }

        /// <summary>
        /// Shows the download error.
        /// </summary>
        private void ShowDownloadError()
        {
            // Puts the download display into an error state: progress goes to zero, the error flag
            // is set, the download button is shown again, and the text comes from the
            // ErrorObtaining resource.
            ViewModelCore.ProgressValue = 0;
            ViewModelCore.DownloadHasError = true;
            ViewModelCore.ShowDownloadButton = true;
            ViewModelCore.DownloadProgressText = Resource.Instance.FindStringResource("ErrorObtaining");
        }

        /// <summary>
        /// Runs the seting logout action.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void RunSetingLogoutAction(object obj)
        {
            string logoutMessage = Resource.Instance.FindStringResource("LogoutQuestionCaption");
            // The answer arrives in ResultCallback; this method returns right after showing the
            // dialog.
            Host.ShowDialogMessageBox(logoutMessage, "", MessageBoxButton.YesNo, MessageBoxIcon.None, ResultCallback);
            
        }

        /// <summary>
        /// Results the callback.
        /// </summary>
        /// <param name="msgResult">The MSG result.</param>
        private void ResultCallback(MessageBoxResult msgResult)
        {
            // Any answer other than Yes returns to the list.
            if (msgResult == MessageBoxResult.Yes)
            {
                // During a conference, logout is refused with a message and the current page stays
                // shown.
                if (_conferenceController.IsInConference)
                {
                    var caption = Resource.Instance.FindStringResource("LogoutIsInConferenceCaption");
                    Host.ShowDialogMessageBox(caption);
                }
                else
                {
                    // The resolved main controller is cast to the concrete MainController to reach
                    // Logout, so the container must return that class.
                    var mainController = IocContainer.Instance.Resolve<IMainController>();
                    ((MainController)mainController).Logout();
                }
            }
            else
            {
                GotoListview();
            }
        }

        /// <summary>
        /// Gotoes the listview.
        /// </summary>
        private void GotoListview()
        {
            // IsInBackState false marks the list as the current content. A list view is resolved
            // from the container on each call and bound to the shared model.
            ViewModelCore.IsInBackState = false;
            var listView = IocContainer.Instance.Resolve<ISettingListView>();

            listView.DataContext = ViewModelCore;
            ViewCore.SettingContentView = listView;
        }

        /// <summary>
        /// Runs the setting security action.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void RunSettingSecurityAction(object obj)
        {
            // Each page command flips its flag and shows its page in place of the list.
            ViewModelCore.IsSecuritySettingSelected = !ViewModelCore.IsSecuritySettingSelected;
            GotoSettingView(IocContainer.Instance.Resolve<ISettingSecurityView>());
        }

        /// <summary>
        /// Runs the setting version action.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void RunSettingVersionAction(object obj)
        {
            // The flag is toggled, not set. A second press leaves it false, even though the page
            // is shown again.
            ViewModelCore.IsVersionSettingSelected = !ViewModelCore.IsVersionSettingSelected;
            GotoSettingView(IocContainer.Instance.Resolve<ISettingVersionView>());
        }

        /// <summary>
        /// Runs the setting status action.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void RunSettingStatusAction(object obj)
        {
            ViewModelCore.IsStatusSettingSelected = !ViewModelCore.IsStatusSettingSelected;
            GotoSettingView(IocContainer.Instance.Resolve<ISettingStatusView>());
        }

        /// <summary>
        /// Runs the setting record action.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void RunSettingRecordAction(object obj)
        {
            ViewModelCore.IsRecordSettingSelected = !ViewModelCore.IsRecordSettingSelected;
            GotoSettingView(IocContainer.Instance.Resolve<ISettingRecordView>());
        }

        /// <summary>
        /// Runs the setting profile action.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void RunSettingProfileAction(object obj)
        {
            ViewModelCore.IsProfileSettingSelected = !ViewModelCore.IsProfileSettingSelected;
            GotoSettingView(IocContainer.Instance.Resolve<ISettingProfileView>());
        }

        /// <summary>
        /// Runs the setting option action.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void RunSettingOptionAction(object obj)
        {
            ViewModelCore.IsOptionSettingSelected = !ViewModelCore.IsOptionSettingSelected;
            GotoSettingView(IocContainer.Instance.Resolve<ISettingOptionView>());
        }

        /// <summary>
        /// Runs the setting network action.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void RunSettingNetworkAction(object obj)
        {
            ViewModelCore.IsNetworkSettingSelected = !ViewModelCore.IsNetworkSettingSelected;
            GotoSettingView(IocContainer.Instance.Resolve<ISettingNetworkView>());
        }

        /// <summary>
        /// Runs the display setting action.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void RunDisplaySettingAction(object obj)
        {
            ViewModelCore.IsDisplaySettingSelected = !ViewModelCore.IsDisplaySettingSelected;
            GotoSettingView(IocContainer.Instance.Resolve<ISettingDisplayView>());
        }

        /// <summary>
        /// Runs the device setting action.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void RunDeviceSettingAction(object obj)
        {
            ViewModelCore.IsDeviceSettingSelected = !ViewModelCore.IsDeviceSettingSelected;
            GotoSettingView(IocContainer.Instance.Resolve<ISettingDeviceView>());
        }

        /// <summary>
        /// Shared by all page commands. It binds the page to the shared model, shows it in the
        /// content area, and sets IsInBackState to mark that a page rather than the list is shown;
        /// GotoListview clears it.
        /// </summary>
        private void GotoSettingView(IView settingView)
        {
            settingView.DataContext = ViewModelCore;
            ViewCore.SettingContentView = settingView;
            ViewModelCore.IsInBackState = true;
        }

        /// <summary>
        /// Events handler for settings.
        /// </summary>
        /// <param name="obj">VendorEventBase object derived from event.</param>
        private async void SettingsEventHandler(VendorEventBase obj)
        {
            // update device list on changes
            if (obj is DeviceListChangedEvent)
            {
                // Only device-list changes are handled. The configuration is read off the UI
                // thread, then the whole Configuration object is replaced on the dispatcher, so
                // unapplied edits on the device, display or network page are dropped. The display
                // flags are not recomputed from the new object.
                var config = await Task.Factory.StartNew<VendorCofiguration>(() => VendorManager.Instance.GetConfiguration());
                Dispatcher.InvokeAsync(() => ViewModelCore.Configuration = config);
            }
        }

        /// <summary>
        /// Shows the status of the conference.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void ShowConferenceStatucAction(object obj)
        {
            _conferenceController.ShowConferenceInfo();
        }

        /// <summary>
        /// Sets the display settings from config.
        /// </summary>
        private void SetDisplaySettingsFromConfig()
        {
            // Every flag is cleared first, with 30 per second VGA as the default advanced
            // sub-choice. A known main preference therefore ends with exactly one main flag set,
            // and an unknown one with none.
            var videoPreference = ViewModelCore.Configuration.VideoPrefrences;

            ViewModelCore.Display.IsBestSelected = false;
            ViewModelCore.Display.IsHighestDisplaySelected = false;
            ViewModelCore.Display.IsAdvancedSettingSelected = false;
            ViewModelCore.Display.IsLimitedBandwidthSelected = false;
            ViewModelCore.Display.IsHighestFrameCountSelected = false;

            ViewModelCore.Display.IsAdvanced15PerSecondHDSelected = false;
            ViewModelCore.Display.IsAdvanced30PerSecondHDSelected = false;
            ViewModelCore.Display.IsAdvanced30PerSecondVGASelected = true;

            if (videoPreference == VideoPreferences.BEST_QUALITY)
            {
                ViewModelCore.Display.IsBestSelected = true;
                return;
            }

            if (videoPreference == VideoPreferences.BEST_FRAMERATE)
            {
                ViewModelCore.Display.IsHighestFrameCountSelected = true;
                return;
            }

            if (videoPreference == VideoPreferences.BEST_RESOLUTION)
            {
                ViewModelCore.Display.IsHighestDisplaySelected = true;
                return;
            }

            if (videoPreference == VideoPreferences.LIMITED_BANDWIDTH)
            {
                ViewModelCore.Display.IsLimitedBandwidthSelected = true;
                return;
            }

            // Any preference outside the four main and three advanced values leaves every main
            // flag false.
            if (!(videoPreference == VideoPreferences.ADVANCED_450p30
                || videoPreference == VideoPreferences.ADVANCED_720p15
                || videoPreference == VideoPreferences.ADVANCED_720p30)) return;

            ViewModelCore.Display.IsAdvancedSettingSelected = true;

            // This mapping must mirror SetDisplayConfigFromSettings: ADVANCED_450p30, _720p15 and _720p30 pair with
            // the 30 per second VGA, 15 per second HD and 30 per second HD flags.
            if (videoPreference == VideoPreferences.ADVANCED_450p30)
            {
                // VGA is already true from the defaults, so only the two HD branches need to clear
                // it.
                ViewModelCore.Display.IsAdvanced30PerSecondVGASelected = true;
                return;
            }

            if (videoPreference == VideoPreferences.ADVANCED_720p15)
            {
                ViewModelCore.Display.IsAdvanced15PerSecondHDSelected = true;
                ViewModelCore.Display.IsAdvanced30PerSecondVGASelected = false;
                return;
            }

            if (videoPreference == VideoPreferences.ADVANCED_720p30)
            {
                ViewModelCore.Display.IsAdvanced30PerSecondHDSelected = true;
                ViewModelCore.Display.IsAdvanced30PerSecondVGASelected = false;
            }
        }

        /// <summary>
        /// Sets the display config from settings.
        /// </summary>
        private void SetDisplayConfigFromSettings()
        {
            // The first set flag wins in this order, so when several are true the earlier one
            // decides. When no main flag and no advanced flag is set, Configuration keeps its
            // current preference.
            if (ViewModelCore.Display.IsBestSelected)
            {
                ViewModelCore.Configuration.VideoPrefrences = VideoPreferences.BEST_QUALITY;
                return;
            }

            if (ViewModelCore.Display.IsHighestFrameCountSelected)
            {
                ViewModelCore.Configuration.VideoPrefrences = VideoPreferences.BEST_FRAMERATE;
                return;
            }

            if (ViewModelCore.Display.IsHighestDisplaySelected)
            {
                ViewModelCore.Configuration.VideoPrefrences = VideoPreferences.BEST_RESOLUTION;
                return;
            }

            if (ViewModelCore.Display.IsLimitedBandwidthSelected)
            {
                ViewModelCore.Configuration.VideoPrefrences = VideoPreferences.LIMITED_BANDWIDTH;
                return;
            }

            if (!ViewModelCore.Display.IsAdvancedSettingSelected) return;

            // VGA is tested first, which is why the HD choices must have it cleared. Example:
            // advanced true, VGA false and 15 per second HD true gives ADVANCED_720p15. Advanced
            // with all three sub-flags false leaves the preference unchanged.
            if (ViewModelCore.Display.IsAdvanced30PerSecondVGASelected)
            {
                ViewModelCore.Configuration.VideoPrefrences = VideoPreferences.ADVANCED_450p30;
                return;
            }

            if (ViewModelCore.Display.IsAdvanced15PerSecondHDSelected)
            {
                ViewModelCore.Configuration.VideoPrefrences = VideoPreferences.ADVANCED_720p15;
                return;
            }

            if (ViewModelCore.Display.IsAdvanced30PerSecondHDSelected)
            {
                ViewModelCore.Configuration.VideoPrefrences = VideoPreferences.ADVANCED_720p30;
            }
        }
        /// <summary>
        /// Applies the record setting action.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void ApplyRecordSettingAction(object obj)
        {
            ViewModelCore.IsBusy = true;

            // Saved synchronously on the calling thread before returning to the list.
            _applicationSettingHelper.SaveSetting(ViewModelCore.CurrentSetting);

            ViewModelCore.IsBusy = false;

            AfterApplySetting();
        }

        /// <summary>
        /// Applies the profile setting action.
        /// </summary>
        /// <param name="obj">The object.</param>
        private async void ApplyProfileSettingAction(object obj)
        {
            ViewModelCore.IsBusy = true;
            
            // With no mobile number there is no profile key, so nothing is sent and the page stays
            // open.
            if (string.IsNullOrEmpty(ViewModelCore.MobileNumber))
            {
                ViewModelCore.IsBusy = false;
                return;
            }

            await Task.Factory.StartNew(() =>
            {
                var service = (IUserProfileService)_vbsService;
                // Sex is sent as 0 for female and 1 otherwise, matching how LoadUserProfile reads
                // 0 and 1. The birth date is sent in its PersianDate text form, and the returned
                // value is not used.
                return service.SaveUSer(ViewModelCore.MobileNumber, ViewModelCore.UserProfileModel.Email,
                    ViewModelCore.UserProfileModel.FirstName, ViewModelCore.UserProfileModel.LastName,
                    ViewModelCore.UserProfileModel.BirthDate.ToString(),
                    ViewModelCore.UserProfileModel.IsFemale ? 0 : 1, string.Empty);
            });

            // Busy ends and the list returns only after the save task completes.
            ViewModelCore.IsBusy = false;

            AfterApplySetting();
        }

        /// <summary>
        /// Applies the option setting action.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void ApplyOptionSettingAction(object obj)
        {
            ViewModelCore.IsBusy = true;

            if (ViewModelCore.SelectedLanguage != null)
            {
                // The UI culture is switched to the selected language's Name before the setting is
                // saved.
                var resourcehelper = Resource.Instance.CurrentHelper as IWPFResourceHelper;
                resourcehelper.ChangeLanguage(ViewModelCore.SelectedLanguage.Name);
            }

            if (ViewModelCore.SelectedLanguage != null)
            {
                // Both the Id and the culture name are persisted, so the next Initialized can
                // match the Id.
                ViewModelCore.CurrentSetting.CurrentLanguage = ViewModelCore.SelectedLanguage.Id;
                ViewModelCore.CurrentSetting.Language = ViewModelCore.SelectedLanguage.Name;
            }

            // The setting is saved and the vendor configuration pushed before the restart, because
            // the current process is killed right after.
            _applicationSettingHelper.SaveSetting(ViewModelCore.CurrentSetting);

            SetVendorConfig();
            
            ViewModelCore.IsBusy = false;

            // The list is shown, but RestartApp then ends this process.
            AfterApplySetting();

            RestartApp();
        }

        private void RestartApp()
        {
            var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // BaseDirectory normally ends with a separator, so plain concatenation gives a folder
            // such as C:\App\midaDex. The loader file inside it has the same name
            // as the folder.
            var loaderPath = string.Format("{0}{1}", baseDirectory, "midaDex");
            var info = new ProcessStartInfo
            {
                FileName = System.IO.Path.Combine(loaderPath, string.Format("{0}", "midaDex")),
                WorkingDirectory = System.IO.Path.GetDirectoryName(System.IO.Path.Combine(loaderPath, string.Format("{0}", "midaDex"))),
                Arguments = string.Format("\"{0}\" -r", baseDirectory.Replace('\\', '/'))
            };
            Process.Start(info);
            // The current process is killed right after the loader starts, so none of its own
            // shutdown code runs. If Process.Start throws, the kill is not reached.
            Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Applies the network setting action.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void ApplyNetworkSettingAction(object obj)
        {
            ViewModelCore.IsBusy = true;

            // Force proxy maps to ProxySettings 1; otherwise it is 0.
            if (ViewModelCore.Configuration.EnableForceProxy)
            {
                ViewModelCore.Configuration.ProxySettings = 1u;
            }
            else
            {
                ViewModelCore.Configuration.ProxySettings = 0u;
            }

            // The web proxy is always enabled. The local mode is the opposite of the IE setting,
            // and the auto-detect, script and manual local modes are always cleared.
            ViewModelCore.Configuration.Proxy.ProxyWebLocal = !ViewModelCore.Configuration.Proxy.ProxyWebIE;
            ViewModelCore.Configuration.Proxy.ProxyWebEnable = true;
            ViewModelCore.Configuration.Proxy.ProxyWebLocalAutoDetect = false;
            ViewModelCore.Configuration.Proxy.ProxyWebLocalAutoConfigScript = false;
            ViewModelCore.Configuration.Proxy.ProxyWebLocalManual = false;
            
            // The whole Configuration is sent, so display, device and network edits all go out
            // together. This action stays on the current page.
            SetVendorConfig();

            ViewModelCore.IsBusy = false;
        }

        /// <summary>
        /// Sets the vendor config.
        /// </summary>
        private void SetVendorConfig()
        {
            // The single write point for the vendor configuration, used by option, network,
            // display and device apply.
            VendorManager.Instance
                .SetConfiguration(ViewModelCore.Configuration);
        }

        /// <summary>
        /// Applies the display setting action.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void ApplyDisplaySettingAction(object obj)
        {
            // The display flags are mapped into Configuration first. The network action then
            // pushes it, which also rewrites the proxy fields from the network page's values.
            SetDisplayConfigFromSettings();
            ApplyNetworkSettingAction(obj);
        }

        /// <summary>
        /// Applies the device setting action.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void ApplyDeviceSettingAction(object obj)
        {
            // Device apply does exactly what network apply does: it normalizes the proxy fields
            // and sends the full Configuration.
            ApplyNetworkSettingAction(obj);
        }

        /// <summary>
        /// Afters the apply setting.
        /// </summary>
        private void AfterApplySetting()
        {
            // Shared final step of record, profile and option apply.
            GotoListview();
        }

        /// <summary>
        /// Loads the user profile.
        /// </summary>
        /// <returns></returns>
        private async Task LoadUserProfile()
        {
            UserProfile userProfile;
            try
            {
                // The service call runs on a worker thread and uses MobileNumber as it stands at
                // call time; Resume calls this even when MobileNumber is empty. Any exception from
                // the call is caught below.
                userProfile = await Task<UserProfile>.Factory.StartNew(() =>
                {
                    var service = (IUserProfileService)_vbsService;
                    return service.GetUserProfile(ViewModelCore.MobileNumber);
                });
            }
            catch (Exception)
            {
                // A failed service call leaves the shown fields as they are.
                ViewModelCore.IsBusy = false;
                return;
            }

            // A missing profile also leaves the shown fields unchanged.
            if (userProfile == null)
            {
                ViewModelCore.IsBusy = false;
                return;
            }

            PersianDate birthDate;
            try
            {
                // An empty or unparsable birth date falls back to today.
                birthDate = string.IsNullOrEmpty(userProfile.BirthDate)
                    ? new PersianDate(DateTime.Today)
                    : PersianDate.Parse(userProfile.BirthDate);
            }
            catch (Exception)
            {
                birthDate = new PersianDate(DateTime.Today);            
            }

            ViewModelCore.UserProfileModel.BirthDate = birthDate;
            ViewModelCore.UserProfileModel.Email = userProfile.EmailAddress;
            ViewModelCore.UserProfileModel.FirstName = userProfile.FirstName;
            ViewModelCore.UserProfileModel.LastName = userProfile.LastName;
            // Sex 0 means female and 1 means male; null or any other value leaves both flags
            // false.
            ViewModelCore.UserProfileModel.IsFemale = (userProfile.Sex.HasValue && userProfile.Sex.Value.Equals(0)) ? true : false;
            ViewModelCore.UserProfileModel.IsMale = (userProfile.Sex.HasValue && userProfile.Sex.Value.Equals(1)) ? true : false;
            ViewModelCore.IsBusy = false;
        }

        /// <summary>
        /// Resumes this instance.
        /// </summary>
        public override async void Resume()
        {
            base.Resume();
            // Resume reloads only the vendor configuration and the profile. Language, application
            // settings and display flags are not refreshed, so the display page keeps its earlier
            // flags.
            ViewModelCore.IsBusy = true;
            ViewModelCore.Configuration = await Task.Factory.StartNew<VendorCofiguration>(() => VendorManager.Instance.GetConfiguration());
            // As in Initialized, this await completes before the profile arrives, and
            // LoadUserProfile clears IsBusy.
            await Task.Factory.StartNew(LoadUserProfile);
        }
    }
}
