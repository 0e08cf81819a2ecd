/*
 * Runs the caller side of a call-center session: it loads the center's notification, polls queue
 * counts on a timer, dials an operator, and tracks the call from queued to active to ended or
 * cancelled. DoStrategy prepares the view and starts polling the operator-queue count before any
 * call. CallToOperatorAction dials, and when the call is queued it registers conference callbacks
 * and switches polling to this caller's queue position. A single timer field serves both polling
 * phases, so every switch stops one before starting the other. Stop, cancellation and conference
 * end reset the view-model flags, and protected virtual hooks let subclasses react at each stage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Minolor.Module.CallCenter.Views;
using Minolor.Core.Host;
using Minolor.Core.View;
using Minolor.Module.CallCenter.ViewModels;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.VBS.ServiceContracts;
using Minolor.Common.Loggers;
using Minolor.VideoInfra.Models;
using System.Windows;
using System.Windows.Threading;
using Minolor.UI.WPF.Common;
using Minolor.Common.Log;
using System.Media;
using System.IO;
using Minolor.Common;
using Minolor.Common.Commands;
using Minolor.Common.Event;
using Minolor.Common.Messaging;
using Minolor.Common.Messaging.Actions;
using Minolor.VBS.DataContracts;
using Minolor.VideoInfra;
using MessageBox = System.Windows.MessageBox;
using Dispatcher = Minolor.UI.WPF.Common.Dispatcher;

namespace Minolor.Module.CallCenter.Integration
{
    public class DefaultCallCenterCallerStrategy : CallCenterStrategyBase, IDefaultCallCenterCallerStrategy
    {
        private SoundPlayer player;
        private bool _musicStarted;
        protected const string DIALTONE_FILE_PATH_KEY = "dialtonepath";
        protected const string WAITING_HTML_FILE_PATH_KEY = "waitingpath";

        /// <summary>
        /// Stays -1 until the service returns a queue id for a dialed call; after-call polling
        /// skips any tick while it is -1.
        /// </summary>
        private long currentCallCenterQueueId = -1;
        private ICallCenterView _callCenterView;
        private ICallCenterCallerView _callerView;
        /// <summary>
        /// Set once a cancel has been dispatched for the current network outage, so repeated loss
        /// notifications send only one cancel; cleared when the network comes back.
        /// </summary>
        private bool isSendCancelCallToOperator;
        /// <summary>
        /// Makes StartGetQueueCountForCallerBeforeCall return early, so callbacks that run after
        /// Stop do not restart polling.
        /// </summary>
        private bool _isStrategyStopped;
        /// <summary>
        /// One timer shared by before-call and after-call polling; null means neither is running.
        /// </summary>
        private DispatcherTimer _queueCountTimer;

        public DefaultCallCenterCallerStrategy(ICallCenterViewModel viewModel,
            IBaseService vbsService,
            ICallCenterView callCenterView,
            ICallCenterCallerView callerView,
            IConferenceController conferenceController,
            IHost host)
            : base(viewModel, callCenterView, vbsService, conferenceController, host)
        {
            _callerView = callerView;
            _callCenterView = callCenterView;
            // These properties hide the base members with narrower types; StrategyView is null if
            // the base view is not an ICallCenterView.
            StrategyView = base.StrategyView as ICallCenterView;
            StrategyViewModel = base.StrategyViewModel;

            // The view model's commands are bound here, so dialing and cancelling from the UI run
            // this strategy's actions.
            StrategyViewModel.CallToOperatorCommand = new RelayCommand(a=> CallToOperatorAction());
            StrategyViewModel.CancelCallToOperatorCommand = new RelayCommand(a=> CancelCallToOperatorAction());
        }


        public ICallCenterView StrategyView { get; private set; }

        public ICallCenterViewModel StrategyViewModel { get; private set; }

        public override void Stop()
        {
            // The flag is set before CancelCallToOperatorAction can run, so its call to
            // StartGetQueueCountForCallerBeforeCall returns without starting a new timer.
            _isStrategyStopped = true;
            Host.ShowBusyIndicator();
            StrategyViewModel.QueueLength = 0;
            StopGetQueueCountForCallerAfterCall();
            StopGetQueueCountForCallerBeforeCall();

            // Only one exit path runs: in a conference the caller leaves it, in the queue the call
            // is cancelled, otherwise nothing is pending and the busy indicator is hidden here. In
            // the first two cases hiding the indicator is left to the conference end callback or
            // the cancel callback.
            if (ConferenceController.IsInConference)
            {
                ConferenceController.LeaveConference();
            }
            else if (StrategyViewModel.IsInCallMode)
            {
                CancelCallToOperatorAction();
            }
            else
            {
                Host.HideBusyIndicator();
            }

            StrategyViewModel.IsInCallMode = false;
            StrategyViewModel.IsInCancelMode = true;

            OnStopStrategy();
        }

        protected virtual void OnStopStrategy()
        {
        }

        /// <summary>
        /// Returns the view to the idle state, detaches the conference callbacks so late events
        /// from the cancelled call do nothing, asks the controller to cancel, and swaps polling
        /// from queue position back to operator queue length.
        /// </summary>
        private void CancelCallToOperatorAction()
        {
            Host.ShowBusyIndicator();
            StrategyViewModel.QueueLength = 0;

            StrategyViewModel.IsInCallMode = false;
            StrategyViewModel.IsInCancelMode = true;

            ConferenceController.SetConferenceActiveCallback(null);
            ConferenceController.SetConferenceFailedCallback(null);
            ConferenceController.SetParticipantsChangedCallback(null);
            ConferenceController.SetReceivedCallCenterOperatorIdCallback(null);

            ConferenceController.CancelCallToCallCenter(() =>
            {
                OnCancelCallToOperator();
            });


            // The stop must come first, because the start returns at once while the shared timer
            // field is non-null.
            StopGetQueueCountForCallerAfterCall();

            StartGetQueueCountForCallerBeforeCall();

        }

        /// <summary>
        /// The busy indicator shown by CancelCallToOperatorAction is hidden only here, so an
        /// override that skips the base call leaves it visible.
        /// </summary>
        protected virtual void OnCancelCallToOperator()
        {
            Host.HideBusyIndicator();
            StopPlayer();
        }

        /// <summary>
        /// Dials the current call center. The dial-tone sound loops and the busy indicator stays up
        /// until the controller reports failure or returns a queue id. Conference lifecycle
        /// callbacks are registered only once the call is queued.
        /// </summary>
        private void CallToOperatorAction()
        {
            DateTime starTime=new DateTime();
            Log.SetInfolog(1061, "start callToOperatorAction", WhoisLog.MinolorClient,CategoryLog.CallCenter, "start callToOperatorAction");

            // Dialing is refused while the controller is in any conference state, and also when no
            // call center id is known.
            if (ConferenceController.Status != ConferenceStatus.None)
            {
                OnFailedDialingToOperator();
                return;
            }

            if (StrategyViewModel.CurrentCallCenter == null || StrategyViewModel.CurrentCallCenter.Id == null)
            {
                OnFailedDialingToOperator();
                return;
            }

            Host.ShowBusyIndicator();
            OnDialingToOperator();
            StartPlayer(true);
            ConferenceController.SetAfterShowConferenceStrategy(BeforeShowConferenceStrategy);
            ConferenceController.SetAfterHideConferenceStrategy(AfterHideConferenceStrategy);

            
            // When an operator id arrives the busy indicator is shown again while the connection
            // proceeds; the active or end callback hides it.
            ConferenceController.SetReceivedCallCenterOperatorIdCallback(
                operatorId =>
                    {
                        Log.SetInfolog(11111, "SetReceivedCallCenterOperatorIdCallback", WhoisLog.MinolorClient,
                                       CategoryLog.CallCenter, null);
                        Host.ShowBusyIndicator();
                        OnReceiveOperatorId(operatorId);
                    }
                    );

            // The first callback handles a failed dial: it clears the busy state and stops the
            // sound. The second receives the queue id.
            ConferenceController.CallToOperator(
                StrategyViewModel.CurrentCallCenter.Id.Value,
                () =>
                {
                    Log.SetInfolog(11111, "CallToOperator", WhoisLog.MinolorClient, CategoryLog.CallCenter, null);
                    Host.HideBusyIndicator();
                    OnFailedDialingToOperator();
                    StopPlayer();
                },
                queuedId =>
                {
                    ConferenceController.SetParticipantsChangedCallback(OnParticipantsChanged);
                    ConferenceController.SetConferenceFailedCallback(() =>
                    {
                        OnLoginFailed();
                        StopPlayer();

                    });



                    // When the conference ends, the view returns to its idle state and before-call
                    // polling resumes unless the strategy was stopped. The message handler that was
                    // subscribed on activation is removed here.
                    ConferenceController.SetConferenceEndCallback(() =>
                    {
                        Log.SetInfolog(11111, "SetConferenceEndCallback", WhoisLog.MinolorClient, CategoryLog.CallCenter, null);
                        OnConferenceEnd();

                        StartGetQueueCountForCallerBeforeCall();

                        StrategyViewModel.IsInRoom = false;
                        StrategyViewModel.IsInCallMode = false;
                        StrategyViewModel.IsInCancelMode = true;

                        Host.HideBusyIndicator();
                        EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().UnSubscribe(CallCenterConferenceMessageHandler);
                    });

                    // On activation the caller is in the room: waiting sound and queue polling
                    // stop, and audio and camera permission messages start being handled until the
                    // conference ends.
                    ConferenceController.SetConferenceActiveCallback(() =>
                    {
                        Log.SetInfolog(11111, "Active Conference section", WhoisLog.MinolorClient, CategoryLog.CallCenter, null);

                        Host.HideBusyIndicator();
                        StopPlayer();
                        OnConferenceActive();
                        StopGetQueueCountForCallerAfterCall();
                        StrategyViewModel.QueueLength = 0;

                        StrategyViewModel.IsInCallMode = false;
                        StrategyViewModel.IsInCancelMode = false;
                        EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Subscribe(CallCenterConferenceMessageHandler);
                    });

                    // Recording the id enables the after-call ticks. Stopping before-call polling
                    // first frees the shared timer; otherwise StartGetQueueCountForCallerAfterCall
                    // would find it set and keep showing the operator-queue count.
                    currentCallCenterQueueId = queuedId;
                    OnQueuedCallToOperator();
                    StopGetQueueCountForCallerBeforeCall();
                    StartGetQueueCountForCallerAfterCall();

                    StrategyViewModel.IsInCallMode = true;
                    StrategyViewModel.IsInCancelMode = false;

                    Host.HideBusyIndicator();
                });
            Log.SetInfolog(1061, starTime,"End callToOperatorAction", WhoisLog.MinolorClient,CategoryLog.CallCenter, "End callToOperatorAction");
        }

        /// <summary>
        /// Applies permission messages sent during a conference: an audio response mutes or unmutes
        /// the microphone and a camera response mutes or unmutes the camera. Other message types
        /// are ignored.
        /// </summary>
        private void CallCenterConferenceMessageHandler(MessageBase obj)
        {
            if (obj is AudioResponseMessage)
            {
                if ((obj as AudioResponseMessage).Allow)
                    ConferenceController.UnMuteMicrophone();
                else
                    ConferenceController.MuteMicrophone();
            }
            else if (obj is CameraResponseMessage)
            {
                if ((obj as CameraResponseMessage).CanCapture)
                    ConferenceController.UnMuteCamera();
                else
                    ConferenceController.MuteCamera();
            }
        }


        /// <summary>
        /// A failed conference is treated as a cancel, which resets the flags and resumes
        /// before-call polling, and the extra hook runs after that.
        /// </summary>
        protected virtual void OnLoginFailed()
        {
            CancelCallToOperatorAction();
            OnExtraLoginFailed();
            Host.HideBusyIndicator();

        }

        protected virtual void OnExtraLoginFailed()
        {

        }
        protected virtual void OnDialingToOperator()
        {
        }

        protected virtual void OnQueuedCallToOperator()
        {
        }

        protected virtual void OnFailedDialingToOperator()
        {
        }

        protected virtual void OnReceiveOperatorId(string operatorId)
        {
        }

        protected override void OnRabbitMQStatusChanged(bool isAvalable)
        {
            base.OnRabbitMQStatusChanged(isAvalable);
        }

        /// <summary>
        /// On network loss, only a call in the PahChannelCreated state is cancelled; with no
        /// conference, or in any other state, nothing is sent. The cancel is queued on the
        /// dispatcher because the command drives UI-bound state.
        /// </summary>
        protected override void OnNetworkStatusChanged(bool isAvalable)
        {
            base.OnNetworkStatusChanged(isAvalable);

            if (!isAvalable)
            {
                if (!isSendCancelCallToOperator)
                {
                    if (ConferenceController.Status == ConferenceStatus.None)
                    {
                        return;
                    }
                    
                    if (ConferenceController.Status == ConferenceStatus.PahChannelCreated)
                    {
                        Dispatcher.InvokeAsync(() =>
                        {
                            if (StrategyViewModel.CancelCallToOperatorCommand != null)
                                StrategyViewModel.CancelCallToOperatorCommand.Execute(null);
                        });
                        // The flag is set without waiting for the queued cancel to run, so a
                        // second loss report in the same outage does nothing.
                        isSendCancelCallToOperator = true;
                    }
                }
            }
            else
            {
                isSendCancelCallToOperator = false;
            }


        }


        /// <summary>
        /// When the participant list holds exactly one entry, the caller leaves the conference; the
        /// end callback then restores the idle view.
        /// </summary>
        protected virtual void OnParticipantsChanged(IEnumerable<Participant> participants)
        {
            if (participants != null && participants.Count() == 1)
            {
                ConferenceController.LeaveConference();
            }
        }




        /// <summary>
        /// Prepares the caller screen. The call button's visibility comes from parameters. Without
        /// a call center id it stops after hiding the busy indicator. Otherwise it fetches the
        /// notification on a worker task, shows the caller view and starts operator-queue polling.
        /// If the fetch fails the error is logged and polling is not started.
        /// </summary>
        protected override async void DoStrategy()
        {
            _isStrategyStopped = false;
            Host.ShowBusyIndicator();
            StrategyViewModel.CanShowCallToOperator = CanShowCallToCallCenter();

            if (StrategyViewModel.CurrentCallCenter == null ||
                       StrategyViewModel.CurrentCallCenter.Id == null)
            {
                Host.HideBusyIndicator();
                return;
            }

            OnStart();

            try
            {
               // The service call runs off the UI thread. Because the method is async void, an
               // exception raised after this point is not seen by the caller.
               var result = await Task.Factory.StartNew(()=>((ICallCenterService)VbsService).GetUrlAndNotification(StrategyViewModel.CurrentCallCenter.Id.Value));
               StrategyViewModel.Notification = result;
               Dispatcher.InvokeAsync(() => { StrategyView.CallCenterContentView = _callerView; });
            }
            catch (Exception ex)
            {
                LogManager.Instance.LogError(new LogData("vbs", ex.Message));
                Host.HideBusyIndicator();
                return;
            }

            StartGetQueueCountForCallerBeforeCall();
            OnCompleted();
            Host.HideBusyIndicator();
        }

        protected virtual void OnStart()
        {

        }

        /// <summary>
        /// With no showConnectToOperator parameter the button is shown. Otherwise its value goes
        /// through bool.Parse, which accepts only true or false in any letter case and throws for
        /// other text. A duplicated key makes SingleOrDefault throw.
        /// </summary>
        private bool CanShowCallToCallCenter()
        {
            if (!Parameters.Any(c => c.Key.Equals("showConnectToOperator")))
                return true;
            return bool.Parse(Parameters.SingleOrDefault(c => c.Key.Equals("showConnectToOperator")).Value);
        }

        protected virtual void OnConferenceActive()
        {
        }

        protected virtual void OnConferenceEnd()
        {
        }

        private void CreateCallerQueueCountTimer()
        {
            // The timer is bound to the application dispatcher, so Tick runs on the UI thread and
            // the awaited results are written to the view model there; it fires every 20 seconds.
            _queueCountTimer = new DispatcherTimer(DispatcherPriority.Normal, System.Windows.Application.Current.Dispatcher);
            _queueCountTimer.Interval = TimeSpan.Parse("00:00:20");
        }

        /// <summary>
        /// This method and StopGetQueueCountForCallerBeforeCall both stop whatever the shared timer
        /// is doing, whichever phase started it.
        /// </summary>
        void StopGetQueueCountForCallerAfterCall()
        {
            if (_queueCountTimer == null)
                return;
            _queueCountTimer.Stop();
            _queueCountTimer = null;
        }
        void StopGetQueueCountForCallerBeforeCall()
        {
            if (_queueCountTimer == null)
                return;
            _queueCountTimer.Stop();
            _queueCountTimer = null;
        }


        /// <summary>
        /// Polls this caller's position in the queue identified by currentCallCenterQueueId. A
        /// failed service call is logged and the timer keeps ticking.
        /// </summary>
        void StartGetQueueCountForCallerAfterCall()
        {
            if (_queueCountTimer != null)
                return;


            CreateCallerQueueCountTimer();
            _queueCountTimer.Tick += async (s, e) =>
            {
                if (currentCallCenterQueueId != -1)
                {
                    try
                    {
                        var queueCount = await Task.Factory.StartNew(() => ((ICallCenterService)VbsService).GetDuringQueueCustomer(currentCallCenterQueueId));
                        StrategyViewModel.QueueLength = queueCount;
                    }
                    catch (Exception ex)
                    {
                        LogManager.Instance.LogError(new LogData("vbs", ex.Message));
                    }
                }
            };
            _queueCountTimer.Start();
        }
        /// <summary>
        /// Stops and disposes any current player; when none is playing, only the log entries are
        /// written.
        /// </summary>
        private void StopPlayer()
        {
            LogManager.Instance.LogInfo(new LogData("vbs", "توقف پخش صدای مرکز تماس آغاز شد"));
            Log.SetInfolog(11111, "Start Stoping Music", WhoisLog.MinolorClient, CategoryLog.Media, "Start Stoping Music");
            _musicStarted = false;
            if (player != null)
            {
                player.Stop();
                player.Dispose();
                player = null;
            }
            LogManager.Instance.LogInfo(new LogData("vbs", "پخش صدای مرکز تماس متوقف شد"));
            Log.SetInfolog(11111, "End Stopstoping Music", WhoisLog.MinolorClient, CategoryLog.Media, "End Stopstoping Music");
        }
        private void StartPlayer(bool loop)
        {
            LogManager.Instance.LogInfo(new LogData("vbs", "پخش صدای مرکز تماس آغاز شد"));
            Log.SetInfolog(11111, "start Music", WhoisLog.MinolorClient, CategoryLog.Media, "start Music");

            // The sound is read from Media\newcaller.wav under the application base directory. If
            // the file is missing, dialing proceeds without sound.
            var newCallerSoundPath = AppDomain.CurrentDomain.BaseDirectory + @"Media\newcaller.wav";

            if (File.Exists(newCallerSoundPath))
            {
                try
                {
                    player = new SoundPlayer(newCallerSoundPath);
                    // Looping is used while dialing, so the sound keeps playing until StopPlayer
                    // runs.
                    if (loop)
                    {
                        player.PlayLooping();
                    }
                    else
                    {
                        player.Play();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Instance.LogError(new LogData("vbs", string.Format("خطا در پخش صدای مرکز تماس {0}", ex.Message)));
                    Log.SetException(96202, "CALL_CENTER_PLAY_OPERATOR_QUEUE_CHANGED_EXCEPTION_CODE", WhoisLog.MinolorClient, CategoryLog.Application, ex.Message, ex.StackTrace);

                }
            }
        }

        /// <summary>
        /// Polls how many callers wait for operators at the current center. Nothing is started
        /// while the timer already exists or after Stop.
        /// </summary>
        void StartGetQueueCountForCallerBeforeCall()
        {
            if (_queueCountTimer != null)
                return;
            if (_isStrategyStopped)
                return;


            CreateCallerQueueCountTimer();
            _queueCountTimer.Tick += async (s, e) =>
            {
                // The center is read on each tick, so a change of CurrentCallCenter takes effect
                // on the next poll; service errors are logged without stopping the timer.
                if (StrategyViewModel.CurrentCallCenter != null)
                {
                    try
                    {
                        var queueCount = await Task.Factory.StartNew(() => ((ICallCenterService)VbsService).GetDuringQueueOperator(StrategyViewModel.CurrentCallCenter.Id.Value));
                        StrategyViewModel.QueueLength = queueCount;
                    }
                    catch (Exception ex)
                    {
                        LogManager.Instance.LogError(new LogData("vbs", ex.Message));
                    }
                }
            };
            _queueCountTimer.Start();
        }
    }
}
