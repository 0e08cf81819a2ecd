/*
 * Sets up the signed-in user's client session and reloads single configuration areas for the main
 * controller. InitializeSession writes the application and user identifiers into the ClientContext
 * session and saves fixed recording settings. It then loads the profile and the server date to
 * fill the title view model, starts the date refresh, and marks the application available.
 * ReInitializeConfigAction picks the messaging, vendor or status step from a string and runs the
 * blocking parts on worker tasks. It goes on to the main control only when each step reports
 * success, and otherwise clears IsBusy. Both methods write start and end entries to the info log.
 */
using System;
using Minolor.Core.Exception;
using Minolor.InfoLog;
using System.Windows;
using Minolor.Common;
using Minolor.Common.Data.Model;
using Minolor.Common.ServiceLocators;
using Minolor.Core.Controller;
using TaldeRio.Host;
using TaldeRio.Views;
using System.Configuration;
using Minolor.UI.WPF.Common;
using Minolor.Common.Context;
using Minolor.VBS.DataContracts;
using Minolor.Common.Date;
using System.Threading;
using Minolor.Configuration;
using System.Threading.Tasks;
using Minolor.Common.Loggers;
using Minolor.Controls.Dialog;

namespace TaldeRio.Host
{
    public partial class MainController : UIController, IMainController
    {
        #region Instance
        /// <summary>
        /// Fills the session entries that later code reads and only marks the application available
        /// at its end. long.Parse throws FormatException on a non-numeric area code or mobile
        /// number, and that exception reaches the awaiting caller.
        /// </summary>
        async Task InitializeSession(Setting appSetting, Minolor.Common.Data.Model.User userEntity)
        {
            DateTime startTime = default(DateTime);
            Log.SetInfolog((int)InfoLogCode.MainController_InitializeSession, "MainController_InitializeSession", WhoisLog.TaldeRio, CategoryLog.Debug, "start InitializeSession");
            ClientContext.Current.Session["appId"] = appSetting.AppId;
            ClientContext.Current.Session["sessionId"] = appSetting.Session;
            // Parsing to long stores numbers instead of strings and drops leading zeros, so an
            // area code "021" is stored as 21.
            ClientContext.Current.Session["mobile"] = long.Parse(userEntity.MobileNumber.ToString());
            ClientContext.Current.Session["AreaCode"] = long.Parse(userEntity.AreaCode.ToString());
            ClientContext.Current.Session["installationCode"] = appSetting.InstallationCode;
            // Both recording values are forced on every session start and saved at once, replacing
            // whatever the stored setting held.
            appSetting.CanRecordMicrophone = true;
            appSetting.RecordFramePerSecond = 15;
            ApplicationSettingHelper.SaveSetting(appSetting);

            // Built from the parsed numbers, so area code "021" and mobile "9121234567" give
            // "21-9121234567". This is the key passed to the profile lookup.
            string mobileNumber = string.Format("{0}-{1}", long.Parse(userEntity.AreaCode), long.Parse(userEntity.MobileNumber));

            // The blocking service call runs on a thread-pool task, which leaves the UI thread
            // free while the profile loads.
            UserProfile profile = await Task.Factory.StartNew<UserProfile>(() => { return _vbsService.GetUserProfile(mobileNumber); });

            // A missing profile is not treated as an error. The title shows a fixed fallback name,
            // and no displayName or emailaddress entries are written to the session.
            if (profile != null)
            {
                Log.SetInfolog((int)InfoLogCode.Profile_Result, string.Format("Profile name {0}", profile.DisplayName), WhoisLog.TaldeRio, CategoryLog.Common, string.Format("Profile name {0}", profile.DisplayName));
                ClientContext.Current.Session["displayName"] = profile.DisplayName;
                ClientContext.Current.Session["emailaddress"] = profile.EmailAddress;
                ViewModelCore.TitleViewModel.UserName = profile.DisplayName;
            }
            else
            {
                ViewModelCore.TitleViewModel.UserName = "نا شناس";
                Log.SetInfolog((int)InfoLogCode.Profile_Result, "Profile is not Exist", WhoisLog.TaldeRio, CategoryLog.Common, "Profile is not Exist");
            }

            // The date comes from the service rather than the local clock. The same value is
            // copied into the session a few steps below.
            ViewModelCore.TitleViewModel.CurrentDate = PersianDate.Parse(_vbsService.GetCurrentDate());
            // A new CancellationTokenSource is assigned to the cts field before
            // StartGetCurrentDate runs. Any earlier instance is neither cancelled nor disposed
            // here.
            cts = new CancellationTokenSource();
            StartGetCurrentDate();
            ClientContext.Current.Session["date"] = ViewModelCore.TitleViewModel.CurrentDate;
            // This is set last, so the application only reports available once the session and the
            // title are filled.
            Host.AppStatus = ApplicationStatus.ApplicationAvailable;
            Log.SetInfolog((int)InfoLogCode.MainController_InitializeSession, startTime, "MainController_InitializeSession", WhoisLog.TaldeRio, CategoryLog.Debug, "End InitializeSession");
        }

        /// <summary>
        /// Reloads one area of configuration named by obj, compared without case: "rabbitmq",
        /// "vendor" or "status". Any other value does nothing but leaves IsBusy set. async void:
        /// exceptions are logged here, clear IsBusy and never reach the caller.
        /// </summary>
        async void ReInitializeConfigAction(object obj)
        {
            DateTime startTime = default(DateTime);
            try
            {
                Log.SetInfolog((int)InfoLogCode.MainController_ReInitializeConfigAction, "MainController_ReInitializeConfigAction", WhoisLog.TaldeRio, CategoryLog.Debug, "start ReInitializeConfigAction");
                ViewModelCore.IsBusy = true;
                // A null obj throws here, and the catch below logs the exception and clears
                // IsBusy.
                var value = obj.ToString().ToLower();
                if (value.Equals("rabbitmq"))
                {
                    // InitializeRabbitMq runs off the UI thread; the sign-in goes on only when
                    // it reports success.
                    if (await Task.Factory.StartNew(() => InitializeRabbitMq()))
                        GotoMainUserControl();
                    else
                    {
                        ViewModelCore.IsBusy = false;
                        Log.SetInfolog((int)InfoLogCode.MainController_ReInitializeConfigAction, startTime, "MainController_ReInitializeConfigAction",
                            WhoisLog.TaldeRio, CategoryLog.Debug, "End ReInitializeConfigAction");
                        return;
                    }
                }
                else if (value.Equals("vendor"))
                {
                    // Vendor and camera are initialized in sequence, each on its own task. The
                    // camera step runs only when the vendor step succeeds.
                    if (await Task.Factory.StartNew(() => InitializeVendor()))
                    {
                        if (await Task.Factory.StartNew(() => InitializeCamera()))
                            GotoMainUserControl();
                        else
                        {
                            // The error dialog is queued on the dispatcher without being awaited.
                            // IsBusy may therefore be cleared and the method return before the
                            // dialog appears, and an exception thrown inside the dialog call never
                            // reaches the catch below.
                            Dispatcher.InvokeAsync(() =>
                            {
                                DialogPAC.Instance.Show(Minolor.UI.WPF.Controls.Interfaces.ucShootyban.HintHeaderText,
                           Minolor.UI.WPF.Controls.Interfaces.DialogControlType.OK,
                       "خطا در برقراری ارتباط با سخت‌افزار جلسات",
                       Minolor.UI.WPF.Controls.Interfaces.DialogMessageType.Error, "", false);
                            });
                            ViewModelCore.IsBusy = false;
                            Log.SetInfolog((int)InfoLogCode.MainController_ReInitializeConfigAction, startTime, "MainController_ReInitializeConfigAction",
                                WhoisLog.TaldeRio, CategoryLog.Debug, "End ReInitializeConfigAction");
                            return;
                        }
                    }
                    else
                    {
                        ViewModelCore.IsBusy = false;
                        Log.SetInfolog((int)InfoLogCode.MainController_ReInitializeConfigAction, startTime, "MainController_ReInitializeConfigAction",
                            WhoisLog.TaldeRio, CategoryLog.Debug, "End ReInitializeConfigAction");
                        return;
                    }
                }
                else if (value.Equals("status"))
                {
                    ViewModelCore.IsBusy = true;
                    // The host is asked to set the member status to Available. A false result
                    // clears IsBusy and stops without changing the screen.
                    if (await Host.ChangeUserStatus((byte)MemberStatus.Available))
                    {
                        // After the status change, the current application state decides the next
                        // step: a float button stops the application, an admin meeting signs the
                        // user off, and any other state finishes the sign-in.
                        if (Host.AppStatus == ApplicationStatus.FloatButton)
                            await StopApplication();
                        else if (Host.AppStatus == ApplicationStatus.AdminMeeting)
                            await SignOffUser();
                        else
                            GotoMainUserControl();
                        // This path does not clear IsBusy itself, which leaves that to the step
                        // that ran.
                        Log.SetInfolog((int)InfoLogCode.MainController_ReInitializeConfigAction, startTime, "MainController_ReInitializeConfigAction", WhoisLog.TaldeRio,
                                                CategoryLog.Debug, "End ReInitializeConfigAction");
                    }
                    else
                    {
                        ViewModelCore.IsBusy = false;
                        Log.SetInfolog((int)InfoLogCode.MainController_ReInitializeConfigAction, startTime, "MainController_ReInitializeConfigAction",
                            WhoisLog.TaldeRio, CategoryLog.Debug, "End ReInitializeConfigAction");
                        return;
                    }
                }
            }
            catch (Exception exception)
            {
                // The exception message and stack trace are logged under the prerequisites code
                // for every area, so the log entry does not show which area failed.
                Log.SetException((int)ExceptionCodes.CONTROLLER_INITIALIZE_PREREQUIZITES_EXCEPTION_CODE, "CONTROLLER_INITIALIZE_PREREQUIZITES_EXCEPTION_CODE",
                                                     WhoisLog.TaldeRio, CategoryLog.Exception, exception.Message, exception.StackTrace);
                ViewModelCore.IsBusy = false;
            }
        }
        #endregion
    }
}
