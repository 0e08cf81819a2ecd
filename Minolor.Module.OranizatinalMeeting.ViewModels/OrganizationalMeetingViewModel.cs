/*
 * Holds the bindable state of the organizational meeting screen: the search inputs and
 * search-result flags, room seat availability, the selected group, room and member, the group,
 * member, invite and participant collections, and the commands the view binds to. Each settable
 * property writes a private field and then raises a change notice through RaisedPropertyChanged
 * from the UIViewModel base, so bound controls refresh. Most setters return early when the new
 * value equals the stored one, but the two brush setters notify on every assignment. No command
 * logic lives in this class: every ICommand is handed in through its setter and stays null until
 * then. HasAnyEmptyRoom is the only derived value, and the invite collection is the only object
 * created at construction.
 */
using System.Windows.Input;
using Minolor.Common.ServiceLocators;
using Minolor.Core.ViewModel;
using Minolor.VBS.DataContracts;
using System.Windows.Media;
using Minolor.Common.Collections;
using Minolor.VideoInfra.Models;

namespace Minolor.Module.OranizatinalMeeting.ViewModels
{
    /// <summary>
    /// This attribute maps IOrganizationalMeetingViewModel to this class for the service locator in
    /// Minolor.Common.ServiceLocators. Code that resolves the view model by its interface gets
    /// this type, so keep the interface and this class in step.
    /// </summary>
    [Dependency(typeof(IOrganizationalMeetingViewModel), typeof(OrganizationalMeetingViewModel))]
    public class OrganizationalMeetingViewModel : UIViewModel, IOrganizationalMeetingViewModel
    {
        private bool _isInSearch;
        private string _joinStatus;
        /// <summary>
        /// Backing field of IsExtendParticipantList despite its different name; that property is
        /// the only member here that reads or writes it.
        /// </summary>
        private bool _isExpanded;
        private ICommand _extendParticipantBar;
        /// <summary>
        /// The two brushes are stored as given, with no default, so both are null until something
        /// assigns them.
        /// </summary>
        private Brush _backgroundColor;
        private Brush _borderColor;
        /// <summary>
        /// Unlike the other setters, this one has no equality check, so assigning the same brush
        /// again still raises a change notice and bound controls re-read it on every set.
        /// </summary>
        public Brush BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
                // The property is passed as a lambda rather than as a string literal, so a
                // refactoring rename of the property also updates the argument.
                RaisedPropertyChanged(() => this.BorderColor);
            }
        }

        /// <summary>
        /// Its backing field _inviteRefreshCommand is declared further down the class; member order
        /// has no effect in C#, so the getter and setter work regardless of where the field sits.
        /// </summary>
        public ICommand InviteRefreshCommand
        {
            get
            {
                return _inviteRefreshCommand;
            }
            set
            {
                // ICommand is an interface, so == here compares references: setting the same
                // command instance twice raises one notice, and only a different instance counts
                // as a change.
                if (_inviteRefreshCommand == value)
                    return;
                _inviteRefreshCommand = value;
                RaisedPropertyChanged(() => this.InviteRefreshCommand);
            }
        }

        /// <summary>
        /// Notifies on every assignment, as BorderColor does, even when the same brush is set
        /// again.
        /// </summary>
        public Brush BackgroundColor
        {
            get
            {
                return _backgroundColor;
            }
            set
            {
                _backgroundColor = value;
                RaisedPropertyChanged(() => this.BackgroundColor);
            }
        }

        /// <summary>
        /// Reads and writes _isExpanded, so a repeated true or false is ignored and only an actual
        /// flip raises a notice.
        /// </summary>
        public bool IsExtendParticipantList
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                if (_isExpanded == value)
                    return;
                _isExpanded = value;
                RaisedPropertyChanged(() => this.IsExtendParticipantList);
            }
        }

        public ICommand ExtendParticipantBar
        {
            get
            {
                return _extendParticipantBar;
            }
            set
            {
                if (_extendParticipantBar == value)
                    return;
                _extendParticipantBar = value;
                RaisedPropertyChanged(() => this.ExtendParticipantBar);
            }
        }
        /// <summary>
        /// The search text fields are kept separate: nothing in this class combines the mobile
        /// number with the area code or ties either one to the name fields.
        /// </summary>
        private string _mobileToSearch;
        private string _areaCode;
        private string _searchParticipantName;
        /// <summary>
        /// Determines whether a user was found.
        /// </summary>
        private bool _isKnownSearchUser;
        private ICommand _searchCommand;
        /// <summary>
        /// Determine whether the user skipped save info.
        /// </summary>
        private bool _isInNavigationMode = false;
        private ICommand _refreshCommand;
        private string _searchMemberName;

        public bool IsInSearch
        {
            get { return _isInSearch; }
            set
            {
                if (_isInSearch == value)
                    return;
                _isInSearch = value;
                RaisedPropertyChanged(() => this.IsInSearch);
            }
        }

        /// <summary>
        /// Strings compare by value here, so setting "Joined" twice raises one notice. Null and the
        /// empty string still differ, so going from null to "" raises a notice.
        /// </summary>
        public string JoinStatus
        {
            get { return _joinStatus; }
            set
            {
                if (_joinStatus == value)
                    return;
                _joinStatus = value;
                RaisedPropertyChanged(() => this.JoinStatus);
            }
        }

        /// <summary>
        /// the mobile to search
        /// </summary>
        public string MobileToSearch
        {
            get { return _mobileToSearch; }
            set
            {
                // The text is stored exactly as bound, with no trimming or format check, so "0501"
                // and " 0501" count as different values and each raises a notice.
                if (_mobileToSearch == value)
                    return;
                _mobileToSearch = value;
                RaisedPropertyChanged(() => MobileToSearch);
            }
        }

        /// <summary>
        /// the area code
        /// </summary>
        public string AreaCode
        {
            get { return _areaCode; }
            set
            {
                // Held apart from MobileToSearch; any code that needs the full number has to
                // combine the two values itself.
                if (_areaCode == value)
                    return;
                _areaCode = value;
                RaisedPropertyChanged(() => AreaCode);
            }
        }
        /// <summary>
        /// Determines whether a user was found.
        /// </summary>
        public bool IsKnownSearchUser
        {
            get { return _isKnownSearchUser; }
            set
            {
                // Nothing in this class keeps this flag, IsUnknownSearchUser and
                // IsMemberOfGroupSearchUser consistent, so all three can be true or false at once.
                // Whatever runs the search has to set each flag.
                if (_isKnownSearchUser == value)
                    return;
                _isKnownSearchUser = value;
                RaisedPropertyChanged(() => IsKnownSearchUser);
            }
        }

        /// <summary>
        /// the search command
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                return _searchCommand;
            }
            set
            {
                // Like every command property here, the setter only stores and announces the
                // instance it is given. What the command does, and when it can execute, comes from
                // whoever assigns it.
                if (_searchCommand == value)
                    return;
                _searchCommand = value;
                RaisedPropertyChanged(() => SearchCommand);
            }
        }
        /// <summary>
        /// A separate slot from InviteRefreshCommand; the two are stored and notified independently
        /// and can hold different commands.
        /// </summary>
        public ICommand RefreshCommand
        {
            get
            {
                return _refreshCommand;
            }
            set
            {
                if (_refreshCommand == value)
                    return;
                _refreshCommand = value;
                RaisedPropertyChanged(() => this.RefreshCommand);
            }
        }

        /// <summary>
        /// Determines whether the user skipped save info.
        /// </summary>
        public bool IsInNavigationMode
        {
            get
            {
                return _isInNavigationMode;
            }
            set
            {
                // Set apart from the search flags; changing it does not touch IsInSearch or any
                // other state here.
                if (_isInNavigationMode == value)
                    return;
                _isInNavigationMode = value;
                RaisedPropertyChanged(() => IsInNavigationMode);
            }
        }
        /// <summary>
        /// Gets or sets the search member name.
        /// </summary>
        /// <value>
        /// The name of the search member.
        /// </value>
        public string SearchMemberName
        {
            get { return _searchMemberName; }
            set
            {
                // Separate from SearchParticipantName; the two names live in different fields and
                // notify under different property names.
                if (_searchMemberName == value)
                    return;
                _searchMemberName = value;
                RaisedPropertyChanged(() => this.SearchMemberName);
            }
        }
        private ICommand _saveUserCommand;

        public ICommand SaveUserCommand
        {
            get
            {
                return _saveUserCommand;
            }
            set
            {
                if (_saveUserCommand == value)
                    return;
                _saveUserCommand = value;
                RaisedPropertyChanged(() => this.SaveUserCommand);
            }
        }
        private bool _isBusyForConference;
        /// <summary>
        /// Determines whether the user is busy.. if so.. user can`t see the invite buttom. 
        /// cause user shouldn`t be able to invite while b busy
        /// </summary>
        public bool IsBusyForConference
        {
            get
            {
                return _isBusyForConference;
            }
            set
            {
                // Only stores the flag and announces it; any hiding or disabling of controls is
                // done by whatever binds to IsBusyForConference.
                if (_isBusyForConference == value)
                    return;
                _isBusyForConference = value;
                RaisedPropertyChanged(() => IsBusyForConference);
            }
        }
        /// <summary>
        /// Determines whether [is unknown search user].
        /// </summary>
        private bool _isUnknownSearchUser;
        public bool IsUnknownSearchUser
        {
            get { return _isUnknownSearchUser; }
            set
            {
                // Raises a notice only when the value flips, so setting false on a flag that is
                // already false is silent.
                if (_isUnknownSearchUser == value)
                    return;
                _isUnknownSearchUser = value;
                RaisedPropertyChanged(() => IsUnknownSearchUser);
            }
        }

        /// <summary>
        /// Determines whether any room has empty spot 
        /// </summary>
        public bool HasAnyEmptyRoom
        {
            // Has no backing field and no setter. It is computed from the two seat flags each time
            // it is read.
            get
            {
                // Worked case: ten-seat false and five-seat true gives true; both false gives
                // false. The seat counts are not consulted, only the two flags.
                return HasTenSeatEmptyRoom || HasFiveSeatEmptyRoom;
            }
        }

        private bool _hasTenSeatEmptyRoom;
        public bool HasTenSeatEmptyRoom
        {
            get { return _hasTenSeatEmptyRoom; }
            set
            {
                // This setter raises a notice only for HasTenSeatEmptyRoom itself; no notice goes
                // out under the name HasAnyEmptyRoom from here.
                if (_hasTenSeatEmptyRoom == value)
                    return;
                _hasTenSeatEmptyRoom = value;
                RaisedPropertyChanged(() => HasTenSeatEmptyRoom);
            }
        }

        private bool _hasFiveSeatEmptyRoom;
        public bool HasFiveSeatEmptyRoom
        {
            get { return _hasFiveSeatEmptyRoom; }
            set
            {
                if (_hasFiveSeatEmptyRoom == value)
                    return;
                _hasFiveSeatEmptyRoom = value;
                // As with the ten-seat flag, the notice goes out only under HasFiveSeatEmptyRoom.
                RaisedPropertyChanged(() => HasFiveSeatEmptyRoom);
            }
        }

        private int _remainingTenSeatCount;
        /// <summary>
        /// The count is not linked to HasTenSeatEmptyRoom. For example, a count of 0 with the flag
        /// true is accepted, so the caller must set both to keep them consistent.
        /// </summary>
        public int RemainingTenSeatCount
        {
            get
            {
                return _remainingTenSeatCount;
            }
            set
            {
                // Any int is accepted, including negatives, because there is no range check. Only
                // a change in value raises a notice.
                if (_remainingTenSeatCount == value)
                    return;
                _remainingTenSeatCount = value;
                RaisedPropertyChanged(() => this.RemainingTenSeatCount);
            }
        }

        private int _remainingFiveSeatCount;
        /// <summary>
        /// Follows the same rules as RemainingTenSeatCount: it is stored as given, has no bound,
        /// and is independent of HasFiveSeatEmptyRoom.
        /// </summary>
        public int RemainingFiveSeatCount
        {
            get
            {
                return _remainingFiveSeatCount;
            }
            set
            {
                if (_remainingFiveSeatCount == value)
                    return;
                _remainingFiveSeatCount = value;
                RaisedPropertyChanged(() => this.RemainingFiveSeatCount);
            }
        }

        private ICommand _searchUserCommand;
        /// <summary>
        /// A separate slot from SearchCommand and SearchUserInvitedListCommand; binding one does
        /// not fill the others.
        /// </summary>
        public ICommand SearchUserCommand
        {
            get
            {
                return _searchUserCommand;
            }
            set
            {
                if (_searchUserCommand == value)
                    return;

                _searchUserCommand = value;
                RaisedPropertyChanged(() => this.SearchUserCommand);
            }
        }
        private ICommand _searchUserInvitedListCommand;
        public ICommand SearchUserInvitedListCommand
        {
            get
            {
                return _searchUserInvitedListCommand;
            }
            set
            {
                if (_searchUserInvitedListCommand == value)
                    return;

                _searchUserInvitedListCommand = value;
                RaisedPropertyChanged(() => this.SearchUserInvitedListCommand);
            }
        }

        private ICommand _removeMemberCommand;
        public ICommand RemoveMemberCommand
        {
            get
            {
                return _removeMemberCommand;
            }
            set
            {
                if (_removeMemberCommand == value)
                    return;
                _removeMemberCommand = value;
                RaisedPropertyChanged(() => this.RemoveMemberCommand);
            }
        }

        private ICommand _showSaveViewCommand;
        public ICommand ShowSaveViewCommand
        {
            get
            {
                return _showSaveViewCommand;
            }
            set
            {
                if (_showSaveViewCommand == value)
                    return;
                _showSaveViewCommand = value;
                RaisedPropertyChanged(() => this.ShowSaveViewCommand);
            }
        }

        /// <summary>
        /// These command fields are declared away from their properties but are reached only
        /// through the matching properties further down.
        /// </summary>
        private ICommand _expandContentCommand;

        private ICommand _enterToGroupCommand;

        private ICommand _checkInSearchCommand;

        private ICommand _inviteRefreshCommand;

        public ICommand EnterToGroupCommand
        {
            get
            {
                return _enterToGroupCommand;
            }
            set
            {
                if (_enterToGroupCommand == value)
                    return;
                _enterToGroupCommand = value;
                RaisedPropertyChanged(() => this.EnterToGroupCommand);
            }
        }
        public ICommand CheckInSearchCommand
        {
            get
            {
                return _checkInSearchCommand;
            }
            set
            {
                if (_checkInSearchCommand == value)
                    return;
                _checkInSearchCommand = value;
                RaisedPropertyChanged(() => this.CheckInSearchCommand);
            }
        }

        /// <summary>
        /// Set independently of IsKnownSearchUser and IsUnknownSearchUser; no setter here derives
        /// one flag from another.
        /// </summary>
        private bool _isMemberOfGroupSearchUser;
        /// <summary>
        /// Determines whether the unknown that user found was a member of particular group.
        /// </summary>
        public bool IsMemberOfGroupSearchUser
        {
            get
            {
                return _isMemberOfGroupSearchUser;
            }
            set
            {
                if (_isMemberOfGroupSearchUser == value)
                    return;
                _isMemberOfGroupSearchUser = value;
                RaisedPropertyChanged(() => this.IsMemberOfGroupSearchUser);
            }
        }

        /// <summary>
        /// the goto invite view command
        /// </summary>
        private ICommand _gotoInviteViewCommand;

        public ICommand GotoInviteViewCommand
        {
            get
            {
                return _gotoInviteViewCommand;
            }
            set
            {
                if (_gotoInviteViewCommand == value)
                    return;
                _gotoInviteViewCommand = value;
                RaisedPropertyChanged(() => this.GotoInviteViewCommand);
            }
        }
        /// <summary>
        /// the member selected command
        /// </summary>
        private ICommand _memberSelectedCommand;

        public ICommand MemberSelectedCommand
        {
            get
            {
                return _memberSelectedCommand;
            }
            set
            {
                if (_memberSelectedCommand == value)
                    return;
                _memberSelectedCommand = value;
                RaisedPropertyChanged(() => this.MemberSelectedCommand);
            }
        }
        private ICommand _enterToOwnRoomCommand;

        public ICommand EnterToOwnRoomCommand
        {
            get
            {
                return _enterToOwnRoomCommand;
            }
            set
            {
                if (_enterToOwnRoomCommand == value)
                    return;
                _enterToOwnRoomCommand = value;
                RaisedPropertyChanged(() => this.EnterToOwnRoomCommand);
            }
        }
        /// <summary>
        /// the cancel save user command
        /// </summary>
        private ICommand _cancelSaveUserCommand;

        public ICommand CancelSaveUserCommand
        {
            get
            {
                return _cancelSaveUserCommand;
            }
            set
            {
                if (_cancelSaveUserCommand == value)
                    return;
                _cancelSaveUserCommand = value;
                RaisedPropertyChanged(() => this.CancelSaveUserCommand);
            }
        }

        /// <summary>
        /// the selected group room info
        /// </summary>
        private RoomGroup _selectedGroupRoomInfo;
        /// <summary>
        /// RoomGroup values are compared with ==, so whether an equal but separate RoomGroup counts
        /// as unchanged depends on how that type defines ==.
        /// </summary>
        public RoomGroup SelectedGroupRoomInfo
        {
            get
            {
                return _selectedGroupRoomInfo;
            }
            set
            {
                // When the compare reports no change the setter returns early and no notice goes
                // out.
                if (_selectedGroupRoomInfo == value)
                    return;
                _selectedGroupRoomInfo = value;
                RaisedPropertyChanged(() => this.SelectedGroupRoomInfo);
            }
        }
        /// <summary>
        /// the back to group list command
        /// </summary>
        private ICommand _backToGroupListCommand;
        public ICommand BackToGroupListCommand
        {
            get
            {
                return _backToGroupListCommand;
            }
            set
            {
                if (_backToGroupListCommand == value)
                    return;
                _backToGroupListCommand = value;
                RaisedPropertyChanged(() => this.BackToGroupListCommand);
            }
        }

        /// <summary>
        /// the add member to group command
        /// </summary>
        private ICommand _addMemberToGroupCommand;

        public ICommand AddMemberToGroupCommand
        {
            get
            {
                return _addMemberToGroupCommand;
            }
            set
            {
                if (_addMemberToGroupCommand == value)
                    return;
                _addMemberToGroupCommand = value;
                RaisedPropertyChanged(() => this.AddMemberToGroupCommand);
            }
        }
        /// <summary>
        /// the enter to room command
        /// </summary>
        private ICommand _enterToRoomCommand;
        public ICommand EnterToRoomCommand
        {
            get
            {
                return _enterToRoomCommand;
            }
            set
            {
                if (_enterToRoomCommand == value)
                    return;
                _enterToRoomCommand = value;
                RaisedPropertyChanged(() => this.EnterToRoomCommand);
            }
        }

        private ICommand _updateMemberGroupCommand;

        public ICommand UpdateMemberGroupCommand
        {
            get
            {
                return _updateMemberGroupCommand;
            }
            set
            {
                if (_updateMemberGroupCommand == value)
                    return;
                _updateMemberGroupCommand = value;
                RaisedPropertyChanged(() => this.UpdateMemberGroupCommand);
            }
        }

        /// <summary>
        /// the selected group
        /// </summary>
        private OrganizationalGroup _selectedGroup;

        public OrganizationalGroup SelectedGroup
        {
            get
            {
                return _selectedGroup;
            }
            set
            {
                // Compared with ==, like SelectedGroupRoomInfo. Changing the selected group does
                // not reset CurrentSelectedMember or the member collections; those must be set
                // separately.
                if (_selectedGroup == value)
                    return;
                _selectedGroup = value;
                RaisedPropertyChanged(() => this.SelectedGroup);
            }
        }
        /// <summary>
        /// the direct call to memeber command
        /// </summary>
        private ICommand _directCallToMemberCommand;
        public ICommand DirectCallToMemberCommand
        {
            get
            {
                return _directCallToMemberCommand;
            }
            set
            {
                if (_directCallToMemberCommand == value)
                    return;
                _directCallToMemberCommand = value;
                RaisedPropertyChanged(() => this.DirectCallToMemberCommand);
            }
        }

        /// <summary>
        /// Inviting 
        /// </summary>
        private ICommand _inviteParticipantsCommand;
        public ICommand InviteParticipantsCommand
        {
            get
            {
                return _inviteParticipantsCommand;
            }
            set
            {
                if (_inviteParticipantsCommand == value)
                    return;
                _inviteParticipantsCommand = value;
                RaisedPropertyChanged(() => this.InviteParticipantsCommand);
            }
        }

        /// <summary>
        /// the back to groupform owner command
        /// </summary>
        private ICommand _backToGroupFromOwnerCommand;

        public ICommand BackToGroupFromOwnerCommand
        {
            get
            {
                return _backToGroupFromOwnerCommand;
            }
            set
            {
                if (_backToGroupFromOwnerCommand == value)
                    return;
                _backToGroupFromOwnerCommand = value;
                RaisedPropertyChanged(() => this.BackToGroupFromOwnerCommand);
            }
        }
        /// <summary>
        /// the back to own participant view command
        /// </summary>
        private ICommand _backToOwnParticipantViewCommand;

        public ICommand BackToOwnParticipantViewCommand
        {
            get
            {
                return _backToOwnParticipantViewCommand;
            }
            set
            {
                if (_backToOwnParticipantViewCommand == value)
                    return;
                _backToOwnParticipantViewCommand = value;
                RaisedPropertyChanged(() => this.BackToOwnParticipantViewCommand);
            }
        }

        /// <summary>
        /// the current selected member
        /// </summary>
        private OrganizationalGroupMember _currentSelectedMember;

        public OrganizationalGroupMember CurrentSelectedMember
        {
            get
            {
                return _currentSelectedMember;
            }
            set
            {
                // The compare uses == on OrganizationalGroupMember, so what counts as the same
                // member follows that type's == rules.
                if (_currentSelectedMember == value)
                    return;
                _currentSelectedMember = value;
                RaisedPropertyChanged(() => this.CurrentSelectedMember);
            }
        }
        /// <summary>
        /// the group list
        /// </summary>
        private ObservableCollection<OrganizationalGroup> _groupList;
        /// <summary>
        /// Only assigning a new collection passes through this setter and raises a GroupList
        /// notice. Adding or removing items in the existing collection does not come through here.
        /// </summary>
        public ObservableCollection<OrganizationalGroup> GroupList
        {
            get
            {
                return _groupList;
            }
            set
            {
                if (_groupList == value)
                    return;
                _groupList = value;
                RaisedPropertyChanged(() => this.GroupList);
            }
        }
        /// <summary>
        /// the group members
        /// </summary>
        private ObservableCollection<OrganizationalGroupMember> _groupMembers;
        public ObservableCollection<OrganizationalGroupMember> GroupMembers
        {
            get
            {
                return _groupMembers;
            }
            set
            {
                // Until something assigns it, this collection is null, so bindings and callers
                // must allow for a missing list at start.
                if (_groupMembers == value)
                    return;
                _groupMembers = value;
                RaisedPropertyChanged(() => this.GroupMembers);
            }
        }

        /// <summary>
        /// The only collection that is non-null from construction, thanks to the initializer on
        /// _inviteMember at the end of the class. Callers can add to it without assigning it first.
        /// </summary>
        public ObservableCollection<OrganizationalGroupMember> InviteMember
        {
            get
            {
                return _inviteMember;
            }
            set
            {
                // Replacing it with the same instance is ignored. Assigning null is allowed and
                // drops the collection created at construction.
                if (_inviteMember == value)
                    return;
                _inviteMember = value;
                RaisedPropertyChanged(() => this.InviteMember);
            }
        }

        /// <summary>
        /// the search group members
        /// </summary>
        private ObservableCollection<OrganizationalGroupMember> _searchGroupMembers;
        /// <summary>
        /// Held apart from GroupMembers; setting one leaves the other as it was, so search results
        /// and the full member list can differ.
        /// </summary>
        public ObservableCollection<OrganizationalGroupMember> SearchGroupMembers
        {
            get
            {
                return _searchGroupMembers;
            }
            set
            {
                if (_searchGroupMembers == value)
                    return;
                _searchGroupMembers = value;
                RaisedPropertyChanged(() => this.SearchGroupMembers);
            }
        }

        /// <summary>
        /// the room participants
        /// </summary>
        private ObservableCollection<Participant> _roomParticipants;

        /// <summary>
        /// Holds Participant objects from the video infrastructure models rather than
        /// organizational group members, and it is null until assigned.
        /// </summary>
        public ObservableCollection<Participant> RoomParticipants
        {
            get
            {
                return _roomParticipants;
            }
            set
            {
                if (_roomParticipants == value)
                    return;
                _roomParticipants = value;
                RaisedPropertyChanged(() => this.RoomParticipants);
            }
        }
        /// <summary>
        /// Backed by _expandContentCommand, declared near the other command fields. It is distinct
        /// from ExtendParticipantBar.
        /// </summary>
        public ICommand ExpandContentCommand
        {
            get
            {
                return _expandContentCommand;
            }
            set
            {
                if (_expandContentCommand == value)
                    return;
                _expandContentCommand = value;
                RaisedPropertyChanged(() => this.ExpandContentCommand);
            }
        }
        /// <summary>
        /// Gets or sets the name of the search participant.
        /// </summary>
        /// <value>
        /// The name of the search participant.
        /// </value>
        public string SearchParticipantName
        {
            get
            {
                return _searchParticipantName;
            }
            set
            {
                // Compared by value like the other strings. The value is kept separate from
                // SearchMemberName and from the mobile and area code inputs.
                if (_searchParticipantName == value)
                    return;
                _searchParticipantName = value;
                RaisedPropertyChanged(() => this.SearchParticipantName);
            }
        }
        /// <summary>
        /// Gets or sets the invite member.
        /// </summary>
        /// <value>
        /// The invite member.
        /// </value>
        private ObservableCollection<OrganizationalGroupMember> _inviteMember = new ObservableCollection<OrganizationalGroupMember>();
    }
}
