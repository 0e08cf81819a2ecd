/*
 * Drives the conference window for a video call. The constructor attaches the chat and toolbar
 * views to the conference view and view models, and builds a client-side recorder. Initialized
 * then picks a window-share behavior from vendor configuration, pushes a participant limit to
 * VendorManager, creates window commands and subscribes to video-infra and server-message events.
 * Show and hide work on views is queued on the UI dispatcher, and optional after-show and
 * after-hide strategies run only when CanDo allows. Conference state comes from the session key
 * "isinconference"; call rejection, shutdown and sign-out leave the conference through the vendor
 * layer. A statistics window polls the vendor every three seconds until it closes.
 */
#region UsingRegion

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using Minolor.Common;
using Minolor.Common.Collections;
using Minolor.Common.Commands;
using Minolor.Common.Context;
using Minolor.Common.Data.Model;
using Minolor.Common.Event;
using Minolor.Common.Helpers;
using Minolor.Common.IO;
using Minolor.Common.Loggers;
using Minolor.Common.Messaging; 
using Minolor.Common.Messaging.Actions;
using Minolor.Common.Patterns;
using Minolor.Common.ServiceLocators;
using Minolor.Configuration;
using Minolor.Core.Controller;
using Minolor.Core.Host;
using Minolor.Core.View;
using Minolor.UI.WPF.Common;
using Minolor.VBS.ServiceContracts;
using Minolor.VBS.DataContracts;
using Minolor.UI.WPF.Controls;
using Minolor.UI.WPF.Common.Behaviors;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.UI.WPF.Common.Helpers;
using Minolor.UI.WPF.Common.Models;
using Minolor.UI.WPF.Common.Resolvers;
using Minolor.UI.WPF.Common.ViewModels;
using Minolor.UI.WPF.Common.Views;
using Minolor.VideoInfra;
using Minolor.VideoInfra.Event;
using Minolor.VideoInfra.Models;
using Minolor.VideoInfra.VideoEvent;
using TaldeRio.Host;
using TaldeRio.Views;
using System.Windows.Threading;
using Dispatcher = Minolor.UI.WPF.Common.Dispatcher;

#endregion

namespace TaldeRio.Controllers
{
    [Dependency(typeof(IConferenceController), typeof(ConferenceController), true)]
    public partial class ConferenceController : UIController, IConferenceController
    {
        #region Declarations
        #region Private Declarations

        /// <summary>
        /// Service passed to the constructor; no code here calls it.
        /// </summary>
        private IBaseService _vbsService;

        private bool _firstPreviewChanged;

        private Action _conferenceEndCallback;

        /// <summary>
        /// Starts at 8 in Initialized and is replaced by the vendor Conference section's
        /// ParticipantLimit when that section exists; the result is passed to
        /// VendorManager.ParticipantsLimit.
        /// </summary>
        private int _conferenceParticipantLimit;

        private Action _conferenceActiveCallback;

        private string _calleeMobileNumber;

        private long? currentCallCenterQueueId;

        private AssignUser _callCenterAsignedUser;

        private Action _loginToVendorFailedCallback;

        /// <summary>
        /// ShowWindow runs this strategy after ViewCore.Show, and only when it is non-null and
        /// CanDo returns true.
        /// </summary>
        private IStrategy _afterShowConferenceStrategy;

        /// <summary>
        /// HideWindow runs this strategy after the view is hidden, with the same null and CanDo
        /// checks as the after-show strategy.
        /// </summary>
        private IStrategy _afterHideConferenceStrategy;

        private InvitetoRoomMessage _inviteToRoomMessage;

        private ObservableCollection<Participant> _participants;

        private JoinToRoomResponse _joinToRoomAssinedUser;

        private IChatParticipantResolver _chatParticipantResolver;

        private JoinOwnRoomResponse _joinToOwnRoomResponse;

        private Action<string> _callCenterOperatorIdCallback;

        private Action _participantConferenceActiveCallback;

        private AssignUserDirectCallResponse directCallAssignedUser;

        private DispatcherTimer _loginTimer;

        private IApplicationSettingsHelper _applicationSettingsHelper;

        private MeetingAssignUserResponse _meetingAssignUserResponse;
        #endregion

        #region Protected Declarations
        #endregion

        #region Public Declarations
        /// <summary>
        /// Taken from the base Host with an as-cast, so it is null when the host is not an
        /// IWindowHost. The reject actions use it to close the invite window and hide the busy
        /// indicator.
        /// </summary>
        public IWindowHost Host { get; private set; }
        #endregion

        #region Internal Declarations

        private const string JOIN_OWN_ROOM_SIMBOLE = "O";
        private const string JOIN_TO_MEMBER_ROOM_SIMBOLE = "M";
        private const string DIRECT_CALL_TO_MEMBER_SIMBOLE = "D";
        private const string JOIN_TO_CALLCENTER_ROOM_SIMBOLE = "C";
        private const string ERROR_CAPTION_SIMBOLE = "ErrorCaption";
        private const string JOIN_TO_MEETING_ROOM_SIMBOLE = "JoinToMeetingRoom";
        #endregion 

        #region Properties
        #region Private Properties
        private IConferenceChatView ChatView { get; set; }


        DispatcherTimer _conferenceTimer;
        TimeSpan _conferenceTime;

        #endregion 

        #region Protected Properties
        #endregion 

        #region Public Properties
        /// <summary>
        /// The shutdown and sign-out handlers compare this against ConferenceStatus.None, alongside
        /// the session flag, to decide whether to leave the conference.
        /// </summary>
        public ConferenceStatus Status { get; private set; }

        public long? CurrentMappedUserId { get; private set; }

        DirectCallResponseMessage _incommingCallResponseMessage;
        #endregion 

        #region Internal Properties
        #endregion

        #region Event Declarations
        #endregion 

        #region User Controls, Windows and Controllers
        private IConferenceToolbarView ToolbarView { get; set; }

        public IConferenceView ViewCore { get; private set; }

        /// <summary>
        /// Cached statistics window. Its Closing handler sets this back to null, so the next
        /// ShowConferenceInfo call builds a fresh window and polling task.
        /// </summary>
        IVideoConferenceInfoView conferenceInfoView;

        private IConferenceChatViewModel ChatViewModel { get; set; }

        public IConferenceViewModel ViewModelCore { get; private set; }
        #endregion

        #region Behaviors
        /// <summary>
        /// Set in Initialized to a navigate, monitor or default share behavior, based on vendor
        /// configuration.
        /// </summary>
        public IWindowShareBehavior WindowShareBehavior { get; private set; }

        #endregion

        Action<IEnumerable<Participant>> _participantsChangedCallback;

        /// <summary>
        /// Built in the constructor from the executable's folder, the isolated storage root and the
        /// conference view model; StopRecording stops it.
        /// </summary>
        ClientSideRecorderController _clientSideRecorderController;
        #region Variables

        string whoisTalking = string.Empty;

        string lastReceiver = string.Empty;

        string _meetingRoomIdentifier = string.Empty;

        string lastSendMessageParticipant = string.Empty;

        string lastParticipantPublicMessage = string.Empty; 
        #endregion

        #endregion 
        #endregion 
        #region Constructors
        #region Static Constructors
        #endregion 

        #region Instance Constructors
        /// <summary>
        /// The base class receives the view, view model and host first; the typed properties below
        /// are then re-read from the base through as-casts.
        /// </summary>
        public ConferenceController(IConferenceViewModel viewModel
            , IConferenceView conferenceView
            , IBaseService vbsService
            , IConferenceToolbarView toolbarView
            , IConferenceChatViewModel chatviewModel
            , IConferenceChatView chatview
            , IApplicationSettingsHelper settingsHelper
            , IHost windowHost)
            : base(conferenceView, viewModel, windowHost)
        {
            // The view passed in must implement IConferenceView, because the lines below use
            // ViewCore without a null check.
            ViewCore = base.ViewCore as IConferenceView;

            ViewModelCore = base.ViewModelCore as IConferenceViewModel;

            ChatView = chatview;

            // The chat view gets its own chat view model as DataContext before it is handed to the
            // conference view.
            ChatView.DataContext = chatviewModel;

            ViewCore.ChatView = ChatView;

            ChatViewModel = chatviewModel;

            _vbsService = vbsService;

            ToolbarView = toolbarView;

            ViewCore.ConferenceLayerView.ToolbarView = toolbarView;

            // The toolbar binds to the conference view model rather than a view model of its own,
            // so toolbar commands reach the same state as the window.
            ViewCore.ConferenceLayerView.ToolbarView.DataContext = ViewModelCore;

            _applicationSettingsHelper = settingsHelper;

            Host = base.Host as IWindowHost;

            // Builds the folder of the running assembly with a trailing backslash. For example, an
            // assembly at C:\App\TaldeRio.exe gives "C:\App\".
            string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\";
            _clientSideRecorderController = new ClientSideRecorderController(
                path,
                IsolatedStorage.GetMinolorIsolatedRootDirectory(),
                viewModel);
        }
        #endregion 
        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// Reads and writes FIX_WIDTH, which the parameterless SetSize uses; the default is 1024.
        /// </summary>
        public int GetWidth { get { return FIX_WIDTH; } set { FIX_WIDTH = value; } }

        /// <summary>
        /// Reads and writes FIX_HEIGHT, which the parameterless SetSize uses; the default is 650.
        /// </summary>
        public int GetHeight { get { return FIX_HEIGHT; } set { FIX_HEIGHT = value; } }

        /// <summary>
        /// Runs base initialization first, then sets up share behavior, limits, commands and event
        /// subscriptions. It ends by setting IsInitialized.
        /// </summary>
        protected override void Initialized()
        {
            base.Initialized();
            Log.SetInfolog(1500
                           , "ConferenceController_Initialized"
                           , WhoisLog.Client
                           , CategoryLog.UI
                           , "start Initialized"
                           );
            UIHelper.IgnoreTaskbarFunction(ViewCore as System.Windows.Window);

            

            ViewModelCore.CloseCommand = new RelayCommand(CloseWindowAction);

            // The vendor element, its Conference section or ShareBehavior may each be missing; any
            // of these cases falls back to "default".
            VendorElement vendorconfiguration = ConfigurationManager.GetVendorElement();

            // The value is lowercased, so a configured "Navigate" or "MONITOR" still matches the
            // lowercase case labels below.
            string shareBehavior = (vendorconfiguration != null && vendorconfiguration.Conference != null && vendorconfiguration.Conference.ShareBehavior != null)
                ? vendorconfiguration.Conference.ShareBehavior.ToLower()
                : "default";

            // "navigate" selects navigation sharing and "monitor" selects monitor sharing; any
            // other text, including "default", selects DefaultShareBehavior.
            switch (shareBehavior)
            {
                case NAVIGATION_SHARE_TYPE_NAME:
                    WindowShareBehavior = new NavigateWindowShareBehavior(this);
                    break;
                case "monitor":
                    // Reached only when ShareBehavior was "monitor", so the vendor element and its
                    // Conference section are known to be non-null here. MonitorSharing is read
                    // without a check, so monitor mode needs that element in the configuration.
                    MonitorSharingElement monitorSharingElement = ConfigurationManager.GetVendorElement().Conference.MonitorSharing;

                    WindowShareBehavior = new MonitorWindowShareBehavior(this, monitorSharingElement.MonitorId);
                    break;
                case "default":
                default:
                    WindowShareBehavior = new DefaultShareBehavior(this);
                    break;

            }

            // This default of 8 stays in effect when the vendor configuration has no Conference
            // section.
            _conferenceParticipantLimit = 8;

            // This null check comes after the share behavior switch and guards the limit
            // assignment.
            if (vendorconfiguration != null && vendorconfiguration.Conference != null)
            {
                _conferenceParticipantLimit = vendorconfiguration.Conference.ParticipantLimit;
            }

            VendorManager.Instance.ParticipantsLimit(_conferenceParticipantLimit);

            // A new, empty participant collection is created on every Initialized call.
            _participants = new ObservableCollection<Participant>();

            ViewModelCore.MinimizeWindowCommand = new RelayCommand(MinimizeWindowAction);

            ViewModelCore.MaximizeWindowCommand = new RelayCommand(MaximizeWindowAction);

            ViewModelCore.MoveWindowCommand = new RelayCommand(MoveConferenceWindowAction);

            // Video infra events and server messages are subscribed only after the participant
            // collection and commands exist, so early handlers find them set.
            // VSEventReceives comes first: on an incoming call it opens the prompt while the
            // conference is not yet busy; ProcessEvent's automatic answer then marks it busy.
            EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>().Subscribe(VSEventReceives);

            EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>().Subscribe(ProcessEvent);

            EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Subscribe(VbsMessageHandler_ParticipantInvited);
            // Run is called again at every sign-in; the handlers above are subscribed once.
            IsInitialized = true;
            Log.SetInfolog(1500
                          , default(DateTime)
                          , "ConferenceController_Initialized"
                          , WhoisLog.Client
                          , CategoryLog.UI
                          , "End Initialized"
                          );
        }

        /// <summary>
        /// Toggles the given window between Maximized and Normal, then passes the same object on to
        /// FullScreenAction. Null and non-Window parameters are ignored.
        /// </summary>
        void MaximizeWindowAction(object obj)
        {
            if (obj == null)
                return;

            if (!(obj is Window))
                return;

            if (((System.Windows.Window)(WindowBase)obj).WindowState == WindowState.Maximized)
            {
                ((System.Windows.Window)(WindowBase)obj).WindowState = WindowState.Normal;
            }
            else
            {
                ((System.Windows.Window)(WindowBase)obj).WindowState = WindowState.Maximized;
            }

            FullScreenAction(obj);
        }

        /// <summary>
        /// Handler for CloseCommand. It closes the window passed as the command parameter and
        /// ignores null or anything that is not a WindowBase.
        /// </summary>
        void CloseWindowAction(object obj)
        {
            if (obj == null)
                return;

            if (!(obj is WindowBase))
                return;

            ((Window)(WindowBase)obj).Close();
        }

        /// <summary>
        /// Dismisses a room invitation. The UI steps are queued on the dispatcher, while the sound
        /// loop stop and ResetUserStatus run right away on the calling thread, so they can finish
        /// before the invite window closes.
        /// </summary>
        void RejectInviteToRoomAction(object obj)
        {
            Log.SetInfolog(1501
                           , "ConferenceController_RejectInviteToRoomAction"
                           , WhoisLog.Client
                           , CategoryLog.UI
                           , "start RejectInviteToRoomAction"
                           );
            
            Dispatcher.InvokeAsync(new Action(() =>
            {
                // The main controller is resolved from the container and cast to the concrete
                // MainController so its view model and SetRoomParticipants can be used.
                MainController mainController = (MainController)IocContainer.Instance.Resolve<IMainController>();
                mainController.ViewModelCore.IsBusy = false;
                // Passing null clears the main window's room participants, and IsBusy is reset so
                // the main window accepts new actions.
                mainController.SetRoomParticipants(null);
                Host.CloseInviteToRoomWindow();
            }));

            // Stops the looping sound that was playing while the invitation was pending.
            Recorder.GetInstance().StopPlaySoundLoop();
            Log.SetInfolog(11111, "End Music File", WhoisLog.Client, CategoryLog.UI, "End Music File");
            ResetUserStatus();

            Log.SetInfolog(1501
                           , default(DateTime)
                           , "ConferenceController_RejectInviteToRoomAction"
                           , WhoisLog.Client
                           , CategoryLog.UI
                           , "End RejectInviteToRoomAction"
                           );
        }

        /// <summary>
        /// Declines the ringing call at the vendor and hides the busy indicator. If the session
        /// says a conference is active, it leaves the conference, which also signs off the vendor,
        /// and sets the flag to false so IsInConference then returns false.
        /// </summary>
        void RejectIncommingCallAction(object obj)
        {
            Log.SetInfolog(1502
                           , "ConferenceController_RejectIncommingCallAction"
                           , WhoisLog.Client
                           , CategoryLog.UI
                           , "start RejectIncommingCallAction"
                           );

            VendorManager.Instance.DeclineIncommingCall();
            Host.HideBusyIndicator();
            if(IsInConference)
            {
                LeaveConference();
                ClientContext.Current.Session["isinconference"] = false;
                // Logs the flag's new value right after it is cleared.
                Log.SetInfolog(123456, "IsInConference" + ClientContext.Current.Session["isinconference"], WhoisLog.Client, CategoryLog.UI);
            }
            ResetUserStatus();
            Log.SetInfolog(1502
                           , default(DateTime)
                           , "ConferenceController_RejectIncommingCallAction"
                           , WhoisLog.Client
                           , CategoryLog.UI
                           , "End RejectIncommingCallAction"
                           );
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// On shutdown the conference is left if either the session flag or Status shows activity.
        /// Both are checked because they are stored separately and either one may be set alone.
        /// </summary>
        protected override void ApplicationShutedDownHandler(bool obj)
        {
            base.ApplicationShutedDownHandler(obj);

            if(IsInConference || Status != ConferenceStatus.None)
            {
                LeaveConference();
            }
        }

        /// <summary>
        /// Sign-out uses the same rule as shutdown: leave when the session flag is true or Status
        /// is not None.
        /// </summary>
        protected override void UserSignedOutHandler(bool obj)
        {
            base.UserSignedOutHandler(obj);

            if(IsInConference || Status != ConferenceStatus.None)
            {
                LeaveConference();
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Returns whatever the vendor's SignOff reports; nothing else is reset here.
        /// </summary>
        public bool SignOff()
        {
           return VendorManager.Instance.SignOff();
        }
        #endregion

        /// <summary>
        /// Tears down the conference window. If recording is active, RecordAction runs first. The
        /// end log is written as soon as the dispatcher work is queued, which may be before the
        /// window is actually hidden.
        /// </summary>
        public void HideWindow()
        {
            Log.SetInfolog(1512
                           , "ConferenceController_HideWindow"
                           , WhoisLog.Client
                           , CategoryLog.UI
                           , "start HideWindow"
                           );

            if(ViewModelCore.IsInRecording)
            {
                RecordAction(null);
            }

            // The statistics window, view teardown and the after-hide strategy run on the
            // dispatcher; the strategy only runs when set and when CanDo allows it.
            Dispatcher.InvokeAsync(new Action(() =>
                {
                    // Closing the statistics window fires its Closing handler, which cancels the
                    // polling task and clears the cached reference.
                    if (conferenceInfoView != null)
                    {
                        ((Window)conferenceInfoView).Close();
                    }

                    // The view model is unloaded, the participant view is detached and full screen
                    // is exited before Hide. As a result, the next ShowWindow starts from a
                    // normal, non-fullscreen window.
                    UnLoadConferenceViewModel();
                    ViewCore.ParticipantView = null;
                    ViewCore.ExitFullScreen();
                    ViewCore.Hide();

                    if(_afterHideConferenceStrategy != null && _afterHideConferenceStrategy.CanDo())
                    {
                        _afterHideConferenceStrategy.Do();
                    }
                }));

            Log.SetInfolog(1512
                           , default(DateTime)
                           , "ConferenceController_HideWindow"
                           , WhoisLog.Client
                           , CategoryLog.UI
                           , "End HideWindow"
                           );
        }

        /// <summary>
        /// Applies the stored fixed size, which is 1024 by 650 unless GetWidth or GetHeight has
        /// changed it.
        /// </summary>
        public void SetSize()
        {
            SetSize(FIX_WIDTH, FIX_HEIGHT);
        }

        public void SetSize(double width, double height)
        {
            ViewCore.Width = width;
            ViewCore.Height = height;
        }

        /// <summary>
        /// Centers the window on the primary screen using its current Width and Height, so size it
        /// first. For example, a 1920x1080 screen and a 1024x650 window give Left = 960 - 512 = 448
        /// and Top = 540 - 325 = 215.
        /// </summary>
        public void CenterWindow()
        {
            ViewCore.Left = SystemParameters.PrimaryScreenWidth / 2 - ViewCore.Width / 2;

            ViewCore.Top = SystemParameters.PrimaryScreenHeight / 2 - ViewCore.Height / 2;
        }

        /// <summary>
        /// LoadConferenceViewModel runs synchronously on the caller's thread, before Show and the
        /// after-show strategy are queued on the dispatcher.
        /// </summary>
        public void ShowWindow()
        {
            Log.SetInfolog(1513
                           , "ConferenceController_ShowWindow"
                           , WhoisLog.Client
                           , CategoryLog.UI
                           , "start ShowWindow"
                           );

            LoadConferenceViewModel();

            Dispatcher.InvokeAsync(new Action(() =>
                {
                    ViewCore.Show();

                    if(_afterShowConferenceStrategy != null && _afterShowConferenceStrategy.CanDo())
                    {
                        _afterShowConferenceStrategy.Do();
                    }
                }));

            Log.SetInfolog(1513
                           , default(DateTime)
                           , "ConferenceController_ShowWindow"
                           , WhoisLog.Client
                           , CategoryLog.UI
                           , "start ShowWindow"
                           );
        }

        /// <summary>
        /// Reads "isinconference" from the client session on every access and logs the raw value. A
        /// missing or false value returns false, and anything else returns true. The casts require
        /// any stored value to be a bool.
        /// </summary>
        public bool IsInConference
        {
            get
            {
                object isInConference = ClientContext.Current.Session["isinconference"];

                Log.SetInfolog(123456, "IsInConference"+ isInConference, WhoisLog.Client, CategoryLog.UI);
                if(isInConference == null || !(bool) isInConference)
                {
                    return false;
                }

                return (bool) isInConference;
            }
        }

        public void ActivateWindow()
        {

        }

        /// <summary>
        /// Sets IsOpenRecorder to true on the view model, then tells the client-side recorder to
        /// stop.
        /// </summary>
        private void StopRecording()
        {
            ViewModelCore.IsOpenRecorder = true;
            _clientSideRecorderController.StopRecording();
        }

        /// <summary>
        /// Leaves the vendor conference and then signs off the vendor as well. Every caller here
        /// (call rejection, shutdown, sign-out) therefore ends the vendor session too, not just the
        /// call.
        /// </summary>
        public void LeaveConference()
        {
            VendorManager.Instance.LeaveConference();
            VendorManager.Instance.SignOff();

        }

        public void ShowAsFullScreen()
        {
            ViewCore.FullScreen();
        }

        /// <summary>
        /// Opens the statistics window, but only while the session flag says a conference is
        /// active. An existing window is just shown again, so each window has only one polling
        /// task. Otherwise a new window is resolved, wired to a cancellable polling task, bound to
        /// the conference view model and shown.
        /// </summary>
        public void ShowConferenceInfo()
        {
            object isInConference = ClientContext.Current.Session["isinconference"];

            Log.SetInfolog(123456, "IsInConference" + isInConference, WhoisLog.Client, CategoryLog.UI);
            if (isInConference == null || !(bool)isInConference)
            {
                return;
            }


            if (conferenceInfoView != null)
            {
                conferenceInfoView.Show();
                return;
            }

            conferenceInfoView = IocContainer.Instance.Resolve<IVideoConferenceInfoView>();
           

            // The token source belongs to the window. Closing cancels it, disposes it and clears
            // conferenceInfoView, which ends the loop below.
            var taskCancellationTokenSource = new System.Threading.CancellationTokenSource();
            var taskCancelToken = taskCancellationTokenSource.Token;

            ((Window)conferenceInfoView).Closing += (s, e) =>
            {
                taskCancellationTokenSource.Cancel();
                taskCancellationTokenSource.Dispose();
                conferenceInfoView = null;
            };

            // Every three seconds, this loop rebuilds the participant, bandwidth and shaper tables
            // and assigns new collections to the view model instead of editing the existing ones.
            // The token is checked only at the top of each pass, so a pass that is sleeping
            // finishes before the loop stops. Any exception ends the loop and closes the window.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    while (!taskCancelToken.IsCancellationRequested)
                    {
                        #region Participants Setting
                        var participantInfoModels = VendorManager.Instance.GetParticipantInfo();
                        // A null result from GetParticipantInfo makes the ObservableCollection
                        // constructor throw, which sends control to the catch block and closes the
                        // window.
                        ViewModelCore.ParticipantInfoSource = new ObservableCollection<ParticipantInfoModel>(participantInfoModels);
                        #endregion
                        #region Bandwidth Setting
                        BandwidthInfoModel bandwidthModel = VendorManager.Instance.GetBandwidthInfo();

                        // When the vendor returns no bandwidth data, the previous bandwidth table
                        // is kept rather than cleared.
                        if (bandwidthModel != null)
                        {
                            // Four rows are built: actual receive, actual send, available receive
                            // and available send. Each row has application, audio, max and video
                            // values.
                            List<ConferenceBandwidthInfoModel> conferenceBandwidthInfoModels = new List<ConferenceBandwidthInfoModel>();
                            conferenceBandwidthInfoModels.Add(new ConferenceBandwidthInfoModel()
                            {
                                Id = "Actual Receive",
                                BandwidthApplication = bandwidthModel.ActualRecvBwApplication,
                                BandWidthAudio = bandwidthModel.ActualRecvBwAudio,
                                BandwidthMax = bandwidthModel.ActualRecvBwMax,
                                BandwidthVideo = bandwidthModel.ActualRecvBwVideo,
                            });

                            conferenceBandwidthInfoModels.Add(new ConferenceBandwidthInfoModel()
                            {
                                Id = "Actual Send",
                                BandwidthApplication = bandwidthModel.ActualSendBwApplication,
                                BandWidthAudio = bandwidthModel.ActualSendBwAudio,
                                BandwidthMax = bandwidthModel.ActualSendBwMax,
                                BandwidthVideo = bandwidthModel.ActualSendBwVideo,
                            });

                            conferenceBandwidthInfoModels.Add(new ConferenceBandwidthInfoModel()
                            {
                                Id = "Available Receive",
                                BandwidthApplication = bandwidthModel.AvailRecvBwApplication,
                                BandWidthAudio = bandwidthModel.AvailRecvBwAudio,
                                BandwidthMax = bandwidthModel.AvailRecvBwMax,
                                BandwidthVideo = bandwidthModel.AvailRecvBwVideo,
                            });

                            conferenceBandwidthInfoModels.Add(new ConferenceBandwidthInfoModel()
                            {
                                Id = "Available Send",
                                BandwidthApplication = bandwidthModel.AvailSendBwApplication,
                                BandWidthAudio = bandwidthModel.AvailSendBwAudio,
                                BandwidthMax = bandwidthModel.AvailSendBwMax,
                                BandwidthVideo = bandwidthModel.AvailSendBwVideo,
                            });
                            ViewModelCore.BandwidthInfoSource = new ObservableCollection<ConferenceBandwidthInfoModel>(conferenceBandwidthInfoModels);
                        }
                        #endregion
                        #region Shaper Setting
                        // Unlike bandwidth, the shaper table is assigned on every pass, so missing
                        // shaper data shows as an empty table.
                        List<ConferenceShaperInfoModel> conferenceShaperInfoModels = new List<ConferenceShaperInfoModel>();
                        RateShaperInfoModel rateShaperInfoModel = VendorManager.Instance.GetRateShaperInfo();

                        if (rateShaperInfoModel != null)
                        {
                            conferenceShaperInfoModels.Add(new ConferenceShaperInfoModel()
                            {
                                Id = "Video Normal",
                                DelayPriorytyNormal = rateShaperInfoModel.DelayVideoPriorytyNormal,
                                NumFramesPriorytyNormal = rateShaperInfoModel.NumFramesVideoPriorytyNormal,
                                NumPacketsPriorytyNormal = rateShaperInfoModel.NumPacketsVideoPriorytyNormal,
                                NumDroppedPriorytyNormal = rateShaperInfoModel.NumDroppedVideoPriorytyNormal,
                            });

                            conferenceShaperInfoModels.Add(new ConferenceShaperInfoModel()
                            {
                                Id = "App Normal",
                                DelayPriorytyNormal = rateShaperInfoModel.DelayAppPriorityNormal,
                                NumFramesPriorytyNormal = rateShaperInfoModel.NumFramesAppPriorityNormal,
                                NumPacketsPriorytyNormal = rateShaperInfoModel.NumPacketsAppPriorityNormal,
                                NumDroppedPriorytyNormal = rateShaperInfoModel.NumDroppedAppPriorityNormal,
                            });

                            // The retransmit rows reuse the model's PriorytyNormal properties;
                            // only the Id text tells them apart from the normal-priority rows.
                            conferenceShaperInfoModels.Add(new ConferenceShaperInfoModel()
                            {
                                Id = "Video Retransmit",
                                DelayPriorytyNormal = rateShaperInfoModel.DelayVideoPriorutyRetransmit,
                                NumFramesPriorytyNormal = rateShaperInfoModel.NumFramesVideoPriorutyRetransmit,
                                NumPacketsPriorytyNormal = rateShaperInfoModel.NumPacketsVideoPriorutyRetransmit,
                                NumDroppedPriorytyNormal = rateShaperInfoModel.NumDroppedVideoPriorutyRetransmit,
                            });

                            conferenceShaperInfoModels.Add(new ConferenceShaperInfoModel()
                            {
                                Id = "App Retransmit",
                                DelayPriorytyNormal = rateShaperInfoModel.DelayAppPriorityRetransmit,
                                NumFramesPriorytyNormal = rateShaperInfoModel.NumFramesAppPriorityRetransmit,
                                NumPacketsPriorytyNormal = rateShaperInfoModel.NumPacketsAppPriorityRetransmit,
                                NumDroppedPriorytyNormal = rateShaperInfoModel.NumDroppedAppPriorityRetransmit,
                            });
                        }

                        ViewModelCore.ConferenceShaperInfoSource = new ObservableCollection<ConferenceShaperInfoModel>(conferenceShaperInfoModels);
                        #endregion

                        // Sets the three-second polling interval.
                        System.Threading.Thread.Sleep(3000);
                    }
                }
                catch 
                {
                    ((Window)conferenceInfoView).Close();
                }
            }, taskCancelToken);

            // The statistics window binds to the same conference view model that the polling task
            // updates.
            conferenceInfoView.DataContext = ViewModelCore;
            conferenceInfoView.Show();
        }

        public void ShowAsNormalScreen()
        {
            ViewCore.ExitFullScreen();
        }

        /// <summary>
        /// Each preview-mode setter first changes the vendor's video layout, then stores the same
        /// mode on the view model so the UI matches the vendor. The NONE and DOCK setters below
        /// follow the same pattern.
        /// </summary>
        private void SetPIPPreviewMode()
        {
            VendorManager.Instance.VideoLayoutPreview(LayoutPreviewMode.PIP);

            ViewModelCore.PreviewMode = LayoutPreviewMode.PIP;
        }

        private void SetNonePreviewMode()
        {
            VendorManager.Instance.VideoLayoutPreview(LayoutPreviewMode.NONE);

            ViewModelCore.PreviewMode = LayoutPreviewMode.NONE;
        }

        private void SetDockPreviewMode()
        {
            VendorManager.Instance.VideoLayoutPreview(LayoutPreviewMode.DOCK);

            ViewModelCore.PreviewMode = LayoutPreviewMode.DOCK;
        }


        /// <summary>
        /// Only shows the view on the dispatcher. Unlike ShowWindow, it does not load the view
        /// model or run the after-show strategy.
        /// </summary>
        public void ShowConferenceWindow()
        {
            Dispatcher.InvokeAsync(new Action(() =>
            {
                ViewCore.Show();
            }));
        }

        /// <summary>
        /// Only hides the view on the dispatcher. Unlike HideWindow, it does not stop recording,
        /// unload the view model or run the after-hide strategy.
        /// </summary>
        public void HideConferenceWindow()
        {
            Dispatcher.InvokeAsync(new Action(() =>
            {
                ViewCore.Hide();
            }));
        }

        /// <summary>
        /// Returns the native handle that the conference view exposes for its media panel.
        /// </summary>
        public IntPtr GetMediaPanelHandle()
        {
            return ViewCore.MediaPanelHandle;
        }


        #endregion

        #region Win32API



        #endregion

        #region Behaviors

        #endregion

        #region Constants

        public const string FIRST_SHARE_TYPE_NAME = "first";
        /// <summary>
        /// Compared with the lowercased ShareBehavior setting in Initialized to select
        /// NavigateWindowShareBehavior.
        /// </summary>
        public const string NAVIGATION_SHARE_TYPE_NAME = "navigate";

        private const short SWP_NOMOVE = 0X2;
        private const short SWP_NOSIZE = 1;
        private const short SWP_NOZORDER = 0X4;
        private const int SWP_SHOWWINDOW = 0x0040;

        #endregion

        #region Data
        int LoginCount = 0, RedialCount = 0;

        /// <summary>
        /// Default window size, used by the parameterless SetSize and exposed through GetWidth and
        /// GetHeight.
        /// </summary>
        private int FIX_WIDTH = 1024;
        private int FIX_HEIGHT = 650;
        #endregion
    }
}
