/*
 * Runs the main window's startup and login flow. Initialized wires every ViewModelCore command,
 * reads the network security settings and subscribes to network status. If InitializeUI succeeds,
 * it starts the broker channel and the vendor, then hands off to initialConfirmCodeView. That
 * method either authenticates with the configured user name or checks the saved app registration
 * and session with the VBS service. On any rejection it clears the saved ids and shows the number
 * entry screen; on success it calls GotoMainUserControl, which runs the connection checks and
 * finishes login using ClientContext session entries.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using ClientSideRecorder;
using Minolor.Common;
using Minolor.Common.Collections;
using Minolor.Common.Commands;
using Minolor.Common.Context;
using Minolor.Common.Data;
using Minolor.Common.Data.Model;
using Minolor.Common.Date;
using Minolor.Common.Event;
using Minolor.Common.Loggers;
using Minolor.Common.Network;
using Minolor.Common.ServiceLocators;
using Minolor.Configuration;
using Minolor.Controls.Dialog;
using Minolor.Core.Controller;
using Minolor.Core.Host;
using Minolor.Core.Resource;
using Minolor.Module.OranizatinalMeeting.Views;
using Minolor.UI.WPF.Common;
using Minolor.UI.WPF.Controls;
using Minolor.VBS.ServiceContracts;
using Minolor.VideoInfra;
using TaldeRio.Models;
using TaldeRio.ViewModels;
using Minolor.Common.Log;

namespace TaldeRio.Host
{
    public partial class MainController : UIController, IMainController
    {
        protected override async void Initialized()
        {
            base.Initialized();
            var startTime = new DateTime();
            Log.SetInfolog(1001, "MainController_Initialized", WhoisLog.Client, CategoryLog.InTheMiddleOfOperation, "start Initialized");
            // When certificate checking is turned off in configuration, a validation callback is
            // added that accepts a server certificate only when it has no SSL policy errors.
            if (!ConfigurationManager.GetCheckCertificate())
                System.Net.ServicePointManager.ServerCertificateValidationCallback += (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;

            // AppStatus stays Loading until GotoMainUserControl passes all its checks and sets
            // LoginFinished.
            Host.AppStatus = ApplicationStatus.Loading;
            var network = ConfigurationManager.GetNetworkSetting();
            var security = network.Security;
            UserNameSecurity = security.UserName;
            AreaCodeSecurity = security.AreaCode;
            // This flag picks the branch in initialConfirmCodeView: user-name mode skips the saved
            // app and session checks and goes straight to CustomAuthentication.
            IsUserNameSecurity = security.Mode == SecurityMode.UserName;
            // The MAC address is stored in the client session here and read back in
            // GotoMainUserControl, where it is sent to SaveMacAddress, so this entry must be set
            // before login completes.
            ClientContext.Current.Session["macaddress"] = GetMACAddress();
            ViewModelCore.IsInDisplayMode = true;
            ViewModelCore.IsActiveValidationSummary = false;
            ViewModelCore.CloseCommand = new RelayCommand(CloseAction);
            ViewModelCore.AboutUsCommand = new RelayCommand(AboutUsAction);
            ViewModelCore.GetConfirmationCodeModel = new ConfirmCodeModel();
            ViewModelCore.Errors = new ObservableCollection<HostErrorData>();
            ViewModelCore.GotoPortalCommand = new RelayCommand(GotoPortalAction);
            ViewModelCore.HideWindowCommand = new RelayCommand(HideWindowAction);
            ViewModelCore.MoveWindowCommand = new RelayCommand(MoveWindowAction);
            ViewModelCore.ReCloseApplicationCommand = new RelayCommand(CloseAction);
            ViewModelCore.RunModuleCommand = new RelayCommand<Type>(RunModuleAction);
            ViewModelCore.WindowActivatedCommand = new RelayCommand(WindowActivated);
            ViewModelCore.TitleViewModel.HelpCommand = new RelayCommand(RunHelpAction);
            ViewModelCore.MinimizeWindowCommand = new RelayCommand(MinimizeWindowAction);
            ViewModelCore.MaximizeWindowCommand = new RelayCommand(MaximizeWindowAction);
            ViewModelCore.TitleViewModel.CurrentDate = new PersianDate(DateTime.Today);
            ViewModelCore.RestoreWindowCommand = new RelayCommand(RestoreWindowFromHideAction);
            ViewModelCore.CancelLoginCommand = new RelayCommand<ConfirmCodeModel>(CancelLogin);
            ViewModelCore.TitleViewModel.SettingsCommand = new RelayCommand(RunSettingsCommand);
            // The can-execute lambdas read CanTestHardware and CanReport each time the command is
            // queried, so later changes to those flags enable or disable the title bar actions.
            ViewModelCore.TitleViewModel.TestHardwareCommand = new RelayCommand(RunTestHardwareCommand, o => ViewModelCore.CanTestHardware);
            ViewModelCore.TitleViewModel.ReportCommand = new RelayCommand(RunReportCommand, o => ViewModelCore.CanReport);
            ViewModelCore.LocationChangedCommand = new RelayCommand(LocationChangedEventAction);
            ViewModelCore.ReInitializeConfigCommand = new RelayCommand(ReInitializeConfigAction);
            ViewModelCore.AcceptErrorCommand = new RelayCommand(o => AcceptErrorAction());
            // The title bar logout command further down uses the same Logout and CanExecuteLogout
            // pair, so both buttons act the same.
            ViewModelCore.ReLogoutUserCommand = new RelayCommand(Logout,CanExecuteLogout);
            ViewModelCore.RetryCustomLoginCommand = new RelayCommand(o => CustomAuthentication());
            ViewModelCore.ShowParticipantsCommand = new RelayCommand(ShowParticipantsCommandAction);
            ViewModelCore.TitleViewModel.LogoutCommand = new RelayCommand(Logout,CanExecuteLogout);
            ViewModelCore.DoubleClickTrayIconCommand = new RelayCommand(o => DoubleClickTrayIconAction());
            // The lambda reads GetConfirmationCodeModel when the command runs, not when it is
            // created, so it sees the fresh model assigned after login.
            ViewModelCore.ReGetConfirmationCodeCommand = new RelayCommand(o => GetConfirmationCodeAction(ViewModelCore.GetConfirmationCodeModel));
            ViewModelCore.ValidateConfirmationCodeCommand = new RelayCommand(o => ValidateConfirmationCodeAction(), CanValidateConfirmationCodeAction);
            ViewModelCore.GetConfirmationCodeCommand = new RelayCommand<ConfirmCodeModel>(GetConfirmationCodeAction, CanGetConfirmationCodeAction);
            ViewModelCore.ExtendParticipantBar = new RelayCommand(o => ExtendParticipantBarAction());
            ViewModelCore.SignalImageSource = (BitmapImage)ResourceManager.Instance.FindResource("signalImage");
            EventAggregatorManager.Current.GetEvent<NetworkStatusEvent>().Subscribe(NetworkStatusEventHandler);
            ViewModelCore.HasErrorProfile = false;
            // IsBusy is cleared later by one of the branches in initialConfirmCodeView or by
            // GotoMainUserControl, not in this method.
            ViewModelCore.IsBusy = true;

            // Nothing below runs unless InitializeUI reports success.
            if (InitializeUI())
            {
                // The broker channel and the vendor are started here; GotoMainUserControl checks
                // both and shows their error pages, whose retry starts them again.
                InitializeRabbitMq();
                InitializeVendor();
                // initialConfirmCodeView is async void, so it returns at its first await and the
                // end log below is written before the app and session checks finish.
                initialConfirmCodeView();
            }
            Log.SetInfolog(1001, startTime, "MainController_Initialized", WhoisLog.Client, CategoryLog.InTheMiddleOfOperation, "End Initialized");
        }

        private async void initialConfirmCodeView()
        {
            if (!IsUserNameSecurity)
            {
                var appSetting=ApplicationSettingHelper.GetSetting();
                // A missing setting, or an empty AppId or InstallationCode, means the app is not
                // registered. If the setting object exists, both ids are blanked and saved before
                // the number entry screen is shown.
                if (appSetting == null|| string.IsNullOrEmpty(appSetting.AppId)||string.IsNullOrEmpty(appSetting.InstallationCode))
                {
                    if (appSetting != null)
                    {
                        appSetting.AppId = string.Empty;
                        appSetting.InstallationCode = string.Empty;
                        ApplicationSettingHelper.SaveSetting(appSetting);
                    }
                    GotoGetNumberUserControl();
                    ViewModelCore.IsBusy = false;
                    Host.HideBusyIndicator();
                    return;
                }
                // CheckApp runs on a worker thread so the UI stays responsive; the await resumes
                // on the UI thread, so the view-model and navigation calls below run there.
                // long.Parse throws if the saved AppId is not numeric; that exception, like a failed
                // service call, is caught here and the number entry screen is shown.
                int response;
                try
                {
                    response = await System.Threading.Tasks.Task.Factory.StartNew(() => 
                        _vbsService.CheckApp(appSetting.InstallationCode, long.Parse(appSetting.AppId), (long)ApplicationType.Client));
                }
                catch (Exception)
                {
                    GotoGetNumberUserControl();
                    ViewModelCore.IsBusy = false;
                    Host.HideBusyIndicator();
                    return;
                }
                // The saved registration is reused only when the service accepts the application
                // and a saved session id exists. Otherwise the else branch below clears AppId,
                // InstallationCode and Session.
                if (response == (int)VbsActionMessage.AcceptedApplication && !string.IsNullOrEmpty(appSetting.Session))
                {
                    var user = ApplicationSettingHelper.GetUser();
                    // The session check needs the stored mobile number. Without a saved user or
                    // number, the registration is cleared and the user must enter the number
                    // again.
                    if (user == null || user.MobileNumber == string.Empty)
                    {
                         appSetting.AppId = string.Empty;
                         appSetting.InstallationCode = string.Empty;
                         ApplicationSettingHelper.SaveSetting(appSetting);
                         GotoGetNumberUserControl();
                         ViewModelCore.IsBusy = false;
                         Host.HideBusyIndicator();
                         return;
                    }
                    ViewModelCore.GetConfirmationCodeModel.AreaCode = user.AreaCode;
                    ViewModelCore.GetConfirmationCodeModel.MobileNumber = user.MobileNumber;
                    // The session key is built as "area-mobile" after parsing both parts as long,
                    // which drops leading zeros; for example, area "0021" and mobile "0123" give
                    // "21-123". This call is outside the try above, so an exception from it or
                    // from a parse leaves the method.
                    var sessionCheckResult = await System.Threading.Tasks.Task.Factory.StartNew(() => 
                        _vbsService.CheckSession(string.Format("{0}-{1}",
                        long.Parse(ViewModelCore.GetConfirmationCodeModel.AreaCode),
                        long.Parse(ViewModelCore.GetConfirmationCodeModel.MobileNumber)), 
                        appSetting.InstallationCode,
                        long.Parse(appSetting.AppId), (long)ApplicationType.Client,
                        long.Parse(appSetting.Session)));


                    // IsBusy is not cleared on this path because GotoMainUserControl sets and
                    // clears it itself. HideBusyIndicator runs once GotoMainUserControl reaches
                    // its first await.
                    if (sessionCheckResult == (int)VbsActionMessage.AcceptedSession)
                    {
                        await InitializeSession(appSetting, user);
                        GotoMainUserControl();
                        Host.HideBusyIndicator();
                        return;
                    }
                    else if (sessionCheckResult== (int)VbsActionMessage.CloseSession)
                    {
                        bool resultAddApp = await GenerateInstallationCode(appSetting);
                        if (!resultAddApp)
                        {
                            appSetting.AppId = string.Empty;
                            appSetting.InstallationCode = string.Empty;
                            ApplicationSettingHelper.SaveSetting(appSetting);
                            GotoGetNumberUserControl();
                            ViewModelCore.IsBusy = false;
                            Host.HideBusyIndicator();
                            return;
                        }
                        else
                        {
                            ApplicationSettingHelper.SaveSetting(appSetting);
                            await InitializeSession(appSetting, user);
                            GotoMainUserControl();
                            Host.HideBusyIndicator();
                            return;
                        }
                    }
                    else
                    {
                        // Any other session result is treated as invalid and sends the user back
                        // to number entry.
                        appSetting.AppId = string.Empty;
                        appSetting.InstallationCode = string.Empty;
                        ApplicationSettingHelper.SaveSetting(appSetting);
                        GotoGetNumberUserControl();
                        ViewModelCore.IsBusy = false;
                        Host.HideBusyIndicator();
                        return;
                    }
                }
                else
                {
                    appSetting.AppId = string.Empty;
                    appSetting.Session = string.Empty;
                    appSetting.InstallationCode = string.Empty;
                    ApplicationSettingHelper.SaveSetting(appSetting);
                    GotoGetNumberUserControl();
                    ViewModelCore.IsBusy = false;
                    Host.HideBusyIndicator();
                    return;
                }
            }
            else
            {
                // In user-name mode the configured name and area code fill the confirmation model
                // and are saved as the current user before CustomAuthentication runs.
                ViewModelCore.GetConfirmationCodeModel.MobileNumber = UserNameSecurity;
                ViewModelCore.GetConfirmationCodeModel.AreaCode = AreaCodeSecurity;
                ApplicationSettingHelper.SaveUser(new User() { MobileNumber = UserNameSecurity, AreaCode = AreaCodeSecurity });
                CustomAuthentication();
            }
        }

        public async void GotoMainUserControl()
        {
            var startTime = new DateTime();
            Log.SetInfolog(1011, "MainController_GotoMainUserControl", WhoisLog.Client, CategoryLog.InTheMiddleOfOperation, "start GotoMainUserControl");
            ViewModelCore.IsBusy = true;
            LogManager.Instance.LogInfo(new LogData("organizationalmeeting", string.Format("{0}", "برنامه به صفحه اصلی وارد شد")));
            _conferenceController.Run();
            _conferenceController.ShowConferenceWindow();
            _conferenceController.HideConferenceWindow();
            // Each check runs on a worker thread and is awaited back on the UI thread. The first
            // failure shows its error page, clears IsBusy, logs the end and stops, so the later
            // checks and login steps never run.
            var resultCheckMedia = await
                System.Threading.Tasks.Task.Factory.StartNew(() => Host.CheckMediaTransmiterConnection());
            if (!resultCheckMedia)
            {
                GotoVendorExceptionPage();
                ViewModelCore.IsBusy = false;
                Log.SetInfolog(1011, startTime, "MainController_GotoMainUserControl", WhoisLog.Client, CategoryLog.InTheMiddleOfOperation, "End GotoMainUserControl");
                return;
            }

            var resultCheckRabbitMq = await
                System.Threading.Tasks.Task.Factory.StartNew(() => Host.CheckRabbitMQConnection());
            if (!resultCheckRabbitMq)
            {
                GotoRabbitMQExceptionPage();
                ViewModelCore.IsBusy = false;
                Log.SetInfolog(1011, startTime, "MainController_GotoMainUserControl", WhoisLog.Client, CategoryLog.InTheMiddleOfOperation, "End GotoMainUserControl");
                return;
            }

            // MAC address checking starts only after both the media and broker connections are
            // confirmed.
            StartCheckMacAddress();

            // ChangeUserStatus already returns a task, so it is awaited directly rather than
            // wrapped in StartNew.
            var resultCheckUserStatus = await Host.ChangeUserStatus((int)UserNotifyAction.ChangesStatus);
            if (!resultCheckUserStatus)
            {
                GotoNotChangeStatusPage();
                ViewModelCore.IsBusy = false;
                Log.SetInfolog(1011, startTime, "MainController_GotoMainUserControl", WhoisLog.Client, CategoryLog.InTheMiddleOfOperation, "End GotoMainUserControl");
                return;
            }

            // InitializeUI runs again once all checks pass, before the action bar is enabled.
            InitializeUI();
            EnableActionbar();
            // A new ConfirmCodeModel replaces the one used during login, so the confirmation code
            // screen starts empty next time.
            ViewModelCore.GetConfirmationCodeModel = new ConfirmCodeModel();
            ViewModelCore.IsBusy = false;
            Host.AppStatus = ApplicationStatus.LoginFinished;
            // Both availability flags are set to true here because the media and broker checks
            // above succeeded.
            Host.IsServerAvailable = true;
            Host.IsRabbitMQAvailable = true;
            // This reads the "macaddress", "AreaCode" and "mobile" session entries. A missing
            // entry throws on ToString, and a non-numeric value throws in long.Parse.
            var macAddress=ClientContext.Current.Session["macaddress"].ToString();
            var mobileNumber =string.Format("{0}-{1}",
                    long.Parse(ClientContext.Current.Session["AreaCode"].ToString()),
                    long.Parse(ClientContext.Current.Session["mobile"].ToString()));
            if (mobileNumber.Length < 8 &&mobileNumber.Length > 18)
            {
                LogManager.Instance.LogInfo(new LogData("core", string.Format("اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.",
               "MainController , GotoMainUserControl ", "Empty", mobileNumber)));
                throw new Exception("شماره موبایل دارای طول مناسب نمی باشد");
            }
            
            // SaveMacAddress stores the address under the same "area-mobile" key. UpdateMacAddress
            // is called as well when that result is UpdateSucceed or SaveSucceed; any other result
            // skips it.
            var resSaveMac = await System.Threading.Tasks.Task.Factory.StartNew(() =>
            _vbsService.SaveMacAddress(mobileNumber, macAddress));
            if (resSaveMac.Equals((int)VbsActionMessage.UpdateSucceed)||resSaveMac.Equals((int)VbsActionMessage.SaveSucceed))
            {
            await System.Threading.Tasks.Task.Factory.StartNew(() => _vbsService.UpdateMacAddress(mobileNumber, macAddress));
            }

            // The startup module check runs last, once login state, status flags and the MAC
            // address are all in place.
            CheckStartupModule();
            Log.SetInfolog(1011, startTime, "MainController_GotoMainUserControl", WhoisLog.Client, CategoryLog.InTheMiddleOfOperation, "End GotoMainUserControl");

        }

    }
}
