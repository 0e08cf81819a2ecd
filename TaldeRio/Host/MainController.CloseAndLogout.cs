/*
 * Implements closing and signing out of the main window, and fetching an application update.
 * CloseAction and Logout both read the session id, area code and mobile number from the client
 * session. They mark the member Unavailable, also mark the user-name login user when security is
 * configured, and then log out on the server; each blocking service call runs on a worker task and
 * is awaited. A service step that reports failure puts the UI back and returns. Otherwise closing
 * ends in StopApplication, while logging out clears stored settings and shows a login view.
 * CheckAndDownloadNewVersion downloads a package to a temp file and hands it to an elevated
 * external updater.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Minolor.Common;
using Minolor.Common.Context;
using Minolor.Common.Data.Model;
using Minolor.Common.Event;
using Minolor.Common.Events;
using Minolor.Common.Loggers;
using Minolor.Core;
using Minolor.Core.Controller;
using Minolor.Core.Exception;
using Minolor.Core.Resource;
using Minolor.UI.WPF.Common;
using Minolor.VBS.DataContracts;
using Minolor.VBS.ServiceContracts;
using TaldeRio.Models;
using TaldeRio.Views;

namespace TaldeRio.Host
{
    public partial class MainController : UIController, IMainController
    {
        /// <summary>
        /// Changes the status of the user that the user-name login signed in.
        /// </summary>
        private bool ChangeStatusOfLoginUser(MemberStatus status)
        {
            // Builds the identifier as "{area}-{user}" from the security values parsed as longs,
            // so leading zeros drop: "021" and "5" give "21-5". Non-numeric values make long.Parse
            // throw a FormatException, which the callers' outer catch blocks handle.
            return _vbsService.ChangeStatus(status, string.Format("{0}-{1}", long.Parse(AreaCodeSecurity), long.Parse(UserNameSecurity)));
        }

        /// <summary>
        /// Closing proceeds only for "exit" or "exitforce" while no conference is active. After a
        /// login the server is told about the sign-off before StopApplication; "exitforce" skips
        /// the server calls entirely.
        /// </summary>
        public async void CloseAction(object obj)
        {
            DateTime startTime = default(DateTime);
            try
            {
                Log.SetInfolog(1012, "MainController_CloseAction", WhoisLog.ADABASI, CategoryLog.INFO, "start CloseAction");

                if (obj is IMainView)
                    obj = "exit";

                if (obj is IMainView)
                    HideWindowAction(obj);
                else
                {
                    if (_conferenceController.IsInConference)
                        Host.ShowDialogMessageBox(ResourceManager.Instance.FindStringResource("IsInConferenceStateClose"), null);
                    else
                    {
                        // Both comparisons lowercase the argument first, so "EXIT" or "ExitForce"
                        // are accepted as well.
                        if ((obj is string) && obj != null && ((obj.ToString().ToLower().Equals("exit")) || (obj.ToString().ToLower().Equals("exitforce"))))
                        {
                            // Busy stays set through the awaited service calls and is cleared on
                            // every early-return path and in the outer catch.
                            ViewModelCore.IsBusy = true;

                            ///register forced exit
                            ///omitting validation for logout / stopapplication
                            #region forcedexit
                            if (obj.ToString().ToLower().Equals("exitforce"))
                            {
                                // The forced path stops the application without touching the
                                // member status or the server session.
                                await StopApplication();
                                ViewModelCore.IsBusy = false;
                                Log.SetInfolog(1012, startTime, "MainController_CloseAction", WhoisLog.ADABASI, CategoryLog.INFO, "End CloseAction");
                                return;
                            }
                            #endregion

                            // Server-side sign-off is attempted only when a login has completed;
                            // in any other status the code falls straight through to
                            // StopApplication.
                            if (Host.AppStatus == ApplicationStatus.LoginFinished || Host.AppStatus == ApplicationStatus.Connected)
                            {
                                // The previous status is kept so each failure branch can put it
                                // back and leave the application usable.
                                ApplicationStatus appStatus = Host.AppStatus;
                                // Disconnecting marks the close as in progress while the awaited
                                // calls run.
                                Host.AppStatus = ApplicationStatus.Disconnecting;

                                // Parsing as long requires a numeric session id; a missing or
                                // non-numeric value throws and lands in the outer catch.
                                long sessionId = long.Parse(ClientContext.Current.Session["sessionId"].ToString());
                                // Both parts are parsed as longs before joining, so leading zeros
                                // drop: area "01" and mobile "1234567" give "1-1234567", 9
                                // characters.
                                string mobileNumber = string.Format("{0}-{1}", long.Parse(ClientContext.Current.Session["AreaCode"].ToString()), long.Parse(ClientContext.Current.Session["mobile"].ToString()));

                                // The accepted length range is 8 to 18 characters including the
                                // dash; "1-12345", 7 characters, is rejected and the thrown
                                // exception is handled by the outer catch.
                                if (mobileNumber.Length < 8 || mobileNumber.Length > 18)
                                {
                                    Minolor.Common.Log.LogManager.Instance.LogInfo(new Minolor.Common.Log.LogData("core", string.Format("اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.", "MainController , CloseAction ", "Empty", mobileNumber)));
                                    throw new Exception("شماره موبایل دارای طول مناسب نمی باشد");
                                }

                                // The blocking service call runs on a thread-pool task so the UI
                                // thread stays responsive while it is awaited; false means the
                                // status change did not go through.
                                if (!await System.Threading.Tasks.Task.Factory.StartNew(() => { return ((IUserProfileService)_vbsService).ChangeStatus(MemberStatus.Unavailable, mobileNumber); }))
                                {
                                    try
                                    {
                                        // The window is brought back from hidden only when not in
                                        // display mode.
                                        if (!ViewModelCore.IsInDisplayMode)
                                            this.RestoreWindowFromHideAction(obj);

                                        // Shows the view explaining the status could not be
                                        // changed, then returns without stopping the application.
                                        GotoNotChangedStatusWhenClosedView();
                                        DisableActionBar();
                                        ViewModelCore.IsBusy = false;
                                        Host.AppStatus = appStatus;
                                        Log.SetInfolog(1012, startTime, "MainController_CloseAction", WhoisLog.ADABASI, CategoryLog.INFO, "End CloseAction");
                                        return;
                                    }
                                    catch (Exception ex)
                                    {
                                        // If restoring the UI throws, the exception is only logged
                                        // and execution continues to the next sign-off step
                                        // instead of returning.
                                        Log.SetException(98020, "VBS_SERVICE_CHANGE_STATUS_EXCEPTION_CODE", WhoisLog.ADABASI, CategoryLog.ERROR, ex.Message, ex.StackTrace);
                                    }
                                }

                                // With security configured, the user who signed in by user name is
                                // also marked Unavailable, using the identifier built by
                                // ChangeStatusOfLoginUser.
                                if (Minolor.Configuration.ConfigurationManager.HasSecurity())
                                {
                                    if (!await System.Threading.Tasks.Task.Factory.StartNew(() => { return ChangeStatusOfLoginUser(MemberStatus.Unavailable); }))
                                    {
                                        try
                                        {
                                            if (!ViewModelCore.IsInDisplayMode)
                                                this.RestoreWindowFromHideAction(obj);

                                            GotoNotChangedStatusWhenClosedView();
                                            DisableActionBar();
                                            ViewModelCore.IsBusy = false;
                                            Host.AppStatus = appStatus;
                                            Log.SetInfolog(1012, startTime, "MainController_CloseAction", WhoisLog.ADABASI, CategoryLog.INFO, "End CloseAction");
                                            return;
                                        }
                                        catch (Exception ex)
                                        {
                                            Log.SetException(98020, "VBS_SERVICE_CHANGE_STATUS_EXCEPTION_CODE", WhoisLog.ADABASI, CategoryLog.ERROR, ex.Message, ex.StackTrace);
                                        }
                                    }
                                }

                                // The server logout uses the same number and session id as the
                                // status change; only a true result lets the close reach
                                // StopApplication.
                                if (!await System.Threading.Tasks.Task.Factory.StartNew(() => { return ((IAuthenticationService)_vbsService).Logout(mobileNumber, sessionId); }))
                                {
                                    try
                                    {
                                        if (!ViewModelCore.IsInDisplayMode)
                                            this.RestoreWindowFromHideAction(obj);

                                        GotoNotChangedStatusWhenClosedView();
                                        DisableActionBar();
                                        ViewModelCore.IsBusy = false;
                                        Host.AppStatus = appStatus;
                                        Log.SetInfolog(1012, startTime, "MainController_CloseAction", WhoisLog.ADABASI, CategoryLog.INFO, "End CloseAction");
                                        return;
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.SetException(98020, "VBS_SERVICE_CHANGE_STATUS_EXCEPTION_CODE", WhoisLog.ADABASI, CategoryLog.ERROR, ex.Message, ex.StackTrace);
                                    }
                                }
                            }

                            // Reached when all server steps succeeded or when no server sign-off
                            // was needed.
                            await StopApplication();
                        }
                        else
                        {
                            if (obj is IMainView)
                                this.HideWindowAction(obj);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Busy is cleared so the UI is not left blocked before the exception is handed to
                // the central handler.
                ViewModelCore.IsBusy = false;
                ExceptionManager.HandleException("close", new ExceptionBase("-1", ex));
            }
        }

        /// <summary>
        /// Signs the user out but keeps the application running. It contacts the server, clears the
        /// stored installation and session settings, tears down modules, and shows the appropriate
        /// login view.
        /// </summary>
        public async void Logout(object obj = null)
        {
            DateTime startTime = default(DateTime);
            try
            {
                Log.SetInfolog(1013, "MainController_Logout", WhoisLog.ADABASI, CategoryLog.INFO, "start Logout");

                // The action bar is disabled before any server call so no other action starts
                // during sign-out.
                this.ViewModelCore.IsBusy = true;
                this.DisableActionBar();
                // A missing or non-numeric session id throws and is handled by the catch, which
                // shows the logout exception view.
                long sessionId = long.Parse(ClientContext.Current.Session["sessionId"].ToString());

                string mobileNumber = string.Format("{0}-{1}", long.Parse(ClientContext.Current.Session["AreaCode"].ToString()), long.Parse(ClientContext.Current.Session["mobile"].ToString()));

                // Same 8 to 18 character rule as in CloseAction; for example "1-1234567" passes
                // with 9 characters.
                if (mobileNumber.Length < 8 || mobileNumber.Length > 18)
                {
                    Minolor.Common.Log.LogManager.Instance.LogInfo(new Minolor.Common.Log.LogData("core", string.Format("اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.", "MainController , Logout ", "Empty", mobileNumber)));
                    throw new Exception("شماره موبایل دارای طول مناسب نمی باشد");
                }


                // The user-name login user is marked Unavailable only when security is configured;
                // a false result aborts the logout before the server session is ended.
                if (Minolor.Configuration.ConfigurationManager.HasSecurity())
                {
                    if (!await System.Threading.Tasks.Task.Factory.StartNew(() => { return ChangeStatusOfLoginUser(MemberStatus.Unavailable); }))
                    {
                        GotoLogoutExceptionUserControl();
                        this.ViewModelCore.IsBusy = false;
                        Log.SetInfolog(1013, startTime, "MainController_Logout", WhoisLog.ADABASI, CategoryLog.INFO, "End Logout");
                        return;
                    }
                }

                // A failed server logout leaves local settings untouched, so the user stays signed
                // in locally.
                if (!await System.Threading.Tasks.Task.Factory.StartNew(() => { return ((IAuthenticationService)_vbsService).Logout(mobileNumber, sessionId); }))
                {
                    GotoLogoutExceptionUserControl();
                    this.ViewModelCore.IsBusy = false;
                    Log.SetInfolog(1013, startTime, "MainController_Logout", WhoisLog.ADABASI, CategoryLog.INFO, "End Logout");
                    return;
                }
                // As in SignOffUser, the channels, named after the user's number, are killed after
                // the server logout.
                await System.Threading.Tasks.Task.Factory.StartNew(() => Minolor.Common.Messaging.ChannelFactory.KillChannels());

                // Clearing AppId, Session and InstallationCode and saving means the next start
                // needs a fresh registration; the new ConfirmCodeModel resets any confirmation
                // code state held by the view model.
                Setting setting = ApplicationSettingHelper.GetSetting();
                setting.AppId = string.Empty;
                setting.Session = string.Empty;
                setting.InstallationCode = string.Empty;
                ViewModelCore.GetConfirmationCodeModel = new ConfirmCodeModel();
                ApplicationSettingHelper.SaveSetting(setting);

                // The stored mobile number is cleared so it is not reused by the next login.
                User user = ApplicationSettingHelper.GetUser();
                user.MobileNumber = null;
                ApplicationSettingHelper.SaveUser(user);

                // Subscribers learn of the sign-out before module cleanup runs.
                EventAggregatorManager.Current.GetEvent<UserSignedOutEvent>().Publish(true);

                // Module cleanup destroys the controllers' views, so the worker task hands it to the
                // UI thread and finishes before the content views are cleared.
                await System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    Dispatcher.Invoke(() => Host.Cleanup());
                });

                // The content slots are emptied after cleanup so none of the destroyed views stays
                // displayed.
                MainContentView.TitleUserControl = null;
                MainContentView.HeaderUserControl = null;
                MainContentView.ControllerContentUserControl = null;

                // User-name login returns to the custom login page; otherwise the confirmation
                // code view is shown.
                if (IsUserNameSecurity)
                    GotoRetryCustomLoginPage(false);
                else
                    ViewCore.MainContentUserControl = GetConfirmationCodeView;

                StopGetCurrentDate();
                Host.UserSinedOut();
                ClearSession();
                this.ViewModelCore.IsBusy = false;
                // LoggedOut is set only after all local cleanup has finished.
                Host.AppStatus = ApplicationStatus.LoggedOut;
                Log.SetInfolog(1013, startTime, "MainController_Logout", WhoisLog.ADABASI, CategoryLog.INFO, "End Logout");
                return;
            }
            catch (Exception ex)
            {
                // Any failure, including the length check or parsing, ends on the logout exception
                // view with busy cleared.
                this.ViewModelCore.IsBusy = false;
                GotoLogoutExceptionUserControl();
                ExceptionManager.HandleException("Logout", new ExceptionBase("-1", ex));
            }
        }

        /// <summary>
        /// Downloads the new version to a temp file. A successful download copies the loader
        /// (midaDex) to the temp updater folder and starts it elevated with the install folder and
        /// the downloaded file.
        /// </summary>
        public async void CheckAndDownloadNewVersion()
        {
            // The temp file name is a 32-hex-digit GUID plus the download URL's extension, so a
            // URL ending in ".zip" gives "<guid>.zip" in the temp folder.
            string tempFolderPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Path.GetExtension(ViewModelCore.UpdateVersionModel.DownloadUrl));
            var webClient = new WebClient();
            // The handler runs when the download finishes, fails or is cancelled; the method
            // itself returns right after starting the download.
            webClient.DownloadFileCompleted += (s, e) =>
            {
                try
                {
                    // An error or a cancellation both count as failure; the message falls back to
                    // a fixed text when no Error is attached.
                    if (e.Error != null || e.Cancelled)
                    {
                        Minolor.Common.Log.LogManager.Instance.LogError(new Minolor.Common.Log.LogData("core", string.Format("خطا در دریافت نسخه جدید نرم افزار : {0}", e.Error != null ? e.Error.Message : "error is null")));
                        Log.SetInfolog(1015, "download NewVersion UnSuccessfull", WhoisLog.ADABASI, CategoryLog.INSTALL, "download NewVersion UnSuccessfull");
                        ShowDownloadError();
                        return;
                    }

                    // The progress state is reset and the download button hidden before the
                    // updater is launched.
                    ViewModelCore.ProgressValue = 0;
                    ViewModelCore.DownloadHasError = false;
                    ViewModelCore.ShowDownloadButton = false;
                    ViewModelCore.DownloadProgressText = ResourceManager.Instance.FindStringResource("DownloadProgressText");

                    string systemPath = System.AppDomain.CurrentDomain.BaseDirectory;

                    string updaterFolderPath = Path.Combine(Path.Combine(Path.GetTempPath(), "minolor"), "Updater");

                    string startUpPath = System.AppDomain.CurrentDomain.BaseDirectory;
                    Directory.CreateDirectory(updaterFolderPath);
                    // The base directory and the file name are joined without a separator, so this
                    // relies on BaseDirectory ending with one.
                    string loaderSourcePath = string.Format("{0}{1}", startUpPath, "midaDex");

                    DeepCopy(loaderSourcePath, updaterFolderPath, true);
                    // Verb "runas" asks Windows for elevation; if the prompt is declined,
                    // Process.Start throws and the catch below handles it. Both paths are quoted
                    // and use forward slashes, e.g. "C:/App/" "C:/Temp/<guid>.zip".
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = Path.Combine(updaterFolderPath, "midaDex"),
                        WorkingDirectory = Path.GetDirectoryName(Path.Combine(updaterFolderPath, "midaDex")),
                        Arguments = string.Format("\"{0}\" \"{1}\"",
                            systemPath.Replace('\\', '/'), tempFolderPath.Replace('\\', '/')),
                        Verb = "runas"
                    });
                }
                catch (Exception ex)
                {
                    // On any failure after the download, the downloaded file is deleted so it does
                    // not stay in the temp folder, and the error view is shown.
                    Log.SetException(96608, "NETWORK_DOWNLOAD_UPDATE_EXCEPTION_CODE", WhoisLog.ADABASI, CategoryLog.ERROR, ex.Message, ex.StackTrace);

                    DeleteTempFile(tempFolderPath);
                    ShowDownloadError();
                }
            };
            // DownloadFileAsync returns at once; all follow-up work happens in the completion
            // handler above.
            webClient.DownloadFileAsync(new Uri(ViewModelCore.UpdateVersionModel.DownloadUrl), tempFolderPath);
        }
    }
}
