/*
 * Implements the main window's action handlers: device checks against the VBS service, reactions
 * to network status events, window moving and hiding, swapping the main content view, and the SMS
 * confirmation and login requests. Service calls run on background tasks, and their results come
 * back to the UI through Dispatcher.InvokeAsync before any view or view-model change.
 * GotoLockExceptionPage saves the current content view in lastViewBeforeServerNotFound when the
 * server goes down, and GotoLastviewAfterAvailable puts it back once the server is reachable
 * again. Host.IsServerAvailable is read before it is updated, so the handler can tell a recovery
 * apart from a repeated "available" event.
 */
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
using Minolor.Common;
using Minolor.Common.Collections;
using Minolor.Common.Context;
using Minolor.Common.Data.Model;
using Minolor.Common.Loggers;
using Minolor.Common.Log;
using Minolor.Common.Messaging;
using Minolor.Common.Network;
using Minolor.Common.ServiceLocators;
using Minolor.Configuration;
using Minolor.Core.Controller;
using Minolor.Core.Host;
using Minolor.Core.ViewModel;
using Minolor.UI.WPF.Common;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.UI.WPF.Common.Models;
using Minolor.UI.WPF.Controls;
using Minolor.VBS.DataContracts;
using Minolor.VBS.ServiceContracts;
using Minolor.VideoInfra;
using Minolor.VideoInfra.Models;
using TaldeRio.Models;
using TaldeRio.ViewModels;
using TaldeRio.Views;
using MessageBoxResult = Minolor.UI.WPF.Common.MessageBoxResult;

namespace TaldeRio.Host
{
    public partial class MainController : UIController, IMainController
    {
        /// <summary>
        /// Shows the message as an info tooltip on the main view; internal so other classes in the
        /// assembly can raise notifications.
        /// </summary>
        internal void ShowNotify(string message)
        {
            ViewCore.ShowInfoTooltip(message);
        }
       
        /// <summary>
        /// Runs only when the session holds both AreaCode and mobile, and then also expects a
        /// macaddress entry. Both phone parts are parsed as long, which drops leading zeros: area
        /// "021" and mobile "0912" become "21-912". A non-numeric value throws FormatException. The
        /// caller blocks on .Result until the service answers.
        /// </summary>
        private void CheckMacAddress()
        {
            if (Minolor.Common.Context.ClientContext.Current.Session["AreaCode"] != null && Minolor.Common.Context.ClientContext.Current.Session["mobile"] != null)
            {
                string mobileNumber = string.Format("{0}-{1}", long.Parse(Minolor.Common.Context.ClientContext.Current.Session["AreaCode"].ToString()), long.Parse(Minolor.Common.Context.ClientContext.Current.Session["mobile"].ToString()));
                string macAddress = Minolor.Common.Context.ClientContext.Current.Session["macaddress"].ToString();

                var response =
                    Task.Factory.StartNew(() => _vbsService.CheckMacAddress(mobileNumber, macAddress)).Result;

                // A service result of 5 forces a logout. The leave-conference call is queued on
                // the dispatcher before the logout, so at the same priority it runs first.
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

        /// <summary>
        /// Performs one synchronous check on the calling thread, then one more on a background task
        /// after the configured delay.
        /// </summary>
        private void StartCheckMacAddress()
	    {
            var checkMacTime = Minolor.Configuration.ConfigurationManager.GetCheckMacTime();
            CheckMacAddress();
	        Task.Factory.StartNew(async () =>
	        {
                await Task.Delay(checkMacTime);
	            CheckMacAddress();
            });
	    }

        /// <summary>
        /// The guard keeps an already shown broker-error view from being replaced by a new
        /// instance. The new view binds to the shared main view model.
        /// </summary>
        private void GotoRabbitMQExceptionPage()
        {
            if (ViewCore.MainContentUserControl is IRabbitMQExceptionView)
                return;

            var rabitUserControl = IocContainer.Instance.Resolve<IRabbitMQExceptionView>();
            rabitUserControl.DataContext = ViewModelCore;
            ViewCore.MainContentUserControl = rabitUserControl;
        }


        /// <summary>
        /// Logout is allowed only without user-name security, with the app in LoginFinished or
        /// Logout, outside a conference, and with the conference status Normal. Every other
        /// combination returns false.
        /// </summary>
        private bool CanExecuteLogout(object obj)
        {

            if (!IsUserNameSecurity
                && (Host.AppStatus == ApplicationStatus.LoginFinished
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

        /// <summary>
        /// WPF's DragMove needs the left mouse button to be down, so this should only be bound to a
        /// mouse-down event. A parameter that is not a WindowBase is ignored.
        /// </summary>
        private void MoveWindowAction(object obj)
        {
            if (obj is WindowBase)
                (obj as WindowBase).DragMove();
        }

        /// <summary>
        /// Clears the display flag before hiding the window. RestoreWindowFromHideAction sets it
        /// again when the window is shown.
        /// </summary>
        private void HideWindowAction(object obj)
        {
            ViewModelCore.IsInDisplayMode = false;
            (ViewCore as WindowBase).Hide();
        }

        /// <summary>
        /// The host is resolved on every call, and the controller to run is chosen by its interface
        /// type. The two handlers below follow the same pattern.
        /// </summary>
        private void RunSettingsCommand(object obj)
        {
            IocContainer.Instance.Resolve<IHost>().RunController(typeof(Minolor.UI.WPF.Common.Controllers.ISettingsController));
        }

        private void RunTestHardwareCommand(object obj)
        {
            IocContainer.Instance.Resolve<IHost>().RunController(typeof(Minolor.UI.WPF.Common.Controllers.IHardwareTestController));
        }

        private void RunReportCommand(object obj)
        {
            IocContainer.Instance.Resolve<IHost>().RunController(typeof(Minolor.UI.WPF.Common.Controllers.ISendFeedbackController));
        }

        private void MinimizeWindowAction(object obj)
        {
            (ViewCore as WindowBase).WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// The guard avoids stacking a second logout-exception view. The view shares the main view
        /// model for its bindings.
        /// </summary>
        private void GotoLogoutExceptionUserControl()
        {
            if (ViewCore.MainContentUserControl is ILogoutExceptionView)
                return;

            var logoutUserControl = IocContainer.Instance.Resolve<ILogoutExceptionView>();
            logoutUserControl.DataContext = ViewModelCore;
            ViewCore.MainContentUserControl = logoutUserControl;
        }

        /// <summary>
        /// Leaves the server-not-found view in front, so this status message never hides an outage
        /// screen. It also skips the swap when the same view is already shown.
        /// </summary>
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

        /// <summary>
        /// Stores the window position in the session, then docks the conference window to the left
        /// with a 20 px overlap and offset. With left 500, conference width 300 and top 100, the
        /// conference window moves to (220, 120).
        /// </summary>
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

        private void DeepCopy(string source, string target, bool overWrite)
        {
            foreach (string dirPath in System.IO.Directory.GetDirectories(source))
            {
                var folderName = new DirectoryInfo(dirPath).Name;
                DeepCopy(dirPath, Path.Combine(target), overWrite);
            }

            // Each file is copied on its own, and its exception is swallowed, so one locked or
            // failing file does not stop the rest. overWrite is passed through to File.Copy.
            foreach (string newPath in System.IO.Directory.GetFiles(source))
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
        
        /// <summary>
        /// The delete runs fire-and-forget on a background task. The caller does not wait, and any
        /// failure is ignored.
        /// </summary>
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
        /// <summary>
        /// Errors are appended to the existing list, not replacing it, and the validation summary
        /// opens on the UI thread. The sequence is enumerated only when the dispatcher runs, so the
        /// caller should not change it afterwards.
        /// </summary>
        public void HandleError(IEnumerable<HostErrorData> enumerable)
        {
            Dispatcher.InvokeAsync(() =>
            {
                ViewModelCore.IsActiveValidationSummary = true;
                ViewModelCore.Errors.AddRange(enumerable);
            });
        }

        /// <summary>
        /// Only PortNetworkStatus events change state. The requested host is compared in lower case
        /// against the service portal and its broker entry, and any other event only writes the
        /// start and end log lines.
        /// </summary>
        private void NetworkStatusEventHandler(NetworkStatusBase networkEvent)
        {
            DateTime startTime = default(DateTime);
            Minolor.Common.Loggers.Log.SetInfolog(1016, "MainController_NetworkStatusEventHandler", WhoisLog.Ip,
                CategoryLog.PerformanceMeasurement, "start NetworkStatusEventHandler");

            if (networkEvent is PortNetworkStatus)
            {
                if (networkEvent.RequestedUrl.ToLower().Equals("portal.vendor-net.example"))
                {
                    // On a server outage the flag is cleared and the signal icon switches off. The
                    // current view is swapped for the server-not-found view, and the busy
                    // indicator is cleared so it does not spin behind that view.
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
                        // The flag is still false only on the first available event after an
                        // outage. So the member re-announces itself as Available once per
                        // recovery, and only when the session knows the phone number.
                        if (!Host.IsServerAvailable && ClientContext.Current.Session["AreaCode"] != null && ClientContext.Current.Session["mobile"] != null)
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

                        // Restores the view saved by GotoLockExceptionPage, if the outage view is
                        // still shown.
                        GotoLastviewAfterAvailable();
                    }
                }
                else if (networkEvent.RequestedUrl.ToLower().Equals("portal.vendor-net.example.rabbitmq"))
                {
                    // A broker outage only changes the flag, icon and an error tooltip with code
                    // 1004. The content view stays as it is, unlike a server outage.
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
            Minolor.Common.Loggers.Log.SetInfolog(1016, startTime, "MainController_NetworkStatusEventHandler", WhoisLog.Ip,
                CategoryLog.PerformanceMeasurement, "End NetworkStatusEventHandler");
        }
       

        /// <summary>
        /// Acts only while the server-not-found view is shown. The saved reference is cleared after
        /// restoring it, and the action bar comes back only for a logged-in user.
        /// </summary>
        private void GotoLastviewAfterAvailable()
        {
            Dispatcher.InvokeAsync(() =>
            {
                if (ViewCore.MainContentUserControl is IServerNotFoundView)
                {
                    ViewCore.MainContentUserControl = lastViewBeforeServerNotFound;
                    lastViewBeforeServerNotFound = null;
                    if (Host.AppStatus == ApplicationStatus.LoginFinished)
                    {
                        EnableActionbar();
                    }
                }
            });
        }

        /// <summary>
        /// The guard matters for repeated outage events: without it, the second event would save
        /// the outage view itself as the last view, and recovery could not return to the real one.
        /// </summary>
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

        /// <summary>
        /// A new collection is always assigned, and a null or empty input becomes an empty
        /// collection, so bindings never receive null.
        /// </summary>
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

        private void CancelLogin(ConfirmCodeModel obj)
        {
        }


        /// <summary>
        /// Builds the "area-mobile" number the same way as the other calls, and blocks on the Login
        /// call on the calling thread.
        /// </summary>
        private bool RequestLogin(Setting appSetting, string installationCode, long appId)
        {
            string myMobileNumber = string.Format("{0}-{1}", long.Parse(ViewModelCore.GetConfirmationCodeModel.AreaCode), long.Parse(ViewModelCore.GetConfirmationCodeModel.MobileNumber));

            long response = _vbsService.Login(myMobileNumber, installationCode, appId, 1);
            if (appSetting == null)
            {
                appSetting = new Setting();
            }
            // A result of -1 means login failed. Any other value is stored as the session string
            // on the setting.
            if (response.Equals(-1))
            {
                return false;
            }
            appSetting.Session = response.ToString();
            return true;
        }

        /// <summary>
        /// Each call flips the extended state of the participant list.
        /// </summary>
        private void ExtendParticipantBarAction()
        {
            ViewModelCore.IsExtendParticipantList = !ViewModelCore.IsExtendParticipantList;
        }

        /// <summary>
        /// The visibility flag is set before the participants view replaces the main content.
        /// </summary>
        private void ShowParticipantsCommandAction(object obj)
        {
            IParticipantsView participantsView = IocContainer.Instance.Resolve<IParticipantsView>();
            participantsView.DataContext = ViewModelCore;
            ViewModelCore.IsParticipantsVisible = true;
            ViewCore.MainContentUserControl = participantsView;
        }

        /// <summary>
        /// The SMS request runs on a background task, while the confirm-code view is queued and
        /// IsBusy is cleared without waiting for it. A failed send later clears busy again and
        /// shows a dialog over the confirm view.
        /// </summary>
        private void GetConfirmationCodeAction(ConfirmCodeModel confirmCodeModel)
        {
            DateTime startTime = default(DateTime);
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
                            // The four known reasons get a numbered prefix, for example "1008 - "
                            // followed by the resource text.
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
                            // Other reasons are mapped by name: a reason named R looks up the
                            // resource "SMSRCaption", without a number prefix.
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
            // Writes the closing performance entry with the same id, 1020, as the opening one.
            Minolor.Common.Loggers.Log.SetInfolog(1020, startTime, "MainController_GetConfirmationCodeAction", WhoisLog.Ip,
                CategoryLog.PerformanceMeasurement, "End GetConfirmationCodeAction");
        }
    }
}
