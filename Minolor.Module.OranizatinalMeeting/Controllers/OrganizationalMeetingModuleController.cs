/*
 * Drives the organizational meeting screen. It loads the signed-in user's groups from the VBS
 * service and shows a group's members. Moderators can also search for, add, update and remove
 * members, and any user can start a conference in a member's room, in their own room or by direct
 * call. Most actions follow one pattern: show the busy indicator, run the blocking service call
 * through Task.Factory.StartNew, write the result into ViewModelCore, then swap
 * ViewCore.MainContent to the matching view. EnterToGroupAction is the hub. Reloads, successful
 * edits and the conference-end callbacks all return through it, and it rebuilds the member list,
 * the seat counts and the command set. An invite-status timer is started when the user enters
 * their own room and is stopped when that conference ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using Minolor.Common;
using Minolor.Common.Collections;
using Minolor.Common.Commands;
using Minolor.Common.Context;
using Minolor.Common.Data.Model;
using Minolor.Common.Date;
using Minolor.Common.Helpers;
using Minolor.Common.Loggers;
using Minolor.Common.Log;
using Minolor.Common.ServiceLocators;
using Minolor.Configuration;
using Minolor.Core.Controller;
using Minolor.Core.Exception;
using Minolor.Core.Host;
using Minolor.Core.Resource;
using Minolor.Core.View;
using Minolor.Core.ViewModel;
using Minolor.Module.OranizatinalMeeting.Common;
using Minolor.Module.OranizatinalMeeting.Views;
using Minolor.Module.OranizatinalMeeting.ViewModels;
using Minolor.UI.WPF.Common;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.UI.WPF.Common.Resolvers;
using Minolor.VBS.DataContracts;
using Minolor.VBS.ServiceContracts;
using Minolor.VideoInfra.Models;
using VBSMemberStatus = Minolor.VBS.DataContracts.MemberStatus;
using GroupMember = Minolor.VBS.DataContracts.OrganizationalGroupMember;
using Group = Minolor.VBS.DataContracts.OrganizationalGroup;
using Dispatcher = Minolor.UI.WPF.Common.Dispatcher;
using System.Windows.Media;

namespace Minolor.Module.OranizatinalMeeting.Controllers
{
    [Dependency(typeof(IOrganizationalMeetingModuleController), typeof(OrganizationalMeetingModuleController))]
    public class OrganizationalMeetingModuleController : UIController, IOrganizationalMeetingModuleController
    {
        /// <summary>
        /// Tags accepted by RefreshCommand. CanRefreshAction checks against this array and
        /// RefreshAction switches on the same strings, so a tag added here also needs a case there,
        /// or the command is enabled but does nothing.
        /// </summary>
        private string[] refreshTags = new string[] { "list", "member" };
        /// <summary>
        /// The member last selected through MemberSelectedAction. It lets that method clear the
        /// previous selection, so at most one member is marked selected by that path.
        /// </summary>
        GroupMember oldSelectedMember = null;
        private IBaseService _vbsService;
        /// <summary>
        /// The default collection view over ViewModelCore.GroupMembers, which carries the name
        /// filter and the status sort. SetSearchDefaults sets it to null and
        /// SetCollectionViewSource sets it again, so RefreshCollectionViewSource does nothing
        /// between those two calls.
        /// </summary>
        private ListCollectionView cvs;
        private IConferenceController _conferenceController;
        private IAdminParticipantsOranizationalView _adminParticipantsOranizationalView;
        /// <summary>
        /// Polls the invited members' statuses while the user's own room is active. It is rebuilt
        /// on every start and stopped by the own-room end callback.
        /// </summary>
        private DispatcherTimer _inviteUserStatusTimer;
        /// <summary>
        /// Timer settings read from configuration in Initialized. Only Meeting_UserStatusInvite is
        /// read here, as the interval of the invite-status timer.
        /// </summary>
        private TimerElement _refreshInviteTimer;
        public IWindowHost Host { get; private set; }
        public IOrganizationalMeetingView ViewCore { get; private set; }
        public IOrganizationalMeetingViewModel ViewModelCore { get; private set; }
        /// <summary>
        /// Takes the base class's view, view model and host and casts them to the module's
        /// interfaces. A failed cast leaves the property null. The header and navigation views get
        /// ViewModelCore as their DataContext, so all three views bind to one view model.
        /// </summary>
        public OrganizationalMeetingModuleController(
                            IOrganizationalMeetingView view
                            , IOrganizationalMeetingViewModel viewModel
                            , IBaseService vbsService
                            , IConferenceController conferenceController
                            , IOrganizationalMeetingHeaderView titleView
                            , IOrganizationalMeetingNavigationView navigationView
            , IHost host)
            : base(view, viewModel, host)
        {
            ViewCore = base.ViewCore as IOrganizationalMeetingView;
            ViewModelCore = base.ViewModelCore as IOrganizationalMeetingViewModel;
            Host = base.Host as IWindowHost;
            TitleView = titleView;
            TitleView.DataContext = ViewModelCore;
            NavigationView = navigationView;
            NavigationView.DataContext = ViewModelCore;
            _vbsService = vbsService;
            _conferenceController = conferenceController;
        }
        /// <summary>
        /// Runs once after construction. The collections and the commands the group list needs are
        /// created before LoadGroups, because LoadGroups fills GroupList and shows the list view,
        /// which binds to them. LoadGroups is async void and is not awaited, so Initialized returns
        /// before the groups arrive.
        /// </summary>
        protected override void Initialized()
        {
            base.Initialized();
            SetSearchDefaults();
            _refreshInviteTimer = Minolor.Configuration.ConfigurationManager.GetTimers();
            ViewModelCore.HasError = false;  /// لزومی به ارسال ارور در صفحه اصلی نمی باشد.
            ViewModelCore.ErrorSummary = string.Empty;  /// لزومی به ارسال ارور در صفحه اصلی نمی باشد.
            ViewModelCore.ExtendParticipantBar = new RelayCommand(ExpandContentAction);
            ViewModelCore.GroupList = new ObservableCollection<Group>();
            ViewModelCore.BackToGroupListCommand = new RelayCommand(BackToGroupListAction);
            ViewModelCore.GroupMembers = new ObservableCollection<GroupMember>();
            ViewModelCore.RefreshCommand = new RelayCommand<string>(RefreshAction, CanRefreshAction);
            ViewModelCore.InviteRefreshCommand = new RelayCommand<string>(RefreshInviteAction);
            ViewModelCore.SearchGroupMembers = new ObservableCollection<GroupMember>();
            ViewModelCore.EnterToGroupCommand = new RelayCommand<Group>(EnterToGroupAction, CanEnterToGroupAction);
            LoadGroups();
        }
        /// <summary>
        /// Stops the previous timer and removes its handler before creating a new one, so repeated
        /// entries into the own room do not stack Tick handlers or leave an old timer running. The
        /// new DispatcherTimer is bound to the dispatcher of the thread that runs the lambda, and
        /// its Tick events are raised on that thread.
        /// </summary>
        private void StartInviteUserStatusTimer()
        {
            Dispatcher.Invoke(() =>
            {
                if (_inviteUserStatusTimer != null)
                {
                    _inviteUserStatusTimer.Stop();
                    _inviteUserStatusTimer.Tick -= UserStatusTimer_Tick;
                }
                _inviteUserStatusTimer = new DispatcherTimer(DispatcherPriority.Normal, System.Windows.Threading.Dispatcher.CurrentDispatcher);
                _inviteUserStatusTimer.Interval = _refreshInviteTimer.Meeting_UserStatusInvite;
                _inviteUserStatusTimer.Tick += UserStatusTimer_Tick;
                _inviteUserStatusTimer.Start();
            });
        }
        /// <summary>
        /// RefreshInviteChangeStatus is async void, so the task from StartNew completes when that
        /// method reaches its first await, not when the status refresh is done. The await here does
        /// not wait for the statuses.
        /// </summary>
        private async void UserStatusTimer_Tick(object sender, EventArgs e)
        {
            await Task.Factory.StartNew(() => RefreshInviteChangeStatus(ViewModelCore.SelectedGroup));
        }

        protected override void UserSignedOutHandler(bool obj)
        {
            base.UserSignedOutHandler(obj);
        }
        public override void Pause()
        {
            base.Pause();
        }
        /// <summary>
        /// Picks what to reload from the view currently shown. The admin and member views reload
        /// the selected group's members. The group list and not-found views reload the groups. Any
        /// other view reloads nothing. If SelectedGroup is null while a member view is shown,
        /// reading GroupId throws, and the exception is logged under READ_ERROR_INFORMATION_GROUP
        /// instead of propagating.
        /// </summary>
        public override void Resume()
        {
            base.Resume();
            try
            {
                if (ViewCore.MainContent is IGroupAdminView
                    || ViewCore.MainContent is IOrganizationalGroupMemberView)
                {
                    LoadGroupMembers(ViewModelCore.SelectedGroup.GroupId);
                }
                else if (ViewCore.MainContent is IOrganizationalMeetingGroupListView
                         || ViewCore.MainContent is IGroupNotFoundView)
                {
                    LoadGroups();
                }
            }
            catch (System.Exception ex)
            {
                Log.SetException(ExceptionCodes.READ_ERROR_INFORMATION_GROUP, "READ ERROR INFORMATION GROUP", WhoisLog.MINOLOR, CategoryLog.MODULE_ORGANIZATION_MEETING, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds a new collection that holds the same member objects, not copies of them.
        /// SearchUserInInvitedListAction needs it because it clears InviteMember and then refills
        /// it from this snapshot.
        /// </summary>
        private ObservableCollection<GroupMember> CreateCopyForInvitedMember(ObservableCollection<GroupMember> invitedMember)
        {
            var members = new ObservableCollection<GroupMember>();
            foreach (GroupMember item in invitedMember)
            {
                members.Add(item);
            }
            return members;
        }
        /// <summary>
        /// Fetches the group's members again and copies only Status onto the local entries with the
        /// same MobileNumber. No members are added or removed. Each local member is compared with
        /// every fetched member, so if two fetched entries share a mobile, the later one's status
        /// wins. Example: local members A and B, fetched B with a new status and C. Only B's status
        /// changes and C is ignored. A null group returns before the busy indicator is shown.
        /// </summary>
        private async void RefreshInviteChangeStatus(Group group)
        {
            if (group == null) return;
            Host.ShowBusyIndicator();
            Minolor.Common.Loggers.Log.SetInfolog(11111, string.Format("groupID : {0}", group.GroupId), WhoisLog.MINOLOR, CategoryLog.ORGANIZATIONAL_MEETING, string.Format("groupID : {0}", group.GroupId));
            var tempInvitedMember = await Task.Factory.StartNew(() => _vbsService.GetGroupMembers(group.GroupId));
            ObservableCollection<GroupMember> refreshedMembers = new ObservableCollection<GroupMember>(tempInvitedMember);
            for (int i = 0; i < ViewModelCore.GroupMembers.Count; i++)
            {
                foreach (GroupMember item in refreshedMembers)
                {
                    if (item.MobileNumber == ViewModelCore.GroupMembers[i].MobileNumber)
                    {
                        ViewModelCore.GroupMembers[i].Status = item.Status;
                    }
                }
            }
            Host.HideBusyIndicator();
        }

        /// <summary>
        /// Rebuilds InviteMember from GroupMembers without the user's own number, then keeps only
        /// the names that contain the text. String.Contains is ordinal and case-sensitive, so "Ali"
        /// matches "Ali Reza" but not "ali reza". Empty text only rebuilds the full list, without
        /// the user.
        /// </summary>
        private void SearchUserInInvitedListAction(string participantName)
        {
            if (participantName != "")
            {
                SetParticipantWithOutMe();
                ObservableCollection<GroupMember> invitedMember = CreateCopyForInvitedMember(ViewModelCore.InviteMember);
                ViewModelCore.InviteMember.Clear();
                foreach (GroupMember item in invitedMember)
                {
                    if (item.DisplayName.Contains(participantName))
                    {
                        ViewModelCore.InviteMember.Add(item);
                    }
                }
            }
            else if (participantName == "")
            {
                SetParticipantWithOutMe();
            }
        }
        /// <summary>
        /// Resets the add-member search state and the name-filter view. This runs before each
        /// reload of the group, so a new group never starts with the previous search result shown.
        /// </summary>
        private void SetSearchDefaults()
        {
            cvs = null;
            ViewModelCore.IsInSearch = false;
            ViewModelCore.IsKnownSearchUser = false;
            ViewModelCore.IsInNavigationMode = false;
            ViewModelCore.IsUnknownSearchUser = false;
            ViewModelCore.MobileToSearch = string.Empty;
            ViewModelCore.AreaCode = string.Empty;
            ViewModelCore.IsMemberOfGroupSearchUser = false;
        }
        /// <summary>
        /// Ignores the tag and refreshes the invited members' statuses for the selected group. It
        /// does nothing if no group is selected.
        /// </summary>
        private void RefreshInviteAction(string tag)
        {
            RefreshInviteChangeStatus(ViewModelCore.SelectedGroup);
        }
        /// <summary>
        /// A tag outside the switch falls through silently. CanRefreshAction normally keeps such
        /// tags from reaching here.
        /// </summary>
        private void RefreshAction(string tag)
        {
            switch (tag)
            {
                case "list":
                    LoadGroups();
                    break;
                case "member":
                    ReloadGroupMembers();
                    break;
            }
        }
        /// <summary>
        /// Returns false for a null or empty tag and for any tag not in refreshTags. Example:
        /// "member" returns true, "Member" returns false because Contains compares exactly.
        /// </summary>
        private bool CanRefreshAction(string tag)
        {
            if (string.IsNullOrEmpty(tag)) return false;
            return refreshTags.Contains(tag);
        }
        /// <summary>
        /// Setting the moderator and search commands to null unbinds the matching buttons while the
        /// group list is shown. EnterToGroupAction creates them again on the next entry into a
        /// group.
        /// </summary>
        private void BackToGroupListAction(object obj)
        {
            SetSearchDefaults();
            ViewModelCore.SearchCommand = null;
            ViewModelCore.SaveUserCommand = null;
            ViewModelCore.SearchUserCommand = null;
            ViewModelCore.ShowSaveViewCommand = null;
            ViewModelCore.CheckInSearchCommand = null;
            ViewModelCore.CancelSaveUserCommand = null;
            ViewModelCore.AddMemberToGroupCommand = null;
            ViewModelCore.SearchMemberName = string.Empty;
            LoadGroups();
        }
        /// <summary>
        /// Loads the group's members and derives the seat availability. Only members with HasRoom
        /// are counted, split by Is5Seat and Is10Seat. Example: AssignedTenSeat 3 and two members
        /// with a ten-seat room give RemainingTenSeatCount 1 and HasTenSeatEmptyRoom true. The
        /// counts are reset to zero first, so an empty member list leaves both flags false even
        /// when seats are assigned. Moderators then get the admin command set and the admin view.
        /// Other users get the plain member view.
        /// </summary>
        private async void EnterToGroupAction(Group group)
        {
            Host.ShowBusyIndicator();
            ViewModelCore.SelectedGroup = group;
            ViewModelCore.RemainingTenSeatCount = 0;
            ViewModelCore.RemainingFiveSeatCount = 0;
            ViewModelCore.HasTenSeatEmptyRoom = false;
            ViewModelCore.HasFiveSeatEmptyRoom = false;
            // The service call runs on a pool thread. The lines after the await continue on the
            // captured context, which is where the bound collections are changed.
            IEnumerable<GroupMember> tempMembers = await Task.Factory.StartNew(() => _vbsService.GetGroupMembers(group.GroupId));
            var observMembers = new ObservableCollection<GroupMember>(tempMembers);
            SetParticipantWithOutMe();
            ViewModelCore.GroupMembers.Clear();
            ViewModelCore.GroupMembers.AddRange(observMembers);
            // With no members the seat counts keep the zeros set above, and the remaining counts
            // are not derived from the assigned seats.
            if (ViewModelCore.GroupMembers.Any())
            {
                var items = ViewModelCore.GroupMembers.Where(m => m.HasRoom);
                int fiveCount = items.Count(m => m.Is5Seat.HasValue && m.Is5Seat.Value);
                int tenCount = items.Count(m => m.Is10Seat.HasValue && m.Is10Seat.Value);
                ViewModelCore.RemainingTenSeatCount = group.AssignedTenSeat - tenCount;
                ViewModelCore.RemainingFiveSeatCount = group.AssignedFiveSeat - fiveCount;
                ViewModelCore.HasTenSeatEmptyRoom = (group.AssignedTenSeat - tenCount) > 0;
                ViewModelCore.HasFiveSeatEmptyRoom = (group.AssignedFiveSeat - fiveCount) > 0;
            }
            // These commands exist for every user. For moderators, SearchCommand is replaced
            // further down, so their search text filters the invite list instead of the member
            // view.
            ViewModelCore.SearchCommand = new RelayCommand<string>(SearchMemberAction);
            ViewModelCore.EnterToRoomCommand = new RelayCommand<GroupMember>(EnterToRoomAction);
            ViewModelCore.DirectCallToMemberCommand = new RelayCommand<GroupMember>(DirectCallToMemberAction);
            ViewModelCore.EnterToOwnRoomCommand = new RelayCommand(EnterToOwnRoomAction);
            ViewModelCore.SearchMemberName = string.Empty;
            SetCollectionViewSource();
            if (group.IsModerator)
            {
                ViewModelCore.ShowSaveViewCommand = new RelayCommand(ShowSaveViewAction);
                ViewModelCore.CancelSaveUserCommand = new RelayCommand(CancelSaveUserAction);
                ViewModelCore.CheckInSearchCommand = new RelayCommand<string>(CheckSearchAction);
                ViewModelCore.SearchGroupMembers = new ObservableCollection<GroupMember>();
                ViewModelCore.UpdateMemberGroupCommand = new RelayCommand<GroupMember>(UpdateGroupMemberAction);
                ViewModelCore.SearchUserCommand = new RelayCommand<string>(SearchUserAction, CanSearchUserAction);
                ViewModelCore.SearchUserInvitedListCommand = new RelayCommand<string>(SearchUserInInvitedListAction);
                ViewModelCore.MemberSelectedCommand = new RelayCommand<GroupMember>(MemberSelectedAction);
                ViewModelCore.AddMemberToGroupCommand = new RelayCommand<GroupMember>(AddMemberToGroupAction);
                ViewModelCore.RemoveMemberCommand = new RelayCommand<GroupMember>(RemoveMemberFromGroupAction);
                ViewModelCore.SaveUserCommand = new RelayCommand<GroupMember>(SaveUserAction, CanSaveUserAction);
                // Replaces the SearchCommand set above, so for moderators this search goes to
                // SearchUserInInvitedListAction rather than to the collection-view filter.
                ViewModelCore.SearchCommand = new RelayCommand<string>(SearchUserInInvitedListAction);
                ViewModelCore.SearchParticipantName = string.Empty;
                GoToAdminView();
            }
            else
            {
                GoToGroupMemberView();
            }
            ViewModelCore.IsInNavigationMode = true;
            Host.HideBusyIndicator();
        }
        /// <summary>
        /// Saving requires a first name, a last name and an email address. The mobile number is not
        /// checked here, because it comes from the search that built the member.
        /// </summary>
        private bool CanSaveUserAction(GroupMember memberToSave)
        {
            if (memberToSave == null) return false;
            return (true && !string.IsNullOrEmpty(memberToSave.FirstName) && !string.IsNullOrEmpty(memberToSave.LastName) &&
                    !string.IsNullOrEmpty(memberToSave.EmailAddress));
        }
        /// <summary>
        /// Toggles the clicked member. When the member becomes selected, any different member
        /// selected before is deselected, and the group is fetched again so SelectedGroup carries
        /// fresh data. If the refreshed list no longer contains the group, SelectedGroup becomes
        /// null. SingleOrDefault throws if the group id appears twice. When a member is deselected,
        /// only the tracking field is cleared.
        /// </summary>
        private async void MemberSelectedAction(GroupMember memberToSelect)
        {
            if (memberToSelect == null) return;
            memberToSelect.IsSelected = !memberToSelect.IsSelected;
            if (memberToSelect.IsSelected)
            {
                if (oldSelectedMember != null)
                {
                    if (oldSelectedMember != memberToSelect)
                    {
                        oldSelectedMember.IsSelected = false;
                    }
                }
                oldSelectedMember = memberToSelect;

                // The edit view gets a clone, so changes made there do not touch the list entry
                // until they are saved and reloaded.
                ViewModelCore.CurrentSelectedMember = ObjectHelper.CloneObject(memberToSelect);
                Host.ShowBusyIndicator();
                // Builds the user's own number as "area-mobile". long.Parse drops leading zeros,
                // so session values "021" and "0912345" give "21-912345". Non-numeric session
                // values throw a FormatException here.
                string mobileNumber = string.Format("{0}-{1}", long.Parse(ClientContext.Current.Session["AreaCode"].ToString()), long.Parse(ClientContext.Current.Session["mobile"].ToString()));
                OrganizationGroupResponse groupsResponse = await Task.Factory.StartNew(() => _vbsService.GetOrganizationalGroups(mobileNumber));
                ViewModelCore.SelectedGroup = groupsResponse.Groups.SingleOrDefault(g => g.GroupId == ViewModelCore.SelectedGroup.GroupId);
                ViewModelCore.RaisedPropertyChanged("GroupList");
                Host.HideBusyIndicator();
            }
            else
            {
                if (oldSelectedMember == memberToSelect)
                {
                    oldSelectedMember = null;
                }
            }
        }
        /// <summary>
        /// Picks the seat size to send. Five when Is5Seat is true, otherwise ten when Is10Seat is
        /// true, otherwise zero, and always zero when HasNoRoom is set. The reason is mapped to the
        /// resource "UMN{Reason}Caption", and some reasons get a numeric code in front, such as
        /// "1024 - ..." for MemberNotExist. Reasons not listed show the plain resource text. The
        /// members are reloaded only on success.
        /// </summary>
        private async void UpdateGroupMemberAction(GroupMember groupMember)
        {
            Host.ShowBusyIndicator();
            int roomseat = !groupMember.HasNoRoom ? (groupMember.Is5Seat.HasValue && groupMember.Is5Seat.Value ? 5 : (groupMember.Is10Seat.HasValue && groupMember.Is10Seat.Value ? 10 : 0)) : 0;
            var updateMemberResponse = await Task.Factory.StartNew(() => _vbsService.UpdateMemberNew(groupMember.Id, roomseat));
            string message = ResourceManager.Instance.FindStringResource(string.Format("UMN{0}Caption", updateMemberResponse.Reason));
            switch (updateMemberResponse.Reason)
            {
                case UpdateMemberNewReason.MemberNotExist:
                    message = string.Format("{0} - {1}", 1024, message);
                    break;
                case UpdateMemberNewReason.MemberIdIsNullOrEmpty:
                    message = string.Format("{0} - {1}", 1025, message);
                    break;
                case UpdateMemberNewReason.MemberIdNotGreaterThanZero:
                    message = string.Format("{0} - {1}", 1026, message);
                    break;
                case UpdateMemberNewReason.SaveMemberFailed:
                    message = string.Format("{0} - {1}", 1023, message);
                    break;
                case UpdateMemberNewReason.GroupAllocationFailed:
                    message = string.Format("{0} - {1}", 1023, ResourceManager.Instance.FindStringResource(string.Format("UMN{0}Caption", updateMemberResponse.Reason)));
                    break;
                case UpdateMemberNewReason.Error:
                    message = string.Format("{0} - {1}", 1027, ResourceManager.Instance.FindStringResource(string.Format("UMN{0}Caption", updateMemberResponse.Reason)));
                    break;
            }
            Host.ShowDialogMessageBox(message, null);
            if (updateMemberResponse.Success)
            {
                ReloadGroupMembers();
            }
            Host.HideBusyIndicator();
        }
        /// <summary>
        /// Removes the member on the server by mobile and group id. On success the local entry is
        /// dropped at once, the list is reloaded, and the reason's "RM{Reason}Caption" text is
        /// shown. On failure a fixed unsuccessful-removal text is shown. The busy indicator is
        /// hidden before either branch runs.
        /// </summary>
        private async void RemoveMemberFromGroupAction(GroupMember memberToRemove)
        {
            Host.ShowBusyIndicator();
            var removeMemberResponse = await Task.Factory.StartNew(() => _vbsService.RemoveMember(memberToRemove.MobileNumber, memberToRemove.GroupId));
            Host.HideBusyIndicator();
            if (removeMemberResponse.Success)
            {
                Log.SetInfolog(11111, string.Format("Remove User SuccessFully : retCodeVBS = {0}", removeMemberResponse.Reason.ToString()), WhoisLog.MINOLOR, CategoryLog.ORGANIZATIONAL_MEETING, string.Format("Remove User SuccessFully : retCodeVBS = {0}", removeMemberResponse.Reason.ToString()));
                // The local entry is matched by DisplayName without regard to case, not by mobile.
                // FirstOrDefault takes the first match if two members share a display name. The
                // reload below fetches the list again anyway.
                GroupMember item = ViewModelCore.GroupMembers.FirstOrDefault(m => m.DisplayName.ToLower().Equals(memberToRemove.DisplayName.ToLower()));
                if (item != null)
                {
                    ViewModelCore.GroupMembers.Remove(item);
                }
                ReloadGroupMembers();
                string message = ResourceManager.Instance.FindStringResource(string.Format("RM{0}Caption", removeMemberResponse.Reason.ToString()));
                Host.ShowDialogMessageBox(message, null);
            }
            else
            {
                Log.SetInfolog(11111, string.Format("Remove User UnSuccessFully : retCodeVBS = {0}", removeMemberResponse.Reason.ToString()), WhoisLog.MINOLOR, CategoryLog.ORGANIZATIONAL_MEETING, string.Format("Remove User UnSuccessFully : retCodeVBS = {0}", removeMemberResponse.Reason.ToString()));
                string message = ResourceManager.Instance.FindStringResource("RMUnSuccessCaption");
                Host.ShowDialogMessageBox(message, null);
            }
        }
        /// <summary>
        /// A seat type is requested only for a member that has no room yet: five, ten or zero, as
        /// in UpdateGroupMemberAction. The request goes ahead when the matching empty-room flag
        /// from the last EnterToGroupAction is true, or when no seat is requested. Example:
        /// seatTypeId 10 with HasTenSeatEmptyRoom false shows "1022 - " followed by the
        /// noRoomsAvailable text formatted with 10, and no service call is made.
        /// </summary>
        private async void AddMemberToGroupAction(GroupMember memberToAdd)
        {
            Host.ShowBusyIndicator();
            int seatTypeId = !memberToAdd.HasRoom ? (memberToAdd.Is5Seat.HasValue && memberToAdd.Is5Seat.Value ? 5 : (memberToAdd.Is10Seat.HasValue && memberToAdd.Is10Seat.Value ? 10 : 0)) : 0;
            if ((seatTypeId == 5 && ViewModelCore.HasFiveSeatEmptyRoom) || (seatTypeId == 10 && ViewModelCore.HasTenSeatEmptyRoom) || seatTypeId == 0)
            {
                var addMemberResult = await Task.Factory.StartNew(() => _vbsService.AddMemberNew(memberToAdd.MobileNumber, memberToAdd.GroupId, seatTypeId));
                if (addMemberResult.Success)
                {
                    Host.ShowDialogMessageBox(ResourceManager.Instance.FindStringResource("missionAccomplished"), null);
                    ReloadGroupMembers();
                }
                else
                {
                    Host.ShowDialogMessageBox(ResourceManager.Instance.FindStringResource(string.Format("AM{0}Caption", addMemberResult.Reason.ToString())), null);
                }
            }
            else
            {
                Host.ShowDialogMessageBox(string.Format("{0} - {1}", 1022, string.Format(ResourceManager.Instance.FindStringResource("noRoomsAvailable"), seatTypeId)), null);
            }
            Host.HideBusyIndicator();
        }
        /// <summary>
        /// Shows the given text in a dialog as it is.
        /// </summary>
        private void ShowFaildStatus(string reason)
        {
            Host.ShowDialogMessageBox(reason, null);
        }
        /// <summary>
        /// Clears the search state, then enters the selected group again, which fetches the
        /// members, rebuilds the commands and picks the view. EnterToGroupAction is async void, so
        /// this returns before the reload finishes.
        /// </summary>
        private void ReloadGroupMembers()
        {
            SetSearchDefaults();
            EnterToGroupAction(ViewModelCore.SelectedGroup);
        }
        /// <summary>
        /// Runs two service calls in order. It stops after the first with the "SU{Reason}Caption"
        /// text if saving the user fails. Otherwise it adds the member and always shows the
        /// "AM{Reason}Caption" text, then reloads only if the add succeeded.
        /// </summary>
        private async void SaveUserAction(GroupMember memberToSave)
        {
            Host.ShowBusyIndicator();
            // The user record must exist before it can be added to the group. The trailing 0 is
            // passed through to SaveMinolorUser as is.
            var saveMinolorUserResponse = await Task.Factory.StartNew(() => _vbsService.SaveMinolorUser(memberToSave.FirstName, memberToSave.LastName, memberToSave.MobileNumber, memberToSave.EmailAddress, memberToSave.GroupId, 0));
            if (!saveMinolorUserResponse.Success)
            {
                Host.HideBusyIndicator();
                string message = ResourceManager.Instance.FindStringResource(string.Format("SU{0}Caption", saveMinolorUserResponse.Reason.ToString()));
                Host.ShowDialogMessageBox(message, null);
                return;
            }
            // Unlike the other seat computations, any member with a room is sent as ten unless
            // Is5Seat is true. Example: HasNoRoom false, Is5Seat null gives 10. HasNoRoom true
            // gives 0.
            int roomStatus = !memberToSave.HasNoRoom ? (memberToSave.Is5Seat != null && memberToSave.Is5Seat.Value ? 5 : 10) : 0;
            var addMemberResponse = await Task.Factory.StartNew(() => _vbsService.AddMemberNew(memberToSave.MobileNumber, memberToSave.GroupId, roomStatus));
            Host.HideBusyIndicator();
            var message2 = ResourceManager.Instance.FindStringResource(string.Format("AM{0}Caption", addMemberResponse.Reason.ToString()));
            Host.ShowDialogMessageBox(message2, null);
            if (addMemberResponse.Success)
            {
                ReloadGroupMembers();
            }
        }
        /// <summary>
        /// Returns from the save view to the admin view without touching the member data.
        /// </summary>
        private void CancelSaveUserAction(object obj)
        {
            GoToAdminView();
        }
        /// <summary>
        /// A fresh save view is resolved on each call and bound to the shared view model, so its
        /// fields show the current search result.
        /// </summary>
        private void ShowSaveViewAction(object obj)
        {
            var view = Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<ISaveUserView>();
            view.DataContext = ViewModelCore;
            ViewCore.MainContent = view;
        }
        /// <summary>
        /// Clears the search result and its flags once the typed number is too short: a mobile
        /// under 6 characters or an area code under 2. Longer input changes nothing here. The
        /// search itself runs only through SearchUserAction.
        /// </summary>
        private void CheckSearchAction(string mobileText)
        {
            if (string.IsNullOrEmpty(mobileText) || mobileText.Length < 6 || string.IsNullOrEmpty(ViewModelCore.AreaCode) || ViewModelCore.AreaCode.Length < 2)
            {
                ViewModelCore.IsInSearch = false;
                ViewModelCore.IsKnownSearchUser = false;
                ViewModelCore.IsUnknownSearchUser = false;
                ViewModelCore.IsMemberOfGroupSearchUser = false;
                ViewModelCore.SearchGroupMembers.Clear();
            }
        }
        private void SetCollectionViewSource()
        {
            cvs = CollectionViewSource.GetDefaultView(ViewModelCore.GroupMembers) as ListCollectionView;
            cvs.Filter = GroupMembersFilter;
            cvs.SortDescriptions.Add(new SortDescription("Status", ListSortDirection.Ascending));
        }
        /// <summary>
        /// Enables the search only when both parts parse as long values.
        /// </summary>
        private bool CanSearchUserAction(string mobileToSearch)
        {
            if (string.IsNullOrWhiteSpace(mobileToSearch)) return false;
            if (string.IsNullOrWhiteSpace(ViewModelCore.AreaCode)) return false;
            long areaValue, mobileValue;
            if (!long.TryParse(ViewModelCore.AreaCode, out areaValue) || !long.TryParse(mobileToSearch, out mobileValue)) return false;
            string formattedMobile = string.Format("{0}-{1}", areaValue, mobileValue);
            // Searching needs an area code of at least 2 characters and a mobile of at least 7
            // characters. Input that does not parse as a number returns false.
            return (ViewModelCore.AreaCode.Length > 1 && mobileToSearch.Length > 6);
        }
        /// <summary>
        /// Searches for a user by "area-mobile" and builds a single member for the result list in
        /// one of three states. An unknown number gives an anonymous entry that can be added. A
        /// number already in GroupMembers reuses that entry for update or delete. A known user
        /// outside the group gets a copy of their profile and can be saved. The existing entry is
        /// found by exact string match on the formatted number, so it must be stored in the same
        /// form. Parse and service errors are logged under 96202 and shown as a generic search
        /// error.
        /// </summary>
        private async void SearchUserAction(string mobileToSearch)
        {
            try
            {
                string mobile = string.Format("{0}-{1}", long.Parse(ViewModelCore.AreaCode), long.Parse(mobileToSearch));
                Host.ShowBusyIndicator();
                ViewModelCore.IsInSearch = true;
                MinolorUser user = await Task.Factory.StartNew(() => _vbsService.SearchMinolorUser(mobile));
                GroupMember member = new GroupMember();
                member.MobileNumber = mobile;
                member.GroupId = ViewModelCore.SelectedGroup.GroupId;
                if (user == null)
                {
                    member.CanAdd = true;
                    member.IsMale = true;
                    member.Is5Seat = false;
                    member.CanSave = false;
                    member.HasRoom = false;
                    member.HasNoRoom = true;
                    member.Is10Seat = false;
                    member.CanDelete = false;
                    member.FirstName = ResourceManager.Instance.FindStringResource("Anonymous");
                    member.BirthDate = PersianDate.Today;
                    member.Status = VBSMemberStatus.NotInitialize;
                    member.State = EntityState.Added;
                    ViewModelCore.ErrorSummary = ResourceManager.Instance.FindStringResource("NotAMember");
                    ViewModelCore.IsKnownSearchUser = false;
                    ViewModelCore.IsUnknownSearchUser = true;
                    ViewModelCore.IsMemberOfGroupSearchUser = false;
                }
                else
                {
                    GroupMember existinGroupMember = ViewModelCore.GroupMembers.FirstOrDefault(g => g.MobileNumber.Equals(mobile));
                    if (existinGroupMember != null)
                    {
                        member = existinGroupMember;
                        member.CanSave = true;
                        member.CanDelete = true;
                        member.HasNoRoom = !member.HasRoom;
                        member.State = EntityState.Updated;
                        ViewModelCore.IsKnownSearchUser = false;
                        ViewModelCore.IsUnknownSearchUser = false;
                        ViewModelCore.IsMemberOfGroupSearchUser = true;
                    }
                    else
                    {
                        member.CanAdd = false;
                        member.CanSave = true;
                        member.Is5Seat = false;
                        member.Is10Seat = false;
                        member.HasRoom = false;
                        member.HasNoRoom = true;
                        member.CanDelete = false;
                        member.Status = VBSMemberStatus.NotInitialize;
                        member.LastName = user.LastName;
                        member.FirstName = user.FirstName;
                        member.BirthDate = user.BirthDate;
                        member.EmailAddress = user.EmailAddress;
                        member.State = EntityState.UnChanged;
                        ViewModelCore.IsKnownSearchUser = true;
                        ViewModelCore.IsUnknownSearchUser = false;
                        ViewModelCore.IsMemberOfGroupSearchUser = false;
                    }
                }
                // A new collection is assigned instead of clearing the old one, and it always
                // holds exactly the one member from this search.
                ViewModelCore.SearchGroupMembers = new ObservableCollection<GroupMember>();
                ViewModelCore.SearchGroupMembers.Add(member);
                Host.HideBusyIndicator();
            }
            catch (System.Exception ex)
            {
                Host.HideBusyIndicator();
                Log.SetException(96202, "ORGANIZATIONAL_SEARCH_USER_EXCEPTION_CODE", WhoisLog.MINOLOR, CategoryLog.MODULE_ORGANIZATION_MEETING, ex.Message, ex.StackTrace);
                string error = ResourceManager.Instance.FindStringResource("SearchUserErrorCaption");
                Host.ShowDialogMessageBox(error, null);
            }
        }
        /// <summary>
        /// Merges a fresh fetch into the current list without replacing it. If any fetched mobile
        /// is missing locally, only those new members are appended and the view is refreshed, and
        /// statuses are not updated in that pass. Otherwise only the changed statuses are copied.
        /// Local members that are missing from the fetch are kept. The merge is queued with
        /// InvokeAsync and not awaited, so the busy indicator is hidden before it runs.
        /// </summary>
        private async void LoadGroupMembers(long groupId)
        {
            try
            {
                Host.ShowBusyIndicator();
                IEnumerable<GroupMember> tempMembers = await Task.Factory.StartNew(() => _vbsService.GetGroupMembers(groupId));
                Dispatcher.InvokeAsync(() =>
                {
                    if (tempMembers.Any(gm => !ViewModelCore.GroupMembers.Any(g => g.MobileNumber.Equals(gm.MobileNumber))))
                    {
                        var items = tempMembers.Where(gm => !ViewModelCore.GroupMembers.Any(g => g.MobileNumber.Equals(gm.MobileNumber)));
                        ViewModelCore.GroupMembers.AddRange(items);
                        RefreshCollectionViewSource();
                    }
                    else
                    {
                        foreach (var item in tempMembers)
                        {
                            GroupMember member = ViewModelCore.GroupMembers.FirstOrDefault(g => g.MobileNumber.Equals(item.MobileNumber));
                            if (member != null && member.Status != item.Status)
                            {
                                member.Status = item.Status;
                            }
                        }
                    }
                });
                Host.HideBusyIndicator();
            }
            catch (System.Exception ex)
            {
                Host.HideBusyIndicator();
                Log.SetException(96203, "ORGANIZATION_MEETING_LOAD_GROUP_MEMBER_EXCEPTION_CODE", WhoisLog.MINOLOR, CategoryLog.MODULE_ORGANIZATION_MEETING, ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// Compares the member's number with the user's own "area-mobile" string to choose between
        /// joining the member's room and opening the user's own room.
        /// </summary>
        private void EnterToRoomAction(GroupMember member)
        {
            string mymobile = string.Format("{0}-{1}", long.Parse(ClientContext.Current.Session["AreaCode"].ToString()), long.Parse(ClientContext.Current.Session["mobile"].ToString()));
            if (mymobile.Length < 8 && mymobile.Length > 18)
            {
                LogManager.Instance.LogInfo(new LogData("organizationalmeeting", string.Format("اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.", "OrganizationalMeetingModuleController , EnterToRoomAction ", "-member-", mymobile)));
                throw new System.Exception("شماره موبایل دارای طول مناسب نمی باشد");
            }
            if (member.MobileNumber != mymobile)
            {
                EnterToMemberRoomAction(member);
            }
            else
            {
                EnterToOwnRoomAction(member);
            }
        }
        /// <summary>
        /// Joining is refused unless the conference controller is Idle. Otherwise all callbacks and
        /// the participant resolver are registered before JoinToMemberRoom, so events from the join
        /// find them in place. The end callback re-enters the group to refresh the members and
        /// seats. The failure callback clears the join text and hides the busy indicator.
        /// </summary>
        private void EnterToMemberRoomAction(GroupMember member)
        {
            if (_conferenceController.Status != ConferenceStatus.Idle)
            {
                Log.SetInfolog(11111, string.Format("you cant enter to group member's Room conferenceStatus = {0}", _conferenceController.Status), WhoisLog.MINOLOR, CategoryLog.ORGANIZATIONAL_MEETING, string.Format("you cant enter to group member's Room conferenceStatus = {0}", _conferenceController.Status));
                Host.ShowDialogMessageBox(ResourceManager.Instance.FindStringResource("NotAllowToRoom"), null);
            }
            else
            {
                Host.ShowBusyIndicator();
                ViewModelCore.JoinStatus = string.Format("در حال ورود به اتاق ({0})\nلطفا منتظر بمانید", member.DisplayName);
                _conferenceController.SetConferenceFailedCallback(() =>
                    {
                        ViewModelCore.JoinStatus = string.Empty;
                        Host.HideBusyIndicator();
                    });
                _conferenceController.SetParticipantsChangedCallback((participants) =>
                    {
                        SetParticipants(participants);
                    });
                _conferenceController.SetConferenceEndCallback(() =>
                    {
                        EnterToGroupAction(ViewModelCore.SelectedGroup); //refresh garoup
                        Host.HideBusyIndicator();
                    });
                _conferenceController.SetConferenceActiveCallback(() =>
                    {
                        Host.HideBusyIndicator();
                        // The participant view is resolved on the dispatcher and handed to the
                        // conference controller, and recording is marked available for this
                        // member-room conference.
                        Dispatcher.InvokeAsync(() =>
                        {
                            _adminParticipantsOranizationalView = Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<IAdminParticipantsOranizationalView>();
                            _adminParticipantsOranizationalView.DataContext = ViewModelCore;
                            GoToParticipantView();
                            _conferenceController.SetConferenceParticipantView(_adminParticipantsOranizationalView);
                            _conferenceController.ViewModelCore.IsRecordingAvalaible = true;
                        });
                        Dispatcher.InvokeAsync(() =>
                        {
                            GoToParticipantView();
                        });
                    });
                _conferenceController.SetParticipantResolver(new OrganizationMeetingParticipantResolver(ViewModelCore));
                _conferenceController.JoinToMemberRoom(member.MobileNumber, member.GroupId);
            }
        }
        /// <summary>
        /// Opens the user's own room. The commands for inviting and navigating are created only
        /// when the conference becomes active, and they are set to null again when it ends. The end
        /// callback then stops the status timer and re-enters the group. The participant view is
        /// prepared and the invite list is filled before the join, and the timer is started right
        /// after the join is requested.
        /// </summary>
        private void EnterToOwnRoomAction(object obj)
        {
            Host.ShowBusyIndicator();
            _conferenceController.SetConferenceFailedCallback(() =>
                {
                    Host.HideBusyIndicator();
                });
            _conferenceController.SetConferenceActiveCallback(() =>
                {
                    Host.HideBusyIndicator();
                    ViewModelCore.GotoInviteViewCommand = new RelayCommand(GotoInviteView);
                    ViewModelCore.BackToGroupFromOwnerCommand = new RelayCommand(BackToGroupFromOwner);
                    ViewModelCore.BackToOwnParticipantViewCommand = new RelayCommand(BackToOwnParticipantAction);
                    ViewModelCore.InviteParticipantsCommand = new RelayCommand<object>(InviteParticipantsAction, CanInviteParticipantsAction);
                    Dispatcher.InvokeAsync(() =>
                    {
                        GotoOwnParticipantView();
                    });
                });
            _conferenceController.SetParticipantsChangedCallback((participants) =>
                {
                    SetParticipants(participants);
                });
            _conferenceController.SetConferenceEndCallback(() =>
                {
                    Host.HideBusyIndicator();
                    // The invited members' statuses are refreshed only while the own room lasts.
                    _inviteUserStatusTimer.Stop();
                    ViewModelCore.GotoInviteViewCommand = null;
                    ViewModelCore.InviteParticipantsCommand = null;
                    ViewModelCore.BackToGroupFromOwnerCommand = null;
                    ViewModelCore.BackToOwnParticipantViewCommand = null;
                    EnterToGroupAction(ViewModelCore.SelectedGroup);
                });
            Dispatcher.InvokeAsync(() =>
            {
                _adminParticipantsOranizationalView = Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<IAdminParticipantsOranizationalView>();
                _adminParticipantsOranizationalView.DataContext = ViewModelCore;
                GotoInviteView(new object());
                _conferenceController.SetConferenceParticipantView(_adminParticipantsOranizationalView);
            });
            SetParticipantWithOutMe();
            _conferenceController.SetParticipantResolver(new OrganizationMeetingParticipantResolver(ViewModelCore));
            _conferenceController.JoinToOwnRoom(ViewModelCore.SelectedGroup.GroupId);
            StartInviteUserStatusTimer();
        }
        /// <summary>
        /// Refills InviteMember with every group member except the user, matched by the exact
        /// "area-mobile" string. Clearing first keeps the list from growing on repeated calls.
        /// Example: with the session giving "21-912345", a member stored as "21-912345" is left
        /// out, and any other member is added.
        /// </summary>
        private void SetParticipantWithOutMe()
        {
            ViewModelCore.InviteMember.Clear();
            string mymobile = string.Format("{0}-{1}", long.Parse(ClientContext.Current.Session["AreaCode"].ToString()), long.Parse(ClientContext.Current.Session["mobile"].ToString()));
            if (mymobile.Length < 8 && mymobile.Length > 18)
            {
                LogManager.Instance.LogInfo(new LogData("organizationalmeeting", string.Format("اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.", "OrganizationalMeetingModuleController , SetParticipantWithOutMe ", "Empty", mymobile)));
                throw new System.Exception("شماره موبایل دارای طول مناسب نمی باشد");
            }
            foreach (GroupMember item in ViewModelCore.GroupMembers)
            {
                if (item.MobileNumber != mymobile)
                {
                    ViewModelCore.InviteMember.Add(item);
                }
            }
        }
        /// <summary>
        /// Enabled when any group member is selected. As a side effect it sets the border brush,
        /// green when enabled and gray otherwise. The light-blue background is set only in the
        /// enabled case and is not reset.
        /// </summary>
        private bool CanInviteParticipantsAction(object obj)
        {
            if (ViewModelCore.GroupMembers != null)
            {
                if (ViewModelCore.GroupMembers.Any(p => p.IsSelected))
                {
                    ViewModelCore.BorderColor = Brushes.Green;
                    ViewModelCore.BackgroundColor = Brushes.LightBlue;
                    return true;
                }
            }
            ViewModelCore.BorderColor = Brushes.Gray;
            return false;
        }
        private void BackToOwnParticipantAction(object obj)
        {
            GotoOwnParticipantView();
        }
        /// <summary>
        /// Clears the shown participants and leaves the conference. Returning to the group is done
        /// by the conference-end callback, which also hides this busy indicator.
        /// </summary>
        private void BackToGroupFromOwner(object obj)
        {
            Host.ShowBusyIndicator();
            ViewModelCore.RoomParticipants = null;
            _conferenceController.LeaveConference();
        }
        /// <summary>
        /// Sends one invite for all selected members, from the user's own number, for the selected
        /// group. Five listed reasons show their "Invite{Reason}" text with a numeric code in
        /// front. Other reasons show no dialog. In every case, the finally block hides the busy
        /// indicator and clears every selection, so the next invite starts from nothing selected.
        /// </summary>
        private async void InviteParticipantsAction(object obj)
        {
            Host.ShowBusyIndicator();
            // The mobiles are collected before the await, so changes to the selection during the
            // call do not affect this invite.
            List<string> selectedGroupMembers = ViewModelCore.GroupMembers.Where(p => p.IsSelected == true).Select(p => p.MobileNumber).ToList();
            try
            {
                string mobile = string.Format("{0}-{1}", long.Parse(ClientContext.Current.Session["AreaCode"].ToString()), long.Parse(ClientContext.Current.Session["mobile"].ToString()));
                var inviteResponse = await Task.Factory.StartNew(() => _vbsService.Invite(selectedGroupMembers, mobile, ViewModelCore.SelectedGroup.GroupId));
                string msg = ResourceManager.Instance.FindStringResource(string.Format("Invite{0}", inviteResponse.Reason));
                switch (inviteResponse.Reason)
                {
                    case InviteReason.NotSentAnyRequest:
                        msg = string.Format("{0} - {1}", 1049, msg);
                        Host.ShowDialogMessageBox(msg, null);
                        break;
                    case InviteReason.NotFindAnyMemberToInvite:
                        msg = string.Format("{0} - {1}", 1050, msg);
                        Host.ShowDialogMessageBox(msg, null);
                        break;
                    case InviteReason.NotAllowedToSelfInvite:
                        msg = string.Format("{0} - {1}", 1051, msg);
                        Host.ShowDialogMessageBox(msg, null);
                        break;
                    case InviteReason.WrongReceiverMobileNumber:
                        msg = string.Format("{0} - {1}", 1052, msg);
                        Host.ShowDialogMessageBox(msg, null);
                        break;
                    case InviteReason.WrongSenderMobileNumber:
                        msg = string.Format("{0} - {1}", 1053, msg);
                        Host.ShowDialogMessageBox(msg, null);
                        break;
                }
                GotoOwnParticipantView();
            }
            catch (System.Exception ex)
            {
                Host.ShowDialogMessageBox(ResourceManager.Instance.FindStringResource("NotInviteRequest"), null);
                string _msg = string.Format("{0} - {1}", 1053, "");
                Host.ShowDialogMessageBox(_msg, null);
                Log.SetException(96201, "ORGANIZATIONAL_MEETING_SEND_INVITE_MESSAGE_EXCEPTION_CODE", WhoisLog.MINOLOR, CategoryLog.MODULE_ORGANIZATION_MEETING, ex.Message, ex.StackTrace);
            }
            finally
            {
                Host.HideBusyIndicator();
                ViewModelCore.GroupMembers.ToList().ForEach(p => p.IsSelected = false);
            }
        }
        private void GotoInviteView(object obj)
        {
        }
        /// <summary>
        /// Resolves a new invite-participant view each time and makes it the main content. Unlike
        /// the guarded navigation helpers, it replaces the content even when the same kind of view
        /// is already shown.
        /// </summary>
        private void GotoOwnParticipantView()
        {
            var view = Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<IInviteParticipantView>();
            view.DataContext = ViewModelCore;
            ViewCore.MainContent = view;
        }
        private void GoToParticipantView()
        {
        }
        /// <summary>
        /// Lets EnterToGroupCommand run only for a non-null group.
        /// </summary>
        private bool CanEnterToGroupAction(Group obj)
        {
            return obj != null;
        }
        /// <summary>
        /// Fetches the groups for the user's own "area-mobile" number and sets SelectedGroup to
        /// null first. On success the list is replaced and the group list view is shown. On failure
        /// the list is emptied and the not-found view is shown. GroupList is cleared and refilled
        /// in place, so bindings to the same collection stay valid.
        /// </summary>
        private async void LoadGroups()
        {
            Host.ShowBusyIndicator();
            ViewModelCore.SelectedGroup = null;
            string mobileNumber = string.Format("{0}-{1}", long.Parse(ClientContext.Current.Session["AreaCode"].ToString()), long.Parse(ClientContext.Current.Session["mobile"].ToString()));
            OrganizationGroupResponse groupsResponse = await Task.Factory.StartNew(() => _vbsService.GetOrganizationalGroups(mobileNumber));
            if (groupsResponse.IsSuccess)
            {
                ViewModelCore.GroupList.Clear();
                ViewModelCore.GroupList.AddRange(groupsResponse.Groups);
                GotoGroupListView();
            }
            else
            {
                ViewModelCore.GroupList.Clear();
                GotoGroupNotFoundView();
            }
            ViewModelCore.RaisedPropertyChanged("GroupList");
            Host.HideBusyIndicator();
        }
        /// <summary>
        /// Re-applies the filter and the sort. Before SetCollectionViewSource has run, or after
        /// SetSearchDefaults, it does nothing.
        /// </summary>
        private void RefreshCollectionViewSource()
        {
            if (cvs != null)
            {
                cvs.Refresh();
            }
        }
        /// <summary>
        /// The name argument is ignored, because the filter reads ViewModelCore.SearchMemberName
        /// directly.
        /// </summary>
        private void SearchMemberAction(string name)
        {
            RefreshCollectionViewSource();
        }
        /// <summary>
        /// Keeps a member when the search text is empty or equals the placeholder caption, ignoring
        /// case. Otherwise the display name must contain the text, also ignoring case. Example:
        /// "ali" keeps "Ali Reza" and hides "Sara". Items that are not GroupMember are always kept.
        /// </summary>
        private bool GroupMembersFilter(object item)
        {
            GroupMember member = item as GroupMember;
            if (member == null) return true;
            if (string.IsNullOrEmpty(ViewModelCore.SearchMemberName)) return true;
            string emptyName = ResourceManager.Instance.FindStringResource("SearchGroupMemberEmptyNameCaption");
            if (ViewModelCore.SearchMemberName.ToLower().Equals(emptyName.ToLower())) return true;
            return member.DisplayName.ToLower().Contains(ViewModelCore.SearchMemberName.ToLower());
        }
        /// <summary>
        /// Each navigation helper returns early when its view type is already shown, so repeated
        /// calls do not rebuild the view or lose its state.
        /// </summary>
        private void GotoGroupNotFoundView()
        {
            if (ViewCore.MainContent is IGroupNotFoundView) return;
            ViewCore.MainContent = Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<IGroupNotFoundView>();
        }
        private void GotoGroupListView()
        {
            if (ViewCore.MainContent is IOrganizationalMeetingGroupListView) return;
            var view = Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<IOrganizationalMeetingGroupListView>();
            view.DataContext = ViewModelCore;
            ViewCore.MainContent = view;
        }
        /// <summary>
        /// Sets navigation mode before swapping the content, so the header and navigation views
        /// show the back path for the member screen.
        /// </summary>
        private void GoToGroupMemberView()
        {
            if (ViewCore.MainContent is IOrganizationalGroupMemberView) return;
            ViewModelCore.IsInNavigationMode = true;
            var view = Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<IOrganizationalGroupMemberView>();
            view.DataContext = ViewModelCore;
            ViewCore.MainContent = view;
        }
        private void GoToAdminView()
        {
            if (ViewCore.MainContent is IGroupAdminView) return;
            ViewModelCore.IsInNavigationMode = true;
            var view = Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<IGroupAdminView>();
            view.DataContext = ViewModelCore;
            ViewCore.MainContent = view;
        }
        /// <summary>
        /// Starts a direct call to a member. If the conference controller is busy, it waits once
        /// for the configured retry interval on a pool thread, so the UI thread is not blocked. If
        /// the controller is still not Idle, it shows a dialog and stops. Otherwise the callbacks
        /// are registered, the participant view is prepared, and the call is placed. When this call
        /// ends, the user returns to the member view.
        /// </summary>
        private async void DirectCallToMemberAction(GroupMember member)
        {
            DateTime dt = new DateTime();
            Log.SetInfolog(2060, "OrganizationalMeetingModuleController -> DirectCallToMemberAction", WhoisLog.MINOLOR, CategoryLog.PERSONAL_MEETING, "start DirectCallToMemberAction");
            Host.ShowBusyIndicator();
            if (!(_conferenceController.Status == ConferenceStatus.Idle))
            {
                await Task.Factory.StartNew(() => Thread.Sleep(Minolor.Configuration.ConfigurationManager.GetRetryActions().DirectCallBusyRetryWaitInterval));
            }
            if (!(_conferenceController.Status == ConferenceStatus.Idle))
            {
                Host.HideBusyIndicator();
                Host.ShowDialogMessageBox(ResourceManager.Instance.FindStringResource("NoBackSeat"), null);
                Log.SetInfolog(2060, dt, "user status is not Idle and DirectCall is not passible", WhoisLog.MINOLOR, CategoryLog.PERSONAL_MEETING, "user status is not Idle and DirectCall is not passible");
                Log.SetInfolog(2060, dt, "DirectCallToMemberAction", WhoisLog.MINOLOR, CategoryLog.PERSONAL_MEETING, "End DirectCallToMemberAction");
            }
            else
            {
                _conferenceController.SetParticipantsChangedCallback((participants) =>
                    {
                        SetParticipants(participants);
                    });
                _conferenceController.SetConferenceEndCallback(() =>
                    {
                        Dispatcher.InvokeAsync(() =>
                        {
                            GoToGroupMemberView();
                        });
                    });
                _conferenceController.SetConferenceActiveCallback(() =>
                    {
                        Host.HideBusyIndicator();
                        Dispatcher.InvokeAsync(() =>
                        {
                            GoToParticipantView();
                        });
                    });
                _conferenceController.SetConferenceFailedCallback(() =>
                    {
                        Host.HideBusyIndicator();
                    });
                Dispatcher.InvokeAsync(() =>
                {
                    _adminParticipantsOranizationalView = Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<IAdminParticipantsOranizationalView>();
                    _adminParticipantsOranizationalView.DataContext = ViewModelCore;
                    GoToParticipantView();
                    _conferenceController.SetConferenceParticipantView(_adminParticipantsOranizationalView);
                });
                _conferenceController.DirectCallToMember(member.MobileNumber, member.DisplayName, member.GroupId);
                Log.SetInfolog(2060, dt, "DirectCallToMemberAction", WhoisLog.MINOLOR, CategoryLog.PERSONAL_MEETING, "End DirectCallToMemberAction");
            }
        }
        /// <summary>
        /// A null or empty participant list leaves the list shown before in place. Otherwise the
        /// list is replaced with a new collection. Errors while enumerating are logged under the
        /// catch-all code instead of being thrown back to the conference controller.
        /// </summary>
        private void SetParticipants(IEnumerable<Participant> participants)
        {
            try
            {
                if (participants == null || !participants.Any()) return;
                ViewModelCore.RoomParticipants = new ObservableCollection<Participant>(participants);
            }
            catch (System.Exception ex)
            {
                Log.SetException(100000, "UNHANDLED_CODE", WhoisLog.MINOLOR, CategoryLog.MODULE_ORGANIZATION_MEETING, ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// Toggles whether the participant list is expanded. The view binds to the flag.
        /// </summary>
        private void ExpandContentAction(object obj)
        {
            ViewModelCore.IsExtendParticipantList = !ViewModelCore.IsExtendParticipantList;
        }

    }
}
