/*
 * Drives the meeting module of a WPF client. It loads the signed-in user's schedules for the
 * session date and marks which ones fall outside their time window. It lets the user join one
 * through the conference controller, then keeps the participant list, talk requests, media
 * permissions and votes in step with the other clients. Control enters through view-model commands
 * wired in Initialized and through conference callbacks registered in
 * EnterToMeetingConferenceAction. Once a conference is active, ControllMeetingMessageHandler
 * applies incoming event-aggregator messages to the shared ViewModelCore, while outgoing commands
 * go to peers by mobile number over the RabbitMQ channel. Two timer fields poll the service for
 * participants and schedule expiry, and conference end, sign-out and shutdown all stop both.
 */
namespace Minolor.Modules.Meeting.Controllers
{
    using Minolor.Common;
    using Minolor.Common.Collections;
    using Minolor.Common.Commands;
    using Minolor.Common.Context;
    using Minolor.Common.Data;
    using Minolor.Common.Date;
    using Minolor.Common.Event;
    using Minolor.Common.Loggers;
    using Minolor.Common.Messaging;
    using Minolor.Common.Messaging.Actions;
    using Minolor.Common.ServiceLocators;
    using Minolor.Configuration;
    using Minolor.Core.Controller;
    using Minolor.Core.Exception;
    using Minolor.Core.Host;
    using Minolor.Core.Resource;
    using Minolor.Core.ViewModel;
    using Minolor.Modules.Meeting.Models;
    using TaldeRio.Views;
    using Minolor.UI.WPF.Common;
    using Minolor.UI.WPF.Common.Controllers;
    using Minolor.UI.WPF.Common.Resolvers;
    using Minolor.UI.WPF.Controls;
    using Minolor.VBS.ServiceContracts;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Minolor.VBS.DataContracts;
    using Minolor.VideoInfra;
    using Minolor.VideoInfra.Models;
    using Minolor.Modules.Meeting.Behaviors;
    using Minolor.Modules.Meeting.Common;
    using Minolor.Modules.Meeting.Views;
    using Minolor.Modules.Meeting.ViewModels;
    using Microsoft.Win32;
    using Dispatcher = Minolor.UI.WPF.Common.Dispatcher;

    /// <summary>
    /// Meeting Controller integrates the main view with its modules
    /// </summary>
    [Dependency(typeof(IMeetingModuleController), typeof(MeetingModuleController))]
    public class MeetingModuleController : UIController, IMeetingModuleController
    {


        /// <summary>
        /// Keep each remaining-time warning from appearing more than once per meeting. The expiry
        /// timer tick sets them, and LeaveConferenceExpireException and OnConferenceEnded clear
        /// them for the next meeting.
        /// </summary>
        private bool firstAlarmShow;
        private bool secondAlarmShow;


        /// <summary>
        /// expiertion constant time 
        /// </summary>
        private TimeSpan _checkExpiertionTime;

        /// <summary>
        /// refresh participants 
        /// </summary>
        private TimeSpan _refreshParticipantTime;

        /// <summary>
        /// Participants has audio permission
        /// </summary>
        private bool _hasAudioPermission = false;

        /// <summary>
        /// Roll-call window, kept while it is open so ShowAttendanceAction reactivates it instead
        /// of opening a second one. Its Closed handler and OnConferenceEnded reset it to null.
        /// </summary>
        private IMeetingRollCallView _attendanceView;

        /// <summary>
        /// Vote-detail window for one answer. While it is non-null, ShowVoteDetailAction only
        /// activates it; its Closed handler and CancelVotingAction clear it.
        /// </summary>
        private IParticipantVoteDetailView detailWindow;

        /// <summary>
        /// Injected conference controller. Its Status gates schedule loading and joining, and it
        /// receives the callbacks, strategies and resolver set when a meeting is entered.
        /// </summary>
        private IConferenceController _conferenceController;

        /// <summary>
        /// Container shown to an admin after joining. It is created in the participant-active
        /// callback, its ContentView switches between the admin list and the voting view, and it is
        /// dropped when the conference ends.
        /// </summary>
        private IAdminParticipantsView _adminParticipantsView;

        private IMainContentView _MianContainer;

        /// <summary>
        /// Expiry-polling timer. Null whenever no check is running, which
        /// StartCheckScheduleExpiertion relies on to build the timer and its Tick handler only
        /// once.
        /// </summary>
        private DispatcherTimer checkExpiertionTimer;

        /// <summary>
        /// Participant-refresh timer. Null means stopped; StopGetParticipants resets it so a later
        /// start builds a new one.
        /// </summary>
        private DispatcherTimer loadParticipantsTimer;

        /// <summary>
        /// Gets or sets the VBS service.
        /// </summary>
        /// <value>The VBS service.</value>
        private IBaseService VbsService { get; set; }

        /// <summary>
        /// Gets or sets the participant view.
        /// </summary>
        /// <value>The participant view.</value>
        private IAdminView ParticipantView { get; set; }

        /// <summary>
        /// Gets the host
        /// </summary>
        public IWindowHost Host { get; private set; }

        /// <summary>
        /// Gets the view core instance
        /// </summary>
        public IMeetingView ViewCore { get; private set; }

        /// <summary>
        /// Gets the view model core instance
        /// </summary>
        public IMeetingViewModel ViewModelCore { get; private set; }

        /// <summary>
        /// Gets the Schedule List view instance
        /// </summary>
        public IMeetingScheduleListView ScheduleListview { get; private set; }

        /// <summary>
        /// Gets and resumes the schedule list
        /// </summary>
        public override void Resume()
        {
            // The base resume runs first. Schedules are reloaded only when the user is not
            // attending a conference, because LoadSchedules would switch the main content back to
            // the schedule list.
            base.Resume();
            if (_conferenceController.Status == ConferenceStatus.NotAttend)
                LoadSchedules();
        }


        /// <summary>
        /// Refresh the controller Schedules list 
        /// </summary>
        public override void Refresh()
        {
            // Same guard as Resume: while a conference is attended, a refresh does nothing and the
            // participant view stays in place.
            if (_conferenceController.Status == ConferenceStatus.NotAttend)
                LoadSchedules();
        }

        /// <summary>
        /// A default constructor which initializes the class members from IoC [by the container]
        /// </summary>
        /// <param name="view"></param>
        /// <param name="viewModel"></param>
        /// <param name="scheduleListview"></param>
        /// <param name="vbsService"></param>
        /// <param name="host"></param>
        /// <param name="conferenceController"></param>
        public MeetingModuleController(IMeetingView view, IMeetingViewModel viewModel, IMeetingScheduleListView scheduleListview, IBaseService vbsService, IHost host, IConferenceController conferenceController, IMeetingHeaderView titleView, IMeetingNavigationView navigationView)
            : base(view, viewModel, host)
        {

            // The base constructor stores the view and view model. These casts expose them through
            // their meeting interfaces and give null if the injected objects do not implement
            // them.
            ViewCore = base.ViewCore as IMeetingView;
            ViewModelCore = base.ViewModelCore as IMeetingViewModel;

            #region Header
            // The header and navigation views bind to the same view model as the main view, so the
            // commands wired in Initialized reach them too. A null view is left unbound.
            base.TitleView = titleView;
            if (base.TitleView != null)
                base.TitleView.DataContext = ViewModelCore;
            #endregion



            base.NavigationView = navigationView;
            if (base.NavigationView != null)
                base.NavigationView.DataContext = ViewModelCore;


            VbsService = vbsService;
            // Host is taken from the base class. The window-host cast gives null if the base host
            // is not a window host, and every busy-indicator and dialog call below depends on it.
            Host = base.Host as IWindowHost;
            ScheduleListview = scheduleListview;

            _conferenceController = conferenceController;
        }

        /// <summary>
        /// Replaces the vote with a fresh one that has empty answer and question lists and
        /// IsTestVoting set. Initialization calls it, and so does a non-admin join, so any earlier
        /// vote state is discarded.
        /// </summary>
        private void InitializeVotingModel()
        {
            ViewModelCore.Vote = new VotingModel { IsTestVoting = true };
            ViewModelCore.Vote.Answers = new ObservableCollection<VoteAnswer>();
            ViewModelCore.Vote.Questions = new ObservableCollection<VoteQuestion>();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected override void Initialized()
        {
            // The busy indicator is shown before anything is wired. LoadSchedules at the end hides
            // it once the list or the not-found view is chosen.
            base.Initialized();
            Host.ShowBusyIndicator();

            #region init vote
            // Vote state starts cleared, so incoming vote replies are ignored until this client
            // sends a vote.
            ViewModelCore.VoteRequested = false;
            InitializeVotingModel();
            #endregion

            ViewModelCore.SelectedParticipant = null;
            ViewModelCore.CurrentAssignUserModel = null;
            // Collections are replaced with new instances rather than cleared, so bound views pick
            // up the new objects.
            ViewModelCore.Schedules = new ObservableCollection<MeetingSchdule>();
            ViewModelCore.OpenVbsPortalCommand = new RelayCommand(OpenVbsPortalAction);
            ViewModelCore.Participants = new ObservableCollection<UserMeetingSchdule>();
            ViewModelCore.SearchParticipantName = string.Empty;

            // Timer intervals are read from configuration here. The expiry and participant timers
            // use these fields, so they must not start before Initialized has run.
            TimerElement timers = ConfigurationManager.GetTimers();
            this._checkExpiertionTime = timers.Meeting_CheckExpiertionTime;
            this._refreshParticipantTime = timers.Meeting_RefreshParticipantTime;

            //Set the controller events to the command of the view model
            ((IViewModel)ViewModelCore).CloseCommand = new RelayCommand(CloseAction);
            
            // Commands are bound to the view model here. The vote-detail, refresh, expand and
            // vote-reply commands are added later, once a conference or an incoming vote needs
            // them.
            ViewModelCore.TileCameraCommand = new RelayCommand<string>(TileCameraAction);
            ViewModelCore.ShowAttendanceCommand = new RelayCommand(ShowAttendanceAction);
            ViewModelCore.SearchCommand = new RelayCommand<string>(SearchParticipantCommand);
            ViewModelCore.RefreshSchedulesCommand = new RelayCommand(RefreshSchedulesAction);
            ViewModelCore.PrintRollCallCommand = new RelayCommand(PrintRollCallHistoryAction);
            ViewModelCore.ParticipantsAttendance = new ObservableCollection<ParticipantHistoryModel>();
            // Voting can run only while at least one participant is online, as CanShowVotingAction
            // decides.
            ViewModelCore.ShowVotingCommand = new RelayCommand(ShowVotingAction, CanShowVotingAction);
            ViewModelCore.CancelVotingCommand = new RelayCommand(CancelVotingAction);
            ViewModelCore.BackToScheduleListCommand = new RelayCommand((action) => { BackToScheduleList(); });
            ViewModelCore.AcceptRequestTalkCommand = new RelayCommand<UserMeetingSchdule>(AcceptTalkRequest);
            ViewModelCore.BackFromCameraControlCommand = new RelayCommand((_) => { BackFromCameraControlAction(); });
            ViewModelCore.RecordPermissionCommand = new RelayCommand<UserMeetingSchdule>(RecordPermissionAction);
            ViewModelCore.SendVotingRequestCommand = new RelayCommand<VotingModel>(SendVotingRequestAction);
            ViewModelCore.EnterToMeetingCommand = new RelayCommand<MeetingSchdule>(EnterToMeetingConferenceAction);
            // A talk request is enabled only when the admin entry is online and the user is
            // neither talking nor already holding audio permission.
            ViewModelCore.SendTalkRequestCommand = new RelayCommand(SendTalkRequestAction, CanSendTalkRequestAction);
            ViewModelCore.ThrowOutParticipantCommand = new RelayCommand<UserMeetingSchdule>(ThrowOutParticipantAction);
            // Saving the roll call needs attendance rows and a non-null parameter.
            // SaveRollCallHistoryAction casts that parameter to the attendance collection.
            ViewModelCore.SaveRollCallCommand = new RelayCommand(SaveRollCallHistoryAction, CanSaveRollCallHistoryAction);
            ViewModelCore.ExpandParticipantCommand = new RelayCommand<UserMeetingSchdule>(ExpandSelectedParticipantAction);
            // Uses the same handler as RecordPermissionCommand, so both commands toggle the
            // participant's record flag and send the matching message.
            ViewModelCore.ChangeParticipantRecordStatusCommand = new RelayCommand<UserMeetingSchdule>(RecordPermissionAction);
            ViewModelCore.ChangeParticipantShareStatusCommand = new RelayCommand<UserMeetingSchdule>(ChangeParticipantShareAction);
            ViewModelCore.ChangeParticipantAudioStatusCommand = new RelayCommand<UserMeetingSchdule>(ChangeParticipantAudioAction);
            ViewModelCore.ChangeParticipantCameraStatusCommand = new RelayCommand<UserMeetingSchdule>(ChangeParticipantCameraAction);
            // First schedule load. It hides the busy indicator shown above.
            LoadSchedules();
        }


        /// <summary>
        /// Puts a newly resolved admin view into the admin container. This needs
        /// _adminParticipantsView, which exists only after an admin has joined.
        /// </summary>
        private void GotoAdminParticipantsView()
        {
            _adminParticipantsView.ContentView = IocContainer.Instance.Resolve<IAdminView>();
        }

        /// <summary>
        /// Manual refresh. The command parameter is ignored and the current schedule's participants
        /// are reloaded from the service.
        /// </summary>
        private void RefreshAction(object obj)
        {
            LoadParticipants();
        }


        /// <summary>
        /// Returns the admin container to the participant list, zeroes the answer count and clears
        /// the vote. TotalAnswer is reset here because ResetVotingModel leaves it unchanged.
        /// </summary>
        private void CancelVotingAction(object obj)
        {
            GotoAdminParticipantsView();
            ViewModelCore.Vote.TotalAnswer = 0;
            ResetVotingModel();
            detailWindow = null;
        }

        /// <summary>
        /// Starts a fixed portal address through the shell, so the system's default handler for
        /// that address opens it.
        /// </summary>
        private void OpenVbsPortalAction(object obj)
        {
            System.Diagnostics.Process.Start("http://vbs-portal.example:8080/admin");
        }

        /// <summary>
        /// Reloads schedules whatever the conference status, unlike Refresh and Resume.
        /// </summary>
        private void RefreshSchedulesAction(object obj)
        {
            LoadSchedules();
        }
        /// <summary>
        /// Users the signed out handler.
        /// </summary>
        /// <param name="obj">The obj.</param>
        protected override void UserSignedOutHandler(bool obj)
        {
            // After the base sign-out handling, both polling timers are stopped so they no longer
            // call the service for the ended session.
            base.UserSignedOutHandler(obj);
            StopCheckScheduleExpiertion();
            StopGetParticipants();
        }

        /// <summary>
        /// Shuts the down application handler
        /// </summary>
        /// <param name="obj"></param>
        protected override void ApplicationShutedDownHandler(bool obj)
        {
            // Stops the timers on shutdown, for the same reason as on sign-out.
            base.ApplicationShutedDownHandler(obj);
            StopCheckScheduleExpiertion();
            StopGetParticipants();
        }


        #region voting functuons
        /// <summary>
        /// Clears the current vote in place, keeping the same Vote object and collections so bound
        /// views stay attached. TotalAnswer is not touched; callers that need it zeroed do that
        /// themselves.
        /// </summary>
        private void ResetVotingModel()
        {
            ViewModelCore.Vote.Votes = 0;
            ViewModelCore.Vote.Answers.Clear();
            // Clearing VoteRequested makes the VoteReplyResponseMessage branch drop any further
            // replies.
            ViewModelCore.VoteRequested = false;
            ViewModelCore.Vote.Questions.Clear();
            ViewModelCore.Vote.IsTestVoting = true;
            ViewModelCore.Vote.TotalParticipants = 0;
            ViewModelCore.Vote.Publisher = string.Empty;
            ViewModelCore.Vote.VotingMainText = string.Empty;
            ViewModelCore.Vote.DescriptiveAnswer = string.Empty;
        }

        #endregion

        #region ToScheduleList commamnd
        /// <summary>
        /// Leaves the participant screen: clears the selected schedule and the participant list,
        /// stops expiry checks, shows the schedule list and reloads it. A participant timer that is
        /// still running keeps ticking, but LoadParticipants does nothing while SelectedSchedule is
        /// null.
        /// </summary>
        private void BackToScheduleList()
        {
            Host.ShowBusyIndicator();
            ViewModelCore.OnlineUsers = 0;
            // Nulling SelectedSchedule also makes the expiry tick return early.
            ViewModelCore.SelectedSchedule = null;
            ViewModelCore.SearchParticipantName = string.Empty;
            // A new collection replaces the old one. The filtered view built in OnConferenceActive
            // still wraps the old instance until the next conference builds a new view.
            ViewModelCore.Participants = new ObservableCollection<UserMeetingSchdule>();
            StopCheckScheduleExpiertion();
            // The content switch is posted to the UI dispatcher. It can therefore run after the
            // busy indicator is hidden and after LoadSchedules has started.
            Dispatcher.InvokeAsync(() =>
            {
                ViewCore.MeetingMainContentView = ScheduleListview;
            });
            Host.HideBusyIndicator();

            // LoadSchedules shows the busy indicator again while it fetches.
            LoadSchedules();
        }
        #endregion

        #region Loadschedules
        /// <summary>
        /// Load the user schedules
        /// </summary>
        private async void LoadSchedules()
        {
            // Fetches the session day's schedules for the session's mobile number. Each one is
            // marked Expired when it is not for today or when the adjusted current time lies
            // outside its start-end window. Service calls run on worker tasks. Any exception,
            // including a rejected mobile number, is logged and shows the not-found view instead
            // of the list. The method is async void, so callers do not wait for it.
            try
            {
                Host.ShowBusyIndicator();

                //get msisdn
                var mobileNumber = Minolor.Common.Context.ClientContext.Current.Session["mobile"].ToString();


                // Mobile numbers shorter than 8 or longer than 18 characters are logged to both
                // loggers and rejected by throwing, which the catch below turns into the not-found
                // view. A 7-character value, for example, ends there.
                if (mobileNumber.Length < 8 || mobileNumber.Length > 18)
                {
                    Minolor.Common.Log.LogManager.Instance.LogInfo(new Minolor.Common.Log.LogData("meeting", string.Format("اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.", "MeetingModuleController , LoadSchedules ", "Empty", mobileNumber.ToString())));
                    Minolor.Common.Loggers.Log.SetInfolog(11111, string.Format("اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.", "MeetingModuleController , LoadSchedules ", "Empty", mobileNumber.ToString()), WhoisLog.Sender, CategoryLog.Meeting, string.Format("اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.", "MeetingModuleController , LoadSchedules ", "Empty", mobileNumber.ToString()));
                    throw new Exception("شماره موبایل دارای طول مناسب نمی باشد");
                }

                // The session date is parsed as a Persian date and rewritten with zero padding as
                // year/month/day; for example, month 3 and day 7 give a value ending in /03/07. It
                // is passed as both ends of the range, so only one day is requested.
                var currentdate = Minolor.Common.Context.ClientContext.Current.Session["date"].ToString();

                var date = Minolor.Common.Date.PersianDate.Parse(currentdate);
                currentdate = string.Concat(date.Year.ToString("0000"), "/", date.Month.ToString("00"), "/", date.Day.ToString("00"));

                // The service is cast to the meeting service interface, and the call runs on a
                // worker task so the UI thread keeps responding.
                var schedules = await (Task.Factory.StartNew(() => ((IMeetginService)this.VbsService).GetSchedules(mobileNumber, currentdate, currentdate)));

                // Server time arrives as a string. If it does not parse as a time span, the local
                // time of day is used instead.
                string currentTime = await (Task.Factory.StartNew(() => VbsService.GetCurrentTime()));
                TimeSpan currentTimeSpan = DateTime.Now.TimeOfDay;
                try
                {
                    currentTimeSpan = TimeSpan.Parse(currentTime);
                }
                catch
                {
                    currentTimeSpan = DateTime.Now.TimeOfDay;
                }
                // GetDifferentTime returns local time minus server time. For example, server 10:00
                // and local 10:05 give an offset of five minutes, and the adjusted time below
                // becomes 10:05.
                var duetime = GetDifferentTime(currentTime);

                var adjustedCurrentTimeSpan = currentTimeSpan.Add(duetime);

                foreach (var item in schedules)
                {
                    // A schedule dated on any day other than today's local date is marked Expired,
                    // and its times are not checked.
                    DateTime scheduleDate = Minolor.Common.Date.PersianDate.Parse(item.SchdDate).ToDateTime();
                    if (scheduleDate.Date < DateTime.Now.Date || scheduleDate.Date > DateTime.Now.Date)
                    {
                        item.Expired = true;
                        continue;
                    }

                    // Start and end are parsed as times of day. A value that does not parse throws
                    // and sends the whole load to the catch.
                    TimeSpan startSchedule = TimeSpan.Parse(item.StartTime);
                    TimeSpan endSchedule = TimeSpan.Parse(item.EndTime);
                    // The active window is half-open. With start 09:00 and end 10:00, 09:00 is
                    // active, while 08:59 and 10:00 are both marked Expired.
                    if (adjustedCurrentTimeSpan < startSchedule)
                    {
                        item.Expired = true;
                        continue;
                    }
                    if (adjustedCurrentTimeSpan >= endSchedule)
                    {
                        item.Expired = true;
                        continue;
                    }
                }

                // Every schedule is shown, expired or not; unmarked ones keep their incoming
                // Expired value.
                ViewModelCore.Schedules = new ObservableCollection<MeetingSchdule>(schedules);
                Dispatcher.InvokeAsync(() =>
                    {
                        ViewCore.MeetingMainContentView = ScheduleListview;
                    });

                Host.HideBusyIndicator();
            }
            catch (Exception ex)
            {
                // Any failure is logged with its message and stack trace, and the main content
                // becomes the not-found view rather than keeping stale content.
                Minolor.Common.Loggers.Log.SetException(100000, "UNHANDLED_CODE", WhoisLog.Sender, CategoryLog.psh, ex.Message, ex.StackTrace);
                Dispatcher.InvokeAsync(() =>
                {
                    ViewCore.MeetingMainContentView = IocContainer.Instance.Resolve<INotFoundScheduleView>();
                });
                Host.HideBusyIndicator();
            }
        }
        #endregion

        #region Load participants

        /// <summary>
        /// Stops and discards the participant timer. When no timer exists it does nothing.
        /// </summary>
        private void StopGetParticipants()
        {
            if (loadParticipantsTimer != null)
            {
                loadParticipantsTimer.Stop();
                loadParticipantsTimer = null;
            }
        }

        /// <summary>
        /// Loads participants once immediately, then creates the polling timer if none exists and
        /// starts it. Each tick runs LoadParticipants through a worker task at the configured
        /// refresh interval.
        /// </summary>
        private void StartGetParticipants()
        {
            LoadParticipants();
            if (loadParticipantsTimer == null)
            {
                // The timer is bound to the application's dispatcher, so its Tick runs on the UI
                // thread whichever thread starts it.
                loadParticipantsTimer = new DispatcherTimer(DispatcherPriority.Normal, Application.Current.Dispatcher);
                loadParticipantsTimer.Interval = _refreshParticipantTime;
                loadParticipantsTimer.Tick += async (s, e) =>
                {
                    await (Task.Factory.StartNew(LoadParticipants));
                };
            }
            loadParticipantsTimer.Start();
        }

        /// <summary>
        /// Closes the window passed as the command parameter; any other parameter is ignored.
        /// </summary>
        private void CloseAction(object obj)
        {
            if (obj is WindowBase)
                ((Window)((WindowBase)obj)).Close();
        }

        /// <summary>
        /// Merges the service's participant list for the selected schedule into
        /// ViewModelCore.Participants. Newcomers are added, existing entries matched by mobile
        /// number are updated, and entries no longer returned are removed; then the filtered view
        /// and the online count are refreshed. The user's own entry is filtered out first. Nothing
        /// happens without a selected schedule or when the service returns nobody, and failures of
        /// the service call are only logged.
        /// </summary>
        private async void LoadParticipants()
        {
            //get user mobile
            try
            {

                if (ViewModelCore.SelectedSchedule != null)
                {
                    var participants = await (Task.Factory.StartNew(() => ((IMeetginService)VbsService).GetScheduleUsers(ViewModelCore.SelectedSchedule.Id)));
                    if (participants.Any())
                    {
                        // The user's own key is built as areaCode-mobile from parsed longs, so
                        // leading zeros are lost; for example, 021 and 0912 give 21-912.
                        // MobileNumber from the service has to use the same form for the match to
                        // work.
                        var mobile = string.Format("{0}-{1}", long.Parse(Minolor.Common.Context.ClientContext.Current.Session["AreaCode"].ToString()), long.Parse(Minolor.Common.Context.ClientContext.Current.Session["mobile"].ToString()));
                        participants = participants.Where(p => !p.MobileNumber.Equals(mobile));

                        // List changes run on the UI thread because the participant collection is
                        // bound to views.
                        Dispatcher.InvokeAsync(() =>
                        {
                            // Newcomers are entries whose mobile number is not yet in the list.
                            var newParticipants = participants.Where(p => !ViewModelCore.Participants.Any(pa => pa.MobileNumber.Equals(p.MobileNumber)));
                            if (newParticipants.Any())
                            {
                                ViewModelCore.Participants.AddRange(newParticipants);
                            }

                            var myMobileNumber = "";
                            var mobileNumber = string.Format("{0}-{1}", long.Parse(Minolor.Common.Context.ClientContext.Current.Session["AreaCode"].ToString()), long.Parse(Minolor.Common.Context.ClientContext.Current.Session["mobile"].ToString()));

                            if (null != mobileNumber)
                                myMobileNumber = mobileNumber;

                            // Applies when the user owns the selected schedule with RoleType equal
                            // to 1. Only then is a hand-count request sent and are the media flags
                            // below reset on status changes.
                            bool notifyIsMyListChanged = ViewModelCore.SelectedSchedule != null && ViewModelCore.SelectedSchedule.RoleType.Equals(1)
                                && ViewModelCore.SelectedSchedule.MobileNumber.Equals(myMobileNumber);
                            if (notifyIsMyListChanged)
                                SendHandCountRequestMesage();
                            foreach (var participant in participants)
                            {
                                // SingleOrDefault expects at most one list entry per mobile
                                // number.
                                var existingParticipant = ViewModelCore.Participants.SingleOrDefault(p => p.MobileNumber.Equals(participant.MobileNumber));
                                if (existingParticipant != null)
                                {
                                    // The old status is captured before it is overwritten, so the
                                    // offline-to-online transition can be detected.
                                    var previousUserStatus = existingParticipant.UserStatus;
                                    existingParticipant.Id = participant.Id;
                                    existingParticipant.UserStatus = participant.UserStatus;
                                    existingParticipant.DisplayName = participant.DisplayName;
                                    existingParticipant.ParticipantId = participant.ParticipantId;

                                    if (notifyIsMyListChanged)
                                    {
                                        // A non-admin coming online gets video on and audio,
                                        // share, record and expansion off. An entry found offline
                                        // has all media flags and its talk-request state cleared.
                                        if (previousUserStatus == MemberStatus.OffLine && existingParticipant.UserStatus == MemberStatus.OnLine)
                                        {
                                            if (!existingParticipant.IsAdmin)
                                            {
                                                existingParticipant.HasVideo = true;
                                                existingParticipant.HasAudio = false;
                                                existingParticipant.HasShare = false;
                                                existingParticipant.HasRecord = false;
                                                existingParticipant.Selected = false;
                                            }
                                        }
                                        else if (existingParticipant.UserStatus == MemberStatus.OffLine)
                                        {
                                            existingParticipant.HasVideo = false;
                                            existingParticipant.HasAudio = false;
                                            existingParticipant.HasShare = false;
                                            existingParticipant.HasRecord = false;
                                            existingParticipant.Selected = false;
                                            existingParticipant.TalkRequested = false;
                                            existingParticipant.TalkRequestedDate = null;
                                            existingParticipant.TalkRequestAccepted = false;
                                        }
                                    }
                                }
                            }
                            // Entries whose mobile number the service no longer returns are
                            // removed. ToList copies them first, so the collection is not changed
                            // while the query enumerates it.
                            ViewModelCore.Participants.Where(p => !participants.Any(vp => vp.MobileNumber.Equals(p.MobileNumber))).ToList().ForEach(p => ViewModelCore.Participants.Remove(p));
                            // Reapplies the search filter and sort order set up in
                            // OnConferenceActive.
                            RefreshParticipantCollectionSource();
                            // Counts only entries in OnLine status; for example, three of five
                            // online gives 3.
                            ViewModelCore.OnlineUsers = ViewModelCore.Participants.Count(p => p.UserStatus == MemberStatus.OnLine);
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the service call are logged and swallowed, so a failed poll leaves
                // the list as it was.
                Minolor.Common.Loggers.Log.SetException(96401, "MEETING_LOAD_PARTICIPANTS_EXCEPTION_CODE", WhoisLog.Sender, CategoryLog.psh, ex.Message, ex.StackTrace);
            }
        }

        #endregion

        #region voting
        /// <summary>
        /// Show client voting view
        /// </summary>
        /// <param name="obj"></param>
        private void ShowVotingAction(object obj)
        {
            // Shows the admin voting view inside the admin container and binds it and the
            // vote-detail command to the shared view model. This needs _adminParticipantsView from
            // an admin join.
            var participantVotingView = IocContainer.Instance.Resolve<IMeetingVotingView>();
            ViewModelCore.ShowVoteDetailCommand = new RelayCommand<VoteAnswer>(ShowVoteDetailAction);
            participantVotingView.DataContext = ViewModelCore;
            _adminParticipantsView.ContentView = participantVotingView;
        }
        #endregion

        #region camera control

        /// <summary>
        /// control camera action
        /// </summary>
        /// <param name="tag"></param>
        private void TileCameraAction(string tag)
        {
            // Maps the command tag, ignoring case, to a pan, tilt or zoom command for the selected
            // participant's camera, which is addressed by display name. Unknown tags do nothing,
            // while a null tag or no selected participant throws.
            switch (tag.ToLower())
            {
                case "up":
                    _conferenceController.ControlCamera(ViewModelCore.SelectedParticipant.DisplayName, CameraControlCommand.TILTUP);
                    break;
                case "down":
                    _conferenceController.ControlCamera(ViewModelCore.SelectedParticipant.DisplayName, CameraControlCommand.TILTDOWN);
                    break;
                case "left":
                    _conferenceController.ControlCamera(ViewModelCore.SelectedParticipant.DisplayName, CameraControlCommand.PANLEFT);
                    break;
                case "right":
                    _conferenceController.ControlCamera(ViewModelCore.SelectedParticipant.DisplayName, CameraControlCommand.PANRIGHT);
                    break;
                case "zoomin":
                    _conferenceController.ControlCamera(ViewModelCore.SelectedParticipant.DisplayName, CameraControlCommand.ZOOMIN);
                    break;
                case "zoomout":
                    _conferenceController.ControlCamera(ViewModelCore.SelectedParticipant.DisplayName, CameraControlCommand.ZOOMOUT);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Backs from camera control.
        /// </summary>
        private void BackFromCameraControlAction()
        {

        }
        #endregion


        #region checkinExpier

        /// <summary>
        /// Checks the schedule expiertion action.
        /// </summary>
        private void StopCheckScheduleExpiertion()
        {
            // Stops and drops the expiry timer, so the next start builds a new timer with a new
            // Tick handler.
            if (checkExpiertionTimer != null)
            {
                checkExpiertionTimer.Stop();
                checkExpiertionTimer = null;
            }
        }
        /// <summary>
        /// Start check Schedule expiertion
        /// </summary>
        private void StartCheckScheduleExpiertion()
        {
            // Creates the expiry timer on first use and starts it. Each tick asks the service
            // whether the selected schedule has expired. If it has, the tick leaves the
            // conference; if not, it warns once in each of two remaining-time windows. A failed
            // call shows a localized error.
            if (checkExpiertionTimer == null)
            {
                checkExpiertionTimer = new DispatcherTimer(DispatcherPriority.Normal, Application.Current.Dispatcher);
                checkExpiertionTimer.Interval = _checkExpiertionTime;
                checkExpiertionTimer.Tick += async (s, e) =>
                {
                    // No selected schedule means there is no meeting to check.
                    if (ViewModelCore.SelectedSchedule == null)
                        return;
                    var result = await (Task.Factory.StartNew(() => ((IMeetginService)VbsService).IsExpired(ViewModelCore.SelectedSchedule.Id)));
                    // The reason code of every result is logged, successful or not.
                    Minolor.Common.Loggers.Log.SetException(11111, string.Format("Is Expired RetCode={0}", result.Reason), WhoisLog.Sender, CategoryLog.Meeting, string.Format("Is Expired RetCode={0}", result.Reason), null);
                    if (result.Success)
                    {
                        if (result.IsExpired)
                        {
                            string expiredMessage = ResourceManager.Instance.FindStringResource("MeetingExpiredCaption");
                            // Expiry clears the alarm flags, stops this timer and leaves the
                            // conference.
                            LeaveConferenceExpireException(expiredMessage);
                        }
                        else
                        {
                            double remainingSeconds = result.RemainingTime.TotalSeconds;
                            // The first warning window runs from 540 to 600 seconds remaining.
                            // With 570 seconds left it shows once, and later ticks in the window
                            // return early because firstAlarmShow is set. A tick interval longer
                            // than 60 seconds can step over this window.
                            if (remainingSeconds <= 600d && remainingSeconds >= 540d)
                            {
                                if (firstAlarmShow)
                                    return;
                                firstAlarmShow = true;
                                // The remaining-time format resource is filled with a fixed
                                // localized duration text.
                                string message = string.Format(ResourceManager.Instance.FindStringResource("MeetingTimeRemainingFormatCaption"), "ده دقیقه");
                                Dispatcher.InvokeAsync(() =>
                                {
                                    // Both a tray notification and a modal dialog are shown for
                                    // the warning.
                                    Host.NotifyTrayMessage(message);
                                    Host.ShowDialogMessageBox(message);
                                });
                            }
                            else if (remainingSeconds <= 340d && remainingSeconds >= 240d)
                            {
                                if (secondAlarmShow)
                                    return;
                                secondAlarmShow = true;
                                string message = string.Format(ResourceManager.Instance.FindStringResource("MeetingTimeRemainingFormatCaption"), "پنج دقیقه");
                                Dispatcher.InvokeAsync(() =>
                                {
                                    Host.NotifyTrayMessage(message);
                                    Host.ShowDialogMessageBox(message);
                                });
                            }
                        }
                    }
                    else
                    {
                        // Failure reasons map to resources named Ex{reason}ErrorCaption; a reason
                        // whose text is X looks up ExXErrorCaption.
                        string resourceKey = string.Format("Ex{0}ErrorCaption", result.Reason.ToString());
                        string errorMessage = ResourceManager.Instance.FindStringResource(resourceKey);
                        Dispatcher.InvokeAsync(() =>
                        {
                            Host.ShowDialogMessageBox(errorMessage);
                        });
                    }
                };
            }
            checkExpiertionTimer.Start();
        }
        /// <summary>
        /// Participantfilters the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        private bool Participantfilter(object item)
        {
            // Filter predicate for the participant view. An empty search, or one equal to the
            // localized placeholder caption, shows everyone. Otherwise it matches the search text
            // as a case-insensitive substring of the display name, so 'ab' matches 'Xabc'.
            var participant = item as UserMeetingSchdule;
            string emptyNameCaption = ResourceManager.Instance.FindStringResource("SearchParticipantEmptyNameCaption");

            if (string.IsNullOrEmpty(ViewModelCore.SearchParticipantName))
                return true;
            if (ViewModelCore.SearchParticipantName.ToLower().Equals(emptyNameCaption.ToLower()))
                return true;
            return participant.DisplayName.ToLower().Contains(ViewModelCore.SearchParticipantName.ToLower());
        }
        /// <summary>
        /// Determines whether this instance [can show voting action] the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can show voting action] the specified object; otherwise, <c>false</c>.
        /// </returns>
        private bool CanShowVotingAction(object obj)
        {
            // Voting needs at least one online participant.
            return ViewModelCore.Participants.Any(p => p.UserStatus == MemberStatus.OnLine);
        }
        /// <summary>
        /// Expands the content action.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void ExpandContentAction(object obj)
        {
            // Toggles the expansion flag bound by the views. It becomes reachable once a
            // conference view sets ExpandContentCommand.
            ViewModelCore.IsExpanded = !ViewModelCore.IsExpanded;
        }


        #endregion

        #region showAttendance
        /// <summary>
        /// Opens the roll-call window once; a later call only activates the open one. When the
        /// window loads, it fetches attendance for the selected schedule and groups the records
        /// into one row per display name.
        /// </summary>
        private void ShowAttendanceAction(object obj)
        {
            if (_attendanceView != null)
            {
                ((WindowBase)_attendanceView).Activate();
                return;
            }
            _attendanceView = IocContainer.Instance.Resolve<IMeetingRollCallView>();

            _attendanceView.DataContext = ViewModelCore;
            // Attendance is reset before the window loads, so rows from an earlier meeting are not
            // shown.
            ViewModelCore.ParticipantsAttendance = new ObservableCollection<ParticipantHistoryModel>();
            ((WindowBase)_attendanceView).Closed += (s, e) =>
            {
                _attendanceView = null;
            };
            ((WindowBase)_attendanceView).Loaded += async (s, e) =>
            {
                // Call Participants Attendance History Action
                ViewModelCore.IsBusyAttendance = true;
                // Needs a selected schedule. The fetch runs on a worker task while
                // IsBusyAttendance drives the busy display.
                var attendanceRecords = await (Task.Factory.StartNew(() => ((IMeetginService)VbsService).GetScheduleAttendance(ViewModelCore.SelectedSchedule.Id)));

                List<ParticipantHistoryModel> participants = new List<ParticipantHistoryModel>();

                // Each group becomes one row. For example, entries at 10:00 and 10:30 with leaves
                // at 10:20 and 11:00 give first entry 10:00, last entry 10:30 and last leave
                // 11:00.
                foreach (var users in attendanceRecords.GroupBy(p => p.DisplayName))
                {
                    var historyParticipant = new ParticipantHistoryModel();
                    historyParticipant.Name = users.Key;
                    historyParticipant.FirstEnterTime = users.Min(p => p.StartTime);
                    historyParticipant.LastEnterTime = users.Max(p => p.StartTime);
                    historyParticipant.LastLeaveTime = users.Max(p => p.EndTime);
                    participants.Add(historyParticipant);
                }
                ViewModelCore.ParticipantsAttendance = new ObservableCollection<ParticipantHistoryModel>(participants);
                ViewModelCore.IsBusyAttendance = false;
            };

            _attendanceView.Show();
        }
        #endregion

        #region permissions

        /// <summary>
        /// Toggles the user's own talk request to the admin. A pending request that has not reached
        /// talking is cancelled; otherwise a new request is sent and IsInTalking is cleared. The
        /// admin is found with SingleOrDefault, so exactly one admin entry must be in the list.
        /// </summary>
        private void SendTalkRequestAction(object obj)
        {
            var rabbitMqChannel = ((RabbitMQChannel)ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ));

            bool isMyTalkRequested = ViewModelCore.IsTalkRequested;

            var admin = ViewModelCore.Participants.SingleOrDefault(p => p.IsAdmin);
            if (isMyTalkRequested && !ViewModelCore.IsInTalking)
            {
                ViewModelCore.IsTalkRequested = false;
                rabbitMqChannel.SendCancelTalkRequest(admin.MobileNumber.ToString());
                return;
            }

            ViewModelCore.IsInTalking = false;
            ViewModelCore.IsTalkRequested = true;
            rabbitMqChannel.SendTalkRequest(admin.MobileNumber.ToString());
        }

        /// <summary>
        /// Re-runs filter and sort on the participant view. Before OnConferenceActive creates the
        /// view, it does nothing.
        /// </summary>
        private void RefreshParticipantCollectionSource()
        {
            if (_participantViewCollection != null)
                _participantViewCollection.Refresh();
        }

        /// <summary>
        /// Enabled only when the admin entry exists and is online and the user is neither talking
        /// nor already holding audio permission.
        /// </summary>
        private bool CanSendTalkRequestAction(object obj)
        {
            var isMyTalkRequested = ViewModelCore.IsTalkRequested;
            var admin = ViewModelCore.Participants.SingleOrDefault(p => p.IsAdmin);
            if (admin == null || admin.UserStatus != MemberStatus.OnLine)
                return false;
            if (ViewModelCore.IsInTalking || _hasAudioPermission)
                return false;
            return true;
        }

        /// <summary>
        /// Asks for a CSV path, owned by the roll-call window. It then writes a header and one
        /// comma-joined line per attendance row in UTF-8, replacing any existing file. Write
        /// failures are logged and reported in a dialog.
        /// </summary>
        private void SaveRollCallHistoryAction(object obj)
        {
            // The command parameter must be the attendance collection;
            // CanSaveRollCallHistoryAction only checks that it is non-null.
            var models = (ObservableCollection<ParticipantHistoryModel>)obj;
            Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
            saveFileDialog.DefaultExt = "*.csv";
            saveFileDialog.Filter = "CSV|*.csv";
            saveFileDialog.Title = ResourceManager.Instance.FindStringResource("SaveRollCallTitle");
            bool? result = saveFileDialog.ShowDialog((WindowBase)_attendanceView);
            // A cancelled or closed dialog returns false or null, and nothing is written.
            if (result.HasValue && result.Value)
            {
                try
                {
                    // Passing false overwrites the file rather than appending to it.
                    using (var csv = new System.IO.StreamWriter(saveFileDialog.FileName, false, System.Text.Encoding.UTF8))
                    {
                        var sb = new System.Text.StringBuilder();

                        // The header is a fixed localized line of four column titles, matching the
                        // four fields written per row.
                        sb.Append("نام و نام خانوادگی,آخرین ورود,آخرین خروج,مدت حضور");
                        csv.WriteLine(sb.ToString());
                        foreach (var model in models)
                        {
                            sb = new System.Text.StringBuilder();

                            // Each row writes name, last entry, last leave and DurationTime, in
                            // that order.
                            sb.Append(string.Format("{0},{1},{2},{3}", model.Name, model.LastEnterTime, model.LastLeaveTime, model.DurationTime));
                            csv.WriteLine(sb.ToString());
                        }
                        csv.Flush();
                    }
                }
                catch (Exception ex)
                {
                    Log.SetException(ExceptionCodes.READ_ERROR_INFORMATION_GROUP, "READ ERROR INFORMATION GROUP", WhoisLog.Sender, CategoryLog.psh, ex.Message, ex.StackTrace);
                    Host.ShowDialogMessageBox(ResourceManager.Instance.FindStringResource("SaveRollCallErrorMessage"));
                }
            }
        }
        private void PrintRollCallHistoryAction(object obj)
        {
        }

        #endregion

        #region voting
        /// <summary>
        /// Shows the vote detail action.
        /// </summary>
        /// <param name="answer">The answer.</param>
        private void ShowVoteDetailAction(VoteAnswer answer)
        {
            // Opens one detail window for a vote answer and exposes the answer through
            // AnswerDetail until the window closes. A call while the window is open only activates
            // it and keeps the first answer.
            if (detailWindow != null)
            {
                ((WindowBase)detailWindow).Activate();
                return;
            }
            detailWindow = IocContainer.Instance.Resolve<IParticipantVoteDetailView>();
            ViewModelCore.AnswerDetail = answer;
            detailWindow.DataContext = ViewModelCore;

            ((WindowBase)detailWindow).Closed += (s, e) =>
            {
                ViewModelCore.AnswerDetail = null;
                detailWindow = null;
            };

            detailWindow.Show();
        }

        /// <summary>
        /// Also serves as the enable check for the save command, so an empty attendance list
        /// disables saving.
        /// </summary>
        private bool CanSaveRollCallHistoryAction(object obj)
        {
            return ViewModelCore.ParticipantsAttendance != null && ViewModelCore.ParticipantsAttendance.Any() && obj != null;
        }

        /// <summary>
        /// Ends a meeting on expiry. It clears both alarm flags for the next meeting, stops the
        /// expiry timer, leaves the conference if still in one, and posts the message to the UI
        /// thread.
        /// </summary>
        private void LeaveConferenceExpireException(string msg)
        {
            firstAlarmShow = false;
            secondAlarmShow = false;
            StopCheckScheduleExpiertion();
            if (_conferenceController.IsInConference)
                _conferenceController.LeaveConference();
           
            Dispatcher.InvokeAsync(() =>
            {
                Host.ShowDialogMessageBox(msg);
            });
        }

        /// <summary>
        /// Returns local time of day minus the given server time. A null or unparsable string falls
        /// back to the local time, giving roughly zero. For example, local 10:05 and server 10:00
        /// give +5 minutes; the result is negative when the server is ahead.
        /// </summary>
        private TimeSpan GetDifferentTime(string currentTimeString)
        {
            if (currentTimeString == null)
                currentTimeString = DateTime.Now.ToString();
            TimeSpan currentTimeSpan;
            try
            {
                currentTimeSpan = TimeSpan.Parse(currentTimeString);
            }
            catch
            {
                currentTimeSpan = DateTime.Now.TimeOfDay;
            }
            return DateTime.Now.TimeOfDay - currentTimeSpan;
        }

        /// <summary>
        /// Toggles the admin's vote. If a vote was running, cancel messages go to online
        /// participants and the vote is cleared. Otherwise the text is validated, and for a test
        /// vote so are its questions, before the request goes to each online participant. A failed
        /// validation sets RequestErrorMessage and turns VoteRequested back off.
        /// </summary>
        private void SendVotingRequestAction(VotingModel vote)
        {
            var rabbitMqChannel = ((RabbitMQChannel)ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ));
            // Flipped first; the new value decides between cancelling and sending.
            ViewModelCore.VoteRequested = !ViewModelCore.VoteRequested;
            ViewModelCore.RequestErrorMessage = string.Empty;
            // Only online participants are counted and messaged, and TotalParticipants comes from
            // this list.
            List<UserMeetingSchdule> participants = ViewModelCore.Participants.Where(p => p.UserStatus == MemberStatus.OnLine).ToList();
            if (!ViewModelCore.VoteRequested)
            {
                SendCancelVotingMessage();
                ResetVotingModel();
                return;
            }
            if (string.IsNullOrEmpty(vote.VotingMainText))
            {
                ViewModelCore.RequestErrorMessage = ResourceManager.Instance.FindStringResource("SendVoteGeneralErrorCaption");
                ViewModelCore.VoteRequested = false;
                return;
            }
            ViewModelCore.Vote.TotalParticipants = participants.Count;
            // The main text is sent as Base64 of its UTF-8 bytes; for example, 'Hi' becomes
            // 'SGk='.
            string msg = Convert.ToBase64String(Encoding.UTF8.GetBytes(vote.VotingMainText));
            if (vote.IsTestVoting)
            {
                // A test vote without questions is rejected. Questions that are blank after
                // trimming are left out of the options sent.
                if (!vote.Questions.Any())
                {
                    ViewModelCore.RequestErrorMessage = ResourceManager.Instance.FindStringResource("SendVoteGeneralErrorCaption");
                    ViewModelCore.VoteRequested = false;
                    return;
                }

                participants.ForEach(participant => rabbitMqChannel.SendTestVoteRequest(participant.MobileNumber.ToString(), msg, vote.Questions.Where(q => !string.IsNullOrEmpty(q.Question.Trim())).Select(q => q.Question).ToArray()));

            }
            else
            {
                // A descriptive vote carries only the encoded text.
                participants.ForEach((participant) => rabbitMqChannel.SendDescriptiveVoteRequest(participant.MobileNumber.ToString(), msg));

            }
        }

        /// <summary>
        /// The typed name is not used here. Participantfilter reads SearchParticipantName from the
        /// view model, so refreshing the view is enough.
        /// </summary>
        private void SearchParticipantCommand(string participantName)
        {
            RefreshParticipantCollectionSource();
        }

        /// <summary>
        /// Records the permission action.
        /// </summary>
        /// <param name="participant">The participant.</param>
        private void RecordPermissionAction(UserMeetingSchdule participant)
        {
            // Toggles the participant's record flag first. It sends unmute-record when the flag is
            // now on and mute-record when it is off.
            var rabbitMqChannel = ((RabbitMQChannel)ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ));
            participant.HasRecord = !participant.HasRecord;
            if (participant.HasRecord)
                rabbitMqChannel.SendUnMuteRecord(participant.MobileNumber.ToString());
            else
                rabbitMqChannel.SendMuteRecord(participant.MobileNumber.ToString());
        }
        /// <summary>
        /// Accept talk request
        /// </summary>
        /// <param name="currentParticipant"></param>
        private void AcceptTalkRequest(UserMeetingSchdule currentParticipant)
        {
            // A null parameter is ignored.
            if (currentParticipant == null)
                return;
            var rabbitMqChannel = ((RabbitMQChannel)ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ));
            // An accepted request is revoked: audio, share and talk state are cleared and a cancel
            // response is sent. Otherwise the request is accepted, granting audio and share.
            // Either way the waiting count is re-sent to every online participant.
            if (currentParticipant.TalkRequestAccepted)
            {
                currentParticipant.HasAudio = false;
                currentParticipant.HasShare = false;
                currentParticipant.TalkRequested = false;
                currentParticipant.TalkRequestedDate = null;
                currentParticipant.TalkRequestAccepted = false;
                rabbitMqChannel.SendCancelTalkResponse(currentParticipant.MobileNumber.ToString());
            }
            else
            {
                currentParticipant.HasAudio = true;
                currentParticipant.HasShare = true;
                currentParticipant.TalkRequestAccepted = true;
                rabbitMqChannel.SendTalkResponse(currentParticipant.MobileNumber.ToString());
            }
            SendWatingListForTalk();
        }

        /// <summary>
        /// Throw out participant action
        /// </summary>
        /// <param name="participant"></param>
        private void ThrowOutParticipantAction(UserMeetingSchdule participant)
        {
            // Sends the removal message, then clears every local media and talk flag on that
            // entry. The entry stays in the list until a later load no longer returns it.
            var rabbitMqChannel = ((RabbitMQChannel)ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ));
            rabbitMqChannel.SendThrowOutParticipant(participant.MobileNumber.ToString());
            participant.Selected = false;
            participant.HasVideo = false;
            participant.HasAudio = false;
            participant.HasShare = false;
            participant.HasRecord = false;
            participant.TalkRequested = false;
            participant.TalkRequestAccepted = false;
            participant.TalkRequestedDate = null;
        }

        #endregion

        #region voting

        /// <summary>
        /// Sends this participant's test-vote answer to the publisher as comma-separated 1 or 0
        /// flags in question order. With three options and only the second selected, it sends
        /// 0,1,0. It then clears the vote and returns to the participant view.
        /// </summary>
        private async void ReplyToVoteTestRequestAction(VotingModel vote)
        {
            Host.ShowBusyIndicator();
            string[] answers = vote.Questions.Select(q => q.IsSelected ? "1" : "0").ToArray();
            string extraMessage = string.Empty;
            foreach (var answer in answers)
            {
                extraMessage += answer + ",";
            }
            // Drops the trailing comma left by the loop.
            extraMessage = extraMessage.Remove(extraMessage.Length - 1);
            var rabbitMqChannel = ((RabbitMQChannel)ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ));
            await (Task.Factory.StartNew(() => rabbitMqChannel.SendTestVoteReplyResponse(vote.Publisher, extraMessage)));
            ResetVotingModel();
            GotoParticipantsView();
            Host.HideBusyIndicator();
        }

        /// <summary>
        /// Declining clears the vote locally without sending anything to the publisher.
        /// </summary>
        private void CancelReplyToVoteTestRequestAction(VotingModel vote)
        {
            ResetVotingModel();
            GotoParticipantsView();
        }

        /// <summary>
        /// Container for non-admin participants, created in the participant-active callback. Its
        /// ContentView switches between the participant list and the vote reply views.
        /// </summary>
        private IParticipantsContainerView _participantsContainerView;

        /// <summary>
        /// Gotoes the participants view.
        /// </summary>
        private void GotoParticipantsView()
        {
            // Posted to the UI thread. Nothing happens until a non-admin has joined and the
            // container exists.
            Dispatcher.InvokeAsync(() =>
            {
                if (_participantsContainerView != null)
                    _participantsContainerView.ContentView = IocContainer.Instance.Resolve<IParticipantsView>();
            });
        }


        #endregion


        /// <summary>
        /// Default collection view over the participant list, carrying the search filter and sort
        /// order. It stays null until OnConferenceActive runs.
        /// </summary>
        private ListCollectionView _participantViewCollection;

        #region communication

        #region Enter to meeting conference action

        /// <summary>
        /// Joins a schedule. It refuses when already attending, then checks with the service and
        /// the local clock that the meeting has not expired, not yet started and not ended. It then
        /// selects the schedule, registers the conference callbacks and starts participant polling
        /// before asking the controller to join the room. The participant-active callback builds
        /// the admin or non-admin view depending on the schedule's IsAdmin.
        /// </summary>
        private async void EnterToMeetingConferenceAction(MeetingSchdule currentSchedule)
        {
            // One conference at a time; otherwise a fixed localized message is shown.
            if (_conferenceController.Status != ConferenceStatus.NotAttend)
            {
                Host.ShowDialogMessageBox("امکان ورود به جلسه وجود ندارد");
                return;
            }

            Host.ShowBusyIndicator();
            // The service is asked first. An expired result shows the expiry message, hides the
            // busy indicator and reloads the schedule list.
            var result = await (Task.Factory.StartNew(() => ((IMeetginService)VbsService).IsExpired(currentSchedule.Id)));

            if (result.IsExpired)
            {
                string msg = ResourceManager.Instance.FindStringResource("MeetingExpiredCaption");
                Host.ShowDialogMessageBox(msg);
                Host.HideBusyIndicator();
                LoadSchedules();
                return;
            }

            // These checks use the local clock without the server offset, with the same half-open
            // window as LoadSchedules. With start 09:00 it refuses at 08:59, and with end 10:00 it
            // refuses at 10:00.
            if (TimeSpan.Parse(currentSchedule.StartTime) > DateTime.Now.TimeOfDay)
            {
                Host.ShowDialogMessageBox(string.Format("{0} - {1}", 1011, ResourceManager.Instance.FindStringResource("SessionNotStart")));
                Host.HideBusyIndicator();
                return;
            }

            if (TimeSpan.Parse(currentSchedule.EndTime) <= DateTime.Now.TimeOfDay)
            {
                Host.ShowDialogMessageBox(string.Format("{0} - {1}", 1011, ResourceManager.Instance.FindStringResource("TimeConferenceIsFinished")));
                Host.HideBusyIndicator();
                return;
            }
            // Must be set before joining, because LoadParticipants and the expiry tick both read
            // SelectedSchedule.
            ViewModelCore.SelectedSchedule = currentSchedule;

            // OnConferenceActive subscribes to messages and starts the timers. The next callback
            // builds the role-specific view once the participant side is active.
            _conferenceController.SetConferenceActiveCallback(new Action(OnConferenceActive));
            _conferenceController.SetParticipantConferenceactiveCallback(new Action(() =>
            {
                // Admins get the admin show strategy and the admin container with the admin list
                // inside it, all created on the UI thread.
                if (currentSchedule.IsAdmin)
                {
                    _conferenceController.SetAfterShowConferenceStrategy(IocContainer.Instance.Resolve<IAfterShowAdminConferenceStrategy>());
                    Dispatcher.InvokeAsync(() =>
                    {
                        ViewModelCore.IsExpanded = true;
                        ViewModelCore.ExpandContentCommand = new RelayCommand(ExpandContentAction);

                        _adminParticipantsView = IocContainer.Instance.Resolve<IAdminParticipantsView>();

                        _adminParticipantsView.DataContext = ViewModelCore;

                        GotoAdminParticipantsView();
                        ViewCore.MeetingMainContentView = _adminParticipantsView;
                        ViewCore.MeetingMainContentView.DataContext = ViewModelCore;
                    });
                }
                else
                {
                    // Non-admins get both show and hide strategies. Their talk state and audio
                    // permission are reset so nothing carries over from an earlier meeting.
                    _conferenceController.SetAfterShowConferenceStrategy(IocContainer.Instance.Resolve<IAfterShowParticipantConferenceStrategy>());
                    _conferenceController.SetAfterHideConferenceStrategy(IocContainer.Instance.Resolve<IAfterHideParticipantConferenceStrategy>());

                    Dispatcher.InvokeAsync(() =>
                    {
                        _participantsContainerView = IocContainer.Instance.Resolve<IParticipantsContainerView>();
                        _hasAudioPermission = false;
                        ViewModelCore.IsInTalking = false;
                        ViewModelCore.IsTalkRequested = false;

                        ViewModelCore.IsExpanded = true;
                        ViewModelCore.ExpandContentCommand = new RelayCommand(ExpandContentAction);

                        _participantsContainerView.DataContext = ViewModelCore;
                        InitializeVotingModel();

                        // If an online admin entry is already in the list, this client's media and
                        // hand state is reported to it at once.
                        var me = ViewModelCore.Participants.SingleOrDefault(p => p.IsAdmin && p.UserStatus == MemberStatus.OnLine);
                        if (me != null)
                            SendHandCountResponse(me.MobileNumber.ToString());
                        GotoParticipantsView();
                        ViewCore.MeetingMainContentView = _participantsContainerView;
                        ViewCore.MeetingMainContentView.DataContext = ViewModelCore;
                    });
                }
            }));
            _conferenceController.SetConferenceEndCallback(new Action(OnConferenceEnded));
            _conferenceController.SetParticipantsChangedCallback(new Action<IEnumerable<Participant>>(OnParticipantsChanged));
            // The participant resolver is given the shared view model.
            _conferenceController.SetParticipantResolver(new ParticipantUriResolver(ViewModelCore));

            _conferenceController.SetConferenceFailedCallback(new Action(OnConferenceFailed));

            ViewModelCore.RefreshCommand = new RelayCommand<string>(RefreshAction);
            // Creates the participant timer with the Meeting_ParticipantLoad interval.
            // StartGetParticipants later finds the field non-null and only starts it again.
            StartParticipantLoadTimer();

            // The room id is passed as a string along with the schedule id.
            _conferenceController.JoinToMeetingRoom(currentSchedule.Id, currentSchedule.RoomId.ToString());
        }

        #endregion

        #region Selected Expand Participant Action
        /// <summary>
        /// Expands the selected participant action.
        /// </summary>
        /// <param name="selectedParticipant">The selected participant.</param>
        private void ExpandSelectedParticipantAction(UserMeetingSchdule selectedParticipant)
        {
            // Toggles the row's Selected flag, which LoadParticipants and the permission handlers
            // also clear.
            selectedParticipant.Selected = !selectedParticipant.Selected;
        }
        #endregion

        #region Participants Timer
        /// <summary>
        /// Runs through the dispatcher wrapper and replaces loadParticipantsTimer with a new timer
        /// on the current dispatcher. It uses the Meeting_ParticipantLoad interval, not the refresh
        /// interval read in Initialized.
        /// </summary>
        private void StartParticipantLoadTimer()
        {
            Dispatcher.Invoke(() =>
            {
                loadParticipantsTimer = new DispatcherTimer(DispatcherPriority.Normal, System.Windows.Threading.Dispatcher.CurrentDispatcher);
                var timers = ConfigurationManager.GetTimers();
                loadParticipantsTimer.Interval = timers.Meeting_ParticipantLoad;
                loadParticipantsTimer.Tick += LoadParticipantsTimer_Tick;
                loadParticipantsTimer.Start();
            });
        }
        /// <summary>
        /// Calls LoadParticipants directly; its service call still runs on a worker task.
        /// </summary>
        private void LoadParticipantsTimer_Tick(object sender, EventArgs e)
        {
            LoadParticipants();
        }
        #endregion

        #region mute / unMute
        /// <summary>
        /// Thin wrappers over the controller's local media controls. The message handler calls them
        /// when the admin grants or revokes a permission.
        /// </summary>
        private void MuteShare()
        {
            _conferenceController.MuteShare();
        }

        private void MuteCamera()
        {
            _conferenceController.MuteCamera();
        }

        private void UnMuteShare()
        {
            _conferenceController.UnMuteShare();
        }

        private void UnMuteCamera()
        {
            _conferenceController.UnMuteCamera();
        }

        private void BlockRecording()
        {
            _conferenceController.BlockRecorder();
        }

        private void MuteMicrophone()
        {
            _conferenceController.MuteMicrophone();
        }

        private void UnMuteMicrophone()
        {
            _conferenceController.UnMuteMicrophone();
        }

        private void UnBlockRecording()
        {
            _conferenceController.UnBlockRecorder();
        }

        /// <summary>
        /// Tells every online participant how many online requests are waiting, meaning requested
        /// but not yet accepted. Two waiting and one accepted sends 2, and none waiting sends 0.
        /// </summary>
        private void SendWatingListForTalk()
        {
            var participants = ViewModelCore.Participants.Where(p => p.UserStatus == MemberStatus.OnLine).ToList();
            var waitingList = participants.Where(p => p.TalkRequested && !p.TalkRequestAccepted).ToList();
            var rabbitMqChannel = ((RabbitMQChannel)ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ));
            if (waitingList.Any())
            {
                int participantsCount = waitingList.Count;
                participants.ForEach((p) => rabbitMqChannel.SendWaitingListForTalkResponse(p.MobileNumber.ToString(), participantsCount));
            }
            else
            {
                participants.ForEach((p) => rabbitMqChannel.SendWaitingListForTalkResponse(p.MobileNumber.ToString(), 0));
            }
        }

        /// <summary>
        /// Sends a cancel-vote message to each online participant so their reply views close.
        /// </summary>
        private void SendCancelVotingMessage()
        {
            var participants = ViewModelCore.Participants.Where(p => p.UserStatus == MemberStatus.OnLine).ToList();
            var rabbitMqChannel = ((RabbitMQChannel)ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ));
            participants.ForEach((item) => rabbitMqChannel.SendCancelVoteResponse(item.MobileNumber.ToString()));
        }

        /// <summary>
        /// Builds the list of online participants other than the user through a blocking dispatcher
        /// call, counts those with a talk request, and sends that count to each of them. With four
        /// such participants and one requesting, each of the four receives 1.
        /// </summary>
        private void SendHandCountRequestMesage()
        {
            IEnumerable<UserMeetingSchdule> participants = null;
            var mobileNumber = string.Format("{0}-{1}", long.Parse(Minolor.Common.Context.ClientContext.Current.Session["AreaCode"].ToString()), long.Parse(Minolor.Common.Context.ClientContext.Current.Session["mobile"].ToString()));
            Dispatcher.Invoke(() =>
            {
                if (ViewModelCore.Participants == null || !ViewModelCore.Participants.Any())
                    return;
                participants = ViewModelCore.Participants.Where(p => p.UserStatus == MemberStatus.OnLine && !p.MobileNumber.Equals(mobileNumber));
            });
            if (participants == null || !participants.Any())
                return;
            int talkCount = participants.Count(p => p.TalkRequested);
            var rabbitMqChannel = ((RabbitMQChannel)ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ));

            foreach (var participant in participants)
            {
                rabbitMqChannel.SendHandCountRequest(participant.MobileNumber.ToString(), talkCount);
            }
        }

        /// <summary>
        /// Posts a host notification to the UI thread, so handlers running off that thread can call
        /// this.
        /// </summary>
        private void ShowMessageWindow(string message)
        {
            Dispatcher.InvokeAsync(() =>
            {
                Host.ShowNotification(message);

            });
        }

        /// <summary>
        /// Reports this client's state as five characters: microphone, camera, share and recording
        /// availability as 1 or 0, then the hand state. The hand is 2 when talking after a request,
        /// 1 when only requested, and 0 otherwise. Microphone and camera on while talking gives
        /// 11002.
        /// </summary>
        private void SendHandCountResponse(string sender)
        {
            // Availability flags come from the conference controller's own view model.
            string audio = _conferenceController.ViewModelCore.IsMicrophoneAvailable ? "1" : "0";
            string video = _conferenceController.ViewModelCore.IsCameraAvailable ? "1" : "0";
            string share = _conferenceController.ViewModelCore.IsShareAvailable ? "1" : "0";
            string record = _conferenceController.ViewModelCore.IsRecordingAvalaible ? "1" : "0";
            string hand = ViewModelCore.IsTalkRequested && ViewModelCore.IsInTalking ? "2" : ViewModelCore.IsTalkRequested ? "1" : "0";
            string extraMessage = string.Format("{0}{1}{2}{3}{4}", audio, video, share, record, hand);

            var rabbitMqChannel = ((RabbitMQChannel)ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ));
            rabbitMqChannel.SendHandCountResponse(sender, extraMessage);
        }
        #endregion

        #region ControllMeetingMessageHandler

        /// <summary>
        /// Handles meeting messages from the event aggregator once the conference is active. Talk
        /// requests and hand-count replies update participant entries on the admin side. Permission
        /// responses mute or unmute local media on a participant's side. Vote messages drive the
        /// reply views and the tallies. Each branch matches one message type, and other types fall
        /// through untouched.
        /// </summary>
        private void ControllMeetingMessageHandler(MessageBase obj)
        {
            if (obj is TalkRequestMessage)
            {

                var talkRequestMessage = obj as TalkRequestMessage;
                var mobileNumber = talkRequestMessage.Sender;
                if (mobileNumber.Length < 8 && mobileNumber.Length > 18)
                {
                    Minolor.Common.Log.LogManager.Instance.LogInfo(new Minolor.Common.Log.LogData("meeting", string.Format("اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.", "MeetingModuleController , ControllMeetingMessageHandler ", "Empty", mobileNumber.ToString())));
                    Minolor.Common.Loggers.Log.SetInfolog(11111, string.Format("اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.", "MeetingModuleController , ControllMeetingMessageHandler ", "Empty", mobileNumber.ToString()), WhoisLog.Sender, CategoryLog.Meeting, string.Format("اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.", "MeetingModuleController , ControllMeetingMessageHandler ", "Empty", mobileNumber.ToString()));
                    throw new Exception("شماره موبایل دارای طول مناسب نمی باشد");
                }

                Dispatcher.InvokeAsync(() =>
                {
                    // Matches the exact sender text, so the sender must use the same
                    // areaCode-mobile form as the participant list.
                    var participant = ViewModelCore.Participants.SingleOrDefault(p => p.MobileNumber.Equals(mobileNumber));
                    // A request from a number that is not in the participant list is dropped.
                    if (participant == null)
                        return;
                    // A cancel clears the talk request. A new request stamps the current time, and
                    // the view sorts on that time so earlier requests appear first.
                    if (talkRequestMessage.IsCanceled)
                    {
                        participant.TalkRequestAccepted = false;
                        participant.TalkRequested = false;
                        participant.TalkRequestedDate = null;
                        ShowMessageWindow(string.Format("{0} از درخواست صحبت انصراف داد", participant.DisplayName));
                    }
                    else
                    {
                        participant.TalkRequested = true;
                        participant.TalkRequestedDate = DateTime.Now;
                        ShowMessageWindow(string.Format("{0} درخواست صحبت کرده است", participant.DisplayName));
                    }
                    RefreshParticipantCollectionSource();
                    // The waiting count changes either way, so it is re-sent to online
                    // participants.
                    SendWatingListForTalk();
                });
            }
            else if (obj is TalkResponseMessage)
            {
                // A talk grant sets IsInTalking only if a request was pending, records audio
                // permission and unmutes share and microphone. A revoke clears the talk state and
                // mutes both.
                if ((obj as TalkResponseMessage).Allow)
                {
                    Dispatcher.InvokeAsync(() =>
                    {
                        if (ViewModelCore.IsTalkRequested)
                        {
                            ViewModelCore.IsInTalking = true;
                        }
                        _hasAudioPermission = true;
                        UnMuteShare();
                        UnMuteMicrophone();
                    });
                    ShowMessageWindow("اجازه صحبت و اشتراک گذاری به شما داده شد");
                }
                else
                {
                    Dispatcher.InvokeAsync(() =>
                    {
                        if (ViewModelCore.IsInTalking || ViewModelCore.IsTalkRequested)
                        {
                            ViewModelCore.IsInTalking = false;
                            ViewModelCore.IsTalkRequested = false;
                        }
                        _hasAudioPermission = false;
                        MuteShare();
                        MuteMicrophone();
                    });
                    ShowMessageWindow("اجازه صحبت و اشتراک گذاری از شما گرفته شد");
                }
            }
            else if (obj is AudioResponseMessage)
            {
                // An audio-only grant or revoke changes the microphone, and the talking state and
                // audio permission follow it.
                if ((obj as AudioResponseMessage).Allow)
                {
                    UnMuteMicrophone();
                    _hasAudioPermission = true;
                    if (ViewModelCore.IsTalkRequested)
                    {
                        ViewModelCore.IsTalkRequested = true;
                    }
                    ViewModelCore.IsInTalking = true;
                    ShowMessageWindow("اجازه صحبت به شما داده شد");
                }
                else
                {
                    if (ViewModelCore.IsTalkRequested)
                    {
                        ViewModelCore.IsTalkRequested = false;
                    }
                    MuteMicrophone();
                    _hasAudioPermission = false;
                    ViewModelCore.IsInTalking = false;
                    ShowMessageWindow("اجازه صحبت از شما گرفته شد");
                }
            }
            else if (obj is WaitingListResponseMessage)
            {
                // The admin's waiting count is shown through HandCountQueue.
                var response = obj as WaitingListResponseMessage;
                Dispatcher.InvokeAsync(() =>
                    {
                        ViewModelCore.HandCountQueue = response.WaitingCount;
                    });

            }
            else if (obj is CameraResponseMessage)
            {
                // The admin switches this client's camera on or off, and the user is notified.
                if ((obj as CameraResponseMessage).CanCapture)
                {
                    UnMuteCamera();
                    ShowMessageWindow("تصویر شما توسط مدیر وصل شد");
                }
                else
                {
                    MuteCamera();
                    ShowMessageWindow("تصویر شما توسط مدیر قطع شد");
                }
            }
            else if (obj is ShareResponseMessage)
            {
                if ((obj as ShareResponseMessage).CanShare)
                {
                    UnMuteShare();
                    ShowMessageWindow("اجازه اشتراک گذاری به شما داده شد");
                }
                else
                {
                    MuteShare();
                    ShowMessageWindow("اجازه اشتراک گذاری از شما گرفته شد");
                }
            }
            else if (obj is RecordResponseMessage)
            {
                if ((obj as RecordResponseMessage).CanRecord)
                {
                    UnBlockRecording();
                    ShowMessageWindow("اجازه ضبط کنفرانس به شما داده شد");
                }
                else
                {
                    BlockRecording();
                    ShowMessageWindow("اجازه ضبط کنفرانس از شما گرفته شد شد");
                }
            }
            else if (obj is HandCountRequestMessage)
            {
                // Takes the waiting count from the request and answers its sender with this
                // client's state.
                var message = obj as HandCountRequestMessage;
                ViewModelCore.HandCountQueue = message.HandCount;
                SendHandCountResponse(message.Sender);
            }
            else if (obj is HandCountResponseMessage)
            {
                // For a state report, each local media flag reported as on is unmuted. The
                // sender's entry, matched on its trimmed number, takes the reported media flags
                // and hand status: Talking marks an accepted request, Waiting a pending one, and
                // anything else clears it.
                var handCountMessage = obj as HandCountResponseMessage;
                Dispatcher.InvokeAsync(() =>
                {
                    if (handCountMessage.HasAudio)
                    {
                        UnMuteMicrophone();
                    }
                    if (handCountMessage.HasVideo)
                    {
                        UnMuteCamera();
                    }
                    if (handCountMessage.HasShare)
                    {
                        UnMuteShare();
                    }
                    if (handCountMessage.HasRecord)
                    {
                        UnBlockRecording();
                    }
                    var participant = ViewModelCore.Participants.SingleOrDefault(p => p.MobileNumber.ToString().Equals(handCountMessage.Sender.Trim()));
                    if (participant != null)
                    {
                        participant.HasAudio = handCountMessage.HasAudio;
                        participant.HasVideo = handCountMessage.HasVideo;
                        participant.HasRecord = handCountMessage.HasRecord;
                        participant.HasShare = handCountMessage.HasShare;
                        if (handCountMessage.HandStatus == HandStatus.Talking)
                        {
                            participant.TalkRequestAccepted = true;
                            participant.TalkRequested = true;
                            participant.TalkRequestedDate = DateTime.Now;
                        }
                        else if (handCountMessage.HandStatus == HandStatus.Waiting)
                        {
                            participant.TalkRequestAccepted = false;
                            participant.TalkRequested = true;
                            participant.TalkRequestedDate = DateTime.Now;
                        }
                        else
                        {
                            participant.TalkRequestAccepted = false;
                            participant.TalkRequested = false;
                            participant.TalkRequestedDate = null;
                        }
                    }
                });
            }
            else if (obj is VoteRequestMessage)
            {
                // An incoming vote stores publisher and text. A test vote turns its options into
                // questions and shows the test reply view. A descriptive vote gets one empty
                // answer and the descriptive reply view.
                var votingMessage = obj as VoteRequestMessage;
                ViewModelCore.Vote.Publisher = votingMessage.Sender;
                ViewModelCore.Vote.VotingMainText = votingMessage.Question;

                if (votingMessage.IsTest)
                {
                    ViewModelCore.Vote.Questions = new ObservableCollection<VoteQuestion>(votingMessage.Options.Select(opt => new VoteQuestion { Question = opt }));
                    ViewModelCore.ReplyToVoteTestRequestCommand = new RelayCommand<VotingModel>(ReplyToVoteTestRequestAction);
                    ViewModelCore.CancelReplyToVoteTestRequestCommand = new RelayCommand<VotingModel>(CancelReplyToVoteTestRequestAction);
                    GotoTestVoteView();
                    return;
                }

                ViewModelCore.Vote.Answers = new ObservableCollection<VoteAnswer> { new VoteAnswer() };
                ViewModelCore.ReplyToVoteDescriptiveRequestCommand = new RelayCommand<VotingModel>(ReplyToVoteDescriptiveRequestAction);
                ViewModelCore.CancelReplyToVoteDescriptiveRequestCommand = new RelayCommand<VotingModel>(CancelReplyToVoteDescriptiveRequestAction);
                GotoDescriptiveVoteView();
            }
            else if (obj is CancelVoteResponseMessage)
            {
                // A cancelled vote returns the participant container to the list view.
                Dispatcher.InvokeAsync(() =>
                {
                    if (_participantsContainerView != null)
                        _participantsContainerView.ContentView = IocContainer.Instance.Resolve<IParticipantsView>();
                });
            }
            else if (obj is VoteReplyResponseMessage)
            {
                // Tallies replies only while this client has a vote running. A test reply adds one
                // to each option whose flag is 1, by position: 0,1,1 applied to counts 2,0,1 gives
                // 2,1,2. A descriptive reply records one answer per sender display name.
                var voteReplyMessage = obj as VoteReplyResponseMessage;
                Dispatcher.InvokeAsync(() =>
                {
                    if (!ViewModelCore.VoteRequested)
                        return;
                    if (ViewModelCore.Vote == null)
                        return;
                    ViewModelCore.Vote.Votes++;
                    if (voteReplyMessage.IsTest)
                    {
                        ViewModelCore.Vote.TotalAnswer++;
                        for (int i = 0; i < voteReplyMessage.Answers.Length; i++)
                        {
                            bool questionState = voteReplyMessage.Answers[i].Equals("1");
                            string ansStr = ViewModelCore.Vote.Questions[i].Answer;
                            int ansInt = 0;
                            // An empty count text starts at zero.
                            if (string.IsNullOrEmpty(ansStr))
                                ansStr = "0";
                            ansInt = int.Parse(ansStr);
                            if (questionState)
                                ansInt++;
                            ViewModelCore.Vote.Questions[i].Answer = ansInt.ToString();
                        }
                        return;
                    }
                    string answer = voteReplyMessage.Answers[0];
                    ViewModelCore.Vote.TotalAnswer++;
                    string sender = string.Empty;
                    var senderParticipant = ViewModelCore.Participants.SingleOrDefault(p => p.MobileNumber.ToString().Equals(voteReplyMessage.Sender));
                    // The sender's display name is used when the number is in the list; otherwise
                    // the raw number is.
                    sender = senderParticipant != null ? senderParticipant.DisplayName : voteReplyMessage.Sender;

                    var voteAnswer = new VoteAnswer
                    {
                        Participant = sender,
                        Answer = answer
                    };
                    if (ViewModelCore.Vote.Answers == null)
                        ViewModelCore.Vote.Answers = new ObservableCollection<VoteAnswer> { voteAnswer };
                    else if (!ViewModelCore.Vote.Answers.Any(a => a.Participant.Equals(sender)))
                        ViewModelCore.Vote.Answers.Add(voteAnswer);

                });
            }

        }

        /// <summary>
        /// Needs _participantsContainerView, which exists only after a non-admin has joined.
        /// </summary>
        private void GotoDescriptiveVoteView()
        {
            Dispatcher.InvokeAsync(() =>
            {
                _participantsContainerView.ContentView = IocContainer.Instance.Resolve<IMeetingDescriptiveVoteReplyView>();
            });
        }

        /// <summary>
        /// Same precondition as the descriptive view: the non-admin container must exist.
        /// </summary>
        private void GotoTestVoteView()
        {
            Dispatcher.InvokeAsync(() =>
            {
                _participantsContainerView.ContentView = IocContainer.Instance.Resolve<IMeetingTestVoteReplyView>();
            });
        }

        #region change permission command
        /// <summary>
        /// Toggles the participant's audio. Granting also accepts a pending talk request and
        /// revoking clears an accepted one; then the matching microphone message is sent.
        /// </summary>
        private void ChangeParticipantAudioAction(UserMeetingSchdule participant)
        {
            participant.HasAudio = !participant.HasAudio;
            var rabbitMqChannel = ((RabbitMQChannel)ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ));

            if (participant.HasAudio)
            {
                if (participant.TalkRequested && !participant.TalkRequestAccepted)
                {
                    participant.TalkRequestAccepted = true;
                }
                rabbitMqChannel.SendUnMuteMicrophone(participant.MobileNumber.ToString());
            }
            else
            {
                if (participant.TalkRequested && participant.TalkRequestAccepted)
                {
                    participant.TalkRequested = false;
                    participant.TalkRequestAccepted = false;
                    participant.TalkRequestedDate = null;
                }
                rabbitMqChannel.SendMuteMicrophone(participant.MobileNumber.ToString());
            }
        }


        /// <summary>
        /// Toggles the share flag first, then sends the allow or disallow share message that
        /// matches the new value.
        /// </summary>
        private void ChangeParticipantShareAction(UserMeetingSchdule participant)
        {
            participant.HasShare = !participant.HasShare;
            var rabbitMqChannel = ((RabbitMQChannel)ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ));
            if (participant.HasShare)
            {
                rabbitMqChannel.SendAllowShareResponse(participant.MobileNumber.ToString());
            }
            else
            {
                rabbitMqChannel.SendDisAllowShareResponse(participant.MobileNumber.ToString());
            }
        }


        /// <summary>
        /// Toggles the video flag first, then sends the matching camera unmute or mute message.
        /// </summary>
        private void ChangeParticipantCameraAction(UserMeetingSchdule participant)
        {
            participant.HasVideo = !participant.HasVideo;
            var rabbitMqChannel = ((RabbitMQChannel)ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ));
            if (participant.HasVideo)
            {
                rabbitMqChannel.SendUnMuteCamera(participant.MobileNumber.ToString());
            }
            else
            {
                rabbitMqChannel.SendMuteCamera(participant.MobileNumber.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Declining a descriptive vote sends nothing; it only returns to the participant view and
        /// clears the vote.
        /// </summary>
        private void CancelReplyToVoteDescriptiveRequestAction(VotingModel vote)
        {
            GotoParticipantsView();
            ResetVotingModel();
        }


        /// <summary>
        /// Requires a non-empty answer; otherwise it shows the general error and stays on the view.
        /// The answer goes to the publisher on a worker task, and then the participant view returns
        /// and the vote is cleared.
        /// </summary>
        private async void ReplyToVoteDescriptiveRequestAction(VotingModel vote)
        {
            if (string.IsNullOrEmpty(vote.DescriptiveAnswer))
            {
                ViewModelCore.RequestErrorMessage = ResourceManager.Instance.FindStringResource("SendVoteGeneralErrorCaption");
                return;
            }
            Host.ShowBusyIndicator();
            var rabbitMqChannel = ((RabbitMQChannel)ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ));
            await (Task.Factory.StartNew(() => rabbitMqChannel.SendDescriptiveVoteReplyResponse(vote.Publisher, vote.DescriptiveAnswer)));
            GotoParticipantsView();
            ResetVotingModel();
            Host.HideBusyIndicator();
        }

        /// <summary>
        /// Conference active callback
        /// </summary>
        private void OnConferenceActive()
        {
            // Subscribes the message handler. It then builds the filtered, sorted participant view
            // on the UI thread: admins first, then UserStatus ascending, then talk requests first
            // with the oldest request first. Finally it starts the expiry and participant timers
            // and hides the busy indicator shown when joining.
            EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Subscribe(ControllMeetingMessageHandler);

            Dispatcher.InvokeAsync(() =>
            {
                _participantViewCollection = (ListCollectionView)CollectionViewSource.GetDefaultView(ViewModelCore.Participants);

                if (_participantViewCollection != null)
                {
                    _participantViewCollection.Filter = new Predicate<object>(Participantfilter);
                    // Sort keys apply in order; each later key only breaks ties left by the
                    // earlier ones.
                    _participantViewCollection.SortDescriptions.Add(new SortDescription("IsAdmin", ListSortDirection.Descending));

                    _participantViewCollection.SortDescriptions.Add(new SortDescription("UserStatus", ListSortDirection.Ascending));
                    _participantViewCollection.SortDescriptions.Add(new SortDescription("TalkRequested", ListSortDirection.Descending));
                    _participantViewCollection.SortDescriptions.Add(new SortDescription("TalkRequestedDate", ListSortDirection.Ascending));
                }
            });

            StartCheckScheduleExpiertion();
            StartGetParticipants();
            Host.HideBusyIndicator();
        }

        /// <summary>
        /// Conference end callback
        /// </summary>
        private void OnConferenceEnded()
        {
            // Resets the alarms and stops both timers. It unsubscribes the handler so messages
            // from the ended meeting are no longer applied, and clears the talk state. It then
            // drops the admin container, closes an open roll-call window and returns to the
            // schedule list.
            Host.ShowBusyIndicator();
            firstAlarmShow = false;
            secondAlarmShow = false;
            StopCheckScheduleExpiertion();
            StopGetParticipants();
            EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().UnSubscribe(ControllMeetingMessageHandler);

            ViewModelCore.IsInTalking = false;
            ViewModelCore.IsTalkRequested = false;
            Dispatcher.InvokeAsync(() =>
            {
                _adminParticipantsView = null;
                if (_attendanceView != null)
                {
                    ((WindowBase)_attendanceView).Close();
                    _attendanceView = null;
                }

            });
            BackToScheduleList();
        }

        /// <summary>
        /// Participants changes callback
        /// </summary>
        /// <param name="participants"></param>
        private void OnParticipantsChanged(IEnumerable<Participant> participants)
        {
            // Reloads the list and, when the main content is an admin view, asks the other
            // participants for their current state.
            LoadParticipants();
            Dispatcher.InvokeAsync(() =>
                {
                    if (ViewCore.MeetingMainContentView is IAdminView)
                    {
                        SendHandCountRequestMesage();
                    }
                });
        }

        /// <summary>
        /// Conference failed callback
        /// </summary>
        private void OnConferenceFailed()
        {
            // Only hides the busy indicator shown by EnterToMeetingConferenceAction.
            Host.HideBusyIndicator();
        }
        #endregion

        #endregion

    }
}
