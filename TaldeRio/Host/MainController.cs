/*
 * Implements the main window controller, which the dependency attribute below registers as the
 * IMainController implementation. The constructor stores the injected views, view models, host and
 * service client, points the service client at the portal address, and starts a one-minute timer
 * that pings the portal and updates the network-quality text and icon. The other members are used
 * by the start-up and registration flow: they check for a new version and lay out the main
 * content, start the vendor and the RabbitMQ channel, read the MAC address, and swap the main
 * content between the number entry, profile, error and main views. Once login finishes, they also
 * run the configured startup behaviors and the startup module. Most methods share state through
 * ViewModelCore, ViewCore and Host, and UI work from background threads is sent through the
 * dispatcher.
 */
using System;
using Minolor.Core.Exception;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Minolor.Common;
using Minolor.Common.Commands;
using Minolor.Common.Context;
using Minolor.Common.Data.Model;
using Minolor.Common.Date;
using Minolor.Common.Helpers;
using Minolor.Common.IO;
using Minolor.Common.Log;
using Minolor.Common.Loggers;
using Minolor.Common.Messaging;
using Minolor.Common.ServiceLocators;
using Minolor.Configuration;
using Minolor.Core.Controller;
using Minolor.Core.Host;
using Minolor.Core.Resource;
using Minolor.Core.View;
using Minolor.Module.OranizatinalMeeting.Views;
using Minolor.UI.WPF.Common;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.UI.WPF.Common.Models;
using Minolor.UI.WPF.Controls;
using Minolor.VBS.ServiceContracts;
using Minolor.VideoInfra;
using TaldeRio.Models;
using TaldeRio.Network;
using TaldeRio.ViewModels;
using TaldeRio.Views;

namespace TaldeRio.Host
{
    [Minolor.Common.ServiceLocators.Dependency(typeof(IMainController), typeof(MainController), true)]
    public partial class MainController : UIController, IMainController
    {
        /// <summary>
        /// Not read or written by any method of this class.
        /// </summary>
        private IView lastViewBeforeServerNotFound;
        /// <summary>
        /// Service client used by the registration, session, MAC address and date calls. The
        /// constructor sets its URL before any of those calls can run.
        /// </summary>
        private IBaseService _vbsService;
        private IConferenceController _conferenceController;
        /// <summary>
        /// Holds the last round-trip text, for example "42ms", written by RefreshQualityNetWork.
        /// </summary>
        private string StatusQualityOfNetWork;
        /// <summary>
        /// Cancellation source for the hourly date loop. StartGetCurrentDate reads its Token and
        /// the loop sets it to null once cancellation is seen.
        /// </summary>
        private CancellationTokenSource cts;
        private IAdminParticipantsOranizationalView _adminParticipantsOranizationalView;
        /// <summary>
        /// Timer on the application dispatcher that drives the network quality refresh.
        /// StartCheckRefreshQualityNetWork uses this field being non-null as its sign that the
        /// timer has already been started.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer _RefreshCheckQualityNetWork;

        /// <summary>
        /// UserNameSecurity and AreaCodeSecurity come from the network security settings and stand
        /// in for the mobile number and area code when security mode is UserName.
        /// </summary>
        public string UserNameSecurity { get; set; }
        public string AreaCodeSecurity { get; set; }

        #region Constructor
        /// <summary>
        /// Receives every collaborator through the constructor and stores each one in a property or
        /// field; nothing here contacts the views. The service URL is set and the quality timer is
        /// started before Initialized runs.
        /// </summary>
        public MainController(
            IMainView view, IMainViewModel viewModel,
            IHeaderViewModel headerViewModel,
            IMainContentView mainContentView,
            ITitleViewModel titleViewModel,
            IHeaderView headerView,
            IFooterView footerView, ISaveUserProfileView saveUserProfileView,
            ITitleView titleView, IGetConfirmationCodeView codeConfirmationView,
            IHost host, IBaseService vbsService, Minolor.Common.Helpers.IApplicationSettingsHelper settingHelper, IConferenceController conferenceController)
            : base(view, viewModel, host)
        {
            // The base class keeps these as general types, and the typed properties below hide
            // them. Each is cast with as, so a value of another type leaves the property null.
            this.ViewCore = base.ViewCore as IMainView;
            this.ViewModelCore = base.ViewModelCore as IMainViewModel;

            this.Host = base.Host as WindowHost;
            this.HeaderView = headerView;
            this.FooterView = footerView;
            this.TitleView = titleView;
            this._vbsService = vbsService;
            this.MainContentView = mainContentView;
            ApplicationSettingHelper = settingHelper;
            SaveUserProfileView = saveUserProfileView;
            ViewModelCore.TitleViewModel = titleViewModel;
            GetConfirmationCodeView = codeConfirmationView;
            ViewModelCore.HeaderViewModel = headerViewModel;
            _conferenceController = conferenceController;

            // The service client is pointed at the portal URL and port here, so later service
            // calls go to the same host that TTLOfPing pings.
            NetworkManager networkManager = NetworkManager.Instance;
            vbsService.SetURL(networkManager.PortalUrl, networkManager.PortalPort);

            // The guard inside this method means only the first call creates and starts the timer.
            StartCheckRefreshQualityNetWork();
        }
        #endregion

        #region Properties
        private IHeaderView HeaderView { get; set; }
        private IFooterView FooterView { get; set; }
        /// <summary>
        /// Set from the security mode in Initialized. EnableActionbar uses it to block logout in
        /// UserName mode.
        /// </summary>
        private bool IsUserNameSecurity { get; set; }
        /// <summary>
        /// Host, ViewCore and ViewModelCore are declared with new, so code in this class gets the
        /// typed WindowHost, IMainView and IMainViewModel instead of the base class members.
        /// </summary>
        public new WindowHost Host { get; private set; }
        public new IMainView ViewCore { get; private set; }
        public IMainContentView MainContentView { get; private set; }
        public new IMainViewModel ViewModelCore { get; private set; }
        private ISaveUserProfileView SaveUserProfileView { get; set; }
        private IGetConfirmationCodeView GetConfirmationCodeView { get; set; }
        private Minolor.Common.Helpers.IApplicationSettingsHelper ApplicationSettingHelper { get; set; }
        #endregion        

        #region Methods

        /// <summary>
        /// Creates the timer bound to the application's dispatcher, so Tick runs on the UI thread,
        /// but does not attach a handler or start it.
        /// </summary>
        private void CreateQualityNetWorkTimer()
        {
            _RefreshCheckQualityNetWork = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Normal, System.Windows.Application.Current.Dispatcher);

            // Parsed as one minute, so the quality check runs once a minute.
            _RefreshCheckQualityNetWork.Interval = TimeSpan.Parse("00:01:00");
        }

        /// <summary>
        /// The null check makes this idempotent: a second call returns before a second Tick handler
        /// could be attached.
        /// </summary>
        private void StartCheckRefreshQualityNetWork()
        {
            if (_RefreshCheckQualityNetWork != null)
                return;
            CreateQualityNetWorkTimer();
            _RefreshCheckQualityNetWork.Tick += new EventHandler(_RefreshCheckQualityNetWork_Tick);
            _RefreshCheckQualityNetWork.Start();
        }

        /// <summary>
        /// The tick only hands RefreshQualityNetWork to a pool thread so the ping does not block
        /// the UI thread; async void means exceptions are not returned to the timer.
        /// </summary>
        private async void _RefreshCheckQualityNetWork_Tick(object sender, EventArgs e)
        {
            await Task.Run(() => RefreshQualityNetWork());
        }

        /// <summary>
        /// Maps a quality level from 0 to 4 to the pack URI of the matching image inside the given
        /// theme's resource assembly. Any other level returns null.
        /// </summary>
        private string pathOfQualityNetWork(string theme, int level)
        {
            switch (level)
            {
                case 0:
                    return
                        $"pack://application:,,,/Minolor.Resources.Theme.{theme};component/Images/raw/QualityNetlevel0.png";
                case 1:
                    return
                        $"pack://application:,,,/Minolor.Resources.Theme.{theme};component/Images/raw/QualityNetlevel1.png";
                case 2:
                    return
                        $"pack://application:,,,/Minolor.Resources.Theme.{theme};component/Images/raw/QualityNetlevel2.png";
                case 3:
                    return
                        $"pack://application:,,,/Minolor.Resources.Theme.{theme};component/Images/raw/QualityNetlevel3.png";
                case 4:
                    return
                        $"pack://application:,,,/Minolor.Resources.Theme.{theme};component/Images/raw/QualityNetlevel4.png";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Turns the round-trip time from TTLOfPing into text and a level: up to 50 ms is level 4,
        /// 51 to 100 is 3, 101 to 150 is 2, 151 to 200 is 1, and above 200 is 0. For example, 120
        /// ms shows "120ms" and the level 2 image.
        /// </summary>
        private async Task RefreshQualityNetWork()
        {
            try
            {
                HeaderView.StatusQualityText = "بروزرسانی اطلاعات شبکه ...";
                // A result of -1 means the portal did not answer; in that case only the status
                // text changes and the previous quality image stays.
                int ttl = TTLOfPing();
                if (ttl == -1)
                { HeaderView.StatusQualityText = "مشکل در دسترسی به اینترنت"; return; }
                StatusQualityOfNetWork = ttl + "ms";
                HeaderView.StatusQualityText = StatusQualityOfNetWork;
                // The five ranges do not overlap, so exactly one assignment runs for any value
                // other than -1. The cast assumes the view model is a MainViewModel; any other
                // type causes a NullReferenceException, which the catch logs.
                if (ttl <= 50)
                    (ViewModelCore as MainViewModel).QualityNet = pathOfQualityNetWork(ConfigurationManager.GetApplicationTheme(), 4);
                if (ttl > 50 && ttl <= 100)
                    (ViewModelCore as MainViewModel).QualityNet = pathOfQualityNetWork(ConfigurationManager.GetApplicationTheme(), 3);
                if (ttl > 100 && ttl <= 150)
                    (ViewModelCore as MainViewModel).QualityNet = pathOfQualityNetWork(ConfigurationManager.GetApplicationTheme(), 2);
                if (ttl > 150 && ttl <= 200)
                    (ViewModelCore as MainViewModel).QualityNet = pathOfQualityNetWork(ConfigurationManager.GetApplicationTheme(), 1);
                if (ttl > 200)
                    (ViewModelCore as MainViewModel).QualityNet = pathOfQualityNetWork(ConfigurationManager.GetApplicationTheme(), 0);
            }

            catch (Exception ex)
            {
                // Any failure here, including access to the header view or the theme setting, is
                // logged and does not stop the timer.
                Log.SetException(ExceptionCodes.VIDEO_INIT_EXCEPTION_CODE, "RefreshQualityNetWork error",
                    WhoisLog.TaldeRioApp, CategoryLog.Errorlog, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the round-trip time in milliseconds, or -1 when the portal ping does not report
        /// Success. Because the ping is sent twice, the value returned comes from the second ping.
        /// </summary>
        private static int TTLOfPing()
        {
            try
            {
                var host = TaldeRio.Network.NetworkManager.Instance.PortalUrl;
                // With an empty portal URL the method falls through to ping the fixed host below
                // instead of the portal.
                if (host != string.Empty)
                    if (new Ping().Send(host).Status.ToString() == "Success")
                    {
                        long roundtripTime = new Ping().Send(host).RoundtripTime;
                        // The long round-trip time is converted to int by going through its string
                        // form.
                        return int.Parse(roundtripTime.ToString());

                    }
                    else
                        return -1;
                long ping = new Ping().Send("8.8.8.8").RoundtripTime;
                return int.Parse(ping.ToString());
            }
            catch (Exception)
            {
                // Any exception, such as a ping that cannot be sent, yields 21.
                // RefreshQualityNetWork then reports it as "21ms" at level 4.
                return 21;
            }
        }

        /// <summary>
        /// Runs after login has finished. First, every enabled behavior with a type name is
        /// resolved and executed, in configuration order. Then the configured startup module is
        /// run, if one is set.
        /// </summary>
        private void CheckStartupModule()
        {
            try
            {
                StartupElement startupElement = ConfigurationManager.GetStartupElement();
                // The startup element is read a second time here just to get its behaviors;
                // startupElement above is used for the module part.
                BehaviorElementCollection behaviors = ConfigurationManager.GetStartupElement().Behaviors;
                if (behaviors != null)
                {
                    var items = behaviors.OfType<BehaviorElement>();

                    if (items != null && items.Any())
                    {
                        foreach (BehaviorElement item in items)
                        {
                            if (item.Enabled && !string.IsNullOrEmpty(item.BehaviorType))
                            {
                                // Type.GetType returns null for a name it cannot resolve, and that
                                // behavior is skipped without error.
                                var type = Type.GetType(item.BehaviorType);
                                if (type == null)
                                    continue;
                                // The behavior is resolved from the container as an IStrategy for
                                // the configured type, and Do is called on it at once, on the
                                // calling thread.
                                var startupBehavior = Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<Minolor.Common.Patterns.IStrategy>(type);
                                if (startupBehavior != null)
                                    startupBehavior.Do();
                            }
                        }
                    }
                }

                if (startupElement.Module == null || string.IsNullOrEmpty(startupElement.Module.ControllerType))
                    return;
                // The module is matched by the short type name of each plugin's ModuleType.
                // SingleOrDefault throws if two plugins match; that exception goes to the catch
                // below, which clears the busy flag and logs it.
                var plugin = ViewModelCore.Pluggins.SingleOrDefault(p => p.ModuleType.Name.Equals(startupElement.Module.ControllerType));
                if (plugin == null)
                    return;
                RunModuleAction(plugin.ModuleType);

            }
            catch (System.Exception ex)
            {
                ViewModelCore.IsBusy = false;
                Log.SetException(99613, "CONTROLLER_CHECK_STARTUP_MODULE_EXCEPTION_CODE"
                    , WhoisLog.TaldeRioApp, CategoryLog.ApplicationBusiness, ex.Message, ex.StackTrace);
            }

        }

        /// <summary>
        /// Enables the action bar, puts the title, header and footer into the main content, and
        /// when update checking is on, asks for the newest version. It returns false only when a
        /// download URL comes back; in that case the update progress view is shown in place of the
        /// login flow.
        /// </summary>
        private bool InitializeUI()
        {
            try
            {
                DateTime startInit = default(DateTime);
                string url;
                Log.SetInfolog(1009, "MainController_InitializeUI", WhoisLog.TaldeRioApp, CategoryLog.Applicationflow,
                    "start InitializeUI");
                EnableActionbar();
                ViewModelCore.GetConfirmationCodeModel = new ConfirmCodeModel();
                CreateQualityNetWorkTimer();

                // The layout is queued on the dispatcher, so it may be applied after this method
                // has already returned.
                Dispatcher.InvokeAsync(() =>
                {

                    MainContentView.TitleUserControl = TitleView;
                    MainContentView.HeaderUserControl = HeaderView;

                    MainContentView.FooterUserControl = FooterView;

                    ViewCore.MainContentUserControl = MainContentView;
                });



                if (ConfigurationManager.GetCheckUpdate())
                {
                    // The current file version of the entry assembly is sent, and the reply is
                    // either a download URL or one of the short status values checked below.
                    url = NetworkManager.Instance.GetLastVersion("client@updates.example", "PASSWORD_PLACEHOLDER", GetCurrentVersion());

                    Log.SetInfolog(1021, url, WhoisLog.TaldeRioApp, CategoryLog.Networkflow,
                        $"recive Url from server : {url}");


                    LogManager.Instance.LogInfo(new LogData("core", "خروجی متد کنترل نسخه : " + url));

                    // Empty or the values "0" to "3" mean no download; anything else is treated as
                    // a download URL. For example, "2" returns true and login continues.
                    if (!string.IsNullOrEmpty(url) && !url.Equals("0") && !url.Equals("1") && !url.Equals("2") && !url.Equals("3"))
                    {
                        ViewModelCore.IsBusy = false;
                        ViewModelCore.CanReport = false;
                        ViewModelCore.ProgressValue = 0;
                        ViewModelCore.CanTestHardware = false;
                        ViewModelCore.DownloadHasError = false;
                        ViewModelCore.ShowDownloadButton = true;
                        Host.AppStatus = ApplicationStatus.NewVersionDownloaded;
                        ViewModelCore.UpdateVersionModel = new UpdateVersionModel() { DownloadUrl = url };
                        ViewModelCore.DownloadProgressText = ResourceManager.Instance.FindStringResource("DownloadNewVersion");
                        // The update view is resolved and shown on the dispatcher. Its retry
                        // command downloads the new version again.
                        Dispatcher.InvokeAsync(() =>
                        {
                            IUpdateProgressView viewCore = IocContainer.Instance.Resolve<IUpdateProgressView>();
                            viewCore.DataContext = ViewModelCore;

                            ViewModelCore.ReDownloadUpdateCommand = new RelayCommand(o => CheckAndDownloadNewVersion());
                            ViewCore.MainContentUserControl = viewCore;
                        });
                        Log.SetInfolog(1009, startInit, "MainController_InitializeUI", WhoisLog.TaldeRioApp, CategoryLog.Applicationflow,
                            "End InitializeUI");
                        return false;
                    }

                }


                return true;

            }
            catch (System.Exception)
            {
                // A failed version check is logged and does not block the app: the method returns
                // true and the login flow continues.
                Log.SetException(98061, "VBS_SERVICE_CHECK_VERSION_EXCEPTION_CODE", WhoisLog.TaldeRioApp, CategoryLog.Errorlog,
                    "VBS_SERVICE_CHECK_VERSION_EXCEPTION_CODE", null);
                return true;
            }
        }

        /// <summary>
        /// Returns the physical address of the first interface whose status is Up, in the order
        /// GetAllNetworkInterfaces returns them, or an empty string when none is up. The break
        /// means only one address is ever appended.
        /// </summary>
        public string GetMACAddress()
        {
            DateTime startInit = default(DateTime);
            Log.SetInfolog(1002, "MainController_GetMACAddress", WhoisLog.TaldeRioApp, CategoryLog.Applicationflow,
                        "start GetMACAddress");
            string macAddresses = "";
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.OperationalStatus == OperationalStatus.Up)
                {
                    macAddresses += nic.GetPhysicalAddress().ToString();
                    break;
                }
            }
            Log.SetInfolog(1002, startInit, "MainController_GetMACAddress", WhoisLog.TaldeRioApp, CategoryLog.Applicationflow,
                       "End GetMACAddress");
            return macAddresses;
        }
        /// <summary>
        /// Shows the user profile view and restores the window to normal size. obj must be the main
        /// WindowBase.
        /// </summary>
        private async void GotoUserProfileUserControl(object obj)
        {
            try
            {
                // The work inside is only queued with InvokeAsync, so the await finishes once it
                // is queued; exceptions thrown in the queued delegate are not caught by this try.
                await Task.Factory.StartNew(() =>
                {
                    string userNameSecurity = string.Empty;
                    string areaCodeSecurity = string.Empty;

                    Dispatcher.InvokeAsync(() =>
                    {
                        SaveUserProfileView.DataContext = ViewModelCore;
                        if (ViewModelCore != null)
                            FocusManager.SetFocusedElement(
                                SaveUserProfileView as UserControls.SaveUserProfileUserControl,
                                SaveUserProfileView as UserControls.SaveUserProfileUserControl);
                        // The nickname and department watermarks are read from string resources
                        // each time the view is shown.
                        StringResource strNickName = new StringResource("Nickname");
                        StringResource strDepatmentName = new StringResource("DepartmentName");
                        (SaveUserProfileView as UserControls.SaveUserProfileUserControl).FullName.Watermark =
                            strNickName.Value;
                        (SaveUserProfileView as UserControls.SaveUserProfileUserControl).Department.Watermark
                            = strDepatmentName.Value;
                        ViewCore.MainContentUserControl = SaveUserProfileView;
                        ViewModelCore.TitleViewModel.CurrentWindowStatus = CurrentWindowStatus.Normal;
                        (obj as WindowBase).WindowState = WindowState.Normal;
                    });
                });
            }
            catch (Exception ex)
            {
                Log.SetException(ExceptionCodes.MAIN_CONTROLLER_REINITIALIZE_CONFIG_EXCEPTION_CODE, "پاک سازی نمایه کاربر", WhoisLog.TaldeRioApp, CategoryLog.ApplicationBusiness
                    , ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Toggles between maximized and normal. obj must be a WindowBase, or the cast yields null
        /// and the call throws.
        /// </summary>
        private void MaximizeWindowAction(object obj)
        {
            if ((obj as WindowBase).WindowState == WindowState.Maximized)
                (obj as WindowBase).WindowState = WindowState.Normal;
            else
                (obj as WindowBase).WindowState = WindowState.Maximized;
        }

        /// <summary>
        /// Opens the configured portal URL with the shell's default handler.
        /// </summary>
        private void GotoPortalAction(object obj)
        {
            var psi = new ProcessStartInfo();
            psi.FileName = ConfigurationManager.GetVbsPortalUrl();
            Process.Start(psi);
        }

        /// <summary>
        /// Allows validation only for a code of exactly four characters that is not all whitespace.
        /// For example, "1234" passes and "123" fails.
        /// </summary>
        private bool CanValidateConfirmationCodeAction(object obj)
        {
            return !string.IsNullOrWhiteSpace(ViewModelCore.GetConfirmationCodeModel.ConfirmationCode) && ViewModelCore.GetConfirmationCodeModel.ConfirmationCode.Length == 4;
        }



        private void AboutUsAction(object obj)
        {

        }

        /// <summary>
        /// Enabled only when the mobile number has more than five characters and the area code more
        /// than one. For example, area "21" with "123456" passes, while area "2" fails.
        /// </summary>
        private bool CanGetConfirmationCodeAction(ConfirmCodeModel obj)
        {
            if (obj == null) return false;
            if (string.IsNullOrEmpty(obj.MobileNumber)) return false;
            if (string.IsNullOrEmpty(obj.AreaCode)) return false;
            if (obj.MobileNumber.Length > 5 && obj.AreaCode.Length > 1)
                return true;
            return false;
        }

        /// <summary>
        /// Starts a background loop that refreshes the title date from the server once an hour.
        /// Cancellation is checked before and after each sleep, and when it is seen the loop sets
        /// cts to null and ends.
        /// </summary>
        private void StartGetCurrentDate()
        {
            try
            {
                Task.Factory.StartNew(() =>
                {
                    while (true)
                    {
                        if (cts.IsCancellationRequested)
                        {
                            cts = null;
                            return;
                        }

                        // Thread.Sleep is not interrupted by cancellation, so a cancel takes
                        // effect only when the current hour has passed.
                        Thread.Sleep(TimeSpan.Parse("01:00:00"));
                        if (cts.IsCancellationRequested)
                        {
                            cts = null;
                            return;
                        }
                        // The server date is fetched and parsed inside the dispatcher call, so
                        // that request runs on the UI thread.
                        Dispatcher.InvokeAsync(() =>
                        {
                            ViewModelCore.TitleViewModel.CurrentDate =
                                PersianDate.Parse(_vbsService.GetCurrentDate());
                        });
                    }
                }, cts.Token);
            }
            catch (Exception ex)
            {
                Log.SetException(99618, "MAIN_GET_CURRENT_DATE_EXCEPTION_CODE", WhoisLog.TaldeRioApp, CategoryLog.ApplicationBusiness, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Copies the action-bar flags from configuration. Logout is also blocked in UserName
        /// security mode, where there is no phone login to leave.
        /// </summary>
        private void EnableActionbar()
        {
            ActionBarElement actionBarElement = ConfigurationManager.GetActionBar();
            ViewModelCore.CanHelp = actionBarElement.CanHelp;
            ViewModelCore.CanReport = actionBarElement.CanReport;
            ViewModelCore.CanSetting = actionBarElement.CanSetting;
            ViewModelCore.CanTestHardware = actionBarElement.CanTest;
            ViewModelCore.CanLogout = actionBarElement.CanLogout && !IsUserNameSecurity;
        }

        /// <summary>
        /// Starts the vendor with the media panel handle, the media rectangle and a log folder
        /// under isolated storage. It returns false when the start fails or throws.
        /// </summary>
        private bool InitializeVendor()
        {
            try
            {
                DateTime startInit = default(DateTime);
                Log.SetInfolog(1006, "MainController_InitializeVendor", WhoisLog.TaldeRioApp, CategoryLog.Applicationflow,
                    "start InitializeVendor");
                var vendorParameters = new Dictionary<string, object>();
                // The handles are read synchronously on the UI thread, because they come from the
                // conference window, and the dictionary must be full before StartVendor runs.
                Minolor.UI.WPF.Common.Dispatcher.Invoke(() =>
                {
                    vendorParameters.Add("panelHandle", _conferenceController.GetMediaPanelHandle());
                    vendorParameters.Add("rectHandle", _conferenceController.GetMediaRectangle());
                    vendorParameters.Add("logFilePath", Path.Combine(IsolatedStorage.GetMinolorIsolatedRootDirectory(), @"Data\Dalmevel"));

                });
                if (!VendorManager.Instance.StartVendor(vendorParameters))
                    return false;
                // After a successful start the vendor is signed off and its configuration is
                // loaded, in that order.
                VendorManager.Instance.SignOff();
                VendorManager.Instance.GetConfiguration();
                Log.SetInfolog(1006, startInit, "MainController_InitializeVendor", WhoisLog.TaldeRioApp, CategoryLog.Applicationflow,
                    "End InitializeVendor");

                return true;
            }
            catch (System.Exception ex)
            {
                Log.SetException(97119, "VENDOR_INITIALIZATION_EXCEPTION", WhoisLog.TaldeRioApp,
                    CategoryLog.ApplicationBusiness, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Returns true when the camera starts; any exception is logged and returns false.
        /// </summary>
        private bool InitializeCamera()
        {
            try
            {
                VendorManager.Instance.InitCamera();
                return true;
            }
            catch (System.Exception ex)
            {
                Log.SetException(ExceptionCodes.VENDOR_INITIALIZATION_EXCEPTION, "VENDOR_INITIALIZATION_EXCEPTION", WhoisLog.TaldeRioApp,
                    CategoryLog.ApplicationBusiness, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Turns off all five action-bar flags that EnableActionbar sets.
        /// </summary>
        private void DisableActionBar()
        {
            ViewModelCore.CanHelp = false;
            ViewModelCore.CanLogout = false;
            ViewModelCore.CanReport = false;
            ViewModelCore.CanSetting = false;
            ViewModelCore.CanTestHardware = false;
        }

        /// <summary>
        /// Dismisses errors by clearing both the view model's error list and the host's recorded
        /// exceptions, so neither one shows them again.
        /// </summary>
        private void AcceptErrorAction()
        {
            ViewModelCore.IsActiveValidationSummary = false;
            ViewModelCore.Errors.Clear();
            Host.ClearExceptions();
        }

        /// <summary>
        /// Resets the progress and shows the download button again so the user can retry the
        /// download.
        /// </summary>
        private void ShowDownloadError()
        {
            ViewModelCore.ProgressValue = 0;
            ViewModelCore.DownloadHasError = true;
            ViewModelCore.ShowDownloadButton = true;
            // The format string has no placeholder, so the resource key looked up is
            // "ErrorObtaining".
            ViewModelCore.DownloadProgressText =
                ResourceManager.Instance.FindStringResource(string.Format("ErrorObtaining", 1010));
        }

        /// <summary>
        /// Returns true only when the RabbitMQ channel passes verification and an open channel of
        /// that type exists. Failures and exceptions return false.
        /// </summary>
        private bool InitializeRabbitMq()
        {
            try
            {
                DateTime startInit = default(DateTime);
                Log.SetInfolog(1008, "MainController_InitializeRabbitMq", WhoisLog.TaldeRioApp, CategoryLog.Contractflow,
                    "start InitializeRabbitMq");
                if (!ChannelFactory.VerifyRabbitMQChannel())
                    return false;
                IChannel channel = ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ);
                Log.SetInfolog(1008, startInit, "MainController_InitializeRabbitMq", WhoisLog.TaldeRioApp, CategoryLog.Contractflow,
                    "End InitializeRabbitMq");
                return channel != null && channel.IsOpen;
            }
            catch (Exception ex)
            {
                Log.SetException(99625, "CORE_CREATE_RABBITMQ_CHANNEL_EXCEPTION_CODE", WhoisLog.TaldeRioApp, CategoryLog.Contractflow,
                    ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Reads the file version of the entry assembly. InitializeUI sends this value to the
        /// version check.
        /// </summary>
        private string GetCurrentVersion()
        {
            return FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).FileVersion;
        }

        /// <summary>
        /// Nulls the six per-login session keys; "macaddress" is not among them. After this runs,
        /// GotoMainUserControl cannot read "AreaCode" or "mobile" until they are set again.
        /// </summary>
        private static void ClearSession()
        {
            ClientContext.Current.Session["appId"] = null;
            ClientContext.Current.Session["sessionId"] = null;
            ClientContext.Current.Session["displayName"] = null;
            ClientContext.Current.Session["mobile"] = null;
            ClientContext.Current.Session["AreaCode"] = null;
            ClientContext.Current.Session["installationCode"] = null;
        }

        /// <summary>
        /// Hides the participant list and returns to the main content view.
        /// </summary>
        internal void GotoMainContentView()
        {
            ViewModelCore.IsParticipantsVisible = false;
            ViewCore.MainContentUserControl = MainContentView;
        }

        /// <summary>
        /// Only requests cancellation; the date loop observes it at its next check.
        /// </summary>
        private void StopGetCurrentDate()
        {
            if (cts != null)
                cts.Cancel();
        }

        /// <summary>
        /// Updates the plugin icons for the chosen module before the host runs that module's
        /// controller.
        /// </summary>
        private void RunModuleAction(Type moduleType)
        {
            CurrentServiceSelect(moduleType.Assembly.GetName().Name.ToLower(), moduleType);
            Host.RunController(moduleType);
        }

        /// <summary>
        /// Plugins are matched by assembly name. The chosen one gets its "On" image and every other
        /// plugin gets its "Off" image, but only for the three assembly names listed; plugins from
        /// other assemblies keep their image. SingleOrDefault throws if two plugins share the
        /// chosen assembly, and nothing changes when none matches.
        /// </summary>
        private void CurrentServiceSelect(string serviceName, Type moduleType)
        {
            var currentService = ViewModelCore.Pluggins.SingleOrDefault(p => p.ModuleType.Assembly.GetName().Name.Equals(moduleType.Assembly.GetName().Name));
            var otherServices = ViewModelCore.Pluggins.Where(p => !p.ModuleType.Assembly.GetName().Name.Equals(moduleType.Assembly.GetName().Name));
            if (currentService != null)
            {
                if (currentService.ModuleType.Assembly.GetName().Name.ToLower() == "minolor.module.callcenter")
                {
                    BitmapImage img = new BitmapImage();
                    img.BeginInit();
                    img.UriSource =
                            new Uri(
                                "pack://application:,,,/Minolor.Resources.Theme.Default;component/images/raw/CallCenterOn.png");
                    img.EndInit();
                    currentService.ImageSource = img;
                }
                if (currentService.ModuleType.Assembly.GetName().Name.ToLower() == "minolor.modules.meeting")
                {
                    BitmapImage img = new BitmapImage();
                    img.BeginInit();
                    img.UriSource =
                            new Uri(
                                "pack://application:,,,/Minolor.Resources.Theme.Default;component/images/raw/MeetingOn.png");
                    img.EndInit();
                    currentService.ImageSource = img;
                }
                if (currentService.ModuleType.Assembly.GetName().Name.ToLower() == "minolor.module.oranizatinalmeeting")
                {
                    BitmapImage img = new BitmapImage();
                    img.BeginInit();
                    img.UriSource =
                            new Uri(
                                "pack://application:,,,/Minolor.Resources.Theme.Default;component/images/raw/OrganizationalMeetingOn.png");
                    img.EndInit();
                    currentService.ImageSource = img;
                }
                foreach (PlugginModel otherService in otherServices)
                {

                    if (otherService.ModuleType.Assembly.GetName().Name.ToLower() == "minolor.module.callcenter")
                    {
                        BitmapImage img = new BitmapImage();
                        img.BeginInit();
                        img.UriSource =
                            new Uri(
                                "pack://application:,,,/Minolor.Resources.Theme.Default;component/images/raw/CallCenterOff.png");
                        img.EndInit();
                       otherService.ImageSource = img  ;
                    }
                    else if (otherService.ModuleType.Assembly.GetName().Name.ToLower() == "minolor.modules.meeting")
                    {
                        BitmapImage img = new BitmapImage();
                        img.BeginInit();
                        img.UriSource =
                            new Uri(
                                "pack://application:,,,/Minolor.Resources.Theme.Default;component/images/raw/MeetingOff.png");
                        img.EndInit();
                        otherService.ImageSource = img;
                    }
                    else if (otherService.ModuleType.Assembly.GetName().Name.ToLower() == "minolor.module.oranizatinalmeeting")
                    {
                        BitmapImage img = new BitmapImage();
                        img.BeginInit();
                        img.UriSource =
                            new Uri(
                                "pack://application:,,,/Minolor.Resources.Theme.Default;component/images/raw/OrganizationalMeetingOff.png");
                        img.EndInit();
                        otherService.ImageSource = img;
                    }
                }
            }
        }

        /// <summary>
        /// If the vendor error page is already shown, it is left in place, so repeated failures do
        /// not build a new view each time.
        /// </summary>
        private void GotoVendorExceptionPage()
        {
            if (ViewCore.MainContentUserControl is IVendorExceptionView)
                return;
            IVendorExceptionView view = IocContainer.Instance.Resolve<IVendorExceptionView>();
            view.DataContext = ViewModelCore;
            ViewCore.MainContentUserControl = view;
        }

        /// <summary>
        /// This page does not replace the server-not-found page or an already shown status page.
        /// </summary>
        private void GotoNotChangeStatusPage()
        {
            if (ViewCore.MainContentUserControl is IServerNotFoundView)
                return;
            if (ViewCore.MainContentUserControl is INotChangedStatusView)
                return;
            INotChangedStatusView view = IocContainer.Instance.Resolve<INotChangedStatusView>();
            view.DataContext = ViewModelCore;
            ViewCore.MainContentUserControl = view;
        }

        private void RunHelpAction(object obj)
        {
        }

        /// <summary>
        /// The switch to the number entry view is queued on the dispatcher. Callers clear the busy
        /// flag right after calling this, which can happen before the view actually changes.
        /// </summary>
        private void GotoGetNumberUserControl()
        {
            Dispatcher.InvokeAsync(() =>
            {
                ViewModelCore.GetConfirmCodeError = string.Empty;
                ViewModelCore.HasErrorProfile = false;
                ViewCore.MainContentUserControl = GetConfirmationCodeView;
            });
        }

        /// <summary>
        /// Brings the conference window forward only while a conference is running; otherwise
        /// activation does nothing.
        /// </summary>
        private void WindowActivated(object obj)
        {
            if (!_conferenceController.IsInConference)
                return;
            _conferenceController.ActivateWindow();
        }

        /// <summary>
        /// Double-clicking the tray icon shows the window again only when it is not already in
        /// display mode.
        /// </summary>
        private void DoubleClickTrayIconAction()
        {
            if (ViewModelCore.IsInDisplayMode)
                return;
            ViewModelCore.IsInDisplayMode = true;
            ((this.ViewCore as WindowBase)).Show();
        }
        #endregion
    }
}
