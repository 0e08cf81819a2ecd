/*
 * Acts as the WPF host that starts, runs and shuts down the desktop client, and gives controllers
 * one place to reach the main window, dialogs and notifications. StartApplication must run first:
 * it prepares the data and recorder folders, applies language and theme, resolves the main
 * controller, fills its plugin list and shows the main view, and most other members dereference
 * that controller afterwards. When the base host runs or refreshes a controller,
 * AfterRunController and RefreshCurrentController place that controller's title, navigation and
 * content views into the main content area. Call and invitation dialogs are held in fields so the
 * matching Close methods can dismiss them, while message boxes route their buttons through
 * InvokeMessageBoxButton, which stores the result, runs the caller's callback and closes the box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Minolor.Common;
using Minolor.Common.Collections;
using Minolor.Common.Commands;
using Minolor.Common.Context;
using Minolor.Common.Data.Model;
using Minolor.Common.Helpers;
using Minolor.Common.IO;
using Minolor.Common.Loggers;
using Minolor.Common.Log;
using Minolor.Common.Pluggin;
using Minolor.Common.ServiceLocators;
using Minolor.Configuration;
using Minolor.Core.Controller;
using Minolor.Core.Host;
using Minolor.Core.Resource;
using Minolor.Core.View;
using Minolor.Core.ViewModel;
using Minolor.UI.WPF.Common;
using Minolor.UI.WPF.Common.Resources;
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Common.Views.MessageBox;
using Minolor.UI.WPF.Controls;
using Minolor.VBS.DataContracts;
using Minolor.VBS.ServiceContracts;
using Minolor.VideoInfra;
using TaldeRio.Host;
using TaldeRio.Network;
using TaldeRio.Views;


namespace TaldeRio
{
    public class WindowHost : HostBase, IWindowHost, IHost
    {
        /// <summary>
        /// Only replaced by ChangeUserStatus after the status service reports success, so a failed
        /// or rejected change leaves the previous value in place.
        /// </summary>
        internal MemberStatus CurrentStatus { get; set; }

        /// <summary>
        /// Read only on the error path of InvokeMessageBoxButton: when set, GotoLastView puts this
        /// view back as the main content and then clears it.
        /// </summary>
        private IView lastMainView;
        /// <summary>
        /// Null until StartApplication resolves it from the container; every member that touches
        /// MainController assumes the application has been started.
        /// </summary>
        private IMainController MainController { get; set; }
        /// <summary>
        /// Both availability flags are set to true at startup, before the network checker begins;
        /// the internal setter lets other code in this assembly update them later.
        /// </summary>
        public bool IsServerAvailable { get; internal set; }
        public bool IsRabbitMQAvailable { get; internal set; }
        public ApplicationStatus AppStatus { get; internal set; }

        private IInviteToRoomView inviteDialog;
        private IDialProgressView dialProgressDialog;
        private IIncommingCallProgressView incomminCallProgressDialog;
        private IDialConnectView dialConnectDialog;
        private IMessageBoxView messageBoxView;



        internal void ShutDown()
        {
            // Down runs first so the running controllers are torn down before their windows are
            // closed underneath them.
            Down();
            // ToList takes a snapshot of the open windows, so closing each one does not change the
            // collection being walked.
            Application.Current.Windows.OfType<Window>().ToList().ForEach(
                (win) =>
                {
                    win.Close();
                }
            );
            // The tray icon is disposed before the main view closes, then the process is killed
            // outright, so nothing after Kill runs and no normal application exit sequence
            // follows.
            if (MainController.ViewCore != null)
            {
                MainController.ViewCore.DisposeTray();
                MainController.ViewCore.Close();
            }
            System.Diagnostics.Process.GetCurrentProcess().Kill();

        }

        internal void UserSinedOut()
        {
            // Signing out drops every run controller and marks the application as having no
            // plugins, leaving the main controller and its window in place.
            ClearControllers();
            AppStatus = ApplicationStatus.NoPluggins;
        }

        public void ExitApplication()
        {
            // Unlike ShutDown, this stops the controllers and the media vendor but closes no
            // windows and does not end the process.
            Down();
            VendorManager.Instance.StopVendor();
        }

        public void StartApplication()
        {
            try
            {
                LogManager.Instance.LogInfo
                (
                    new LogData("organizationalmeeting", string.Format("{0}", "برنامه آغاز شد"))
                );
              

                // Both connections are assumed available at start; the network checker started on
                // the next lines is what can later report otherwise.
                IsServerAvailable = true;

                IsRabbitMQAvailable = true;
                NetworkManager.Instance.StartNetworkChecker();
                LogManager.Instance.LogInfo
                (
                    new LogData("organizationalmeeting", string.Format("{0}", "شبکه در حال کنترل می باشد"))
                );

                //طی دستورات زیر جهت تهیه آدرس های پیش فرض جهت ذخیره فایل 
                //ضبط ویدیو کنفراس
                //و 
                //ذخیره فایلها و مدارک اشتراکی
                //در جلسات

                #region می توان فولدر مورد نظر جهت ذخیره و ادرس اکانفیک سرور را به دلخواه تغییر دهیم
                string dataDirectory = System.IO.Path.Combine(IsolatedStorage.GetMinolorIsolatedRootDirectory(), "Data");
                // Data lives under the isolated storage root while recordings sit beside the
                // executable; each folder is created only when missing, and both paths are
                // published to the session for other components to read.
                string recorderDirectory = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Recorder");
                if (!System.IO.Directory.Exists(dataDirectory))
                {
                    System.IO.Directory.CreateDirectory(dataDirectory);
                }
                if (!System.IO.Directory.Exists(recorderDirectory))
                {
                    System.IO.Directory.CreateDirectory(recorderDirectory);
                }

                ClientContext.Current.Session["datadirectorykey"] = dataDirectory;
                ClientContext.Current.Session["recorderDirectory"] = recorderDirectory;
                #endregion


                #region speed up 
                IWPFResourceHelper resourceHelper = ResourceManager.Instance.CurrentHelper as IWPFResourceHelper;
                Setting setting = IocContainer.Instance.Resolve<IApplicationSettingsHelper>().GetSetting();
                // A stored language wins; with no setting or an empty language the UI falls back
                // to "fa-IR", and the session culture is always set to match whatever was applied.
                if (setting != null && !string.IsNullOrEmpty(setting.Language))
                {
                    resourceHelper.ChangeLanguage(setting.Language);
                    ClientContext.Current.Session["culture"] = setting.Language;
                }
                else
                {
                    resourceHelper.ChangeLanguage("fa-IR");
                    ClientContext.Current.Session["culture"] = "fa-IR";
                }
                LogManager.Instance.LogInfo
               (
                   new LogData("organizationalmeeting", string.Format("{0}", "زبان برنامه اعمال شد"))
               );
                // An empty or missing configured theme falls back to the "Default" theme.
                string themeName = ConfigurationManager.GetApplicationTheme();
                if (string.IsNullOrEmpty(themeName))
                {
                    resourceHelper.SetApplicationTheme("Default");
                    
                }
                else
                {

                    resourceHelper.SetApplicationTheme(themeName);
                }

                LogManager.Instance.LogInfo
              (
                  new LogData("organizationalmeeting", string.Format("{0}", "تم برنامه اعمال شد"))
              );



                MainController = IocContainer.Instance.Resolve<IMainController>();

                LogManager.Instance.LogInfo
              (
                  new LogData("organizationalmeeting", string.Format("{0}", "main صدا زده شد"))
              );

                // A fresh collection is assigned before filling it, so calling StartApplication
                // again rebuilds the list rather than appending duplicates.
                MainController.ViewModelCore.Pluggins = new ObservableCollection<Models.PlugginModel>();
                // Each plugin becomes one model whose caption and image are looked up by resource
                // key; an image resource that is not a BitmapImage leaves ImageSource null rather
                // than failing.
                CurrentPluggins.ToList().ForEach((pluggin) =>
                {
                    Models.PlugginModel plugginModel = new Models.PlugginModel();
                    plugginModel.Id = pluggin.Id;
                    plugginModel.ModuleType = pluggin.StarterControllerType;
                    plugginModel.ModuleName = ResourceManager.Instance.FindStringResource(pluggin.CaptionResourceKey);
                    plugginModel.ImageSource = ResourceManager.Instance.FindResource(pluggin.ImageResourceKey) as BitmapImage;
                    
                    MainController.ViewModelCore.Pluggins.Add(plugginModel);

                });
                #endregion

                #region RUN
                // Run precedes Show so the view exists and is prepared before it is displayed; the
                // window's Top and Left are read only after showing and kept in the session.
                MainController.Run();
                
                MainController.ViewCore.Show();
                ClientContext.Current.Session["maintop"] = MainController.ViewCore.Top;
                ClientContext.Current.Session["mainleft"] = MainController.ViewCore.Left;
                #endregion
            }
            catch (Exception ex)
            {
                // Any startup failure is logged with its own code and then rethrown, so the caller
                // still sees startup fail.
                Log.SetException(99621, "HOST_START_APPLICATION_EXCEPTION_CODE", WhoisLog.Out, CategoryLog.Out, ex.Message, ex.StackTrace);
                throw ex;
            }
        }

        public async Task<bool> InitializeApplication()
        {
            // Completes with whatever DeployAsync reports, letting the caller decide whether to
            // continue to StartApplication.
            return await DeployAsync();
        }


        public void ShowBusyIndicator()
        {
            // Busy state is a flag on the main view model, so the indicator reflects whatever the
            // main view binds to it.
            MainController.ViewModelCore.IsBusy = true;
        }


        public void HideBusyIndicator()
        {
            MainController.ViewModelCore.IsBusy = false;
        }

        /// <summary>
        /// Destroys the controllers the host has run (the modules and their pages); the main
        /// controller, resolved apart, stays.
        /// </summary>
        internal void Cleanup()
        {
            Down();
        }

        internal void ClearExceptions()
        {
            // Empties the collected host errors, which OnExceptionRaised otherwise passes to the
            // main controller all together.
            Exceptions.Clear();
        }

        internal void GotoCurrentController()
        {
            // Re-applies the current controller's views to the main window without running it
            // again.
            AfterRunController();
        }

        internal void DragWindow(IView window)
        {
            // Only WindowBase views can be dragged; any other view is ignored. WPF's DragMove
            // throws if the left mouse button is not pressed, so this belongs in a mouse-down
            // handler.
            if (window is WindowBase)
            {
                (window as WindowBase).DragMove();
            }
        }

        public void SetModuleHeaderView(IView view)
        {
            // Does nothing when the main content is not an IMainContentView, for example before a
            // controller has first been placed.
            IMainContentView mainContentView = MainController.ViewCore.MainContentUserControl as IMainContentView;
            if (mainContentView != null)
            {
                mainContentView.TitleUserControl = view;
            }
        }

        protected override void OnExceptionRaised()
        {
            // Hands every collected error to the main controller in one call; the list is not
            // cleared here, which is what ClearExceptions is for.
            MainController.HandleError(Exceptions.Values.AsEnumerable<HostErrorData>());
        }





        protected override void AfterRunController()
        {
            
            // Controllers that are not UI controllers have no views to place, so the main window
            // is left untouched for them.
            var controller = base.CurrentController as IUIController;
            if (controller != null)
            {
                
                IMainView mainView = MainController.ViewCore;
                IMainContentView mainContentView = null;
                // If the main window does not already host a content view, the controller's shared
                // MainContentView is installed first so the three slots below have somewhere to
                // go.
                if (mainView.MainContentUserControl is IMainContentView)
                {
                    mainContentView = (IMainContentView)mainView.MainContentUserControl;
                }
                else
                {
                    MainController.ViewCore.MainContentUserControl = MainController.MainContentView;
                    mainContentView = MainController.MainContentView;
                }
                mainContentView.TitleUserControl = controller.TitleView;
                mainContentView.NavigationUserControl = controller.NavigationView;
                mainContentView.ControllerContentUserControl = controller.ViewCore;
            }
            
        }

        protected override void RegisterDependencies()
        {
            // Registers the types of this host's own assembly with the dependency container, which
            // is what later Resolve calls for the views rely on.
            RegisterAssemblyDependencies(typeof(WindowHost).Assembly);
        }

        public void CloseInviteToRoomWindow()
        {
            // Each Close method nulls its field after closing, so a second call does nothing and
            // the next Show stores a fresh dialog.
            if (inviteDialog != null)
            {
                inviteDialog.Close();
                inviteDialog = null;
            }
        }

        public void CloseDialProgressWindow()
        {
            if (dialProgressDialog != null)
            {
                dialProgressDialog.Close();
                dialProgressDialog = null;
            }

        }

        public void CloseIncommingCallProgressWindow()
        {
            if (incomminCallProgressDialog != null)
            {
                incomminCallProgressDialog.Close();
                incomminCallProgressDialog = null;
            }
        }

        public void CloseDialConnectWindow()
        {
            if (dialConnectDialog != null)
            {
                dialConnectDialog.Close();
                dialConnectDialog = null;
            }
        }


        protected override void RefreshCurrentController()
        {
            var currentController = base.CurrentController as IUIController;
            if (currentController != null)
            {
                #region set personalcontroller view
                // Assumes the main content is an IMainContentView holding a view; the controller's
                // view is swapped in only when its type differs from what is shown, and Refresh
                // runs in either case.
                if (((IMainContentView)MainController.ViewCore.MainContentUserControl).ControllerContentUserControl.GetType() != currentController.ViewCore.GetType())
                {
                    ((IMainContentView)MainController.ViewCore.MainContentUserControl).ControllerContentUserControl = currentController.ViewCore;
                }
                #endregion
                currentController.Refresh();

            }
        }

        public async Task<bool> ChangeUserStatus(int status)
        {
            try
            {
                IBaseService vbsService = IocContainer.Instance.Resolve<IBaseService>();
                
                // Area code and mobile are parsed to long and joined with a dash, which also drops
                // leading zeros: AreaCode "021" and mobile "5550000" give "21-5550000", 10
                // characters, inside the allowed 8 to 18.
                string mobileNumber = ((long.Parse(ClientContext.Current.Session["AreaCode"].ToString())) + "-" + (long.Parse(ClientContext.Current.Session["mobile"].ToString())));
                // A number outside that length range is logged and turned into an exception, which
                // the catch below converts into a false result, as it also does for a missing or
                // non-numeric session value.
                if (mobileNumber.Length < 8 || mobileNumber.Length > 18)
                {
                    LogManager.Instance.LogInfo(new LogData("callcenter", string.Format("اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.", "WindowHost , ChangeUserStatus ", status, mobileNumber)));
                    throw new Exception();
                }
                MemberStatus memberStatus = (MemberStatus)status;
                // The service call runs on a worker task so the awaiting caller's thread is not
                // blocked while the status change goes through.
                bool statusChanged = await System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    return vbsService.ChangeStatus(memberStatus, mobileNumber);
                });
                if (statusChanged)
                {
                    CurrentStatus = memberStatus;
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Every failure is logged twice, once to the log manager and once with its error
                // code, and the caller only ever sees false.
                LogManager.Instance.LogError(new LogData("core", string.Format("خطا در صدا زدن سرویس تغییر وضعیت {0}", ex.Message)));
                Log.SetException(99626, "ERROR CALING SERVICE STATUS CHANGES", WhoisLog.Out, CategoryLog.Out, ex.Message, ex.StackTrace);
                return false;
            }
        }



        public void ShowInviteToRoomWindow(string inviter, IViewModel viewModel)
        {
            // The dialog is stored in its field before ShowDialog blocks, so
            // CloseInviteToRoomWindow can dismiss it from code that runs while it is open.
            inviteDialog = IocContainer.Instance.Resolve<IInviteToRoomView>();
            inviteDialog.DataContext = viewModel;
            inviteDialog.Sender = inviter;
            inviteDialog.ShowDialog();

        }

        public void ShowIncommingCallProgressWindow(string caller, IViewModel viewModel)
        {
            incomminCallProgressDialog = IocContainer.Instance.Resolve<IIncommingCallProgressView>();
            incomminCallProgressDialog.DataContext = viewModel;
            incomminCallProgressDialog.Caller = caller;
            incomminCallProgressDialog.ShowDialog();

        }

        public void ShowDialProgressWindow(string destination, ICommand cancelCallCommand)
        {
            // Unlike the invite and incoming-call dialogs, both dial dialogs bind to the main view
            // model and get the cancel command passed in.
            dialProgressDialog = IocContainer.Instance.Resolve<IDialProgressView>();
            dialProgressDialog.DataContext = MainController.ViewModelCore;
            dialProgressDialog.Destination = destination;
            dialProgressDialog.CancelDialCommand = cancelCallCommand;
            dialProgressDialog.ShowDialog();
        }
        public void ShowDialConnectWindow(string destination, ICommand cancelCallCommand)
        {
            dialConnectDialog = IocContainer.Instance.Resolve<IDialConnectView>();
            dialConnectDialog.DataContext = MainController.ViewModelCore;
            dialConnectDialog.Destination = destination;
            dialConnectDialog.CancelDialCommand = cancelCallCommand;
            dialConnectDialog.ShowDialog();
        }


        public void ShowMessage(string message)
        {

        }

        public bool CheckMediaTransmiterConnection()
        {
            // Reports only whether the media vendor has been started, not a live connection test.
            return VendorManager.Instance.IsStarted;
        }

        public bool CheckRabbitMQConnection()
        {
            // Asks the messaging channel factory to verify the RabbitMQ channel each time it is
            // called.
            return Minolor.Common.Messaging.ChannelFactory.VerifyRabbitMQChannel();
        }

        public void ShowMainWindow()
        {
            // Sets display mode on the view model before showing, so bindings see the mode as the
            // window appears.
            MainController.ViewModelCore.IsInDisplayMode = true;
            MainController.ViewCore.Show();
        }

        public void ShowStatusMessage(string message, bool autoHide)
        {
            // Always goes to the tray notification.
            NotifyTrayMessage(message);
        }

        public void ShowThrowedMessage()
        {
            ShowDialogMessageBox(ResourceManager.Instance.FindStringResource("ThrowedFromConferenceMessage"));
        }

        public void ShowFaildDirectCallMessage()
        {
            ShowDialogMessageBox(ResourceManager.Instance.FindStringResource("FaildDirectCallMessage"));
        }

        public void ShowConferenceStateMessage()
        {
            // Conference state is shown through the main view model's Title;
            // HideConferenceStateMessage clears it to an empty string.
            MainController.ViewModelCore.Title = ResourceManager.Instance.FindStringResource("ConferenceStateMessage");
        }

        public void HideConferenceStateMessage()
        {
            MainController.ViewModelCore.Title = string.Empty;
        }

        public void SetConferenceStateTime()
        {
            // The title combines the conference state text with the elapsed time held in the
            // session under the conference time key.
            MainController.ViewModelCore.Title = string.Format("{0} {1}", ResourceManager.Instance.FindStringResource("ConferenceStateMessage"), ClientContext.Current.Session[TaldeRio.Controllers.TaldeRioConstants.ConferenceTimeSessionKey]);
        }

        public void HideQuitConferenceWindow()
        {
            // Closes the latest modeless message box; its Closed handler then resets the field to
            // null.
            if (messageBoxView != null)
            {
                messageBoxView.Close();
            }
        }

        public void RunOnDispatcherPriority(object owner, Action action, ActionPriority priority)
        {
            // Background maps to WPF's Background priority and every other value to Normal; the
            // action is queued and this method returns at once.
            Application.Current.Dispatcher.BeginInvoke(action,
                priority == ActionPriority.Background ? System.Windows.Threading.DispatcherPriority.Background : System.Windows.Threading.DispatcherPriority.Normal);
        }

        public void CloseClientBasePanel(object owner)
        {
            var controller = owner as IUIController;
            IMainContentView mainContentView = MainController.ViewCore.MainContentUserControl as IMainContentView;
            // The panel is cleared only when the content currently shown is that very controller's
            // view, so closing a controller that is not on screen changes nothing.
            if (controller != null && mainContentView != null && mainContentView.ControllerContentUserControl == controller.ViewCore)
            {
                mainContentView.ControllerContentUserControl = null;
            }
        }

        /// <summary>
        /// Shows the message box modally and returns the button the user picked.
        /// </summary>
        public Minolor.UI.WPF.Common.MessageBoxResult ShowDialogMessageBox(string message, Minolor.UI.WPF.Common.MessageBoxButton button)
        {
            // The view gets no Tag, so a button press only records Result and closes the box, and
            // ShowDialog then returns that result. It is not kept in messageBoxView, so
            // HideQuitConferenceWindow cannot close it.
            IMessageBoxView view = IocContainer.Instance.Resolve<IMessageBoxView>();
            view.Title = "پیغام";
            view.Button = button;
            view.Message = message;
            view.MessageIcon = MessageBoxIcon.Question;
            view.OkButtonCommand = new RelayCommand(MessageBoxOkButtonAction);
            view.NoButtonCommand = new RelayCommand(MessageBoxNoButtonAction);
            view.YesButtonCommand = new RelayCommand(MessageBoxYesButtonAction);
            view.CancelButtonCommand = new RelayCommand(MessageBoxCancelButtonAction);
            view.ShowDialog();
            return view.Result;
        }

        /// <summary>
        /// Casts to the concrete MainController class, so it throws if the container resolved some
        /// other IMainController.
        /// </summary>
        public void NotifyTrayMessage(string message)
        {
            ((MainController)MainController).ShowNotify(message);
        }
        public void ShowNotification(string message)
        {
            // The shorter overloads fill in an empty sub-message, no icon and no click callback.
            ShowNotification(message, string.Empty, null);
        }
        public void ShowNotification(string message, string subMessage, BitmapImage icon)
        {
            ShowNotification(message, subMessage, icon, null);
        }


        public void ShowNotification(string message, string subMessage, BitmapImage icon, System.Action clickedNotificationCallback)
        {
            // The popup is placed 5 pixels in from the bottom-right corner of the primary screen's
            // working area: with a working area right edge of 1920 and a width of 300, Left
            // becomes 1615.
            ISystemNotificationView alertWindow = IocContainer.Instance.Resolve<ISystemNotificationView>();
            alertWindow.Message = message;
            alertWindow.NotifyIcon = icon;
            alertWindow.SubMessage = subMessage;
            var workArea = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            alertWindow.Left = workArea.Right - alertWindow.Width - 5;
            alertWindow.Top = workArea.Bottom - alertWindow.Height - 5;
            alertWindow.SetClickCallback(clickedNotificationCallback);
            alertWindow.Show();
        }
        public void ShowError(string errorMessage)
        {
            // Wraps the single message in a one-item error list and sends it through the same path
            // as collected host errors.
            var mainController = IocContainer.Instance.Resolve<IMainController>();
            mainController.HandleError(new List<HostErrorData> { new HostErrorData { Message = errorMessage } });
        }

        private void MessageBoxOkButtonAction(object obj)
        {
            // Each button command passes its parameter on as the message box view; a parameter
            // that is not an IMessageBoxView makes InvokeMessageBoxButton return without doing
            // anything.
            InvokeMessageBoxButton(obj as IMessageBoxView, Minolor.UI.WPF.Common.MessageBoxResult.OK);
        }
        private void MessageBoxNoButtonAction(object obj)
        {
            InvokeMessageBoxButton(obj as IMessageBoxView, Minolor.UI.WPF.Common.MessageBoxResult.No);
        }
        private void MessageBoxYesButtonAction(object obj)
        {
            InvokeMessageBoxButton(obj as IMessageBoxView, Minolor.UI.WPF.Common.MessageBoxResult.Yes);
        }
        private void MessageBoxCancelButtonAction(object obj)
        {
            InvokeMessageBoxButton(obj as IMessageBoxView, Minolor.UI.WPF.Common.MessageBoxResult.Cancel);
        }

        private void InvokeMessageBoxButton(IMessageBoxView view, Minolor.UI.WPF.Common.MessageBoxResult result)
        {
            try
            {
                if (view == null)
                {
                    return;
                }
                // The result is stored before any callback runs, so the view's Result already
                // holds it when the callback executes.
                view.Result = result;

                // A box with no callback, or whose Tag is not a result callback, is simply closed.
                if (view.Tag == null)
                {
                    view.Close();
                    return;
                }
                Action<Minolor.UI.WPF.Common.MessageBoxResult> callback = view.Tag as Action<Minolor.UI.WPF.Common.MessageBoxResult>;
                if (callback == null)
                {
                    view.Close();
                    return;
                }
                // The callback runs before the close, so a throwing callback leaves the box open
                // and goes to the catch below.
                callback(result);
                view.Close();
            }
            catch (Exception ex)
            {
                Log.SetException(99616, "HOST_MESSAGE_BOX_COMMAND_EXECUTE_EXCEPTION_CODE", WhoisLog.Out, CategoryLog.Out, ex.Message, ex.StackTrace);
                // After logging, the main window is restored: the saved view when one exists,
                // otherwise the current controller's views are re-applied.
                if (lastMainView == null)
                {
                    GotoCurrentController();
                }
                else
                {
                    GotoLastView();
                }
            }
        }

        private void GotoLastView()
        {
            // The saved view is put back before the controller's views are applied, then cleared
            // so a later failure takes the plain path.
            MainController.ViewCore.MainContentUserControl = lastMainView;
            GotoCurrentController();
            lastMainView = null;
        }


        public void ShowDialogMessageBox(string message, Action<Minolor.UI.WPF.Common.MessageBoxResult> callback = null)
        {
            // The shorter overloads default the title, an OK button and the Information icon.
            ShowDialogMessageBox(message, "پیغام", callback);
        }

        public void ShowDialogMessageBox(string message, string title, Action<Minolor.UI.WPF.Common.MessageBoxResult> callback = null)
        {
            ShowDialogMessageBox(message, title, Minolor.UI.WPF.Common.MessageBoxButton.OK, callback);
        }

        public void ShowDialogMessageBox(string message, string title, Minolor.UI.WPF.Common.MessageBoxButton button, Action<Minolor.UI.WPF.Common.MessageBoxResult> callback = null)
        {
            ShowDialogMessageBox(message, title, button, MessageBoxIcon.Information, callback);
        }

        public void ShowDialogMessageBox(string message, string title, Minolor.UI.WPF.Common.MessageBoxButton button, Minolor.UI.WPF.Common.MessageBoxIcon icon, Action<Minolor.UI.WPF.Common.MessageBoxResult> callback = null)
        {
            // Queued on the dispatcher and returns immediately; the callback, not this method,
            // receives the user's choice.
            Dispatcher.InvokeAsync(new Action(() =>
            {
                // Only one modeless box is kept: an open one is closed before the new one replaces
                // it.
                if (messageBoxView != null)
                {
                    messageBoxView.Close();
                }
                messageBoxView = IocContainer.Instance.Resolve<IMessageBoxView>();
                messageBoxView.MessageIcon = icon;
                messageBoxView.Title = title;
                // The callback travels in Tag, which is where InvokeMessageBoxButton looks for it
                // when a button is pressed.
                messageBoxView.Tag = callback;
                messageBoxView.Button = button;
                messageBoxView.Message = message;
                messageBoxView.OkButtonCommand = new RelayCommand(MessageBoxOkButtonAction);
                messageBoxView.NoButtonCommand = new RelayCommand(MessageBoxNoButtonAction);
                messageBoxView.YesButtonCommand = new RelayCommand(MessageBoxYesButtonAction);
                messageBoxView.CancelButtonCommand = new RelayCommand(MessageBoxCancelButtonAction);
                (messageBoxView as WindowBase).Closed += (s, e) =>
                {
                    // Clearing the field on close keeps HideQuitConferenceWindow and the next call
                    // from touching a closed window.
                    messageBoxView = null;
                };
                messageBoxView.Topmost = true;
                messageBoxView.Show();
            }));

        }

    }
}
