using System;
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
using Minolor.Common.Assets;
using Minolor.Common.Commands;
using Minolor.Common.Context;
using Minolor.Common.Data.Model;
using Minolor.Common.Date;
using Minolor.Common.Helpers;
using Minolor.Common.IO;
using Minolor.Common.Log;
using Minolor.Common.Loggers;
using Minolor.Common.Memento;
using Minolor.Common.Messaging;
using Minolor.Common.Serializers;
using Minolor.Common.ServiceLocators;
using Minolor.Configuration;
using Minolor.Core.Controller;
using Minolor.Core.Host;
using Minolor.Core.Resource;
using Minolor.Core.Security;
using Minolor.Core.View;
using Minolor.Exception;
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
        private IView lastViewBeforeServerNotFound;
        private IBaseService _vbsService;
        private IConferenceController _conferenceController;
        private string StatusQualityOfNetWork;
        private CancellationTokenSource cts;
        private IAdminParticipantsOranizationalView _adminParticipantsOranizationalView;
        private System.Windows.Threading.DispatcherTimer _RefreshCheckQualityNetWork;

        public string UserNameSecurity { get; set; }
        public string AreaCodeSecurity { get; set; }

        #region Constructor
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
            this.ViewCore = base.ViewCore as IMainView;
            this.ViewModelCore = base.ViewModelCore as IMainViewModel;

            this.Host = base.Host as WindowHost;
            this.HeaderView = headerView;
            this.FooterView = footerView;
            this._vbsService = vbsService;
            this.MainContentView = mainContentView;
            ApplicationSettingHelper = settingHelper;
            SaveUserProfileView = saveUserProfileView;
            ViewModelCore.TitleViewModel = titleViewModel;
            GetConfirmationCodeView = codeConfirmationView;
            ViewModelCore.HeaderViewModel = headerViewModel;
            _conferenceController = conferenceController;

            NetworkManager _manager = NetworkManager.Instance;
            vbsService.SetURL(_manager.PortalUrl, _manager.PortalPort);

            StartCheckRefreshQualityNetWork();
        }
        #endregion

        #region Properties
        private IHeaderView HeaderView { get; set; }
        private IFooterView FooterView { get; set; }
        private bool IsUserNameSecurity { get; set; }
        public new WindowHost Host { get; private set; }
        public new IMainView ViewCore { get; private set; }
        public IMainContentView MainContentView { get; private set; }
        public new IMainViewModel ViewModelCore { get; private set; }
        private ISaveUserProfileView SaveUserProfileView { get; set; }
        private IGetConfirmationCodeView GetConfirmationCodeView { get; set; }
        private Minolor.Common.Helpers.IApplicationSettingsHelper ApplicationSettingHelper { get; set; }
        #endregion        

        #region Methods

        private void CreateQualityNetWorkTimer()
        {
            _RefreshCheckQualityNetWork = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Normal, System.Windows.Application.Current.Dispatcher);

            _RefreshCheckQualityNetWork.Interval = TimeSpan.Parse("00:01:00");
        }

        private void StartCheckRefreshQualityNetWork()
        {
            if (_RefreshCheckQualityNetWork != null)
                return;
            CreateQualityNetWorkTimer();
            _RefreshCheckQualityNetWork.Tick += new EventHandler(_RefreshCheckQualityNetWork_Tick);
            _RefreshCheckQualityNetWork.Start();
        }

        private async void _RefreshCheckQualityNetWork_Tick(object sender, EventArgs e)
        {
            await TaskEx.Run(() => RefreshQualityNetWork());
        }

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

        private async Task RefreshQualityNetWork()
        {
            try
            {
                HeaderView.StatusQualityText = "بروزرسانی اطلاعات شبکه ...";
                int ttl = TTLOfPing();
                if (ttl == -1)
                { HeaderView.StatusQualityText = "مشکل در دسترسی به اینترنت"; return; }
                StatusQualityOfNetWork = ttl + "ms";
                HeaderView.StatusQualityText = StatusQualityOfNetWork;
                if (ttl <= 50)
                    (ViewModelCore as MainViewModel).QualityNetWork = pathOfQualityNetWork((ViewModelCore as MainViewModel).ActionBarModel.Theme, 4);
                if (ttl > 50 && ttl <= 100)
                    (ViewModelCore as MainViewModel).QualityNetWork = pathOfQualityNetWork((ViewModelCore as MainViewModel).ActionBarModel.Theme, 3);
                if (ttl > 100 && ttl <= 150)
                    (ViewModelCore as MainViewModel).QualityNetWork = pathOfQualityNetWork((ViewModelCore as MainViewModel).ActionBarModel.Theme, 2);
                if (ttl > 150 && ttl <= 200)
                    (ViewModelCore as MainViewModel).QualityNetWork = pathOfQualityNetWork((ViewModelCore as MainViewModel).ActionBarModel.Theme, 1);
                if (ttl > 200)
                    (ViewModelCore as MainViewModel).QualityNetWork = pathOfQualityNetWork((ViewModelCore as MainViewModel).ActionBarModel.Theme, 0);
            }

            catch (Exception ex)
            {
                Log.SetException(ResourcesErrorCodesAndTypes.Instance.exceptionCodes.VIDEO_INIT_EXCEPTION_CODE, "RefreshQualityNetWork error",
                    WhoisLog.TaldeRioApp, CategoryLog.Errorlog, ex.Message, ex.StackTrace);
            }
        }

        private static int TTLOfPing()
        {
            try
            {
                var host = TaldeRio.Network.NetworkManager.Instance.PortalUrl;
                if (host != string.Empty)
                    if (new Ping().Send(host).Status.ToString() == "Success")
                    {
                        long tryagain = new Ping().Send(host).RoundtripTime;
                        return int.Parse(tryagain.ToString());

                    }
                    else
                        return -1;
                long ping = new Ping().Send("8.8.8.8").RoundtripTime;
                return int.Parse(ping.ToString());
            }
            catch (Exception)
            {
                return 21;
            }
        }

        protected override async void Initialized()
        {
            try
            {
                await TaskEx.Run(() =>
                {
                    if (!NetworkManager.Instance.VerifyInternetConnection())
                        return;
                    if (base.Host.AppStatus != ApplicationStatus.Started)
                    {
                        if (base.Host.AppStatus != ApplicationStatus.NewInstallation)
                            return;
                        Dispatcher.Invoke(() =>
                        {
                            ViewModelCore.ActionBarModel = null;
                            EnableActionbar();
                           
                            (ViewModelCore as MainViewModel).ActionBarModel = new ActionBarViewModel(ApplicationSettingHelper.GetTheme()) { CanHelp = false, CanLogout = false, CanReport = false, CanSetting = false, CanTest = false }; (ViewModelCore as MainViewModel).QualityNetWork = pathOfQualityNetWork((ViewModelCore as MainViewModel).ActionBarModel.Theme, 0);
                            MainContentView.TitleUserControl = TitleView;
                            MainContentView.HeaderUserControl = HeaderView;
                            MainContentView.FooterUserControl = FooterView;
                            ViewCore.MainContentUserControl = MainContentView;
                        });
                    }
                    else if (!TaldeRio.Configuration.ConfigurationApplicationSetting.GetStunActivation())
                    {
                        this._vbsService.RegisterPersonalVideoDevice();
                        if (this._vbsService.GetAllSipRegisteredEndPointForUser() != null)
                            this._vbsService.UnRegisterPersonalVideoDevice(true);
                        this._vbsService.RegisterPersonalVideoDevice();
                    }
                    if (InitializeUI() && InitializeRabbitMq() && InitializeVendor())
                        CustomAuthentication();
                });
            }
            catch (Exception ex)
            {
                Log.SetException(ResourcesErrorCodesAndTypes.Instance.exceptionCodes
                    .MAIN_CONTROLLER_INITIALIZED_EXCEPTION_CODE, "ماژول اصلی - مقداردهی اولیه", WhoisLog.TaldeRioApp, CategoryLog.Errorlog, ex.Message, ex.StackTrace);
                ViewModelCore.IsBusy = false;
            }
        }

        private async void initialConfirmCodeView()
        {
            MemoryStream setting = null;
            try
            {
                await Task.Factory.StartNew(() =>
                {
                    ViewModelCore.GetConfirmationCodeModel = new ConfirmCodeModel();
                    GetConfirmationCodeView.DataContext = ViewModelCore;
                    Dispatcher.InvokeAsync(() =>
                    {
                        StringResource strRes = new StringResource("ErrorMobileNumberIsEmpty");
                        MainContentView.TitleUserControl = TitleView;
                        MainContentView.TitleUserControl = TitleView;
                        MainContentView.HeaderUserControl = HeaderView;
                        MainContentView.FooterUserControl = FooterView;
                        ViewCore.MainContentUserControl = MainContentView;
                        (GetConfirmationCodeView as GetConfirmationCodeView).MobileNumberWatermarkTextBox.Watermark =
                            strRes.Value;
                    });
                });
            }
            catch (Exception ex)
            {
                Log.SetException(ResourcesErrorCodesAndTypes.Instance.exceptionCodes
                    .MAIN_CONTROLLER_INITIAL_CONFIRM_CODE_VIEW,"نمایش صفحه ورود", WhoisLog.TaldeRioApp, CategoryLog.Errorlog, ex.Message, ex.StackTrace);
            }
        }

        private void CheckStartupModule()
        {
            try
            {
                StartupElement startupElement = ConfigurationManager.GetStartupElement();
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
                                var type = Type.GetType(item.BehaviorType);
                                if (type == null)
                                    continue;
                                var startupBehavior = Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<Minolor.Common.Patterns.IStrategy>(type);
                                if (startupBehavior != null)
                                    startupBehavior.Do();
                            }
                        }
                    }
                }

                if (startupElement.Module == null || string.IsNullOrEmpty(startupElement.Module.ControllerType))
                    return;
                var plugin = (ViewModelCore as IMainViewModel).Pluggins.SingleOrDefault(p => p.ModuleType.Name.Equals(startupElement.Module.ControllerType));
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

                Dispatcher.InvokeAsync(() =>
                {

                    MainContentView.TitleUserControl = TitleView;
                    MainContentView.HeaderUserControl = HeaderView;

                    MainContentView.FooterUserControl = FooterView;

                    ViewCore.MainContentUserControl = MainContentView;
                });



                if (ConfigurationManager.GetCheckUpdate())
                {
                    url = NetworkManager.Instance.GetLastVersion("client@updates.example", "PASSWORD_PLACEHOLDER", GetCurrentVersion());

                    Log.SetInfolog(1021, url, WhoisLog.TaldeRioApp, CategoryLog.Networkflow,
                        $"recive Url from server : {url}");


                    LogManager.Instance.LogInfo(new LogData("core", "خروجی متد کنترل نسخه : " + url));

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
                        Dispatcher.InvokeAsync(() =>
                        {
                            IUpdateProgressView viewCore = IocContainer.Instance.Resolve<IUpdateProgressView>();
                            viewCore.DataContext = ViewModelCore;

                            ViewModelCore.ReDownloadUpdateCommand = new RelayCommand(DownloadNewVersion);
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
                Log.SetException(98061, "VBS_SERVICE_CHECK_VERSION_EXCEPTION_CODE", WhoisLog.TaldeRioApp, CategoryLog.Errorlog,
                    "VBS_SERVICE_CHECK_VERSION_EXCEPTION_CODE", null);
                return true;
            }
        }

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
        private async void GotoMainUserControl()
        {
            await Task.Factory.StartNew(() =>
            {

                Dispatcher.Invoke(() =>
                {
                    if (ViewCore.MainContentUserControl is IMainContentView)
                        return;
                    MainContentView.TitleUserControl = TitleView;
                    MainContentView.HeaderUserControl = HeaderView;
                    MainContentView.FooterUserControl = FooterView;
                    ViewCore.MainContentUserControl = MainContentView;
                    if (IsUserNameSecurity)
                    {
                        UserNameSecurity = SimpleAES.DecryptString(SimpleAES.Decode(ClientContext.Current.Session["UserNameSecurity"].ToString()));
                        AreaCodeSecurity = SimpleAES.DecryptString(SimpleAES.Decode(ClientContext.Current.Session["AreaCodeSecurity"].ToString()));
                        var initSession = InitializeSession(ApplicationSettingHelper.GetSetting(), ApplicationSettingHelper.GetUser());
                        initSession.Wait();
                        HeaderView.CurrentUser = Users.GetCurrentUser();
                        CheckStartupModule();
                    }
                });

            });
        }

        private async void ReInitializeConfigAction(object obj)
        {
            try
            {
                await Task.Factory.StartNew(() =>
                {
                    string userNameSecurity = string.Empty;
                    string areaCodeSecurity = string.Empty;

                    SaveUserProfileView.DataContext = ViewModelCore;
                    Dispatcher.InvokeAsync(() =>
                    {
                        if (ViewModelCore != null)
                            FocusManager.SetFocusedElement(
                                SaveUserProfileView as SaveUserProfileView,
                                SaveUserProfileView as SaveUserProfileView);
                        StringResource strNickName = new StringResource("Nickname");
                        StringResource strDepatmentName = new StringResource("DepartmentName");
                        (SaveUserProfileView as SaveUserProfileView).FullName.Watermark =
                            strNickName.Value;
                        (SaveUserProfileView as SaveUserProfileView).Department.Watermark
                            = strDepatmentName.Value;
                        ViewCore.MainContentUserControl = SaveUserProfileView;
                        ViewModelCore.TitleViewModel.CurrentWindowStatus = CurrentWindowStatus.Normal;
                        (obj as WindowBase).WindowState = WindowState.Normal;
                    });
                });
            }
            catch (Exception ex)
            {
                Log.SetException(ResourcesErrorCodesAndTypes.Instance.exceptionCodes
                    .MAIN_CONTROLLER_REINITIALIZE_CONFIG_EXCEPTION_CODE, "پاک سازی نمایه کاربر", WhoisLog.TaldeRioApp, CategoryLog.ApplicationBusiness
                    , ex.Message, ex.StackTrace);
            }
        }

        private void MaximizeWindowAction(object obj)
        {
            if ((obj as WindowBase).WindowState == WindowState.Maximized)
                (obj as WindowBase).WindowState = WindowState.Normal;
            else
                (obj as WindowBase).WindowState = WindowState.Maximized;
        }

        private void GotoPortalAction(object obj)
        {
            var psi = new ProcessStartInfo();
            psi.FileName = ConfigurationManager.GetVbsPortalUrl();
            Process.Start(psi);
        }

        private bool CanValidateConfirmationCodeAction(object obj)
        {
            return !string.IsNullOrWhiteSpace(ViewModelCore.GetConfirmationCodeModel.ConfirmationCode) && ViewModelCore.GetConfirmationCodeModel.ConfirmationCode.Length == 4;
        }



        private void AboutUsAction(object obj)
        {

        }

        private bool CanGetConfirmationCodeAction(ConfirmCodeModel obj)
        {
            if (obj == null) return false;
            if (string.IsNullOrEmpty(obj.MobileNumber)) return false;
            if (string.IsNullOrEmpty(obj.AreaCode)) return false;
            if (obj.MobileNumber.Length > 5 && obj.AreaCode.Length > 1)
                return true;
            return false;
        }

        private async Task InitializeSession(Setting appSetting, User userEntity)
        {
            await Task.Factory.StartNew(() =>
            {
                ClientContext.Current.Session["appId"] = appSetting.ApplicationId.ToString();
                ClientContext.Current.Session["sessionId"] = userEntity.SessionId;
                ClientContext.Current.Session["displayName"] = userEntity.NickName;
                ClientContext.Current.Session["mobile"] = appSetting.MobileNumber;
                ClientContext.Current.Session["AreaCode"] = appSetting.AreaCode;
                ClientContext.Current.Session["installationCode"] = appSetting.InstallationCode;
            });
        }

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

                        Thread.Sleep(TimeSpan.Parse("01:00:00"));
                        if (cts.IsCancellationRequested)
                        {
                            cts = null;
                            return;
                        }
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

        private async void CustomAuthentication()
        {
            try
            {

                string numberSecurity = string.Empty;
                string userSecurity = string.Empty;
                {
                    if (ApplicationSettingHelper.GetNumberSecurity() == null && ApplicationSettingHelper.GetUserSecurity() == null)
                    {
                        GotoGetNumberUserControl();
                        return;
                    }
                    else
                    {
                        numberSecurity = ApplicationSettingHelper.GetNumberSecurity();
                    }
                }
                await Task.Factory.StartNew(() =>
                {
                    Dispatcher.InvokeAsync(() =>
                    {
                        ViewModelCore.GetConfirmCodeError = string.Empty;
                        ViewModelCore.HasErrorProfile = false;
                    });

                    if (!NetworkManager.Instance.VerifyInternetConnection())
                    {
                        Dispatcher.InvokeAsync(() =>
                        {
                            GotoRetryCustomLoginPage();
                            Log.SetException(ResourcesErrorCodesAndTypes.Instance.exceptionCodes
                    .MAIN_CUSTOM_AUTHENTICATION_EXCEPTION_CODE, "اعتبارسنجی سفارشی", WhoisLog.TaldeRioApp, CategoryLog.Networkflow,
                    "متاسفانه اینترنت شما قطع شده است لطفا اینترنت خود را بررسی کرده و مجدد امتحان کنید");
                            return;
                        });
                    }
                    else
                    {
                        var macAddress = GetMACAddress();
                        if (!string.IsNullOrWhiteSpace(macAddress) && base.Host.AppStatus != ApplicationStatus.NewInstallation)
                        {
                            var user = NetworkManager.Instance.CheckUsernameAndPasswaord(ApplicationSettingHelper.GetSetting().MobileNumber,
                            macAddress, ClientContext.Current.Session["appId"].ToString(), SimpleAES.EncryptString(SimpleAES.Encode("2,USER_PLACEHOLDER,PASSWORD_PLACEHOLDER,Security")));
                            if (user != null)
                            {
                                if (user.ResultButton != 4)
                                {
                                    if (user.ResultButton == 2)
                                    {
                                        var appStt = ApplicationSettingHelper.GetSetting();
                                        appStt.InstallationCode = null;
                                        ApplicationSettingHelper.SetSetting(appStt);
                                        numberSecurity = SimpleAES.EncryptString(SimpleAES.Encode("1," + user.UserName));
                                        userSecurity = SimpleAES.EncryptString(SimpleAES.Encode("2," + "USER_PLACEHOLDER" + "," + "PASSWORD_PLACEHOLDER" + "," + "Security"));
                                        Dispatcher.InvokeAsync(() =>
                                        {
                                            ViewModelCore.GetConfirmCodeError = string.Empty;
                                            ViewModelCore.HasErrorProfile = false;
                                        });
                                    }
                                    if (user.ResultButton == 1 && user.User != null)
                                    {
                                        AreaCodeSecurity = SimpleAES.DecryptString(SimpleAES.Decode(user.User.AreaCode));
                                        UserNameSecurity = SimpleAES.DecryptString(SimpleAES.Decode(user.User.UserName));
                                    }
                                    IsUserNameSecurity = true;
                                }
                            }
                        }
                        else
                        {
                            numberSecurity = SimpleAES.EncryptString(SimpleAES.Encode(numberSecurity));
                            userSecurity = SimpleAES.EncryptString(SimpleAES.Encode(userSecurity));
                        }
                        var userAuth = NetworkManager.Instance.CheckUserNameInformation(ApplicationSettingHelper.GetSetting().MobileNumber,
                            numberSecurity, userSecurity);
                      
                        if (userAuth != null)
                        {
                            if(userAuth.userName == null)
                            {
                                Dispatcher.Invoke(() =>
                                {
                                    if (this.ViewCore.MainContentUserControl != null)
                                    this.ViewCore.MainContentUserControl.ViewError = userAuth.ErrorMessage;
                                    IsUserNameSecurity = true;
                                    GotoMainUserControl();
                                });
                            }
                            if (userAuth.ResultButton == 2)
                            {
                                var appStt = ApplicationSettingHelper.GetSetting();
                                appStt.InstallationCode = null;
                                ApplicationSettingHelper.SetSetting(appStt);
                                numberSecurity = SimpleAES.EncryptString(SimpleAES.Encode("1," + userAuth.userName));
                                userSecurity = SimpleAES.EncryptString(SimpleAES.Encode("2," + "USER_PLACEHOLDER" + "," + "PASSWORD_PLACEHOLDER" + "," + "Security"));
                            }
                            else if (userAuth.ResultButton == 4)
                            {
                                AreaCodeSecurity = userAuth.AreaCode;
                                UserNameSecurity = userAuth.userName;
                                SimpleAES.EncryptString(SimpleAES.Encode("1," + UserNameSecurity));
                                Dispatcher.Invoke(() =>
                                {
                                    var model = ViewModelCore.GetConfirmationCodeModel;
                                    model.ConfirmationCode = userAuth.ConfirmationCode;
                                    model.AreaCode = userAuth.AreaCode;
                                    model.MobileNumber = userAuth.MobileNumber;
                                    GotoConfirmationCodeValidatorPage(model);

                                    ViewModelCore.GetConfirmCodeError = string.Empty;
                                    ViewModelCore.HasErrorProfile = false;
                                    (ViewCore as MainView).ConfirmationCodeWatermarkTextBox.Text = ViewModelCore.GetConfirmationCodeModel.ConfirmationCode;
                                });

                                return;
                            }
                            else
                            {
                                AreaCodeSecurity = userAuth.AreaCode;
                                UserNameSecurity = userAuth.userName;
                                IsUserNameSecurity = true;
                                GotoMainUserControl();
                            }
                        }
                    }

                    Thread CheckLocalPreviewVideoThread = new Thread(() => { LocalPreviewVideo(); });
                    CheckLocalPreviewVideoThread.SetApartmentState(ApartmentState.STA);
                    CheckLocalPreviewVideoThread.IsBackground = true;
                    CheckLocalPreviewVideoThread.Name = "LocalPreviewVideoThread";
                    CheckLocalPreviewVideoThread.Start();

                    var CheckLocalPreviewVideoThreadTask = TaskEx.Run(() =>
                    {
                        while (_LocalPreviewVideoCompleted == false)
                        {
                            System.Threading.Thread.Sleep(TimeSpan.FromSeconds(10));
                        }
                        if (_LocalPreviewVideoCompleted)
                        {
                            GotoMainUserControl();
                            Dispatcher.InvokeAsync(() =>
                            {
                                (ViewCore.MainContentUserControl as ServerNotFoundView).ErrorGetMessage.Visibility = Visibility.Hidden;
                                (ViewCore.MainContentUserControl as ServerNotFoundView).ErrorCamGetMessage.Visibility = Visibility.Hidden;
                                (ViewCore.MainContentUserControl as ServerNotFoundView).RetryGetButton.Visibility = Visibility.Hidden;
                                (ViewCore.MainContentUserControl as ServerNotFoundView).RetryGetCamButton.Visibility = Visibility.Hidden;
                                (ViewCore.MainContentUserControl as ServerNotFoundView).RetryPanel.Visibility = Visibility.Hidden;
                            });

                        }
                    });

                    CheckLocalPreviewVideoThreadTask.Wait();
                });
            }
            catch (Exception ex)
            {
                Log.SetException(ResourcesErrorCodesAndTypes.Instance.exceptionCodes
                            .MAIN_CUSTOM_AUTHENTICATION_EXCEPTION_CODE, "اعتبارسنجی سفارشي", WhoisLog.TaldeRioApp,
                            CategoryLog.ApplicationBusiness, ex.Message, ex.StackTrace);
            }
        }

        private async void GotoRetryCustomLoginPage(bool retry = true)
        {
            try
            {
                await Task.Factory.StartNew(() =>
                {
                    Dispatcher.Invoke(() =>
                    {
                        ViewCore.MainContentUserControl = IocContainer.Instance.Resolve<IServerNotFoundView>();

                        ViewCore.MainContentUserControl.DataContext = ViewModelCore;
                        if (retry == false)
                        {
                            (ViewCore.MainContentUserControl as ServerNotFoundView).RetryPanel.Visibility
                                = Visibility.Hidden;
                        }
                        else
                        {
                            (ViewCore.MainContentUserControl as ServerNotFoundView).RetryPanel.Visibility
                                = Visibility.Visible;

                        }
                    }
                        );
                });
            }
            catch (Exception ex)
            {
                Log.SetException(ResourcesErrorCodesAndTypes.Instance.exceptionCodes
                    .MAIN_GOTO_RETRY_CUSTOM_LOGIN_PAGE_EXCEPTION_CODE,"صفحه سفارشي مجدد ورود", WhoisLog.TaldeRioApp, CategoryLog.Errorlog,
                    ex.Message, ex.StackTrace);
            }
        }

        private void EnableActionbar()
        {
            ActionBarElement actionBarElement = ConfigurationManager.GetActionBar();
            ViewModelCore.CanHelp = actionBarElement.CanHelp;
            ViewModelCore.CanReport = actionBarElement.CanReport;
            ViewModelCore.CanSetting = actionBarElement.CanSetting;
            ViewModelCore.CanTestHardware = actionBarElement.CanTest;
            ViewModelCore.CanLogout = actionBarElement.CanLogout && !IsUserNameSecurity;
        }

        private bool InitializeVendor()
        {
            try
            {
                DateTime startInit = default(DateTime);
                Log.SetInfolog(1006, "MainController_InitializeVendor", WhoisLog.TaldeRioApp, CategoryLog.Applicationflow,
                    "start InitializeVendor");
                var vendorParameters = new Dictionary<string, object>();
                Minolor.UI.WPF.Common.Dispatcher.Invoke(() =>
                {
                    vendorParameters.Add("panelHandle", _conferenceController.GetMediaPanelHandle());
                    vendorParameters.Add("rectHandle", _conferenceController.GetMediaRectangle());
                    vendorParameters.Add("logFilePath", Path.Combine(IsolatedStorage.GetMinolorIsolatedRootDirectory(), @"Data\Dalmevel"));

                });
                if (!VendorManager.Instance.StartVendor(vendorParameters))
                    return false;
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

        private void DisableActionBar()
        {
            ViewModelCore.CanHelp = false;
            ViewModelCore.CanLogout = false;
            ViewModelCore.CanReport = false;
            ViewModelCore.CanSetting = false;
            ViewModelCore.CanTestHardware = false;
        }

        private void AcceptErrorAction()
        {
            ViewModelCore.IsActiveValidationSummary = false;
            ViewModelCore.Errors.Clear();
        }

        private void ShowDownloadError()
        {
            ViewModelCore.ProgressValue = 0;
            ViewModelCore.DownloadHasError = true;
            ViewModelCore.ShowDownloadButton = true;
            ViewModelCore.DownloadProgressText =
                ResourceManager.Instance.FindStringResource(string.Format("ErrorObtaining", 1010));
        }

        private async Task SignOffUser()
        {
            await TaskEx.Run(() =>
            {
                VendorManager vendorManager = VendorManager.Instance;
                ISignOffResult signOffResult = vendorManager.SignOff();
                if (signOffResult.Result == "Successful")
                    Log.SetInfolog(ResourcesErrorCodesAndTypes.Instance.infoCodes
                        .MainController_SignOffUser, "MainController_SignOffUser", WhoisLog.TaldeRioApp, CategoryLog.Applicationflow,
                        "SignOff Vendor successfuly");
                else
                    Log.SetInfolog(ResourcesErrorCodesAndTypes.Instance.exceptionCodes
                        .MAIN_CONTROLLER_SIGN_OFF_USER_EXCEPTION_CODE, "MainController_SignOffUser"
                        , WhoisLog.TaldeRioApp, CategoryLog.Applicationflow,
                        "SignOff Vendor incompleted", signOffResult.ErrorDescription);
                vendorManager.Dispose();
            });
        }

        private bool InitializeRabbitMq()
        {
            try
            {
                DateTime startInit = default(DateTime);
                Log.SetInfolog(1008, "MainController_InitializeRabbitMq", WhoisLog.TaldeRioApp, CategoryLog.Contractflow,
                    "start InitializeRabbitMq");
                if (!ChannelFactory.VerifyRabbitMQChannel())
                    return false;
                IChannel orCreateChannel = ChannelFactory.GetChannelIfExists(ChannelTypes.XmppChannel);
                Log.SetInfolog(1008, startInit, "MainController_InitializeRabbitMq", WhoisLog.TaldeRioApp, CategoryLog.Contractflow,
                    "End InitializeRabbitMq");
                return orCreateChannel != null && orCreateChannel.IsOpen;
            }
            catch (Exception ex)
            {
                Log.SetException(99625, "CORE_CREATE_RABBITMQ_CHANNEL_EXCEPTION_CODE", WhoisLog.TaldeRioApp, CategoryLog.Contractflow,
                    ex.Message, ex.StackTrace);
                return false;
            }
        }

        private string GetCurrentVersion()
        {
            var version = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).FileVersion;
            return version;
        }

        private static void ClearSession()
        {
            ClientContext.Current.Session["appId"] = null;
            ClientContext.Current.Session["sessionId"] = null;
            ClientContext.Current.Session["displayName"] = null;
            ClientContext.Current.Session["mobile"] = null;
            ClientContext.Current.Session["AreaCode"] = null;
            ClientContext.Current.Session["installationCode"] = null;
        }

        internal void GotoMainContentView()
        {
            ViewModelCore.IsParticipantsVisible = false;
            ViewCore.MainContentUserControl = MainContentView;
        }

        private async Task StopApplication()
        {
            await TaskEx.Run(() =>
            {
                ChannelFactory.DeleteAllChannels(true);
                VendorManager.Instance.Dispose();
                this.ViewCore.Close();
                ApplicationSettingHelper.SetSetting(ApplicationSettingHelper.GetSetting());
                ApplicationSettingHelper.SetUser(ApplicationSettingHelper.GetUser());
                VideoSetting videoSetting = ApplicationSettingHelper.GetApplicationSetting().VideoSetting;
                VideoSetting videoSetting1 = new VideoSetting();
                var settings = IocContainer.Instance.Resolve<ISettings>();
                videoSetting1.ForceAspectRatio = false;
                videoSetting1.CallContinueWatchUsland = videoSetting.CallContinueWatchUsland;
                videoSetting1.LocalCameraName = settings.VideoDevice.DeviceName;
                videoSetting1.LocalMicrophoneName = settings.AudioInputDevice.DeviceName;
                videoSetting1.LocalSpeakerName = settings.AudioOutputDevice.DeviceName;
                videoSetting1.PreviewRectangles = new Rectangle { X = 0, Y = 0, Height = 480, Width = 960 };
                videoSetting1.RenderFormat = ResourcesSettings.Instance.videoRanderFormat.DirectRGBA;
                videoSetting1.ProxyAddress = videoSetting.ProxyAddress;
                videoSetting1.ResourceManagerAddress = videoSetting.ResourceManagerAddress;
                videoSetting1.ExpandMode = videoSetting.ExpandMode;
                videoSetting1.ShowPreview = false;
                videoSetting1.CallControlMode = videoSetting.CallControlMode;
                ApplicationSettingHelper.SetVideoSetting(videoSetting1);
            });
        }

        private void StopGetCurrentDate()
        {
            if (cts != null)
                cts.Cancel();
        }

        private void RunModuleAction(Type obj)
        {
            CurrentServiceSelect(obj.Assembly.GetName().Name.ToLower(), obj);
            Host.RunController(obj);
        }

        private void CurrentServiceSelect(string serviceName, Type obj)
        {
            var currentService = (ViewModelCore as IMainViewModel).Pluggins.SingleOrDefault(p => p.ModuleType.Assembly.GetName().Name.Equals(obj.Assembly.GetName().Name));
            var otherServices = (ViewModelCore as IMainViewModel).Pluggins.Where(p => !p.ModuleType.Assembly.GetName().Name.Equals(obj.Assembly.GetName().Name));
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

        private void GotoVendorExceptionPage()
        {
            if (ViewCore.MainContentUserControl is IVendorExceptionView)
                return;
            IVendorExceptionView view = IocContainer.Instance.Resolve<IVendorExceptionView>();
            view.DataContext = ViewModelCore;
            ViewCore.MainContentUserControl = view;
        }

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

        private void GotoGetNumberUserControl()
        {
            Dispatcher.InvokeAsync(() =>
            {
                ViewModelCore.GetConfirmCodeError = string.Empty;
                ViewModelCore.HasErrorProfile = false;
                ViewCore.MainContentUserControl = GetConfirmationCodeView;
            });
        }

        private void WindowActivated(object obj)
        {
            if (!_conferenceController.IsInConference)
                return;
            _conferenceController.ActivateWindow();
        }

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
