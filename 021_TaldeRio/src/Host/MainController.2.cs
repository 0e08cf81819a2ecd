using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Media.Imaging;
using log4net;
using Microsoft.Threading.Tasks;
using Minolor.AutoGenService;
using Minolor.Common;
using Minolor.Common.Collections;
using Minolor.Common.Context;
using Minolor.Common.Credentials;
using Minolor.Common.Data.Model;
using Minolor.Common.Loggers;
using Minolor.Common.Log;
using Minolor.Common.Messaging;
using Minolor.Common.Network;
using Minolor.Common.ServiceLocators;
using Minolor.Common.VersionHandler;
using Minolor.Configuration;
using Minolor.Core.Controller;
using Minolor.Core.Host;
using Minolor.Core.ViewModel;
using Minolor.Exception;
using Minolor.UI.WPF.Common;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.UI.WPF.Common.EventArgs;
using Minolor.UI.WPF.Common.Models;
using Minolor.UI.WPF.Controls;
using Minolor.UI.WPF.Controls.Configuration;
using Minolor.VBS.DataContracts;
using Minolor.VBS.ServiceContracts;
using Minolor.VideoInfra;
using Minolor.VideoInfra.Models;
using TaldeRio.Models;
using TaldeRio.ViewModels;
using TaldeRio.Views;
using MessageBox = Minolor.UI.WPF.Common.MessageBox;
using MessageBoxResult = Minolor.UI.WPF.Common.MessageBoxResult;
using UIEventArgs = Minolor.UI.WPF.Common.EventArgs;

namespace TaldeRio.Host
{
    public partial class MainController : UIController, IMainController
    {
        internal void ShowNotify(string message)
        {
            ViewCore.ShowInfoTooltip(message);
        }
       
        private void CheckMacAddress()
        {
            if (Minolor.Common.Context.ClientContext.Current.Session["AreaCode"] != null && Minolor.Common.Context.ClientContext.Current.Session["mobile"] != null)
            {
                string mobileNumber = string.Format("{0}-{1}", long.Parse(Minolor.Common.Context.ClientContext.Current.Session["AreaCode"].ToString()), long.Parse(Minolor.Common.Context.ClientContext.Current.Session["mobile"].ToString()));
                string macAddress = Minolor.Common.Context.ClientContext.Current.Session["macaddress"].ToString();

                var response =
                    Task.Factory.StartNew(() => _vbsService.CheckMacAddress(mobileNumber, macAddress)).Result;

                if (response.Equals(5))
                {
                    if (_conferenceController.IsInConference)
                    {
                        Dispatcher.InvokeAsync(() =>
                        {
                            _conferenceController.LeaveConference();
                        });
                    }
                    Dispatcher.InvokeAsync(() =>
                    {
                        Logout();
                        string caption = Minolor.Core.Resource.ResourceManager.Instance.FindStringResource("LogoutMacAddressCaption");
                        Host.ShowDialogMessageBox(caption);
                    });      
                   }
            }
        }

        private void StartCheckMacAddress()
	    {
            var checkMacTime = Minolor.Configuration.ConfigurationManager.GetCheckMacTime();
            CheckMacAddress();
	        Task.Factory.StartNew(async () =>
	        {
                await TaskEx.Delay(checkMacTime * 60000);
	            CheckMacAddress();
            });
	    }

        private void GotoRabbitMQExceptionPage()
        {
            if (ViewCore.MainContentUserControl is IRabbitMQExceptionView)
                return;

            var rabitUserControl = IocContainer.Instance.Resolve<IRabbitMQExceptionView>();
            rabitUserControl.DataContext = ViewModelCore;
            ViewCore.MainContentUserControl = rabitUserControl;
        }


        private bool CanExecuteLogout(object obj)
        {

            if (!IsUserNameSecurity
                && (Host.AppStatus == ApplicationStatus.Main
                    || Host.AppStatus == ApplicationStatus.Logout))
            {
                if (!_conferenceController.IsInConference)
                {
                    return _conferenceController.Status == ConferenceStatus.Normal;
                }
            }
            return false;
        }

        internal void GotoInviteParticipantView()
        {
            Dispatcher.InvokeAsync(() =>
            {
            });
        }

        private void MoveWindowAction(object obj)
        {
            if (obj is WindowBase)
                (obj as WindowBase).DragMove();
        }

        private void HideWindowAction(object obj)
        {
            ViewModelCore.IsInDisplayMode = false;
            (ViewCore as WindowBase).Hide();
        }

        private async void CloseAction(object obj)
        {
            if (Host.AppStatus == ApplicationStatus.Main)
            {
                var isExistParticipant = _conferenceController.GetParticipants().Count() > 0;
                if (Host.ShowMessageBox(Host.FindStringResource("CloseApplicationMessage"), Host.FindStringResource("CloseApplicationMessageCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == MessageBoxResult.Yes)
                {
                    if (isExistParticipant)
                    {
                        var response = _vbsService.LeaveConferenceAndClose(_conferenceController.ConferenceId);
                        if (response == LeaveConferenceResponse.Successful)
                        {
                            (ViewCore as WindowBase).Close();
                        }
                        else
                        {
                            Host.ShowMessageBox(Host.FindStringResource("LeaveConferenceExceptionMessage"));
                        }

                    }
                    else
                    {
                        (ViewCore as WindowBase).Close();    
                    }

                    _vbsService.ChangeStatus(MemberStatus.Offline, string.Format("{0}-{1}", long.Parse(ClientContext.Current.Session["AreaCode"].ToString()), long.Parse(ClientContext.Current.Session["mobile"].ToString())));
                }
            }
            else
            {
                (ViewCore as WindowBase).Close();
            }

        }

        private void RunSettingsCommand(object obj)
        {
            IocContainer.Instance.Resolve<IHost>().RunController(typeof(Minolor.UI.WPF.Common.Controllers.ISettingsController));
        }

        private void MinimizeWindowAction(object obj)
        {
            (ViewCore as WindowBase).WindowState = WindowState.Minimized;
        }

        private void GotoLogoutExceptionUserControl()
        {
            if (ViewCore.MainContentUserControl is ILogoutExceptionView)
                return;

            var logoutUserControl = IocContainer.Instance.Resolve<ILogoutExceptionView>();
            logoutUserControl.DataContext = ViewModelCore;
            ViewCore.MainContentUserControl = logoutUserControl;
        }

        internal async void Logout()
        {
            try
            {
                ViewModelCore.IsBusy = false;
                var isExistParticipant = _conferenceController.GetParticipants().Count() > 0;
                if (isExistParticipant)
                {
                    var response = _vbsService.LeaveConferenceAndClose(_conferenceController.ConferenceId);
                    switch (response)
                    {
                        case LeaveConferenceResponse.Successful:
                            _conferenceController.ClearConference();
                            ShowNotify("شما از جلسه خارج شده اید");
                            break;

                        case LeaveConferenceResponse.Failure:
                            Host.ShowDialogMessageBox("در هنگام خروج از جلسه اشکالی پیش آمده است");
                            break;
                    }
                }
                _vbsService.ChangeStatus(MemberStatus.Offline, string.Format("{0}-{1}", long.Parse(ClientContext.Current.Session["AreaCode"].ToString()), long.Parse(ClientContext.Current.Session["mobile"].ToString())));
                if (Host.IsServerAvailable && Host.IsRabbitMQAvailable)
                {
                    GotoLogoutExceptionUserControl();
                    Host.AppStatus = ApplicationStatus.Logout;
                    var appSetting = IocContainer.Instance.Resolve<Setting>();
                    var data =
                        new[]
                        {
                            new AttributeModel
                            {
                                Key = "SessionId",
                                Value = appSetting.Session,
                                Type = "System.Guid"
                            }
                        };
                    try
                    {
                        var service = new MinolorMobileWSClient();
                        CheckinResult r = await service.DeRegisterClientAsync(data);
                    }
                    catch (System.Exception ex)
                    {
                        ViewCore.ShowInfoTooltip(ex.Message);
                    }

                    Initialize();
                }
            }
            catch (System.Exception e)
            {
                Host.ShowDialogMessageBox(string.Format("{0}-{1}", 1008, e.Message));
            }
        }

        private void GotoNotChangedStatusWhenClosedView()
        {
            if (ViewCore.MainContentUserControl is IServerNotFoundView)
                return;
            if (ViewCore.MainContentUserControl is INotChangedStatusWhenClosedView)
                return;
            var notChangedStatusWhenClosedView = IocContainer.Instance.Resolve<INotChangedStatusWhenClosedView>();
            notChangedStatusWhenClosedView.DataContext = ViewModelCore;
            ViewCore.MainContentUserControl = notChangedStatusWhenClosedView;
        }

        private void LocationChangedEventAction(object obj)
        {
            ClientContext.Current.Session["maintop"] = ViewCore.Top;
            ClientContext.Current.Session["mainleft"] = ViewCore.Left;

            if (_conferenceController != null)
                _conferenceController.MoveWindow((int)ViewCore.Left - _conferenceController.GetWidth + 20, (int)ViewCore.Top + 20);
        }

        private void RestoreWindowFromHideAction(object obj)
        {
            ViewModelCore.IsInDisplayMode = true;
            (ViewCore as WindowBase).Show();
        }

        private async void DownloadNewVersion(object upgradeView)
        {
            try
            {
                ViewModelCore.IsBusy = true;
                ViewModelCore.ShowProgressbar = true;
                var downloadPageUrl = _vbsService.GetDownloadUrl();

                if (downloadPageUrl.Equals(Minolor.Module.Initialization.Constants.VersionControlNoConnection))
                {
                    ViewModelCore.IsBusy = false;
                    ViewModelCore.ShowProgressbar = false;
                    Host.ShowMessageBox("ارتباط با سرور میسر نگردید");
                    (ViewCore as WindowBase).Close();
                    return;
                }

                var version = ApplicationVersionManager.Instance.GetCurrentApplicationVersion();

                string tempPath = Path.GetTempPath();
                string quickUpgradeFolder = Path.Combine(tempPath, "TaldeRioQuickUpgrade");
                if (!Directory.Exists(quickUpgradeFolder))
                    Directory.CreateDirectory(quickUpgradeFolder);

                using (WebClient webClient = new WebClient())
                {
                    webClient.DownloadProgressChanged += (s, e) =>
                    {
                        ViewModelCore.ProgressValue = e.ProgressPercentage;
                        ViewModelCore.DownloadProgressText = string.Format("در حال دانلود نسخه جدید... \t {0} از {1}", e.BytesReceived / 1024, e.TotalBytesToReceive / 1024);
                    };
                    webClient.DownloadFileCompleted += async (s, arg) =>
                    {
                        (upgradeView as Window).Close();

                        string destFolder = Environment.CurrentDirectory;
                        DeepCopy(quickUpgradeFolder, destFolder, true);
                        var serverVersion = _vbsService.GetLastVersion();
                        version.MajorVersion = serverVersion.Major;
                        version.MajorRevision = serverVersion.Build;
                        version.MinorVersion = serverVersion.Minor;
                        version.MinorRevision = serverVersion.Revision;

                        version.SaveIntoAssemblyResource();

                        TaldeRio.Host.MainHost.RestartApp();
                        ViewModelCore.IsBusy = false;
                    };
                    webClient.DownloadFileAsync(new Uri(downloadPageUrl), Path.Combine(quickUpgradeFolder, "update.zip"));
                }
            }
            catch (System.Exception e)
            {
                string errorMessage;
                var mainError = String.Empty;
                var statusCode = String.Empty;

                if (e.InnerException != null)
                {
                    ViewCore.ShowInfoTooltip(e.InnerException.ToString());
                    var innerException = e.InnerException.ToString();
                    if (innerException.IndexOf(".zip") != -1)
                    {
                        var idx = innerException.IndexOf(".zip");
                        mainError = "خطا در دسترسی به";
                        statusCode = string.Format("\n{0}", innerException.Substring(idx - 25, 29));
                    }
                }
                else
                {
                    ViewCore.ShowInfoTooltip(e.Message);
                    var message = e.Message;
                    var idx = message.IndexOf(".zip");
                    if (idx != -1)
                    {
                        mainError = "خطا در دسترسی به";
                        statusCode = string.Format("\n{0}", message.Substring(idx - 25, 29));
                    }
                }

                if (!String.IsNullOrEmpty(mainError))
                {
                    errorMessage = string.Format("{0}{1}", mainError, statusCode);
                }
                else
                {
                    errorMessage = e.IsMinolorException()
                        ? string.Format("{0}-{1}", InitializationError.UnsuccessfulUpgrade.GetHashCode(), UpgradeResources.NotSuccessfullyUpgrade)
                        : string.Format("{0}-{1}", InitializationError.UnsuccessfulUpgrade.GetHashCode(), e.Message + "\r\n" + string.Format("\r\n{0}", e.Message));
                }
               
                ViewModelCore.IsBusy = false;
                ViewModelCore.ShowProgressbar = false;
                Host.ShowDialogMessageBox(errorMessage);
                (ViewCore as WindowBase).Close();
            }
        }

        private void DeepCopy(string source, string target, bool overWrite)
        {
            foreach (string dirPath in Directory.GetDirectories(source))
            {
                var folderName = new DirectoryInfo(dirPath).Name;
                DeepCopy(dirPath, Path.Combine(target), overWrite);
            }

            foreach (string newPath in Directory.GetFiles(source))
            {
                try
                {
                    var fileName = new FileInfo(newPath).Name;

                    File.Copy(newPath, Path.Combine(target, fileName), overWrite);                    
                }
                catch (System.Exception)
                {
                    
                }
            }
        }
        
        private static void DeleteTempFile(string tempFolderPath)
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    File.Delete(tempFolderPath);
                }
                catch
                {
                }
            });
        }
        public void HandleError(IEnumerable<HostErrorData> enumerable)
        {
            Dispatcher.InvokeAsync(() =>
            {
                ViewModelCore.IsActiveValidationSummary = true;
                ViewModelCore.Errors.AddRange(enumerable);
            });
        }

        private void NetworkStatusEventHandler(NetworkStatusBase networkEvent)
        {
            DateTime dt1 = default(DateTime);
            Minolor.Common.Loggers.Log.SetInfolog(1016, "MainController_NetworkStatusEventHandler", WhoisLog.Ip,
                CategoryLog.PerformanceMeasurement, "start NetworkStatusEventHandler");

            if (networkEvent is PortNetworkStatus)
            {
                if (networkEvent.RequestedUrl.ToLower().Equals("portal.minolor.ir"))
                {
                    if (!networkEvent.IsAvailable)
                    {
                        Host.IsServerAvailable = false;

                        ViewModelCore.SignalImageSource =
                            (BitmapImage)Minolor.Core.Resource.ResourceManager.Instance.FindResource("signalOffImage");
                        Minolor.Common.Log.LogManager.Instance.LogInfo(new LogData("core", "ارتباط با سرور وی بی اس قطع می باشد"));
                        GotoLockExceptionPage();
                        ViewModelCore.IsBusy = false;
                    }
                    else
                    {
                        if (!Host.IsServerAvailable)
                        {
                            var myMobileNumber = string.Format("{0}-{1}",
                                long.Parse(ClientContext.Current.Session["AreaCode"].ToString()),
                                long.Parse(ClientContext.Current.Session["mobile"].ToString()));
                            Task.Factory.StartNew(() => _vbsService.ChangeStatus(MemberStatus.Available, myMobileNumber));
                        }

                        Host.IsServerAvailable = true;
                        ViewModelCore.SignalImageSource =
                            (BitmapImage)Minolor.Core.Resource.ResourceManager.Instance.FindResource("signalImage");
                        Minolor.Common.Loggers.Log.SetInfolog(11111, "Connect to VBS Successfully",
                            WhoisLog.Ip, CategoryLog.Connection,
                            "Connect to VBS Successfully");

                        GotoLastviewAfterAvailable();
                    }
                }
                else if (networkEvent.RequestedUrl.ToLower().Equals("portal.minolor.ir.rabbitmq"))
                {
                    if (!networkEvent.IsAvailable)
                    {
                        Host.IsRabbitMQAvailable = false;
                        Minolor.Common.Loggers.Log.SetInfolog(11111, "Communication with the Vbs server is Disconnected", WhoisLog.Ip, CategoryLog.Communication, "Communication with the vbs server is Disconnected");
                        ViewModelCore.SignalImageSource =
                            (BitmapImage)Minolor.Core.Resource.ResourceManager.Instance.FindResource("signalOffImage");
                        ViewCore.ShowErrorToolTip(string.Format("{0} - {1}", 1004, "ارتباط با سرور دچار مشکل شده است. لطفا ارتباطات خود را بررسی کنید"));
                    }
                    else
                    {
                        Host.IsRabbitMQAvailable = true;
                    }
                }
            }
            Minolor.Common.Loggers.Log.SetInfolog(1016, dt1, "MainController_NetworkStatusEventHandler", WhoisLog.Ip,
                CategoryLog.PerformanceMeasurement, "End NetworkStatusEventHandler");
        }
       

        private void GotoLastviewAfterAvailable()
        {
            Dispatcher.InvokeAsync(() =>
            {
                if (ViewCore.MainContentUserControl is IServerNotFoundView)
                {
                    ViewCore.MainContentUserControl = lastViewBeforeServerNotFound;
                    lastViewBeforeServerNotFound = null;
                    if (Host.AppStatus == ApplicationStatus.Main)
                    {
                        EnableActionbar();
                    }
                }
            });
        }

        private void GotoLockExceptionPage()
        {
            Dispatcher.InvokeAsync(() =>
            {
                if (ViewCore.MainContentUserControl is IServerNotFoundView)
                    return;
                lastViewBeforeServerNotFound = ViewCore.MainContentUserControl;

                var serverNotFoundView = IocContainer.Instance.Resolve<IServerNotFoundView>();
                serverNotFoundView.DataContext = ViewModelCore;

                ViewCore.MainContentUserControl = serverNotFoundView;

                DisableActionBar();
            });
        }

        internal void SetRoomParticipants(IEnumerable<Participant> participants)
        {
            if (participants != null && participants.Any())
            {
                ViewModelCore.RoomParticipants = new ObservableCollection<Participant>(participants);
            }
            else
            {
                ViewModelCore.RoomParticipants = new ObservableCollection<Participant>();
            }
        }

        private async void SaveUserProfileAction(UserProfileModel userProfileModel)
        {
            await Task.Factory.StartNew(() =>
            {
                var account = ClientContext.Current.CurrentAccount as Model.Account;
                if (account != null)
                {
                    IocContainer.Instance.Resolve<ISettingSet>().UserName = account.UserName;
                    IocContainer.Instance.Resolve<ISettingSet>().UserState = 1;
                }
            });
        }

        private void CancelLogin(ConfirmCodeModel obj)
        {
        }

        private async void ValidateConfirmationCodeAction(object obj)
        {
            try
            {
                ViewModelCore.IsBusy = true;
                var validateConfirmModel = new ValidateConfirmModel
                {
                    ConfirmationCode = ViewModelCore.GetConfirmationCodeModel.ConfirmationCode,
                    MobileNumber = ViewModelCore.GetConfirmationCodeModel.MobileNumber,
                    AreaCode = ViewModelCore.GetConfirmationCodeModel.AreaCode
                };

                ClientContext.Current.Session.Add("AreaCode", validateConfirmModel.AreaCode);
                ClientContext.Current.Session.Add("mobile", validateConfirmModel.MobileNumber);
                string myMobileNumber = string.Format("{0}-{1}", long.Parse(validateConfirmModel.AreaCode), long.Parse(validateConfirmModel.MobileNumber));
                var response = _vbsService.ValidateCode(myMobileNumber, validateConfirmModel.ConfirmationCode);

                if (response.Success)
                {
                    var appSetting = IocContainer.Instance.Resolve<Setting>();
                    appSetting.NewUser = string.Format("{0}-{1}", validateConfirmModel.AreaCode, validateConfirmModel.MobileNumber);
                    appSetting.Password = response.Password;

                    var s = await GenerateInstallationCode(appSetting);
                    appSetting.Save();

                    if (s)
                    {
                        GotoMainUserControl();
                    }
                }
                else
                {
                    string errorMessage = String.Empty;
                    switch (response.Reason)
                    {
                        case ValidateCodeReason.ConfirmationCodeNotFound:
                        case ValidateCodeReason.LockValidateCode:

                            errorMessage = string.Format("{0} - {1}", ValidationConfirm.ValidateCodeError.GetHashCode(),
                            Host.FindStringResource("ValidResponseCaption"));
                            break;

                        case ValidateCodeReason.ValidateCondeNumberExpiration:

                            errorMessage = string.Format("{0} - {1}", ValidationConfirm.ValidateCondeNumberExpiration.GetHashCode(),
                            Host.FindStringResource("ValidateConfirmCodeExpirationCaption"));
                            break;
                        case ValidateCodeReason.Exception:

                            errorMessage = string.Format("{0} - {1}", ValidationConfirm.ValidateCodeException.GetHashCode(),
                            Host.FindStringResource("ValidateConfirmCaption"));
                            break;

                    }
                    if (UIResource.ResourceReader != null)
                    {
                        ViewCore.ShowErrorToolTip(errorMessage);
                    }
                }
            }
            finally
            {
                ViewModelCore.IsBusy = false;
            }
        }


        private async Task<bool> GenerateInstallationCode(Setting appSetting)
        {
            try
            {
                bool response;
                ICredentialService service = new CredentialServiceClient();

                GenerateInstallationCodeResult result =
                    await service.GenerateInstallationCodeAsync(appSetting.UserName, appSetting.Password);
                if (!result.Success)
                {
                    ViewCore.ShowErrorToolTip(string.Format("{0} - {1}", InitializationError.NotGeneratedInstallCode.GetHashCode(), UIResource.NotGeneratedInstallCode));
                    return false;
                }
                appSetting.InstallationCode = result.InstallationCode;
                appSetting.AppId = result.AppId;
                response = RequestLogin(appSetting, result.InstallationCode, result.AppId);

                if (!response)
                {
                    ViewCore.ShowErrorToolTip(string.Format("{0} - {1}", InitializationError.ConnectionDidNotSucceeded.GetHashCode(), UIResource.ConnectionDidNotSucceeded));
                    Host.ShowDialogMessageBox(UIResource.ConnectionDidNotSucceeded);
                    return false;
                }

                response = RequestLogin(appSetting, result.InstallationCode, result.AppId);
                if (!response)
                {
                    ViewCore.ShowErrorToolTip("ارتباط برقرار نگردیده Request Login خطا در");
                    Host.ShowDialogMessageBox(UIResource.ConnectionDidNotSucceeded);
                    return false;
                }

                if (result.AccountRole != null)
                {
                    var rolename = result.AccountRole.Select(role => role).ToArray();
                    var adminRole = rolename.FirstOrDefault(r => r.RoleName.Equals("Administrator"));
                    if (adminRole != null)
                    {
                        ViewCore.ShowInfoTooltip(" شما وارد شده اید Adminمن به عنوان مدیر سیستم");

                    }
                }

                return true;
            }
            catch (System.Exception e)
            {
                ViewCore.ShowErrorToolTip(e.Message);
                return false;
            }

        }

        private bool RequestLogin(Setting appSetting, string installationCode, long appId)
        {
            string myMobileNumber = string.Format("{0}-{1}", long.Parse(ViewModelCore.GetConfirmationCodeModel.AreaCode), long.Parse(ViewModelCore.GetConfirmationCodeModel.MobileNumber));

            long response = _vbsService.Login(myMobileNumber, installationCode, appId, 1);
            if (appSetting == null)
            {
                appSetting = new Setting();
            }
            if (response.Equals(-1))
            {
                return false;
            }
            appSetting.Session = response.ToString();
            return true;
        }

        private void ExtendParticipantBarAction()
        {
            ViewModelCore.IsExtendParticipantList = !ViewModelCore.IsExtendParticipantList;
        }

        private void GetConfirmationCodeAction(ConfirmCodeModel confirmCodeModel)
        {
            DateTime dt1 = default(DateTime);
            Minolor.Common.Loggers.Log.SetInfolog(1020, "MainController_GetConfirmationCodeAction", WhoisLog.Ip,
                CategoryLog.PerformanceMeasurement, "start GetConfirmationCodeAction");

            ViewModelCore.IsBusy = true;
            Task.Factory.StartNew(() =>
            {
                string myMobileNumber = string.Format("{0}-{1}",
                    long.Parse(confirmCodeModel.AreaCode),
                    long.Parse(confirmCodeModel.MobileNumber));
                var response = _vbsService.SendSms(myMobileNumber);
                if (!response.Success)
                {
                    Dispatcher.InvokeAsync(() =>
                    {
                        string errorMessage;
                        switch (response.Reason)
                        {
                            case SendSmsReason.DuplicateRequest:
                                errorMessage = string.Format("{0} - {1}",
                                    1008,
                                    Minolor.Core.Resource.ResourceManager.Instance.FindStringResource("SMSLockTryCaption"));
                                break;
                            case SendSmsReason.InvalidNumber:
                                errorMessage = string.Format("{0} - {1}",
                                    1005,
                                    Minolor.Core.Resource.ResourceManager.Instance.FindStringResource("SMSMobileLengthCaption"));
                                break;
                            case SendSmsReason.SmsServerError:
                                errorMessage = string.Format("{0} - {1}",
                                    1006,
                                    Minolor.Core.Resource.ResourceManager.Instance.FindStringResource("SMSServerErrorCaption"));
                                break;
                            case SendSmsReason.Exception:
                                errorMessage = string.Format("{0} - {1}",
                                    1007,
                                    Minolor.Core.Resource.ResourceManager.Instance.FindStringResource("SMSExceptionCaption"));
                                break;
                            default:
                                errorMessage =
                                    Minolor.Core.Resource.ResourceManager.Instance.FindStringResource(
                                        string.Format("SMS{0}Caption", response.Reason.ToString()));
                                break;
                        }
                        ViewModelCore.IsBusy = false;
                        Host.ShowDialogMessageBox(errorMessage);
                    });
                }
            });

            Dispatcher.InvokeAsync(() =>
            {
                ViewCore.MainContentUserControl = IocContainer.Instance.Resolve<IConfirmCodeView>();
            });
            ViewModelCore.IsBusy = false;
            Minolor.Common.Loggers.Log.SetInfolog(1020, dt1, "MainController_GetConfirmationCodeAction", WhoisLog.Ip,
                CategoryLog.PerformanceMeasurement, "End GetConfirmationCodeAction");
        }
    }
}
