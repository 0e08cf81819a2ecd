/*
 * Connects the call-center caller lifecycle to an external integration over a TCP channel. Each
 * overridden lifecycle hook runs the base behavior and pushes a JSON getstate message for the new
 * state. Incoming channel messages are dispatched by type to answer state queries, start or end a
 * call, or reposition the waiting window. Outgoing states are built by CreateStateCommand,
 * serialized by TransmissionManager.ParseSelvotiaMessageToJson and sent through SendMessage,
 * carrying the request's own id when replying and "-1" otherwise. The waiting window and the
 * looping dial tone are shared state, opened when dialing or queuing and torn down together by
 * CloseCallCenterWaitingView, while window geometry lives in ClientContext session keys that move
 * messages write and showing reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.Context;
using Minolor.Common.Log;
using Minolor.Core.Host;
using Minolor.Module.CallCenter.ViewModels;
using Minolor.VBS.ServiceContracts;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.Module.CallCenter.UserControls;
using Minolor.Module.CallCenter.Views;
using AppDomain = System.AppDomain;
using Minolor.Common.ServiceLocators;
using Minolor.Common.Messaging;
using Minolor.Common.Messaging.Actions;
using Minolor.Common.Network;
using Minolor.Common.Event;
using Task = System.Threading.Tasks.Task;
using Thread = System.Threading.Thread;
using System.Media;
using Path = System.IO.Path;
using File = System.IO.File;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Minolor.Common;
using Minolor.Common.Loggers;
using Minolor.UI.WPF.Controls;

namespace Minolor.Module.CallCenter.Integration
{
    /// <summary>
    /// استراتژی کنفرانس فرمانده
    /// </summary>
    public class CustomCallCenterCallerStrategy : DefaultCallCenterCallerStrategy, ICustomCallCenterCallerStrategy
    {
        #region Attributes

        /// <summary>
        /// نمای شماره گیری
        /// </summary>
        private ICallCenterWaitingView _waitingView;

        /// <summary>
        /// Player for the looping dial tone. PlayDialTone sets it, and StopDialTone stops, disposes
        /// and clears it, so it is non-null only while a player created by PlayDialTone has not yet
        /// been torn down.
        /// </summary>
        private SoundPlayer dialingPlayer;
        /// <summary>
        /// Operator id stored by OnReceiveOperatorId and sent as the helper value of the Answered
        /// state when the conference becomes active. OnExtraLoginFailed clears it.
        /// </summary>
        private string _currentConnectedOperatorId;

        #endregion

        #region Constructors

        /// <summary>
        /// سازنده کلاس
        /// </summary>
        /// <param name="viewModel">مدل نمایشی فرمانده</param>
        /// <param name="vbsService">سرویس دسترسی به خمینه مجازی</param>
        /// <param name="callCenterView">نمای فرمانده</param>
        /// <param name="callerView">نمای تماس گیرنده</param>
        /// <param name="conferenceController">کنترل کننده کار با جلسات</param>
        /// <param name="host">کانتینر میزبان نمای فرمانده</param>
        public CustomCallCenterCallerStrategy(ICallCenterViewModel viewModel, IBaseService vbsService, ICallCenterView callCenterView, ICallCenterCallerView callerView, 
                                              IConferenceController conferenceController, IHost host) : 
            base(viewModel, vbsService, callCenterView, callerView, conferenceController, host)
        {
            // Replaces the inherited BeforeShowConferenceStrategy with an instance resolved from
            // the IoC container at construction time.
            BeforeShowConferenceStrategy = IocContainer.Instance.Resolve<Behaviors.SelvotiaBeforeShowConferenceStrategy>();
        }

        /// <summary>
        /// Pushes an unsolicited ready state straight to the TCP integration channel with request
        /// id "-1". Unlike SendMessage, it sends on the calling thread inside its own try/catch, so
        /// a failed cast or send is logged as 96218 rather than thrown into OnStart.
        /// </summary>
        private void SendReadyMessage()
        {
            try
            {
                TcpChannel integrationTcpChannel = (TcpChannel)ChannelFactory.GetChannelIfExists(ChannelTypes.TcpChannel);
                if (integrationTcpChannel != null)
                {
                    // Builds the same getstate shape as CreateStateCommand, but with the lowercase
                    // state "ready" and an empty helper.
                    Dictionary<string, Dictionary<string, string>> command = new Dictionary<string, Dictionary<string, string>>();
                    Dictionary<string, string> stateParameters = new Dictionary<string, string>();
                    stateParameters.Add("success", "true");
                    stateParameters.Add("state", "ready");
                    stateParameters.Add("helper", "");
                    // The start stamp is local time written as 14 digits, from year down to
                    // second.
                    stateParameters.Add("start", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    command.Add("getstate", stateParameters);

                    string messageJson = TransmissionManager.ParseSelvotiaMessageToJson("-1", command);
                    integrationTcpChannel.SendMessage(new ChannelMessage(messageJson, "", integrationTcpChannel.Options.DestinationUri));
                }
                else
                {
                    // Without a channel, nothing is sent; only the two info logs are written.
                    LogManager.Instance.LogInfo(new LogData("callcenter", "کانال ارتباطی Selvotia برای ارسال ready یافت نشد"));
                    Log.SetInfolog(11111, "کانال ارتباطی Selvotia برای ارسال ready ", WhoisLog.Integration, CategoryLog.Callcenter, "کانال ارتباطی Selvotia برای ارسال ready ");
                }

            }
            catch (Exception ex)
            {
                Log.SetException(96218, "CALL_CENTER_SEND_READY_MESSAGE_EXCEPTION_CODE", WhoisLog.Integration, CategoryLog.Shell, ex.Message, ex.StackTrace);
            }
        }

        #endregion

        #region Methods
        #region Override

        /// <summary>
        /// راه اندازی استراتژی
        /// </summary>
        protected override void OnStart()
        {
            // Base startup runs first. The handler is then subscribed for every
            // NetworkChannelMessage, and the ready state is pushed only when the TCP integration
            // channel verifies.
            base.OnStart();
            EventAggregatorManager.Current.GetEvent<CompositeMessage<NetworkChannelMessage>>().Subscribe(ChannelMessageHandler);

            if (ChannelFactory.VerifyTcpIntegrationChannel())
            {
                SendReadyMessage();
            }

        }
        /// <summary>
        /// توقف استراتژی
        /// </summary>
        protected override void OnStopStrategy()
        {
            base.OnStopStrategy();
            // Unsubscribes the same handler that OnStart subscribed, so channel messages stop
            // reaching this strategy once it stops.
            EventAggregatorManager.Current.GetEvent<CompositeMessage<NetworkChannelMessage>>().UnSubscribe(ChannelMessageHandler);

        }
        /// <summary>
        /// پایان کنفرانس
        /// </summary>
        protected override void OnConferenceEnd()
        {
            // The end state is pushed before the base conference teardown runs.
            SendEndedStateResponse("-1");
            base.OnConferenceEnd();
        }
        /// <summary>
        /// الحاق مدعو شونده به کنفرانس و آغاز فعال کنفرانس
        /// </summary>
        protected override void OnConferenceActive()
        {
            // Reports Answered with the operator id captured by OnReceiveOperatorId, which is null
            // if none arrived. It then lets the base activate the conference and closes the
            // waiting window and dial tone.
            SendAnsweredStateResponse("-1", _currentConnectedOperatorId);
            base.OnConferenceActive();
            CloseCallCenterWaitingView();
        }
        /// <summary>
        /// ورود خارجی اپراتوری به کنفرانس
        /// </summary>
        protected override void OnExtraLoginFailed()
        {
            // After the base handling, the stored operator id is cleared so a later Answered push
            // cannot reuse it. The integration then receives state "103" followed by end.
            base.OnExtraLoginFailed();
            // Reset the current connected operator
            _currentConnectedOperatorId = null;
            SendLoginFailedStateResponse("-1");
            // The call with operator is closed
            SendEndedStateResponse("-1");
            CloseCallCenterWaitingView();
        }
        /// <summary>
        /// ارسال تماس به اپراتور
        /// </summary>
        protected override void OnDialingToOperator()
        {
            // Opens the waiting window before pushing Calling. The dial tone does not start here;
            // it starts in OnQueuedCallToOperator.
            base.OnDialingToOperator();
            ShowCallCenterWaitingView();
            SendCallingStateReponse("-1");
        }

        /// <summary>
        /// حالت صف
        /// </summary>
        protected override void OnQueuedCallToOperator()
        {
            // Pushes Queued and starts the looping dial tone, which keeps playing until
            // CloseCallCenterWaitingView calls StopDialTone.
            base.OnQueuedCallToOperator();
            SendQueuedStateResponse("-1");
            PlayDialTone();
        }

        /// <summary>
        /// فراخوانی لغو تماس با اپراتور
        /// </summary>
        protected override void OnCancelCallToOperator()
        {
            // Closes the window and tone and pushes end before the base cancel logic runs.
            CloseCallCenterWaitingView();
            SendEndedStateResponse("-1");
            base.OnCancelCallToOperator();
        }
        
        /// <summary>
        /// شکست در تماس با اپراتور
        /// </summary>
        protected override void OnFailedDialingToOperator()
        {
            // After the base failure handling, closes the window and tone, then pushes state "106"
            // followed by end.
            base.OnFailedDialingToOperator();
            CloseCallCenterWaitingView();
            SendDialingFailedStateResponse("-1");
            SendEndedStateResponse("-1");
        }

        /// <summary>
        /// Keeps the operator id so OnConferenceActive can report it.
        /// </summary>
        protected override void OnReceiveOperatorId(string operatorId)
        {
            base.OnReceiveOperatorId(operatorId);
            _currentConnectedOperatorId = operatorId;
        }

        /// <summary>
        /// Mirrors network availability to the integration with request id "-1": state "100" when
        /// available and "101" when not.
        /// </summary>
        protected override void OnNetworkStatusChanged(bool isAvalable)
        {
            base.OnNetworkStatusChanged(isAvalable);
            if (isAvalable)
            {
                SendNetworkAvailableStateResponse("-1");
            }
            else
            {
                SendNetworkUnAvailableStateResponse("-1");
            }
        }

        /// <summary>
        /// Follows the same pattern for the RabbitMQ connection, pushing "104" when available and
        /// "105" when not.
        /// </summary>
        protected override void OnRabbitMQStatusChanged(bool isAvalable)
        {
            base.OnRabbitMQStatusChanged(isAvalable);
            if (isAvalable)
            {
                SendRabbitMQAvailableStateResponse("-1");
            }
            else
            {
                SendRabbitMQUnAvailableStateResponse("-1");
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// پخش صدای شماره گیری
        /// </summary>
        private void PlayDialTone()
        {
            // Uses the configured file only when its value is non-empty, is not "default" and
            // names an existing file. Otherwise it plays recorder/dialtone.wav under the
            // application base directory.
            try
            {
                string ringTonePath = string.Empty;
                // Parameter keys are lowercased before being compared with DIALTONE_FILE_PATH_KEY,
                // so the case of the configured key is ignored only on the parameter side.
                if (Parameters.Any(condition => condition.Key.ToLower().Equals(DIALTONE_FILE_PATH_KEY)))
                {
                    // SingleOrDefault throws when two parameters match after lowercasing. The
                    // catch below then logs 96210 and no tone plays.
                    var dialToneCondition = Parameters.SingleOrDefault(condition => condition.Key.ToLower().Equals(DIALTONE_FILE_PATH_KEY));
                    if (dialToneCondition != null && !string.IsNullOrEmpty(dialToneCondition.Value) && !dialToneCondition.Value.Equals("default"))
                    {
                        ringTonePath = dialToneCondition.Value;
                    }

                    // When no configured value was taken, ringTonePath names no file and fails
                    // this check, so the default path is used here as well.
                    if (!File.Exists(ringTonePath))
                    {
                        // استفاده از مسیر پیش فرض
                        ringTonePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "recorder", "dialtone.wav");
                    }

                }
                else
                {
                    // استفاده از مسیر پیش فرض
                    ringTonePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "recorder", "dialtone.wav");
                }
                // The player is created even if the default file is absent. A missing or
                // unreadable file makes PlayLooping throw, and the catch then disposes the player
                // and logs 96210.
                dialingPlayer = new SoundPlayer(ringTonePath);
                dialingPlayer.PlayLooping();
            }
            catch (Exception ex)
            {
                if (dialingPlayer != null)
                {
                    dialingPlayer.Dispose();
                    dialingPlayer = null;
                }
                Log.SetException(96210, "CALL_CENTER_SELVOTIA_PLAYRINGTONE_EXCEPTION_CODE", WhoisLog.Integration, CategoryLog.Shell, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// توقف صدای شماره گیری
        /// </summary>
        private void StopDialTone()
        {
            // If Stop or Dispose throws, the catch still clears the field, so the next
            // PlayDialTone works with a fresh player.
            try
            {
                if (dialingPlayer != null)
                {
                    dialingPlayer.Stop();
                    dialingPlayer.Dispose();
                    dialingPlayer = null;
                }
            }
            catch (Exception ex)
            {
                dialingPlayer = null;
                Log.SetException(96219, "CALL_CENTER_SELVOTIA_STOP_PLAYRINGTONE_EXCEPTION_CODE", WhoisLog.Integration, CategoryLog.Shell, ex.Message, ex.StackTrace);
            }
        }


        /// <summary>
        /// ارسال پیام از طریق کانال یکپارچه سازی
        /// </summary>
        private void SendMessage(string msg)
        {
            // Sends on a separate task so lifecycle hooks and the channel handler do not wait on
            // the network. The channel is looked up when the task runs, and if none exists the
            // message is dropped without a log.
            Task.Factory.StartNew(() =>
                                  {
                                      TcpChannel integrationTcpChannel = (TcpChannel)ChannelFactory.GetChannelIfExists(ChannelTypes.TcpChannel);
                                      if (integrationTcpChannel != null)
                                      {
                                          integrationTcpChannel.SendMessage(new ChannelMessage(msg, "", integrationTcpChannel.Options.DestinationUri));
                                      }
                                      return;
                                  });
        }

        private void ShowCallCenterWaitingView()
        {
            // All window work is handed to the Dispatcher wrapper's InvokeAsync. Any failure,
            // including an unparsable session value, is logged as 96216, and if it happens before
            // Show the window is not shown.
            Minolor.UI.WPF.Common.Dispatcher.InvokeAsync(() =>
            {
                try
                {
                    System.Windows.Forms.Screen primaryScren = Screen.PrimaryScreen;
                    // Missing session geometry defaults to the primary screen's working area. The
                    // window fills that area until a move message overwrites the keys.
                    if (ClientContext.Current.Session["conferencetop"] == null)
                        ClientContext.Current.Session["conferencetop"] = primaryScren.WorkingArea.Top;

                    if (ClientContext.Current.Session["conferenceleft"] == null)
                        ClientContext.Current.Session["conferenceleft"] = primaryScren.WorkingArea.Left;

                    if (ClientContext.Current.Session["conferencewidth"] == null)
                        ClientContext.Current.Session["conferencewidth"] = primaryScren.WorkingArea.Width;

                    if (ClientContext.Current.Session["conferenceheight"] == null)
                        ClientContext.Current.Session["conferenceheight"] = primaryScren.WorkingArea.Height;

                    // Values are read back through ToString and int.Parse. Both the int defaults
                    // above and the sums written by MoveApplicationMessage parse to the same
                    // numbers.
                    int top = int.Parse(ClientContext.Current.Session["conferencetop"].ToString());
                    int left = int.Parse(ClientContext.Current.Session["conferenceleft"].ToString());
                    int width = int.Parse(ClientContext.Current.Session["conferencewidth"].ToString());
                    int height = int.Parse(ClientContext.Current.Session["conferenceheight"].ToString());

                    // The view is resolved from the container on each show and bound to the
                    // strategy view model. MoveWaitingWindow and CloseCallCenterWaitingView act on
                    // the reference held in _waitingView.
                    _waitingView = IocContainer.Instance.Resolve<ICallCenterWaitingView>();
                    _waitingView.DataContext = StrategyViewModel;

                    // The window is positioned before Show, so it appears at the stored geometry.
                    MoveWaitingWindow(left, top, width, height);

                    string waitingHtml = string.Empty;
                    // Uses the same lowercase key match as the dial tone. A configured page is
                    // used as given, with no existence check, and waiting.html in the base
                    // directory is used otherwise. Duplicate matching keys throw before Show.
                    if (Parameters.Any(condition => condition.Key.ToLower().Equals(WAITING_HTML_FILE_PATH_KEY)))
                    {
                        waitingHtml = Parameters.SingleOrDefault(condition => condition.Key.ToLower().Equals(WAITING_HTML_FILE_PATH_KEY)).Value;
                    }
                    else
                    {
                        waitingHtml = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "waiting.html");
                    }


                    _waitingView.Show();
                    _waitingView._BringToFront();
                    _waitingView.NavigateTo(waitingHtml);
                }
                catch (Exception ex)
                {
                    Log.SetException(96216, "CALL_CENTER_SHOW_WAITING_VIEW_EXCEPTION_CODE", WhoisLog.Integration, CategoryLog.Shell, ex.Message, ex.StackTrace);
                }
            });
        }

        /// <summary>
        /// Stops the dial tone and closes the waiting window together. The view is cast to
        /// WindowBase for Close and then cleared, so further calls find it null and only stop the
        /// tone.
        /// </summary>
        private void CloseCallCenterWaitingView()
        {
            Minolor.UI.WPF.Common.Dispatcher.InvokeAsync(() =>
               {
                    try
                    {
                        StopDialTone();
                        if (_waitingView != null)
                        {
                            (_waitingView as WindowBase).Close();
                            _waitingView = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.SetException(96217, "CALL_CENTER_CLOSE_WAITING_VIEW_EXCEPTION_CODE", WhoisLog.Integration, CategoryLog.Shell, ex.Message, ex.StackTrace);
                    }
               });
        }

        /// <summary>
        /// Each Send...Response method below builds a getstate command with its own state string
        /// and an empty helper, serializes it against the given request id and passes it to
        /// SendMessage.
        /// </summary>
        private void SendReadyStateResponse(string requestId)
        {
            Dictionary<string, Dictionary<string, string>> command = CreateStateCommand("Ready", string.Empty);

            string messageJson = TransmissionManager.ParseSelvotiaMessageToJson(requestId, command);
            SendMessage(messageJson);
        }

        /// <summary>
        /// End is pushed by most hooks after a call closes or fails. It is also the reply to a
        /// state query when the server or RabbitMQ is unreachable.
        /// </summary>
        private void SendEndedStateResponse(string requestId)
        {
            Dictionary<string, Dictionary<string, string>> command = CreateStateCommand("end", string.Empty);

            string messageJson = TransmissionManager.ParseSelvotiaMessageToJson(requestId, command);
            SendMessage(messageJson);
        }

        private void SendCallingStateReponse(string requestId)
        {
            Dictionary<string, Dictionary<string, string>> command = CreateStateCommand("Calling", string.Empty);

            string messageJson = TransmissionManager.ParseSelvotiaMessageToJson(requestId, command);
            SendMessage(messageJson);
        }

        /// <summary>
        /// Queued is both the push from OnQueuedCallToOperator and the reply to a state query in
        /// cancel mode or when no other condition holds.
        /// </summary>
        private void SendQueuedStateResponse(string requestId)
        {
            Dictionary<string, Dictionary<string, string>> command = CreateStateCommand("Queued", string.Empty);

            string messageJson = TransmissionManager.ParseSelvotiaMessageToJson(requestId, command);
            SendMessage(messageJson);
        }

        private void SendWaitingStateResponse(string requestId)
        {
            Dictionary<string, Dictionary<string, string>> command = CreateStateCommand("Waiting", string.Empty);

            string messageJson = TransmissionManager.ParseSelvotiaMessageToJson(requestId, command);
            SendMessage(messageJson);
        }

        /// <summary>
        /// From here on, the state strings are numeric codes passed through unchanged.
        /// </summary>
        private void SendLoginFailedStateResponse(string requestId)
        {
            Dictionary<string, Dictionary<string, string>> command = CreateStateCommand("103", string.Empty);

            string messageJson = TransmissionManager.ParseSelvotiaMessageToJson(requestId, command);
            SendMessage(messageJson);
        }

        private void SendLoginSuccessStateResponse(string requestId)
        {
            Dictionary<string, Dictionary<string, string>> command = CreateStateCommand("102", string.Empty);

            string messageJson = TransmissionManager.ParseSelvotiaMessageToJson(requestId, command);
            SendMessage(messageJson);
        }

        private void SendDialingFailedStateResponse(string requestId)
        {
            Dictionary<string, Dictionary<string, string>> command = CreateStateCommand("106", string.Empty);

            string messageJson = TransmissionManager.ParseSelvotiaMessageToJson(requestId, command);
            SendMessage(messageJson);
        }

        /// <summary>
        /// Sent, followed by end, when a hide request arrives while the conference controller is
        /// idle.
        /// </summary>
        private void SendIdleStateResponse(string requestId)
        {
            Dictionary<string, Dictionary<string, string>> command = CreateStateCommand("107", string.Empty);

            string messageJson = TransmissionManager.ParseSelvotiaMessageToJson(requestId, command);
            SendMessage(messageJson);
        }

        /// <summary>
        /// Reply to a show request that arrives during a conference.
        /// </summary>
        private void SendIsInConferenceResponse(string requestId)
        {
            Dictionary<string, Dictionary<string, string>> command = CreateStateCommand("108", string.Empty);

            string messageJson = TransmissionManager.ParseSelvotiaMessageToJson(requestId, command);
            SendMessage(messageJson);
        }

        /// <summary>
        /// Reply to a show request that arrives while a call to the center is in progress.
        /// </summary>
        private void SendIsInCallModeResponse(string requestId)
        {
            Dictionary<string, Dictionary<string, string>> command = CreateStateCommand("109", string.Empty);

            string messageJson = TransmissionManager.ParseSelvotiaMessageToJson(requestId, command);
            SendMessage(messageJson);
        }

        /// <summary>
        /// مدیریت پیغام های دریافتی از کانال یکپارچه سازی
        /// </summary>
        /// <param name="obj"></param>
        private void ChannelMessageHandler(NetworkChannelMessage obj)
        {

            #region GetStateApplicationMessage

            // Message types are tested in order and each handled branch returns, so a message
            // matching several types is handled only by the first. Types that match none are
            // ignored.
            if (obj is GetStateApplicationMessage)
            {
                var stateMessage = (obj as GetStateApplicationMessage);
                // A state query is answered by the first true condition, in this order: server
                // down, RabbitMQ down, in conference, in call mode, in cancel mode, then the
                // fallback. For example, a query during a conference while RabbitMQ is down gets
                // end, not Answered.
                if (!Host.IsServerAvailable)
                {
                    SendEndedStateResponse(stateMessage.RequestId);
                    LogManager.Instance.LogInfo(new LogData("callcenter", "پیغام عدم دسترسی سرور وی بی اس در جواب درخواست وضعیت برای Selvotia با end ارسال شد"));
                    Log.SetInfolog(11111, "Vbs Server is Not Avalible and send End Message", WhoisLog.Integration, CategoryLog.GetState, "Vbs Server is Not Avalible and send End Message");
                }
                else if (!Host.IsRabbitMQAvailable)
                {
                    SendEndedStateResponse(stateMessage.RequestId);
                    LogManager.Instance.LogInfo(new LogData("callcenter", "پیغام عدم دسترسی سرور ربیط ام کیو در جواب درخواست وضعیت برای Selvotia با end ارسال شد"));
                    Log.SetInfolog(11111, "Rabbit Server is Not Avalible and send End Message", WhoisLog.Integration, CategoryLog.GetState, "Rabbit Server is Not Avalible and send End Message");
                }
                else if (ConferenceController.IsInConference)
                {
                    // This Answered carries an empty helper, unlike the push from
                    // OnConferenceActive, which carries the operator id.
                    SendAnsweredStateResponse(stateMessage.RequestId, "");
                    LogManager.Instance.LogInfo(new LogData("callcenter", "جواب درخواست وضعیت برای Selvotia ارسال شد. در حال کنفرانس"));
                    Log.SetInfolog(11111, "Send In Conference status Message", WhoisLog.Integration, CategoryLog.GetState, "Send In Conference status Message");
                }
                else if (StrategyViewModel.IsInCallMode)
                {
                    SendCallingStateReponse(stateMessage.RequestId);
                    LogManager.Instance.LogInfo(new LogData("callcenter", "جواب درخواست وضعیت برای Selvotia ارسال شد. در حال تماس با مرکز تماس"));
                    Log.SetInfolog(11111, "Send Calling status Message", WhoisLog.Integration, CategoryLog.GetState, "Send Calling status Message");

                }
                else if (StrategyViewModel.IsInCancelMode)
                {
                    // Cancel mode and the fallback both reply Queued; the fallback also logs
                    // Host.AppStatus.
                    SendQueuedStateResponse(stateMessage.RequestId);
                    LogManager.Instance.LogInfo(new LogData("callcenter", "جواب درخواست وضعیت برای Selvotia ارسال شد. آماده برای دریافت تماس از سوی اپراتور"));
                    Log.SetInfolog(11111, "Ready To Recive Call from Oparator and send status", WhoisLog.Integration, CategoryLog.GetState, "Ready To Recive Call from Oparator and send status");
                }
                else
                {
                    SendQueuedStateResponse(stateMessage.RequestId);
                    LogManager.Instance.LogInfo(new LogData("callcenter", "جواب درخواست وضعیت برای Selvotia ارسال شد. وضعیت تشخیص داده نشده است." + Host.AppStatus.ToString()));
                    Log.SetInfolog(11111, string.Format("Status is Not Detect, send Status for App Luncher : {0}", Host.AppStatus.ToString()), WhoisLog.Integration, CategoryLog.GetState, string.Format("Status is Not Detect, send Status for App Luncher : {0}", Host.AppStatus.ToString()));

                }
                return;
            }

            #endregion GetStateApplicationMessage

            #region ShowApplicationMessage

            if (obj is ShowApplicationMessage)
            {
                var message = (obj as ShowApplicationMessage);
                // A hidden show request ends whatever is in progress. When idle, it replies "107"
                // then end under the request id. In a conference, it pushes end with "-1" and
                // leaves. Otherwise, it replies end and runs the view model's cancel command if
                // one exists.
                if (message.Hidden)
                {
                    Log.SetInfolog(11111, "Show Application Message is Not Hidden", WhoisLog.Integration, CategoryLog.GetState, "Show Application Message is Not Hidden");
                    if (ConferenceController.Status == UI.WPF.Common.ConferenceStatus.Idle)
                    {
                        SendIdleStateResponse(message.RequestId);
                        SendEndedStateResponse(message.RequestId);
                    }
                    else if (ConferenceController.IsInConference)
                    {
                        SendEndedStateResponse("-1");
                        ConferenceController.LeaveConference();
                    }
                    else
                    {
                        SendEndedStateResponse(message.RequestId);
                        if (StrategyViewModel.CancelCallToOperatorCommand != null)
                            StrategyViewModel.CancelCallToOperatorCommand.Execute(null);
                    }

                }
                else
                {
                    // Unavailability is reported as end, "101" and "105", but this branch does not
                    // return. The conference and call checks below still run, and with neither
                    // active, the call command is still executed.
                    if (!Host.IsServerAvailable || !Host.IsRabbitMQAvailable)
                    {
                        Log.SetInfolog(11111, string.Format("Host avalibility : {0} and Rabbit avalibility : {1}", Host.IsServerAvailable, Host.IsRabbitMQAvailable), WhoisLog.Integration, CategoryLog.GetState, string.Format("Host avalibility : {0} and Rabbit avalibility : {1}", Host.IsServerAvailable, Host.IsRabbitMQAvailable));
                        SendEndedStateResponse(message.RequestId);
                        SendNetworkUnAvailableStateResponse(message.RequestId);
                        SendRabbitMQUnAvailableStateResponse(message.RequestId);
                    }

                    // Only one of three outcomes runs: a busy conference or call is reported back,
                    // and otherwise the view model's call command is executed if it exists.
                    if (ConferenceController.IsInConference)
                    {
                        SendIsInConferenceResponse(message.RequestId);
                        LogManager.Instance.LogInfo(new LogData("callcenter", "پیغام show در زمان کنفرانس از Selvotia دریافت گردید"));
                        Log.SetInfolog(1500, "Show_Message_Recive_LaterIs In Conference : True", WhoisLog.Integration, CategoryLog.GetState, "Show_Message_Recive_Later Is In Conference: True");

                    }
                    else if (StrategyViewModel.IsInCallMode)
                    {
                        SendIsInCallModeResponse(message.RequestId);
                        LogManager.Instance.LogInfo(new LogData("callcenter", "پیغام show در زمان برقراری ارتباط با مرکز تماس از Selvotia دریافت گردید"));
                        Log.SetInfolog(1500, "Show_Message_Recive_Later", WhoisLog.Integration, CategoryLog.GetState, "Show_Message_Recive_Later");
                    }
                    else
                    {
                        //پیغام نمایش حالت شماره گیری و انتظار برای تماس
                        if (StrategyViewModel.CallToOperatorCommand != null)
                            StrategyViewModel.CallToOperatorCommand.Execute(null);
                    }
                }

                return;
            }

            #endregion ShowApplicationMessage

            #region MoveApplicationMessage

            // Move requests store absolute geometry in the session and reposition an open waiting
            // window. Without a ScreenId, the primary screen's bounds are the origin.
            if (obj is MoveApplicationMessage)
            {
                var moveCommandMessage = (obj as MoveApplicationMessage);
                Screen workingScreen = Screen.PrimaryScreen;

                LogManager.Instance.LogInfo(new LogData("callcenter", "پیغام Move از Selvotia دریافت گردید"));
                Log.SetInfolog(11111, "Recive command move from selvotia", WhoisLog.Integration, CategoryLog.Callcenter, "Recive command move from selvotia");

                if (!string.IsNullOrEmpty(moveCommandMessage.ScreenId))
                {
                    // An unparsable ScreenId is logged as 96220 and leaves monitorId at 0, so the
                    // first entry of Screen.AllScreens is used.
                    int monitorId = 0;
                    try
                    {
                        monitorId = Int32.Parse(moveCommandMessage.ScreenId);
                    }
                    catch (Exception ex)
                    {
                        Log.SetException(96220, string.Format("moveCommandMessage.ScreenId : {0}", moveCommandMessage.ScreenId), WhoisLog.Integration, CategoryLog.Shell, ex.Message, ex.StackTrace);
                    }
                    
                    try
                    {
                        // An index outside Screen.AllScreens throws, and the catch falls back to
                        // the primary screen. For example, ScreenId "3" on a two-monitor system
                        // uses the primary screen.
                        workingScreen = Screen.AllScreens[monitorId];
                    }
                    catch
                    {
                        workingScreen = Screen.PrimaryScreen;
                    }
                    
                    LogManager.Instance.LogInfo(new LogData("callcenter", "شماره مانیتور ارسالی : " + monitorId));
                    Log.SetInfolog(11111, string.Format("monitorID {0} sending", monitorId), WhoisLog.Integration, CategoryLog.Callcenter, string.Format("monitorID {0} sending", monitorId));
                }
                Log.SetException(96220, string.Format("moveCommandMessage.ScreenId : {0}", moveCommandMessage.ScreenId), WhoisLog.Integration, CategoryLog.Shell, string.Format("moveCommandMessage.ScreenId : {0}", moveCommandMessage.ScreenId), null);
                // Top and Left are offsets from the chosen screen's Bounds and are stored as
                // absolute coordinates. For example, bounds left 1920 with Left 100 stores 2020.
                // Width and Height are stored as given. An empty Top, Left, Width or Height throws
                // InvalidOperationException at its .Value, leaving any earlier keys already
                // written.
                ClientContext.Current.Session["conferencetop"] = workingScreen.Bounds.Top + moveCommandMessage.Top.Value;
                ClientContext.Current.Session["conferenceleft"] = workingScreen.Bounds.Left + moveCommandMessage.Left.Value;
                ClientContext.Current.Session["conferencewidth"] = moveCommandMessage.Width.Value;
                ClientContext.Current.Session["conferenceheight"] = moveCommandMessage.Height.Value;

                // The session keys are written even with no window open, so a later
                // ShowCallCenterWaitingView reads them. MoveWaitingWindow itself does nothing
                // while _waitingView is null.
                Minolor.UI.WPF.Common.Dispatcher.InvokeAsync(() =>
                {
                    MoveWaitingWindow(workingScreen.Bounds.Left + moveCommandMessage.Left.Value, workingScreen.Bounds.Top + moveCommandMessage.Top.Value, moveCommandMessage.Width.Value, moveCommandMessage.Height.Value);
                });

            }

            #endregion MoveApplicationMessage
        }

        /// <summary>
        /// Availability states are pushed by the status hooks; the unavailable ones are also sent
        /// in reply to show requests.
        /// </summary>
        private void SendNetworkAvailableStateResponse(string requestId)
        {
            Dictionary<string, Dictionary<string, string>> command = CreateStateCommand("100", string.Empty);

            string messageJson = TransmissionManager.ParseSelvotiaMessageToJson(requestId, command);
            SendMessage(messageJson);
        }

        private void SendRabbitMQAvailableStateResponse(string requestId)
        {
            Dictionary<string, Dictionary<string, string>> command = CreateStateCommand("104", string.Empty);

            string messageJson = TransmissionManager.ParseSelvotiaMessageToJson(requestId, command);
            SendMessage(messageJson);
        }

        private void SendNetworkUnAvailableStateResponse(string requestId)
        {
            Dictionary<string, Dictionary<string, string>> command = CreateStateCommand("101", string.Empty);

            string messageJson = TransmissionManager.ParseSelvotiaMessageToJson(requestId, command);
            SendMessage(messageJson);
        }

        private void SendRabbitMQUnAvailableStateResponse(string requestId)
        {
            Dictionary<string, Dictionary<string, string>> command = CreateStateCommand("105", string.Empty);

            string messageJson = TransmissionManager.ParseSelvotiaMessageToJson(requestId, command);
            SendMessage(messageJson);
        }

        /// <summary>
        /// Forwards to the view only while a window is open. The view's MoveWindow receives top
        /// first and left second, the reverse of this method's parameter order.
        /// </summary>
        private void MoveWaitingWindow(int left, int top, int width, int height)
        {
            if (_waitingView != null)
            {
                _waitingView.MoveWindow(top, left, width, height);
            }
        }

        /// <summary>
        /// The default operatorId is empty, so replies to state queries carry no helper.
        /// </summary>
        private void SendAnsweredStateResponse(string requestId, string operatorId = "")
        {
            Dictionary<string, Dictionary<string, string>> command = CreateStateCommand("Answered", operatorId);

            string messageJson = TransmissionManager.ParseSelvotiaMessageToJson(requestId, command);
            SendMessage(messageJson);
        }

        /// <summary>
        /// Every pushed state uses this shape: one "getstate" entry holding success "true", the
        /// given state and helper, and the current local time as 14 digits from year to second. A
        /// new dictionary is built on each call, so no command is shared between messages.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> CreateStateCommand(string state, string helper)
        {
            var commandSet = new Dictionary<string, Dictionary<string, string>> { { "getstate", new Dictionary<string, string>() } };
            commandSet["getstate"].Add("success", "true");
            commandSet["getstate"].Add("state", state);
            commandSet["getstate"].Add("helper", helper);
            commandSet["getstate"].Add("start", DateTime.Now.ToString("yyyyMMddHHmmss"));

            return commandSet;
        }

        #endregion Private

        #endregion




    }

}
