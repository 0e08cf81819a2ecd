/*
 * Drives the operator side of a call center screen in a WPF client: it shows the list of
 * call-center operators, lets the operator enter a conference room, polls the server for the
 * caller queue, takes the next caller, and removes or mutes callers. DoStrategy wires commands,
 * starts the timers and loads operators. EnterToOperatorRoomAction joins the room and registers
 * conference callbacks that move the view between the operator list and the room. A five-second
 * dispatcher timer reads queue and online-operator counts, plays an alert sound and merges the
 * server queue into WaitingCallersList. NextCallAction dequeues the selected caller; the
 * participant callback, the next-call timer or ThrowOutParticipant later clears that caller again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Minolor.Common;
using Minolor.Common.Collections;
using Minolor.Common.Commands;
using Minolor.Common.Context;
using Minolor.Common.Loggers;
using Minolor.Common.Log;
using Minolor.Common.Messaging;
using Minolor.Common.ServiceLocators;
using Minolor.Configuration;
using Minolor.Core.Resource;
using Minolor.Module.CallCenter.UserControls.UserControls;
using Minolor.Module.CallCenter.ViewModels;
using Minolor.Module.CallCenter.Views;
using Minolor.UI.WPF.Common;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.VBS.DataContracts;
using Minolor.VBS.ServiceContracts;
using Minolor.VideoInfra;
using Minolor.VideoInfra.Models;
using Dispatcher = Minolor.UI.WPF.Common.Dispatcher;

namespace Minolor.Module.CallCenter.Integration
{
    /// <summary>
    /// Besides the base strategy members, it keeps per-session state in fields: the joined room id,
    /// the latest conference participants and the alert-sound flags. These fields are read and
    /// written from the queue timer, the command handlers and the conference callbacks.
    /// </summary>
    public class DefaultCallCenterShowOperatorListStrategy : CallCenterStrategyBase, ICallCenterShowOperatorListStrategy
    {
        /// <summary>
        /// Room id handed back by JoinToCallCenterRoom. It stays 0 until the join callback runs. It
        /// is used for dequeueing, for the vendor participant lookup and LeaveConference, and for
        /// keeping an in-room caller in RefreshWaitingCaller.
        /// </summary>
        private long currentRoomId = 0;
        /// <summary>
        /// True while an alert sound started by the queue timer is playing. StopPlayer resets it,
        /// and so does the queue timer when the queue drops to zero.
        /// </summary>
        private bool _musicStarted = false;
        private ICallCenterRoomView _operatorRoomView;
        private SoundPlayer player;
        /// <summary>
        /// Set once a caller has been taken or has joined. While it is true, the queue timer does
        /// not start the looping alert again. It is cleared when the queue empties while music
        /// plays, when the operator is alone with an empty queue, or in OnStop.
        /// </summary>
        private bool _firstPlayingMusicAccepted = false;
        /// <summary>
        /// Re-entrancy guard for the async queue-timer handler. A tick can still be awaiting
        /// service calls when the next one fires, so the guard keeps a second run from starting
        /// meanwhile. It is declared volatile because the flag is read across those awaits.
        /// </summary>
        private volatile bool _isBusyQueueDuration;
        /// <summary>
        /// Last participant list delivered by the conference's participants-changed callback. A
        /// count of 1 means the operator is alone in the room. A count of 2 or more means a caller
        /// is in the conference.
        /// </summary>
        protected IEnumerable<Participant> _participants;
        private DispatcherTimer _loadOnlineOperatorTimer;
        private DispatcherTimer _NextCallTimer;

        #region Constructor
        /// <summary>
        /// Stores the two injected views and re-exposes the base view and view model through the
        /// typed properties below. It also binds the next-call, disconnect, enter-room and back
        /// commands, so they work before DoStrategy has run.
        /// </summary>
        public DefaultCallCenterShowOperatorListStrategy(ICallCenterViewModel viewModel, ICallCenterView callCenterView, IBaseService vbsService, IConferenceController confereneController, ICallCenterOperatorListView operatorListView, ICallCenterRoomView operatorRoomView, Minolor.Core.Host.IHost host) :
            base(viewModel, callCenterView, vbsService, confereneController, host)
        {
            OperatorListView = operatorListView;
            _operatorRoomView = operatorRoomView;

            // The base view is cast with "as", so StrategyView is null when the base view does not
            // implement ICallCenterView.
            StrategyView = base.StrategyView as ICallCenterView;
            StrategyViewModel = base.StrategyViewModel;
                        
            StrategyViewModel.NextCallCommand = new RelayCommand(NextCallAction);
            StrategyViewModel.DisconnectCallCommand = new RelayCommand(DisconnectCallAction);
            StrategyViewModel.EnterToOperatorRoomCommand = new RelayCommand((a => EnterToOperatorRoomAction()));
            StrategyViewModel.BackFromOperatorConferenceCommand = new RelayCommand((action) => BackFromOperatorConferenceAction());
        }
        #endregion

        #region Properties
        public ICallCenterView StrategyView { get; private set; }
        public ICallCenterViewModel StrategyViewModel { get; private set; }
        public ICallCenterOperatorListView OperatorListView { get; private set; }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Runs as async void, so callers cannot await it. Any failure is logged with its code and
        /// the busy indicator is hidden. Without a call center id it hides the indicator and
        /// returns before any timer or command is set up.
        /// </summary>
        protected override async void DoStrategy()
        {
            try
            {
                Host.ShowBusyIndicator();

                if (StrategyViewModel.CurrentCallCenter == null || StrategyViewModel.CurrentCallCenter.Id == null)
                {                    
                    Host.HideBusyIndicator();
                                        
                    return;
                }

                StrategyViewModel.RefreshCommand = new RelayCommand<string>(RefreshAction);

                var callCenterTimerElement = ConfigurationManager.GetTimers();

                // Starts the periodic operator reload. It only creates its timer once, so calling
                // DoStrategy again does not stack timers.
                RefreshOperatorList();

                // A fresh waiting list is assigned before the queue timer starts, because the
                // timer's merge logic calls Clear, Add and Remove on this collection.
                StrategyViewModel.WaitingCallersList = new ObservableCollection<CallerInfo>();                

                StrategyViewModel.MuteCameraCommand = new RelayCommand<CallerInfo>(MuteParticipantCameraAction);
                StrategyViewModel.MuteMicrophoneCommand = new RelayCommand<CallerInfo>(MuteParticipantMicorphoneAction);

                // The queue timer only does work while the content view is an ICallCenterRoomView.
                // On the operator list view its ticks change nothing.
                StartGetDuringQueueOperator();

                OnStart();

                // Loads the notification and operators once, without toggling the busy indicator,
                // because DoStrategy already manages that indicator itself.
                await LoadOperators(false);

                OnCompleted(); 
                
                Host.HideBusyIndicator();
            }
            catch (Exception exception)
            {
                Minolor.Common.Loggers.Log.SetException(96205, "CALL_CENTER_ENTER_TO_OPERATOR_CALL_CENTER_EXCEPTION_CODE", WhoisLog.client, CategoryLog.Exception, exception.Message, exception.StackTrace);
                Host.HideBusyIndicator();
                return;
            }            
        }

        /// <summary>
        /// Creates the operator-reload timer only when none exists. The timer is created inside
        /// Dispatcher.Invoke, and CurrentDispatcher inside that delegate binds it to the dispatcher
        /// thread that runs the invoke. Its interval comes from CallCenter_LoadOperatorOnline in
        /// the timer configuration.
        /// </summary>
        private void RefreshOperatorList()
        {
            if (_loadOnlineOperatorTimer == null)
            {
                Dispatcher.Invoke(() =>
                {
                    _loadOnlineOperatorTimer = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Normal, System.Windows.Threading.Dispatcher.CurrentDispatcher);
                    var callCenterTimerElement = ConfigurationManager.GetTimers();
                    _loadOnlineOperatorTimer.Interval = callCenterTimerElement.CallCenter_LoadOperatorOnline;
                    _loadOnlineOperatorTimer.Tick += new EventHandler(_loadOnlineOperatorTimer_Tick);
                    _loadOnlineOperatorTimer.Start();
                });
            }
        }

        /// <summary>
        /// Reloads operators only while the operator list is on screen, so the room view is not
        /// replaced by the list during a call. The reload is started as a fire-and-forget task.
        /// Exceptions thrown inside it are not observed here.
        /// </summary>
        private void _loadOnlineOperatorTimer_Tick(object sender, EventArgs e)
        {
            if (StrategyView.CallCenterContentView is ICallCenterOperatorListView)
            {
                Task.Factory.StartNew(() => LoadOperators(false));
            }
        }

        /// <summary>
        /// Stops the queue polling and clears its guard, so a later StartGetDuringQueueOperator
        /// begins from an idle state. OnStop then stops the sound and removes any current
        /// participant.
        /// </summary>
        public override void Stop()
        {
            StopGetDuringQueueOperator();
            _isBusyQueueDuration = false;
            OnStop();
        }

        /// <summary>
        /// Non-null exactly while queue polling is active. StartGetDuringQueueOperator uses it as
        /// its "already running" check, and StopGetDuringQueueOperator sets it back to null.
        /// </summary>
        DispatcherTimer _duringQueueTimer;

        /// <summary>
        /// Sets up the queue poll on the application dispatcher with a fixed five-second interval,
        /// and does nothing if a poll timer already exists. Each tick reads the online-operator
        /// count and the queue count, updates the alert sound, and then rebuilds WaitingCallersList
        /// from the server's caller queue.
        /// </summary>
        private void StartGetDuringQueueOperator()
        {
            if (_duringQueueTimer != null)
                return;

            _duringQueueTimer = new DispatcherTimer(DispatcherPriority.Normal, Application.Current.Dispatcher);
            _duringQueueTimer.Interval = TimeSpan.Parse("00:00:05");
            _duringQueueTimer.Tick += async (sender, e) =>
            {
                try
                {
                    // The guard is checked and set before the first await. Ticks that arrive while
                    // a previous tick is still waiting on the service therefore skip their work
                    // entirely.
                    if (StrategyViewModel.CurrentCallCenter != null && _isBusyQueueDuration == false && StrategyView.CallCenterContentView is ICallCenterRoomView)
                    {
                            _isBusyQueueDuration = true;
                            int onlineOperatorCount = await Task.Factory.StartNew(() => VbsService.GetOnlineOperatorCount(StrategyViewModel.CurrentCallCenter.Id.Value));
                            int queueCount = await Task.Factory.StartNew(() => VbsService.GetDuringQueueOperator(StrategyViewModel.CurrentCallCenter.Id.Value));

                            // The operator is alone and nobody waits, so the accepted flag is
                            // cleared. The next caller who enters the queue will then trigger the
                            // looping alert again.
                            if (queueCount == 0 && _participants != null && _participants.Count() == 1)
                            {
                                _firstPlayingMusicAccepted = false;
                            }
                            else
                            {
                                // The first waiting caller after an idle period starts a looping
                                // alert. Once a call was accepted, only growth of the queue plays
                                // the sound once. QueueLength still holds the previous tick's
                                // count at this point. Example: QueueLength 2, queueCount 3,
                                // accepted true, music off gives a single play.
                                if (queueCount > 0 && !_firstPlayingMusicAccepted && !_musicStarted)
                                {
                                    _musicStarted = true;
                                    StartPlayer(true); //loop
                                }
                                else if (queueCount > StrategyViewModel.QueueLength && !_musicStarted)
                                {
                                    StartPlayer(false);
                                }
                            }

                            // An empty queue silences a playing alert and clears both flags, so
                            // the next arrival loops again.
                            if (queueCount == 0 && _musicStarted)
                            {
                                StopPlayer();
                                _musicStarted = false;
                                _firstPlayingMusicAccepted = false;
                            }

                            Minolor.Common.Loggers.Log.SetInfolog(1502, string.Format("Music info =tempCount = {0} ,firstPlayingMusicAccepted = {1} , musicStarted = {2} ,ViewModel.Queue = {3} ", queueCount, _firstPlayingMusicAccepted, _musicStarted, StrategyViewModel.QueueLength), WhoisLog.server, CategoryLog.Controller, string.Format("Music info =tempCount = {0} ,firstPlayingMusicAccepted = {1} , musicStarted = {2} ,ViewModel.Queue = {3} ", queueCount, _firstPlayingMusicAccepted, _musicStarted, StrategyViewModel.QueueLength));

                            // QueueLength is updated only after the sound decision. The comparison
                            // above therefore always uses the count from the previous tick.
                            StrategyViewModel.QueueLength = queueCount;
                            LogManager.Instance.LogInfo(new LogData("vbs", string.Format("تعداد افراد منتظر در صف {0}", queueCount)));

                            StrategyViewModel.OnlineOperatorCount = onlineOperatorCount;
                            LogManager.Instance.LogInfo(new LogData("vbs", string.Format("تعداد اپراتوزهای آنلاین {0}", StrategyViewModel.OnlineOperatorCount)));

                            // Both session values are parsed as longs, which drops leading zeros
                            // and throws on non-numeric input; a throw is handled by the tick's
                            // catch. Example: AreaCode "098" and mobile "123456" give "98-123456",
                            // which has length 9. A length outside 8 to 18 is only logged, and the
                            // number is still sent.
                            var mobileNumber = string.Format("{0}-{1}", long.Parse(ClientContext.Current.Session["AreaCode"].ToString()), long.Parse(ClientContext.Current.Session["mobile"].ToString()));
                            if (mobileNumber.Length < 8 || mobileNumber.Length > 18)
                                LogManager.Instance.LogInfo(new LogData("callcenter", string.Format("اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.", "DefaultCallCenterShowOperatorListStrategy , StartGetDuringQueueOperator ", "Empty", mobileNumber)));

                            var callCenterId = StrategyViewModel.CurrentCallCenter == null ? null : StrategyViewModel.CurrentCallCenter.Id;
                            if (callCenterId != null)
                            {
                                int callerCount = 5;

                                // Looks up the "callersqueuecount" strategy parameter, ignoring
                                // the case of its key.
                                StrategyCondition callerCountCondition = Parameters != null ? Parameters.FirstOrDefault(p => p.Key.ToLower().Equals("callersqueuecount")) : null;

                                try
                                {
                                    // Only values strictly between 1 and 5 are taken; everything
                                    // else falls back to 5. Examples: "3" gives 3, "1" or "7"
                                    // gives 5, an empty value gives 5. A non-numeric value throws
                                    // and the catch below also sets 5.
                                    callerCount = callerCountCondition == null ? 5 : string.IsNullOrEmpty(callerCountCondition.Value) ? 5 : int.Parse(callerCountCondition.Value) > 1 && int.Parse(callerCountCondition.Value) < 5 ? int.Parse(callerCountCondition.Value) : 5;
                                }
                                catch (Exception exception)
                                {
                                    Log.SetException(96212, "CALL_CENTER_PARSE_CALLERS_QUEUE_COUNT_PARAMETER_EXCEPTION_CODE", WhoisLog.client, CategoryLog.Exception, exception.Message, exception.StackTrace);
                                    callerCount = 5;
                                }

                                // Asks the server for up to callerCount queued callers for this
                                // call center. The operator's "area-mobile" number is sent along
                                // with the request.
                                CallersQueueResponse response = await Task.Factory.StartNew(() => VbsService.GetCallersQueue(callCenterId.Value, mobileNumber, callerCount));

                                if (!response.Success)
                                {
                                    // The resource key is built from the failure reason, so a
                                    // reason named R looks up "GCCQRErrorCaption". The list is
                                    // cleared so no stale callers remain visible.
                                    string message = ResourceManager.Instance.FindStringResource(string.Format("GCCQ{0}ErrorCaption", response.Reason.ToString()));
                                    StrategyViewModel.CallersQueueStatusMessage = message;
                                    StrategyViewModel.WaitingCallersList.Clear();
                                }
                                else if (response.CallersQueueList == null || !response.CallersQueueList.Any())
                                {
                                    // An empty server queue does not always mean an empty list.
                                    // While a caller is being served, every entry except that
                                    // caller's (matched by mobile number) is removed, and that
                                    // entry is flagged IsCurrent so it stays visible. The loop
                                    // runs backwards so removals do not shift indexes that are
                                    // still to be visited.
                                    if (StrategyViewModel.CurrentParticipant == null)
                                    {
                                        string message = ResourceManager.Instance.FindStringResource("GCCQEmptyCaption");
                                        StrategyViewModel.CallersQueueStatusMessage = message;
                                        StrategyViewModel.WaitingCallersList.Clear();
                                    }
                                    else
                                    {
                                        for (int i = StrategyViewModel.WaitingCallersList.Count - 1; i >= 0; i--)
                                        {
                                            var waitingCaller = StrategyViewModel.WaitingCallersList[i];
                                            if (!waitingCaller.MobileNumber.Equals(StrategyViewModel.CurrentParticipant.MobileNumber))
                                                StrategyViewModel.WaitingCallersList.Remove(waitingCaller);
                                            else
                                                waitingCaller.IsCurrent = true;
                                        }
                                    }
                                }
                                else
                                {
                                    var callersQueueListTemp = new ObservableCollection<CallerInfo>();
                                    // Walks the server list from its end, so the temporary list is
                                    // reversed. A server order of X, Y, Z becomes Z, Y, X.
                                    for (int i = response.CallersQueueList.Count; i > 0; i--)
                                    {
                                        var info = new CallerInfo()
                                        {
                                            HasCamera = true,
                                            HasMicrophone = true,
                                            DisplayName = response.CallersQueueList[i - 1].DisplayName,
                                            MobileNumber = response.CallersQueueList[i - 1].MobileNumber
                                        };

                                        // With exactly two participants, the operator and one
                                        // caller, a queued entry is flagged IsCurrent when its
                                        // display name matches a conference participant's name,
                                        // ignoring case.
                                        if (_participants != null && _participants.Any() && _participants.Count() == 2)
                                        {
                                            if (_participants.FirstOrDefault(p => p.Name.ToLower().Equals(info.DisplayName.ToLower())) != null)
                                                info.IsCurrent = true;
                                            else
                                                info.IsCurrent = false;
                                        }

                                        callersQueueListTemp.Add(info);
                                    }

                                    // Only callers not already listed, matched by mobile number,
                                    // are appended. Existing entries keep their IsSelect,
                                    // IsCurrent and RoomId values.
                                    foreach (var item in callersQueueListTemp)
                                    {
                                        if (!CheckUser(StrategyViewModel.WaitingCallersList, item))
                                        {
                                            StrategyViewModel.WaitingCallersList.Add(item);
                                        }
                                    }

                                    // Drops entries that left the server queue but keeps the
                                    // caller in this room. Example: list A, B, C plus new D
                                    // becomes A, B, C, D; if the server returns B and D and C has
                                    // this room's id, the result is B, C, D. A new collection
                                    // instance is assigned to the view model.
                                    StrategyViewModel.WaitingCallersList = RefreshWaitingCaller(StrategyViewModel.WaitingCallersList, callersQueueListTemp);

                                    // The pruned list may come from reversed server data. The
                                    // entry of the caller being served is therefore flagged
                                    // IsCurrent again, by mobile number.
                                    if (StrategyViewModel.CurrentParticipant != null)
                                    {
                                        for (int i = 0; i < StrategyViewModel.WaitingCallersList.Count; i++)
                                    {
                                        var waitingCaller = StrategyViewModel.WaitingCallersList[i];
                                        if (waitingCaller.MobileNumber.Equals(StrategyViewModel.CurrentParticipant.MobileNumber))
                                        {
                                            waitingCaller.IsCurrent = true;
                                            break;
                                        }
                                    }
                                    }
                                }
                            }

                            // Reached only on a normal completion. The catch below resets the
                            // guard on failure, so one failed tick does not block every later
                            // tick.
                            _isBusyQueueDuration = false;
                    }
                }
                catch (Exception exception)
                {
                    _isBusyQueueDuration = false;
                    LogManager.Instance.LogInfo(new LogData("vbs", string.Format("خطا در تایمر خواندن تعداد افراد آنلاین و اپراتورهای آنلاین {0}", exception.Message)));
                    Log.SetException(96203, string.Format("{0} - {1}", "خطا در تایمر خواندن تعداد افراد آنلاین و اپراتورهای آنلاین", "CALL_CENTER_GET_OPERATOR_COUNT_EXCEPTION_CODE"), WhoisLog.client, CategoryLog.Exception, exception.Message, exception.StackTrace);
                }
            };

            _duringQueueTimer.Start();
        }

        /// <summary>
        /// Linear search by MobileNumber with string equality. It returns true on the first entry
        /// whose number matches the caller's.
        /// </summary>
        private bool CheckUser(ObservableCollection<CallerInfo> waitingCallers, CallerInfo caller)
        {
            foreach (var item in waitingCallers)
            {
                if (item.MobileNumber == caller.MobileNumber)
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Builds a new list and leaves both input lists unchanged. An old entry is kept if the
        /// server still reports its mobile number, or if its RoomId equals currentRoomId.
        /// NextCallAction stamps RoomId on a dequeued caller, so that caller stays listed after
        /// leaving the server queue. Order follows the old list.
        /// </summary>
        private ObservableCollection<CallerInfo> RefreshWaitingCaller(ObservableCollection<CallerInfo> waitingCallerOld, ObservableCollection<CallerInfo> waitingCallerNew)
        {
            var keptCallers = new ObservableCollection<CallerInfo>();

            for (int i = 0; i < waitingCallerOld.Count; i++)
            {
                if (CheckUser(waitingCallerNew, waitingCallerOld[i]))
                {
                    keptCallers.Add(waitingCallerOld[i]);
                }
                else if (waitingCallerOld[i].RoomId == currentRoomId)
                {
                    keptCallers.Add(waitingCallerOld[i]);
                }
            }
            return keptCallers;
        }

        /// <summary>
        /// True for any non-empty tag, including one made only of spaces.
        /// </summary>
        private bool CanRefreshAction(string tag)
        {
            return !string.IsNullOrEmpty(tag);
        }

        /// <summary>
        /// The tag is trimmed and lowercased, so " Operators " reaches the operators branch. All
        /// other tags are ignored. Unlike DoStrategy, this path shows and hides the busy indicator
        /// through LoadOperators(true).
        /// </summary>
        private async void RefreshAction(string tag)
        {
            tag = tag.Trim().ToLower();
            switch (tag)
            {
                case "operators":
                    {
                        try
                        {
                            await LoadOperators(true);
                        }
                        catch (Exception exception)
                        {
                            LogManager.Instance.LogError(new LogData("vbs", exception.Message));
                            Host.HideBusyIndicator();
                        }
                        break;
                    }
                default:
                    return;
            }
        }

        /// <summary>
        /// Returns the mobile number of the first role entry that is both selected and an Operator.
        /// A selected non-operator is skipped and the search goes on. An empty string is returned
        /// when nothing matches.
        /// </summary>
        private string SelectOperatorNumber(ObservableCollection<UserRole> userRoles)
        {
            foreach (var item in userRoles)
            {
                if (item.IsSelected)
                {
                    if (item.Role == UserCallCenterRole.Operator)
                        return item.MobileNumber;
                }
            }
            return "";
        }

        /// <summary>
        /// Returns the index of the first caller flagged IsSelect. When no caller is flagged it
        /// returns 0, so the head of the list is dequeued.
        /// </summary>
        private int IsSelectCallerPrority(ObservableCollection<CallerInfo> callerList)
        {
            foreach (var item in callerList)
            {
                if (item.IsSelect)
                    return callerList.IndexOf(item);
            }
            return 0;
        }

        /// <summary>
        /// When a caller is still in the conference, that caller is removed first; if removal
        /// fails, nothing is dequeued. On success the busy indicator stays up until the caller
        /// joins or the next-call timer expires.
        /// </summary>
        private async void NextCallAction(object obj)
        {
            try
            {
                Host.ShowBusyIndicator();

                if (_participants != null)
                    if (_participants.Count() > 1)
                        if (!ThrowOutParticipant())
                        {
                            Host.ShowDialogMessageBox("قطع ارتباط ناموفق بود. لطفا مجددا تلاش کنید");
                            Host.HideBusyIndicator();
                            return;
                        }

                LogManager.Instance.LogInfo(new LogData("vbs", "دکمه تماس بعدی زده شد"));

                Minolor.Common.Loggers.Log.SetInfolog(11111, "Next Call Button Clicked", WhoisLog.client, CategoryLog.Controller, "Next Call Button Clicked");

                // QueueLength comes from the last queue-timer tick. It can therefore lag behind
                // the server by up to one polling interval.
                if (StrategyViewModel.QueueLength == 0)
                {
                    LogManager.Instance.LogInfo(new LogData("vbs", "صف خالی می باشد"));
                    Minolor.Common.Loggers.Log.SetInfolog(11111, "queue IS Empty", WhoisLog.client, CategoryLog.Controller, "queue IS Empty");
                    Host.HideBusyIndicator();
                    StrategyViewModel.CurrentParticipant = null;
                    Host.ShowDialogMessageBox("تماسی برای پاسخ وجود ندارد");
                    return;
                }
                var errorMessage = string.Empty;
                if (StrategyViewModel.QueueLength > 0)
                {
                    // Dequeues with the operator's selected number as the source and the selected
                    // waiting caller's number as the destination. The call runs on a worker task
                    // so the UI thread is not blocked.
                    var response = await Task.Factory.StartNew(() => DeQueueCallCenter(currentRoomId, SelectOperatorNumber(StrategyViewModel.UserRoles), StrategyViewModel.WaitingCallersList[IsSelectCallerPrority(StrategyViewModel.WaitingCallersList)].MobileNumber));

                    StrategyViewModel.CurrentParticipant = response;
                    // Every failure reason maps to the same user text, prefixed by its own number
                    // from 1056 to 1064. The number tells the cases apart in reports. Success
                    // leaves errorMessage empty.
                    switch (StrategyViewModel.CurrentParticipant.Reason)
                    {
                        case DequeueCallCenterReason.QueueIsEmpty:
                            errorMessage = string.Format("{0} - {1}", 1056, "هم اکنون امکان برقراری ارتباط با تماس گیرنده از سوی سرور وجود ندارد. لطفا مجددا تلاش کنید");
                            Minolor.Common.Loggers.Log.SetInfolog(11111, "Dequeue Prority Result = QueueIsEmpty", WhoisLog.client, CategoryLog.Controller, "Dequeue Prority Result = QueueIsEmpty");
                            break;
                        case DequeueCallCenterReason.NullInputParameters:
                            errorMessage = string.Format("{0} - {1}", 1057, "هم اکنون امکان برقراری ارتباط با تماس گیرنده از سوی سرور وجود ندارد. لطفا مجددا تلاش کنید");
                            Minolor.Common.Loggers.Log.SetInfolog(11111, "Dequeue Prority Result = NullInputParameters", WhoisLog.client, CategoryLog.Controller, "Dequeue Prority Result = NullInputParameters");
                            break;
                        case DequeueCallCenterReason.UserNotFound:
                            errorMessage = string.Format("{0} - {1}", 1058, "هم اکنون امکان برقراری ارتباط با تماس گیرنده از سوی سرور وجود ندارد. لطفا مجددا تلاش کنید");
                            Minolor.Common.Loggers.Log.SetInfolog(11111, "Dequeue Prority Result = UserNotFound", WhoisLog.client, CategoryLog.Controller, "Dequeue Prority Result = UserNotFound");
                            break;
                        case DequeueCallCenterReason.NotFoundFreeDalmevelUser:
                            errorMessage = string.Format("{0} - {1}", 1059, "هم اکنون امکان برقراری ارتباط با تماس گیرنده از سوی سرور وجود ندارد. لطفا مجددا تلاش کنید");
                            Minolor.Common.Loggers.Log.SetInfolog(11111, "Dequeue Prority Result = NotFoundFreeDalmevelUser", WhoisLog.client, CategoryLog.Controller, "Dequeue Prority Result = NotFoundFreeDalmevelUser");
                            break;
                        case DequeueCallCenterReason.UserNotOnline:
                            errorMessage = string.Format("{0} - {1}", 1060, "هم اکنون امکان برقراری ارتباط با تماس گیرنده از سوی سرور وجود ندارد. لطفا مجددا تلاش کنید");
                            Minolor.Common.Loggers.Log.SetInfolog(11111, "Dequeue Prority Result = UserNotOnline", WhoisLog.client, CategoryLog.Controller, "Dequeue Prority Result = UserNotOnline");
                            break;
                        case DequeueCallCenterReason.LocationTagNotFound:
                            errorMessage = string.Format("{0} - {1}", 1061, "هم اکنون امکان برقراری ارتباط با تماس گیرنده از سوی سرور وجود ندارد. لطفا مجددا تلاش کنید");
                            Minolor.Common.Loggers.Log.SetInfolog(11111, "Dequeue Prority Result = LocationTagNotFound", WhoisLog.client, CategoryLog.Controller, "Dequeue Prority Result = LocationTagNotFound");
                            break;
                        case DequeueCallCenterReason.ContractIsFinished:
                            errorMessage = string.Format("{0} - {1}", 1062, "هم اکنون امکان برقراری ارتباط با تماس گیرنده از سوی سرور وجود ندارد. لطفا مجددا تلاش کنید");
                            Minolor.Common.Loggers.Log.SetInfolog(11111, "Dequeue Prority Result = ContractIsFinished", WhoisLog.client, CategoryLog.Controller, "Dequeue Prority Result = ContractIsFinished");
                            break;
                        case DequeueCallCenterReason.Exception:
                            errorMessage = string.Format("{0} - {1}", 1063, "هم اکنون امکان برقراری ارتباط با تماس گیرنده از سوی سرور وجود ندارد. لطفا مجددا تلاش کنید");
                            Minolor.Common.Loggers.Log.SetInfolog(11111, "Dequeue Prority Result = Exception", WhoisLog.client, CategoryLog.Controller, "Dequeue Prority Result = Exception");
                            break;
                        case DequeueCallCenterReason.Success:
                            break;
                        default:
                            errorMessage = string.Format("{0} - {1}", 1064, "هم اکنون امکان برقراری ارتباط با تماس گیرنده از سوی سرور وجود ندارد. لطفا مجددا تلاش کنید");
                            Minolor.Common.Loggers.Log.SetInfolog(11111, "Dequeue Prority Result = default", WhoisLog.client, CategoryLog.Controller, "Dequeue Prority Result = default");
                            break;
                    }

                    // The selected caller is stamped with this room's id whatever the dequeue
                    // result was. This is what lets RefreshWaitingCaller keep that entry after the
                    // server drops it from the queue.
                    StrategyViewModel.WaitingCallersList[IsSelectCallerPrority(StrategyViewModel.WaitingCallersList)].RoomId = currentRoomId;
                }

                if (StrategyViewModel.WaitingCallersList.Count > 0)
                {
                    // Re-marks the head of the list as selected, so the next Next Call with no
                    // other selection targets index 0.
                    StrategyViewModel.WaitingCallersList[0].IsSelect = true;
                }

                if (!StrategyViewModel.CurrentParticipant.Success)
                {
                    Host.HideBusyIndicator();
                    StrategyViewModel.CurrentParticipant = null;
                    Host.ShowDialogMessageBox(errorMessage);
                    return;
                }
                else
                {
                    // After a successful dequeue the alert stops, and the accepted flag keeps the
                    // queue timer from restarting the looping sound. The next-call timer bounds
                    // how long the operator waits for the caller to join.
                    StopPlayer();
                    _firstPlayingMusicAccepted = true;

                    StartNextCallTimer();

                    StrategyViewModel.CanGoNext = false;
                    StrategyViewModel.CanGoDisConnected = true;

                    errorMessage = null;
                }
            }
            catch (Exception exception)
            {
                Host.HideBusyIndicator();
                StrategyViewModel.CurrentParticipant = null;
                StopPlayer();
                LogManager.Instance.LogError(new LogData("vbs", string.Format("خطا در خارج کردن تماس گیرنده از صف {0}", exception.Message)));
                Log.SetException(96204, string.Format("{0} - {1}", "خطا در خارج کردن تماس گیرنده از صف", "CALL_CENTER_NEXT_CALL_EXCEPTION_CODE"), WhoisLog.client, CategoryLog.Exception, exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Only meaningful when the operator shares the conference with someone. On success the
        /// current caller's entry is dropped from the list on the dispatcher.
        /// </summary>
        private void DisconnectCallAction(object obj)
        {
            if (_participants == null || _participants.Count() < 2)
            {
                Host.ShowDialogMessageBox("شما در اتاق خود تنها هستید. این دکمه در حالتی استفاده می شود که شما در با فرد دیگری در کنفرانس باشید.");
                return;
            }

            if (!ThrowOutParticipant())
            {
                Dispatcher.InvokeAsync(() =>
                {
                    Host.ShowDialogMessageBox("قطع ارتباط ناموفق بود. لطفا مجددا تلاش کنید");
                });
                return;
            }

            Dispatcher.InvokeAsync(() =>
            {
                RemoveCurrentCaller();
            });
        }

        /// <summary>
        /// Does nothing without a current call center. The notification is fetched before the
        /// operator list, and each service call runs on a worker task. The busy indicator is
        /// toggled only when refresh is true.
        /// </summary>
        private async Task LoadOperators(bool refresh)
        {
            if (StrategyViewModel.CurrentCallCenter != null)
            {
                if (refresh)
                    Host.ShowBusyIndicator();

                StrategyViewModel.Notification = await Task.Factory.StartNew(() => VbsService.GetUrlAndNotification(StrategyViewModel.CurrentCallCenter.Id.Value));
                var operators = await Task.Factory.StartNew(() => VbsService.GetOperators(StrategyViewModel.CurrentCallCenter.Id.Value));

                var operatorList = new ObservableCollection<UserCallCenter>(operators);
                // An empty result leaves the previous Operators list untouched. Entries whose
                // DisplayName equals the lowercased session display name are dropped, using a
                // case-sensitive compare. Without a session display name, Operators becomes an
                // empty list.
                if (operatorList != null && operatorList.Any())
                {
                    var displayName = ClientContext.Current.Session["displayName"];
                    if (displayName != null && !string.IsNullOrEmpty(displayName.ToString()))
                    {
                        StrategyViewModel.Operators = new ObservableCollection<UserCallCenter>(operatorList.Where(op => !op.DisplayName.Equals(displayName.ToString().ToLower())).ToList());
                    }
                    else
                    {
                        StrategyViewModel.Operators = new ObservableCollection<UserCallCenter>();
                    }
                }

                // The view switch is posted to the dispatcher because this method can run on a
                // worker thread when the reload timer starts it.
                Dispatcher.InvokeAsync(() => StrategyView.CallCenterContentView = OperatorListView);

                if (refresh)
                    Host.HideBusyIndicator();
            }
        }

        /// <summary>
        /// Leaves the conference and then runs the same cleanup as Stop's OnStop step. This method
        /// itself does not hide the busy indicator.
        /// </summary>
        private void BackFromOperatorConferenceAction()
        {
            Host.ShowBusyIndicator();            
            ConferenceController.LeaveConference();

            OnStop();
        }
        #endregion

        #region VirtualMethods
        protected virtual void OnStart()
        {
        }

        /// <summary>
        /// Shared cleanup for leaving the room: it silences the alert, removes the current
        /// participant through ThrowOutParticipant, and re-arms the looping alert for the next
        /// session.
        /// </summary>
        protected virtual void OnStop()
        {
            StopPlayer();
            ThrowOutParticipant();
            _firstPlayingMusicAccepted = false;
        }

        /// <summary>
        /// Logs the method name, room id and call center id, then asks the service to dequeue for
        /// that room. Requires CurrentCallCenter with an Id, because .Value is read.
        /// </summary>
        protected virtual DequeueCallCenterResponse DeQueueCallCenter(long roomId)
        {
            LogManager.Instance.LogInfo(new LogData("vbs", string.Format("متد {0} با پارامترهای {1}, {2} ارسال شد", MethodBase.GetCurrentMethod().Name, roomId, StrategyViewModel.CurrentCallCenter.Id.Value)));
            return VbsService.DequeueCallCenter(roomId, StrategyViewModel.CurrentCallCenter.Id.Value);
        }

        /// <summary>
        /// Same as the room-only overload, but also passes source and destination numbers.
        /// NextCallAction supplies the operator's number and the selected caller's number.
        /// </summary>
        protected virtual DequeueCallCenterResponse DeQueueCallCenter(long roomId, string sourceNumber, string DestinationNumber)
        {
            LogManager.Instance.LogInfo(new LogData("vbs", string.Format("متد {0} با پارامترهای {1}, {2} ارسال شد", MethodBase.GetCurrentMethod().Name, roomId, StrategyViewModel.CurrentCallCenter.Id.Value)));
            return VbsService.DequeueCallCenter(roomId, StrategyViewModel.CurrentCallCenter.Id.Value, sourceNumber, DestinationNumber);
        }
        #endregion VirtualMethods

        #region Start and Stop Music
        /// <summary>
        /// Resets _musicStarted even when no player exists, then stops and disposes any player and
        /// drops the reference.
        /// </summary>
        private void StopPlayer()
        {
            LogManager.Instance.LogInfo(new LogData("vbs", "توقف پخش صدای مرکز تماس آغاز شد"));
            Log.SetInfolog(11111, "stop Music", WhoisLog.client, CategoryLog.General, "stop Music");
            _musicStarted = false;

            if (player != null)
            {
                player.Stop();
                player.Dispose();
                player = null;
            }
            LogManager.Instance.LogInfo(new LogData("vbs", "پخش صدای مرکز تماس متوقف شد"));
        }

        /// <summary>
        /// Plays newcaller.wav from the Media folder under the application base directory. If the
        /// file is missing, nothing plays and nothing is logged as an error. Play and PlayLooping
        /// return at once while the sound plays.
        /// </summary>
        private void StartPlayer(bool loop)
        {
            LogManager.Instance.LogInfo(new LogData("vbs", "پخش صدای مرکز تماس آغاز شد"));
            Log.SetInfolog(11111, "start Music", WhoisLog.client, CategoryLog.General, "start Music");
            string path = AppDomain.CurrentDomain.BaseDirectory + @"Media\newcaller.wav";

            if (System.IO.File.Exists(path))
            {
                try
                {
                    player = new SoundPlayer(path);
                    if (loop)
                        player.PlayLooping();
                    else
                        player.Play();
                }
                catch (Exception exception)
                {
                    LogManager.Instance.LogError(new LogData("vbs", string.Format("خطا در پخش صدای مرکز تماس {0}", exception.Message)));
                    Log.SetException(96202, string.Format("{0} - {1}", "خطا در پخش صدای مرکز تماس", "CALL_CENTER_PLAY_OPERATOR_QUEUE_CHANGED_EXCEPTION_CODE"), WhoisLog.client, CategoryLog.Exception, exception.Message, exception.StackTrace);
                }
            }            
        }

        /// <summary>
        /// Setting _duringQueueTimer to null lets StartGetDuringQueueOperator build a new timer later. The list
        /// reset is posted to the dispatcher and does not happen synchronously.
        /// </summary>
        private void StopGetDuringQueueOperator()
        {            
            if (_duringQueueTimer != null)
            {
                _duringQueueTimer.Stop();
                _duringQueueTimer = null;
            }

            Dispatcher.InvokeAsync(() => StrategyViewModel.WaitingCallersList = new ObservableCollection<CallerInfo>());
            
            // Stopping the poll also silences the alert, since no later tick will stop it.
            StopPlayer();
        }
        #endregion Start and Stop Music 

        /// <summary>
        /// Refuses to enter while the conference controller is not Off. It then shows the room
        /// shell, validates the call center id, registers the resolver, strategies and every
        /// conference callback, and finally joins the call center room.
        /// </summary>
        protected void EnterToOperatorRoomAction()
        {
            try
            {
                if (ConferenceController.Status != ConferenceStatus.Off)
                {
                    Host.ShowDialogMessageBox("هم اکنون امکان ورود به اتاق نمی باشد");
                    return;
                }

                Host.ShowBusyIndicator();

                LogManager.Instance.LogInfo(new LogData("vbs", "در حال ورود به اتاق مرکز تماس اپراتور"));

                #region Add specific configuration for this Strategy 
                // The admin caller shell wraps a room view resolved from the container, with the
                // view model as DataContext. The shell switch is only posted here, so it can
                // appear even if the id check below fails.
                Dispatcher.InvokeAsync(() =>
                    {
                        IAdminCallerView adminCallerView = IocContainer.Instance.Resolve<IAdminCallerView>();
                        adminCallerView.DataContext = StrategyViewModel;
                        adminCallerView.ContentView = IocContainer.Instance.Resolve<ICallCenterRoomView>();

                        StrategyView.CallCenterContentView = adminCallerView;
                        StrategyView.DataContext = StrategyViewModel;
                    });
                #endregion

                if (StrategyViewModel.CurrentCallCenter == null || !StrategyViewModel.CurrentCallCenter.Id.HasValue)
                {
                    LogManager.Instance.LogInfo(new LogData("vbs", "ورود به اتاق مرکز تماس اپراتور به دلیل نداشتن شناسه مرکز تماس میسر نمی باشد"));

                    Host.HideBusyIndicator();
                    Host.ShowDialogMessageBox("شناسه مرکز تماس نامعتبر است");
                    return;
                }

                LogManager.Instance.LogInfo(new LogData("vbs", string.Format("شناسه مرکز تماس برای ورود {0}", StrategyViewModel.CurrentCallCenter.Id)));

                LogManager.Instance.LogInfo(new LogData("vbs", "استراتژی قبل از کنفرانس اعمال شد"));

                // Next Call starts enabled. The participants-changed callback and the next-call
                // timer flip it later.
                StrategyViewModel.CanGoNext = true;

                ConferenceController.SetParticipantResolver(new Common.CallCenterParticipantResolver(StrategyViewModel));
                // The base BeforeShowConferenceStrategy is registered as the after-show strategy.
                ConferenceController.SetAfterShowConferenceStrategy(this.BeforeShowConferenceStrategy);

                LogManager.Instance.LogInfo(new LogData("vbs", "استراتژی بعد از کنفرانس اعمال شد"));

                ConferenceController.SetAfterHideConferenceStrategy(this.AfterHideConferenceStrategy);
                // Once the conference is active, queue polling starts and the content switches to
                // the injected operator room view.
                ConferenceController.SetConferenceActiveCallback(() =>
                {
                    Host.HideBusyIndicator();                    

                    LogManager.Instance.LogInfo(new LogData("vbs", "زمانبندی برای خواندن طول صف آغاز شد"));

                    StartGetDuringQueueOperator();

                    Dispatcher.InvokeAsync(() =>
                    {
                        StrategyView.CallCenterContentView = _operatorRoomView;
                    });
                });
                ConferenceController.SetConferenceFailedCallback(() =>
                {
                    Host.HideBusyIndicator();

                    Dispatcher.InvokeAsync(() =>
                    {
                        Host.ShowDialogMessageBox("ارتباط با سرور میسر نمی باشد. لطفا مجددا تلاش کنید");
                    });

                    LogManager.Instance.LogInfo(new LogData("vbs", "ورود به اتاق مرکز تماس با مشکل مواجه شد"));
                });
                // Two or more participants mean the caller has joined. In that case the alert and
                // next-call timeout stop, the buttons flip to disconnect, and a hello message goes
                // to the dequeued caller. A count of one means the caller left: sharing stops and
                // the caller's entry is removed.
                ConferenceController.SetParticipantsChangedCallback((participants) =>
                {
                    LogManager.Instance.LogInfo(new LogData("vbs", "تعداد کاربران کنفرانس در اتاق اپراتور تغییر کرد"));

                    _participants = participants;

                    if (_participants != null)
                    {
                        if (_participants.Count() >= 2)
                        {
                            StopPlayer();
                            Dispatcher.InvokeAsync(() => StopNextCallTimer());
                            StrategyViewModel.CanGoNext = false;
                            StrategyViewModel.CanGoDisConnected = true;
                            Host.HideBusyIndicator();

                            _musicStarted = false;
                            _firstPlayingMusicAccepted = true;

                            if (StrategyViewModel.CurrentParticipant != null)
                                if (StrategyViewModel.CurrentParticipant.Success)
                                    SendHelloMessageToCaller(StrategyViewModel.CurrentParticipant.MobileNumber.ToString());
                        }
                        else if (_participants.Count() == 1)
                        {
                            StrategyViewModel.CanGoNext = true;
                            StrategyViewModel.CanGoDisConnected = false;
                            ConferenceController.WindowShareBehavior.StopAllSharing();
                            ConferenceController.WindowShareBehavior.StopAllDisplayingSharedWindow();

                            Dispatcher.InvokeAsync(() =>
                            {
                                RemoveCurrentCaller();
                            });
                        }
                    }

                    LogManager.Instance.LogInfo(new LogData("callcenter", string.Format("تعداد شرکت کنندگان مرکز تماس تغییر کرد : {0} ", _participants == null ? 0 : _participants.Count())));
                });
                // The operator left the room. The alert and polling stop, any remaining caller is
                // removed, and the base Do is called.
                ConferenceController.SetConferenceEndCallback(() =>
                {
                    Host.ShowBusyIndicator();
                    LogManager.Instance.LogInfo(new LogData("vbs", "اپراتور از اتاق خود خارج شد"));
                    StopPlayer();
                    LogManager.Instance.LogInfo(new LogData("vbs", "پخش صدا متوفق شد"));
                    StopGetDuringQueueOperator();
                    LogManager.Instance.LogInfo(new LogData("vbs", "خواندن طول صف متوقف شد"));
                    ThrowOutParticipant();
                    LogManager.Instance.LogInfo(new LogData("vbs", "بیرون انداختن تماس گیرنده صدا زده شد"));
                    Do();
                    LogManager.Instance.LogInfo(new LogData("vbs", "بازگشت به لیست اپراتور ها"));
                });

                LogManager.Instance.LogInfo(new LogData("vbs", "متد ورود به اتاق اپراتور مرکز تماس صدا زده شد"));
                // All callbacks are set before this call. The join callback stores the room id
                // that the dequeue, vendor and list-pruning paths depend on.
                ConferenceController.JoinToCallCenterRoom(StrategyViewModel.CurrentCallCenter.Id.Value, (roomId) => { currentRoomId = roomId; });
            }
            catch (Exception exception)
            {
                Dispatcher.InvokeAsync(() =>
                {
                    Host.ShowDialogMessageBox("خطا در ورود به اتاق لطفا مجددا سعی کنید");
                });


                LogManager.Instance.LogError(new LogData("vbs", string.Format("خطا در ورود به اتاق اپراتور مرکز تماس {0}", exception.Message)));
                Log.SetException(96208, string.Format("{0} - {1}", "خطا در ورود به اتاق اپراتور مرکز تماس", "CALL_CENTER_ENTER_TO_OPERATOR_ROOM_EXCEPTION_CODE"), WhoisLog.client, CategoryLog.Exception, exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Removes the first caller flagged IsCurrent and returns true. It returns at once after
        /// RemoveAt, so the foreach never continues over the modified collection. Returns false
        /// when no caller is flagged.
        /// </summary>
        private bool ThrowOutParticipantFromList(ObservableCollection<CallerInfo> callerList)
        {
            foreach (var item in callerList)
            {
                if (item.IsCurrent)
                {
                    callerList.RemoveAt(callerList.IndexOf(item));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Picks the one room participant whose display name differs, ignoring case, from the
        /// session display name. It returns null if there is none. If more than one differs, or a
        /// name is null, SingleOrDefault or ToLower throws and the first participant is returned
        /// instead. On an empty list, First throws to the caller.
        /// </summary>
        private ParticipantEntityModel WhoIsCaller()
        {
            var participants = VendorManager.Instance.GetParticipants(currentRoomId.ToString());
            try
            {
                var displayName = ClientContext.Current.Session["displayName"];
                string name = displayName == null ? string.Empty : displayName.ToString();

                return participants.SingleOrDefault(p => !p.DisplayName.ToLower().Equals(name.ToLower()));
            }
            catch (Exception)
            {
                return participants.First();
            }
        }

        /// <summary>
        /// There are three cases. When the caller is in the conference with the operator, the
        /// caller is removed through the vendor. When a caller has been dequeued but has not joined
        /// yet, a throw-out message is sent over RabbitMQ. Otherwise the method only logs and still
        /// reports success.
        /// It returns false only on a failed step or an exception.
        /// </summary>
        private bool ThrowOutParticipant()
        {
            try
            {
                if (_participants != null && _participants.Count() > 1)
                {

                    // The caller is found through the vendor participant list, not through
                    // _participants, because LeaveConference needs the vendor's participant id.
                    var caller = WhoIsCaller();

                    if (caller == null)
                    {
                        LogManager.Instance.LogInfo(new LogData("callcenter", "لیست شرکت کنندگان خالی است"));
                        return false;
                    }

                    if (!VendorManager.Instance.LeaveConference(currentRoomId, caller.Id))
                    {
                        LogManager.Instance.LogInfo(new LogData("callcenter", "متد LeaveConference اعمال نشد"));
                        return false;
                    }

                    RemoveCurrentCaller();

                    LogManager.Instance.LogInfo(new LogData("callcenter", "متد LeaveConference اعمال شد و شرکت کننده با موفقیت بیرون انداخته شد"));

                    StrategyViewModel.CurrentParticipant = null;
                }
                else if (StrategyViewModel.CurrentParticipant != null && StrategyViewModel.CurrentParticipant.Success)
                {
                    LogManager.Instance.LogInfo(new LogData("callcenter", "بیرون انداختن تماس گیرنده آغاز شد"));

                    // A dequeued caller with an empty number cannot be addressed over RabbitMQ, so
                    // the method reports failure.
                    if (StrategyViewModel.CurrentParticipant.MobileNumber == string.Empty)
                    {
                        LogManager.Instance.LogInfo(new LogData("callcenter", string.Format("{0} بیرون انداختن ناموفق بود", StrategyViewModel.CurrentParticipant.MobileNumber)));
                        LogManager.Instance.LogInfo(new LogData("callcenter", string.Format(" می باشد{0} شماره موبایل شرکت کننده", StrategyViewModel.CurrentParticipant.MobileNumber)));

                        return false;
                    }

                    SendThrowOutMessage(StrategyViewModel.CurrentParticipant.MobileNumber.ToString());

                    LogManager.Instance.LogInfo(new LogData("callcenter", string.Format("{0} بیرون انداخته شد", StrategyViewModel.CurrentParticipant.MobileNumber)));

                    StrategyViewModel.CurrentParticipant = null;
                }
                else
                {
                    LogManager.Instance.LogError(new LogData("callcenter", "اطلاعات تماس گیرنده یافت نشد"));
                }

                return true;
            }
            catch (Exception exception)
            {
                Log.SetException(96206, "CALL_CENTER_THROW_OUT_PARTICIPANT_EXCEPTION_CODE", WhoisLog.client, CategoryLog.Exception, exception.Message, exception.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Removes only the first entry flagged IsCurrent, and a null list is tolerated.
        /// CurrentParticipant is cleared in every case.
        /// </summary>
        private void RemoveCurrentCaller()
        {
            if (StrategyViewModel.WaitingCallersList != null)
            {
                var currentCaller = StrategyViewModel.WaitingCallersList.FirstOrDefault(w => w.IsCurrent);
                if (currentCaller != null)
                {
                    StrategyViewModel.WaitingCallersList.Remove(currentCaller);
                }
            }

            StrategyViewModel.CurrentParticipant = null;
        }

        /// <summary>
        /// Creates a new one-shot timeout on the dispatcher thread, with its interval taken from
        /// CallCenter_NextCallTimer. A new timer instance is created on each call.
        /// </summary>
        private void StartNextCallTimer()
        {
            Dispatcher.InvokeAsync(() =>
            {
                _NextCallTimer = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Normal, System.Windows.Threading.Dispatcher.CurrentDispatcher);
                var callCenterTimerElement = ConfigurationManager.GetTimers();
                _NextCallTimer.Interval = callCenterTimerElement.CallCenter_NextCallTimer;
                _NextCallTimer.Tick += new EventHandler(_NextCallTimer_Tick);
                _NextCallTimer.Start();
            });
        }

        /// <summary>
        /// Only stops the timer; the instance and its Tick handler stay attached.
        /// </summary>
        private void StopNextCallTimer()
        {
            if (_NextCallTimer != null)
            {
                _NextCallTimer.Stop();
            }
        }

        /// <summary>
        /// Runs when a dequeued caller did not join in time. The timer stops itself so it fires
        /// once, the buttons return to Next Call, and the caller's entry and CurrentParticipant are
        /// cleared.
        /// </summary>
        void _NextCallTimer_Tick(object sender, EventArgs e)
        {
            StopNextCallTimer();
            StrategyViewModel.CanGoNext = true;
            StrategyViewModel.CanGoDisConnected = false;
            RemoveCurrentCaller();
            Host.HideBusyIndicator();
            Host.ShowNotification("زمان اتصال به تماس گیرنده به پایان رسیده است.");
        }

        /// <summary>
        /// The destination is the caller's mobile number. The channel is obtained with an "as"
        /// cast, so a missing or differently typed channel gives null here.
        /// </summary>
        private void SendThrowOutMessage(string destination)
        {
            var channel = ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ) as RabbitMQChannel;
            channel.SendThrowOutParticipant(destination);
            LogManager.Instance.LogInfo(new LogData("vbs", string.Format("پیغام خروج از اتاق برای {0} ارسال شد", destination)));
        }

        /// <summary>
        /// Sent from the participants-changed callback once the dequeued caller has joined. The
        /// destination is that caller's mobile number.
        /// </summary>
        public void SendHelloMessageToCaller(string destination)
        {
            var channel = ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ) as RabbitMQChannel;
            channel.SendHelloMessage(destination);
            LogManager.Instance.LogInfo(new LogData("vbs", string.Format("پیغام hello برای {0} ارسال شد", destination)));
        }

        /// <summary>
        /// The flag is flipped first and flipped back on every failure path, so the checkbox state
        /// matches what was actually sent. Example: HasCamera true becomes false, which sends
        /// SendMuteCamera.
        /// </summary>
        private void MuteParticipantCameraAction(CallerInfo caller)
        {
            try
            {
                caller.HasCamera = !caller.HasCamera;

                var rabbitMQChannel = ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ) as RabbitMQChannel;

                if (rabbitMQChannel == null || !rabbitMQChannel.IsOpen)
                {
                    var info = ResourceManager.Instance.FindStringResource("RabbitMQNotAvailableCameraCaption");
                    Host.ShowDialogMessageBox(info);
                    caller.HasCamera = !caller.HasCamera;
                    return;
                }

                // With exactly two participants, the target must match a conference participant.
                // Names are matched to waiting callers ignoring case, and then the mobile number
                // is compared. With any other participant count, the message is sent without this
                // check.
                if (_participants != null)
                {
                    if (_participants.Count() == 2)
                    {
                        bool callerFound = false;
                        foreach (var item in _participants)
                        {
                            var waitingCaller = StrategyViewModel.WaitingCallersList.FirstOrDefault(p => p.DisplayName.ToLower().Equals(item.Name.ToLower()));
                            if (waitingCaller != null && waitingCaller.MobileNumber.Equals(caller.MobileNumber))
                            {
                                callerFound = true;
                                break;
                            }
                        }

                        if (!callerFound)
                        {
                            var info = ResourceManager.Instance.FindStringResource("InvalidCallerInfoCaption");
                            Host.ShowDialogMessageBox(info);
                            caller.HasCamera = !caller.HasCamera;
                            return;
                        }
                    }
                }

                if (!caller.HasCamera)
                    rabbitMQChannel.SendMuteCamera(caller.MobileNumber.ToString());
                else
                    rabbitMQChannel.SendUnMuteCamera(caller.MobileNumber.ToString());

            }
            catch (Exception exception)
            {
                caller.HasCamera = !caller.HasCamera;
                string info = ResourceManager.Instance.FindStringResource("SendMuteCameraExceptionCaption");

                Host.ShowDialogMessageBox(info);

                Log.SetException(96214, "CALL_CENTER_PARTICIPANT_CAMREA_CONTROL_EXCEPTION_CODE", WhoisLog.client, CategoryLog.Exception, exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Same flow as the camera action, applied to HasMicrophone. The flag is flipped first,
        /// restored on unavailable channel, caller mismatch or exception, and mute or unmute is
        /// chosen from the new value.
        /// </summary>
        private void MuteParticipantMicorphoneAction(CallerInfo caller)
        {
            try
            {
                caller.HasMicrophone = !caller.HasMicrophone;

                var rabbitMQChannel = ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ) as RabbitMQChannel;

                if (rabbitMQChannel == null || !rabbitMQChannel.IsOpen)
                {
                    var info = ResourceManager.Instance.FindStringResource("RabbitMQNotAvailableCameraCaption");
                    Host.ShowDialogMessageBox(info);
                    caller.HasMicrophone = !caller.HasMicrophone;
                    return;
                }

                // The caller check only runs when exactly two participants are present; other
                // counts skip it.
                if (_participants != null)
                {
                    if (_participants.Count() == 2)
                    {
                        bool callerFound = false;
                        foreach (var item in _participants)
                        {
                            var waitingCaller = StrategyViewModel.WaitingCallersList.FirstOrDefault(p => p.DisplayName.ToLower().Equals(item.Name.ToLower()));
                            if (waitingCaller != null && waitingCaller.MobileNumber.Equals(caller.MobileNumber))
                            {
                                callerFound = true;
                                break;
                            }
                        }

                        if (!callerFound)
                        {
                            var info = ResourceManager.Instance.FindStringResource("InvalidCallerInfoCaption");
                            Host.ShowDialogMessageBox(info);
                            caller.HasMicrophone = !caller.HasMicrophone;
                            return;
                        }
                    }
                }

                if (!caller.HasMicrophone)
                    rabbitMQChannel.SendMuteMicrophone(caller.MobileNumber.ToString());
                else
                    rabbitMQChannel.SendUnMuteMicrophone(caller.MobileNumber.ToString());
            }
            catch (Exception exception)
            {
                caller.HasMicrophone = !caller.HasMicrophone;
                string info = ResourceManager.Instance.FindStringResource("SendMuteMicrophoneExceptionCaption");

                Host.ShowDialogMessageBox(info);

                Log.SetException(96215, "CALL_CENTER_PARTICIPANT_MICROPHONE_CONTROL_EXCEPTION_CODE", WhoisLog.client, CategoryLog.Exception, exception.Message, exception.StackTrace);
            }
        }
    }
}
