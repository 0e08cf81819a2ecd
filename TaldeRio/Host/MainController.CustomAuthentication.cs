/*
 * Drives the client's sign-in and sign-out through a VBS backend. CustomAuthentication first tries
 * to reuse the locally saved AppId, InstallationCode and Session. If that fails, it logs out the
 * "area-mobile" number and asks the server to accept a login. Depending on the numeric reply
 * codes, it then opens the main screen, the profile form or the confirmation-code page.
 * GenerateAppId and GenerateInstallationCode fill the saved Setting before InitializeSession runs.
 * SignOffUser reads back the values that CustomAuthentication wrote into
 * ClientContext.Current.Session, and StopApplication tears down channels, vendor and host before
 * ending the process.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Minolor.Common;
using Minolor.Common.Commands;
using Minolor.Common.Context;
using Minolor.Common.Date;
using Minolor.Common.Event;
using Minolor.Common.Events;
using Minolor.Common.Loggers;
using Minolor.Common.Messaging;
using Minolor.Common.Network;
using Minolor.Common.ServiceLocators;
using Minolor.Configuration;
using Minolor.Core.View;
using Minolor.Core.ViewModel;
using Minolor.UI.WPF.Common;
using Minolor.UI.WPF.Common.Models;
using Minolor.VBS.DataContracts;
using Minolor.VBS.ServiceContracts;
using Minolor.VideoInfra;
using TaldeRio.ViewModels;
using TaldeRio.Views;
using Data = Minolor.Common.Data.Model;

namespace TaldeRio.Host
{
    public partial class MainController : Minolor.Core.Controller.UIController, IMainController
    {
        /// <summary>
        /// کنترل شماره موبایل و کدملی و ورود به اپ
        /// </summary>
        public async void CustomAuthentication()
        {
            Log.SetInfolog(1004 , "MainController_CustomAuthentication" , WhoisLog.ClientWindow , CategoryLog.Controller , "start CustomAuthentication");
            ViewModelCore.IsBusy = true;
            #region Local Variable
            // This is DateTime's default value, not the current time, and it is what every "End"
            // log entry receives as its start time.
            DateTime startTime = new DateTime();
            var appSetting = ApplicationSettingHelper.GetSetting();

            // If no setting has been saved, a fresh Setting is used; its empty AppId and
            // InstallationCode skip the reuse block and later steer into GenerateInstallationCode.
            if (appSetting == null)
                appSetting = new Data.Setting();
            Data.User user = ApplicationSettingHelper.GetUser();

            // The typed credentials are copied both into the user record that is saved on success
            // and into the confirmation-code model, which GenerateAppId reads from.
            ViewModelCore.GetConfirmationCodeModel.MobileNumber = user.MobileNumber = UserNameSecurity;
            ViewModelCore.GetConfirmationCodeModel.AreaCode = user.AreaCode = AreaCodeSecurity;
            #endregion Local Variable

            #region Validation

            #region Data Local Systems
            // Reuse of the stored installation is attempted only when all three saved values are
            // present.
            if (!string.IsNullOrEmpty(appSetting.AppId) && !string.IsNullOrEmpty(appSetting.InstallationCode) && !string.IsNullOrEmpty(appSetting.Session))
            {
                // CheckExitApplication runs on a pool thread so the UI stays responsive; only
                // AcceptedApplication lets the stored session be reused.
                int checkExitApplicationStaus = await Task.Factory.StartNew((Func<int>)appSetting.CheckExitApplication);

                if (checkExitApplicationStaus.Equals((int)VbsActionMessage.AcceptedApplication))
                {
                    // Parsing as long drops leading zeros, so area code "098" and number "0123"
                    // become "98-123"; long.Parse throws on empty or non-numeric text.
                    var mobileNumber = string.Format("{0}-{1}" , long.Parse(ViewModelCore.GetConfirmationCodeModel.AreaCode) , long.Parse(ViewModelCore.GetConfirmationCodeModel.MobileNumber));
                    int changeStatusSessionResponseCode = await Task.Factory.StartNew(
                                                                        () => appSetting.ChangeStatusSession(mobileNumber));

                    if (changeStatusSessionResponseCode.Equals((int)VbsActionMessage.AcceptedSession))
                    {
                        // Here the saved session was accepted, so it is reused and the whole
                        // logout/accept exchange below is skipped.
                        await (this.InitializeSession(appSetting , user));
                        this.GotoMainUserControl();
                        ApplicationSettingHelper.SaveUser(user);
                        ApplicationSettingHelper.SaveSetting(appSetting);
                        Log.SetInfolog(1004 , startTime , "MainController_CustomAuthentication" , WhoisLog.ClientWindow , CategoryLog.Controller , "End CustomAuthentication");
                        return;
                    }
                    // When the server rejects the stored session, the three ids are wiped, so the
                    // branch below at GenerateInstallationCode creates a new installation instead
                    // of only a new AppId.
                    appSetting.AppId = string.Empty;
                    appSetting.Session = string.Empty;
                    appSetting.InstallationCode = string.Empty;
                }
            }
            #endregion Data Local Systems
            // It is built from the same fields as above, so the string matches the one sent to
            // ChangeStatusSession.
            string securityMobileNumber = string.Format("{0}-{1}" , long.Parse(AreaCodeSecurity) , long.Parse(UserNameSecurity));
            int logoutResponseCode = await Task.Factory.StartNew(
                                               () => { return WindowsConnect.Logout(securityMobileNumber);
                });
            // Logout reply 3 or 4 goes straight to the delayed retry page; 1 continues to
            // AcceptToLogin, 2 opens the profile form, and any other value falls through to the
            // final retry.
            if (logoutResponseCode.Equals(3) || logoutResponseCode.Equals(4))
            {
                this.GotoRetryCustomLoginPage(true);
                ViewModelCore.IsBusy = false;
                Log.SetInfolog(1004 , startTime , "MainController_CustomAuthentication" , WhoisLog.ClientWindow , CategoryLog.Controller , "End CustomAuthentication");
                return;
            }
            // It is only assigned inside the branch for reply 1.
            int acceptedResponseCode = 0;
            if (logoutResponseCode.Equals(1))
            {
                acceptedResponseCode = await (Task.Factory.StartNew(() => WindowsConnect.AcceptToLogin(securityMobileNumber)));
                // AcceptToLogin reply 1 completes the login; 3 or 4 and any unmatched value retry,
                // and 2 opens the profile form.
                if (acceptedResponseCode.Equals(1))
                {
                    // A missing AppId or InstallationCode, including the values cleared above,
                    // means a whole new installation is generated; otherwise only a new AppId is
                    // requested for the existing installation code.
                    if (string.IsNullOrEmpty(appSetting.AppId) || string.IsNullOrEmpty(appSetting.InstallationCode))
                    {
                        var outputGenerationInstallationCode = await this.GenerateInstallationCode(appSetting);
                        if (!outputGenerationInstallationCode)
                        {
                            this.GotoRetryCustomLoginPage(true);
                            ViewModelCore.IsBusy = false;
                            Log.SetInfolog(1004 , startTime , "MainController_CustomAuthentication" , WhoisLog.ClientWindow , CategoryLog.Controller , "End CustomAuthentication");
                            return;
                        }
                    }
                    else
                    {
                        // GenerateAppId is synchronous and calls the service, so it is pushed onto
                        // a pool thread.
                        bool outputGenerationAppId = await Task.Factory.StartNew(() => GenerateAppId(appSetting));
                        if (!outputGenerationAppId)
                        {
                            // It is cleared and saved on failure so that the next attempt starts
                            // from the GenerateInstallationCode path.
                            appSetting.AppId = string.Empty;
                            appSetting.Session = string.Empty;
                            appSetting.InstallationCode = string.Empty;
                            ApplicationSettingHelper.SaveSetting(appSetting);
                            this.GotoRetryCustomLoginPage(true);
                            ViewModelCore.IsBusy = false;
                            Log.SetInfolog(1004 , startTime , "MainController_CustomAuthentication" , WhoisLog.ClientWindow , CategoryLog.Controller , "End CustomAuthentication");
                            return;
                        }
                    }
                    // The new ids are saved and copied into the client session before
                    // InitializeSession. SignOffUser later parses "sessionId", "AreaCode" and
                    // "mobile" from this session.
                    ApplicationSettingHelper.SaveSetting(appSetting);
                    ClientContext.Current.Session["appId"] = appSetting.AppId;
                    ClientContext.Current.Session["sessionId"] = appSetting.Session;
                    ClientContext.Current.Session["mobile"] = UserNameSecurity;
                    ClientContext.Current.Session["AreaCode"] = AreaCodeSecurity;
                    ClientContext.Current.Session["installationCode"] = appSetting.InstallationCode;
                    // The used confirmation code is cleared so it is not shown when the code page
                    // is opened again.
                    ViewModelCore.GetConfirmationCodeModel.ConfirmationCode = string.Empty;
                    await (this.InitializeSession(appSetting , user));
                    this.GotoMainUserControl();
                    ApplicationSettingHelper.SaveUser(user);
                    ApplicationSettingHelper.SaveSetting(appSetting);
                    Log.SetInfolog(1004 , startTime , "MainController_CustomAuthentication" , WhoisLog.ClientWindow , CategoryLog.Controller , "End CustomAuthentication");
                    return;
                }
                if (acceptedResponseCode.Equals(3) || acceptedResponseCode.Equals(4))
                {
                    this.GotoRetryCustomLoginPage(true);
                    ViewModelCore.IsBusy = false;
                    Log.SetInfolog(1004 , startTime , "MainController_CustomAuthentication" , WhoisLog.ClientWindow , CategoryLog.Controller , "End CustomAuthentication");
                    return;
                }
                if (acceptedResponseCode.Equals(2))
                {
                    // Reply 2 from either server call leads here. A blank profile is prepared with
                    // today's Persian date as the birth date, and SaveUserProfileAction is bound
                    // as the save command.
                    ViewModelCore.UserProfileModel = new UserProfileModel();
                    ViewModelCore.UserProfileModel.BirthDate = new PersianDate(DateTime.Today);
                    ViewModelCore.SaveUserProfileCommand = new RelayCommand<UserProfileModel>(SaveUserProfileAction);
                    // View and LastView are changed on the UI dispatcher because this code may
                    // resume on a pool thread after the awaits.
                    Minolor.UI.WPF.Common.Dispatcher.InvokeAsync(() =>
                    {
                        // The check avoids reassigning the control when the profile view is
                        // already shown.
                        if (this.ViewCore.MainContentUserControl != this.SaveUserProfileView)
                            this.ViewCore.MainContentUserControl = this.SaveUserProfileView;
                        this.ViewModelCore.LastView = LastViewType.CustomInformationUserControl;
                    });
                    ViewModelCore.IsBusy = false;
                    Log.SetInfolog(1004 , startTime , "MainController_CustomAuthentication" , WhoisLog.ClientWindow , CategoryLog.Controller , "End CustomAuthentication");
                    return;
                }

                this.GotoRetryCustomLoginPage(true);
                ViewModelCore.IsBusy = false;
                Log.SetInfolog(1004 , startTime , "MainController_CustomAuthentication" , WhoisLog.ClientWindow , CategoryLog.Controller , "End CustomAuthentication");
                return;
            }
            if (logoutResponseCode.Equals(2))
            {
                // This is the same profile-form setup as the AcceptToLogin reply 2 branch, reached
                // directly from logout reply 2.
                ViewModelCore.UserProfileModel = new UserProfileModel();
                ViewModelCore.UserProfileModel.BirthDate = new PersianDate(DateTime.Today);
                ViewModelCore.SaveUserProfileCommand = new RelayCommand<UserProfileModel>(SaveUserProfileAction);
                Minolor.UI.WPF.Common.Dispatcher.InvokeAsync(() =>
                {
                    if (this.ViewCore.MainContentUserControl != this.SaveUserProfileView)
                        this.ViewCore.MainContentUserControl = this.SaveUserProfileView;
                    this.ViewModelCore.LastView = LastViewType.CustomInformationUserControl;
                });
                ViewModelCore.IsBusy = false;
                Log.SetInfolog(1004 , startTime , "MainController_CustomAuthentication" , WhoisLog.ClientWindow , CategoryLog.Controller , "End CustomAuthentication");
                return;
            }

            // This is reached for any logout reply other than 1, 2, 3 or 4.
            this.GotoRetryCustomLoginPage(true);
            ViewModelCore.IsBusy = false;
            Log.SetInfolog(1004 , startTime , "MainController_CustomAuthentication" , WhoisLog.ClientWindow , CategoryLog.Controller , "End CustomAuthentication");
            #endregion Validation
        }
        /// <summary>
        /// Asks VBS for a new application id of the saved installation and signs in with it.
        /// </summary>
        private bool GenerateAppId(Data.Setting appSetting)
        {
            // It reads the area code and number from the confirmation-code model, which
            // CustomAuthentication filled before calling here.
            var mobileNumber = string.Format("{0}-{1}", long.Parse(ViewModelCore.GetConfirmationCodeModel.AreaCode), long.Parse(ViewModelCore.GetConfirmationCodeModel.MobileNumber));
            var appId = _vbsService.SaveApp((long)ApplicationType.Client, appSetting.InstallationCode, mobileNumber);
            // A null id from SaveApp means failure; the Setting is left unchanged, and the caller
            // then clears and saves it.
            if (!appId.HasValue)
                return false;
            // AppId is stored on the setting before RequestLogin, so a failed login still leaves
            // the new id there until the caller clears it.
            appSetting.AppId = appId.ToString();
            return RequestLogin(appSetting, appSetting.InstallationCode, appId.Value);
        }
        /// <summary>
        ///  ورود مجدد
        /// </summary>
        private async void GotoRetryCustomLoginPage(bool retry)
        {
            Log.SetInfolog(1005 , "MainController_GotoRetryCustomLoginPage" , WhoisLog.ClientWindow , CategoryLog.Controller , "start GotoRetryCustomLoginPage");
            var securityElement = ConfigurationManager.GetNetworkSetting().Security;
            if (retry)
            {
                // The busy indicator covers the RetryDelay wait. The sleep runs on a pool thread
                // so the UI thread is not blocked.
                Host.ShowBusyIndicator();
                var retryTime = securityElement.RetryDelay;
                await Task.Factory.StartNew(() => System.Threading.Thread.Sleep(retryTime));
                Host.HideBusyIndicator();
                // Both branches end on the confirmation-code view; only the delay and busy
                // indicator differ.
                Minolor.UI.WPF.Common.Dispatcher.InvokeAsync(() =>
                {
                    ViewCore.MainContentUserControl = this.GetConfirmationCodeView;
                    ViewModelCore.LastView = LastViewType.SendCodeUserControl;
                });
            }
            else
            {
                Minolor.UI.WPF.Common.Dispatcher.InvokeAsync(() =>
                {
                    ViewCore.MainContentUserControl = this.GetConfirmationCodeView;
                    ViewModelCore.LastView = LastViewType.SendCodeUserControl;
                });
            }
            Log.SetInfolog(1005 , default(DateTime) , "MainController_GotoRetryCustomLoginPage" , WhoisLog.ClientWindow , CategoryLog.Controller , "End GotoRetryCustomLoginPage");
        }
        /// <summary>
        ///  خروج از اکانت کاربر جاری
        /// </summary>
        internal async Task SignOffUser()
        {
            Log.SetInfolog(1007 , "MainController_SignOffUser" , WhoisLog.ClientWindow , CategoryLog.Controller , "start SignOffUser");
            // Subscribers are told about the sign-out before any server call, so they react even
            // if the parsing or logout below throws.
            EventAggregatorManager.Current.GetEvent<UserSignedOutEvent>().Publish(true);
            if (this.ViewModelCore.IsInViewer)
            {
                this.ViewModelCore.IsInViewer = false;
                this.ViewCore.ShowViewerSection();
            }
            // These values are read from ClientContext.Current.Session, which CustomAuthentication
            // fills on login; long.Parse throws if they are missing or not numeric.
            long sessionId = long.Parse(ClientContext.Current.Session["sessionId"].ToString());
            var mobileNumber = string.Format("{0}-{1}" , long.Parse(ClientContext.Current.Session["AreaCode"].ToString()) , long.Parse(ClientContext.Current.Session["mobile"].ToString()));
            // The formatted "area-mobile" string must be 8 to 18 characters long; for example,
            // "98-123" has 6 characters, so it is logged and rejected with an exception before any
            // logout call.
            if (mobileNumber.Length < 8 || mobileNumber.Length > 18)
            {
                Minolor.Common.Log.LogManager.Instance.LogInfo(new Minolor.Common.Log.LogData("core" , string.Format("اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد." , "MainController , SignOffUser " , "Empty" , mobileNumber)));
                throw new System.Exception(@"شماره موبایل دارای طول مناسب نمی باشد");
            }

            #region Logout
            // Logout is awaited before KillChannels so that the call still has its channel.
            await Task.Factory.StartNew(() => this._vbsService.Logout(mobileNumber , sessionId));
            await Task.Factory.StartNew(() => ChannelFactory.KillChannels());
            #endregion Logout

            #region ClearApp
            // The main content regions are emptied and the code-entry view is restored before the
            // host is told and the session is cleared.
            this.MainContentView.TitleUserControl = null;
            this.MainContentView.HeaderUserControl = null;
            this.MainContentView.ControllerContentUserControl = null;
            ViewCore.MainContentUserControl = this.GetConfirmationCodeView;
            Host.UserSinedOut();
            ClearSession();
            ViewModelCore.IsBusy = false;
            #endregion ClearApp
            Log.SetInfolog(1007 , default(DateTime) , "MainController_SignOffUser" , WhoisLog.ClientWindow , CategoryLog.Controller , "End SignOffUser");
        }

        /// <summary>
        ///  خروج از برنامه
        /// </summary>
        internal async Task StopApplication()
        {
            // This is the default DateTime, used only as the start time of the final log entry.
            DateTime startTime = new DateTime();
            Log.SetInfolog(1010 , "MainController_StopApplication" , WhoisLog.ClientWindow , CategoryLog.Controller , "start StopApplication");
            // It is stopped before anything else is torn down.
            StopGetCurrentDate();
            // The outer catch covers the steps made on the pool thread: publishing the shutdown
            // event, killing channels and clearing the session. Failures in the vendor and host
            // shutdown are caught inside the dispatched delegate.
            await Task.Factory.StartNew(() =>
            {
                try
                {
                    Minolor.UI.WPF.Common.Dispatcher.InvokeAsync(() => EventAggregatorManager.Current.GetEvent<ApplicationShutdownEvent>().Publish(true));
                    ChannelFactory.KillChannels();
                    ClearSession();
                    Minolor.UI.WPF.Common.Dispatcher.InvokeAsync(() =>
                    {
                        try
                        {
                            VendorManager.Instance.StopVendor();
                            VendorManager.Instance.Uninitialize();
                            this.Host.ShutDown();
                            ViewModelCore.IsBusy = false;
                        }
                        catch (System.Exception ex)
                        {
                            Log.SetException(98020 , @"VBS_SERVICE_CHANGE_STATUS_EXCEPTION_CODE" , WhoisLog.ClientWindow , CategoryLog.Host , ex.Message , ex.StackTrace);
                        }
                        finally
                        {
                            // In the finally block, the process is killed after logging, whether
                            // or not the vendor or host shutdown threw.
                            Log.SetInfolog(1010 , startTime , "MainController_StopApplication" , WhoisLog.ClientWindow , CategoryLog.Controller , "End StopApplication");
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                        }
                    });
                }
                catch (System.Exception ex)
                {
                    Log.SetException(98020 , @"VBS_SERVICE_CHANGE_STATUS_EXCEPTION_CODE" , WhoisLog.ClientWindow , CategoryLog.Host , ex.Message , ex.StackTrace);

                }
            });
        }

    }
}
