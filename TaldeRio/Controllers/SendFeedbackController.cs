/*
 * Collects user feedback and emails log files to support. Initialized fills a FeedbackModel from
 * session values and binds the send command to a validator that also writes per-field error
 * messages. Sending shows a busy indicator, then a background task gathers .log files from the
 * session data directory and all files from an isolated-storage folder and passes them to
 * MailManager. The result dialog and the removal of the busy indicator are posted back through the
 * dispatcher. The failure, success and exception paths each hide the busy indicator.
 */
using Minolor.Common;
using Minolor.Common.Commands;
using Minolor.Common.Context;
using Minolor.Common.Helpers;
using Minolor.Common.IO;
using Minolor.Common.Loggers;
using Minolor.Common.Network;
using Minolor.Common.ServiceLocators;
using Minolor.Core.Controller;
using Minolor.Core.Resource;
using Minolor.UI.WPF.Common;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.UI.WPF.Common.Models;
using Minolor.UI.WPF.Common.ViewModels;
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Common.Views.Feedback;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;

namespace TaldeRio.Controllers
{
    [Dependency(typeof(ISendFeedbackController), typeof(SendFeedbackController))]
    public class SendFeedbackController : UIController, ISendFeedbackController
    {
        /// <summary>
        /// This hides the base Host with the window-host type. The constructor sets it with an `as`
        /// cast, so it is null when the host is not an IWindowHost.
        /// </summary>
        public new Minolor.Core.Host.IWindowHost Host { get; set; }

        #region constructor

        //Resolver
        public SendFeedbackController(ISendFeedbackView feedbackView,
                                      ISendFeedbackViewModel viewModel,
                                      IFeedbackHeaderView headerView,
                                      Minolor.Core.Host.IHost host)
            : base(feedbackView, viewModel, host)
        {
            ViewCore = base.ViewCore as ISendFeedbackView;
            ViewModelCore = base.ViewModelCore as ISendFeedbackViewModel;
            TitleView = headerView;
            if (TitleView != null)
            {
                TitleView.DataContext = ViewModelCore;
            }
            this.Host = base.Host as Minolor.Core.Host.IWindowHost;
        }

        #endregion

        #region ISendFeedbackController interface
        public ISendFeedbackView ViewCore { get; private set; }
        public ISendFeedbackViewModel ViewModelCore { get; private set; }
        #endregion

        protected override void Initialized()
        {
            base.Initialized();

            ViewModelCore.FeedbackModel = new FeedbackModel();
            ViewModelCore.FeedbackModel.Description = string.Empty;
            ViewModelCore.FeedbackModel.EmailAddress = string.Empty;
            // The direct cast throws if the session holds a non-string value; "mobile" uses
            // ToString instead, so any type works there.
            ViewModelCore.FeedbackModel.Name = (string)ClientContext.Current.Session["displayName"];
            ViewModelCore.FeedbackModel.PhoneNumber = ClientContext.Current.Session["mobile"]?.ToString();
            ViewModelCore.FeedbackModel.EmailAddress = (string)ClientContext.Current.Session["emailaddress"];
            // The model built above becomes the command's validation target through
            // CanExecuteSendFeedBackAction.
            ViewModelCore.SendFeedbackCommand = new RelayCommand<FeedbackModel>(SendFeedbackAction, CanExecuteSendFeedBackAction);

        }

        #region private methods

        /// <summary>
        /// Each time the framework asks whether the command can run, this validation runs again and
        /// rewrites the visible error messages as a side effect.
        /// </summary>
        private bool CanExecuteSendFeedBackAction(FeedbackModel obj)
        {
            bool isValid = true;

            if (obj == null)
            {
                return false;
            }

            // Clearing first removes messages for fields that have become valid since the last
            // check.
            SetErrorToEmpty();

            // Example: an empty name and an empty phone number with the other fields filled give
            // false, with two error messages set.
            if (string.IsNullOrEmpty(obj.Name))
            {
                isValid = false;
                ViewModelCore.ReportNameErrorMessage = ResourceManager.Instance.FindStringResource("GeneralTextInputErrorCaption");
            }
            if (string.IsNullOrEmpty(obj.Description))
            {
                isValid = false;
                ViewModelCore.ReportDescriptionErrorMessage = ResourceManager.Instance.FindStringResource("GeneralTextInputErrorCaption");
            }
            if (string.IsNullOrEmpty(obj.PhoneNumber))
            {
                isValid = false;
                ViewModelCore.ReportPhoneNumberErrorMessage = ResourceManager.Instance.FindStringResource("GeneralTextInputErrorCaption");
            }

            if (string.IsNullOrEmpty(obj.EmailAddress))
            {
                isValid = false;
                ViewModelCore.ReportEmailErrorMessage = ResourceManager.Instance.FindStringResource("GeneralTextInputErrorCaption");
            }
            else
            {
                // The format check reads the address from the view model's FeedbackModel, not from
                // the parameter.
                if (!ApplicationHelper.IsValidMailAddres(ViewModelCore.FeedbackModel.EmailAddress))
                {
                    isValid = false;
                    ViewModelCore.ReportEmailErrorMessage = ResourceManager.Instance.FindStringResource("InvalidEmailErrorCaption");
                }
            }

            if (isValid)
            {
                SetErrorToEmpty();
            }

            return isValid;
        }

        private void SetErrorToEmpty()
        {
            ViewModelCore.HasError = false;
            ViewModelCore.ErrorSummary = string.Empty;
            ViewModelCore.ReportNameErrorMessage = string.Empty;
            ViewModelCore.ReportEmailErrorMessage = string.Empty;
            ViewModelCore.ReportPhoneNumberErrorMessage = string.Empty;
            ViewModelCore.ReportDescriptionErrorMessage = string.Empty;
        }

        private void SendFeedbackAction(FeedbackModel obj)
        {
            // The indicator is shown on the calling UI thread before the work leaves it.
            Host.ShowBusyIndicator();

            // File gathering and sending run off the UI thread; the dialogs and busy-indicator
            // calls are posted back through Dispatcher.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    List<string> attachedFiles = new List<string>();

                    // گزارش خطای کلاینت 
                    string[] filePaths = Directory.GetFiles(Path.Combine(IsolatedStorage.BRABETRO_ISOLATED_ROOT_DIRECTORY, "taldeRioHEX"));

                    // گزارشات داخل پوشه دیتا
                    object dataDirectory = ClientContext.Current.Session["datadirectorykey"];

                    // گزارش خروجی حتما وجود نداشته باشد
                    if (dataDirectory != null && Directory.Exists(dataDirectory.ToString()))
                    {
                        // Only *.log files from the data directory are taken, and they are added
                        // before the isolated-storage files.
                        attachedFiles.AddRange(Directory.EnumerateFiles(dataDirectory.ToString(), "*.log"));
                    }

                    // ارسال فایل های موجود روی سیستم
                    foreach (var path in filePaths)
                    {
                        attachedFiles.Add(path);
                    }

                    // ارسال گزارش به پشتیبانی
                    if (!MailManager.EmailSend("clientsupport@support.example", attachedFiles))
                    {
                        Log.SetInfolog(11111, "dont send Log file", WhoisLog.Client, CategoryLog.Manager, "dont send Log file for support team");

                        // The error state and summary are set on the view model from this
                        // background task.
                        ViewModelCore.HasError = true;
                        ViewModelCore.ErrorSummary = ResourceManager.Instance.FindStringResource("SendFeedBackErrorMessageCaption");

                        Dispatcher.InvokeAsync(() =>
                        {
                            // The message is the number 1021, a dash, then the resource text.
                            Host.ShowDialogMessageBox($"{1021} - {ResourceManager.Instance.FindStringResource("SendLogReportErrorCode")}", null);
                            Host.HideBusyIndicator();
                        });
                    }
                    else
                    {
                        ViewModelCore.HasError = false;
                        // Clearing the description makes validation fail until new text is
                        // entered, so the same report cannot be sent again at once.
                        obj.Description = string.Empty;
                        ViewModelCore.ErrorSummary = ResourceManager.Instance.FindStringResource("SendFeedBackSuccessMessageCaption");

                        Dispatcher.InvokeAsync(() =>
                        {
                            Host.HideBusyIndicator();

                            // On success ErrorSummary holds the success text set above, and the
                            // dialog shows it.
                            Host.ShowDialogMessageBox(ViewModelCore.ErrorSummary, null);
                        });
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while gathering files or sending, including a missing
                    // isolated-storage folder, ends up here; it is logged and the user is told.
                    Log.SetException(98800, "LOGGER_EXCEPTION_CODE", WhoisLog.Client, CategoryLog.UI,
                                     ex.Message, ex.StackTrace);

                    // The exception path shows the same coded message as a failed send and hides
                    // the indicator.
                    Dispatcher.InvokeAsync(() =>
                    {
                        Host.ShowDialogMessageBox($"{1021} - {ResourceManager.Instance.FindStringResource("SendLogReportErrorCode")}", null);
                        Host.HideBusyIndicator();
                    });
                }
            });
        }

        #endregion
    }
}
