/*
 * Declares the contract a view model must meet for this screen: text and flag state, WPF commands,
 * brushes and collections of groups, members and participants. Implementers also take on
 * IUIViewModel and IViewModel, so one object serves both roles. The interface fixes no call order
 * and shares no state beyond what an implementer chooses.
 */
using Minolor.Common.Collections;
using Minolor.Core;
using Minolor.VBS.DataContracts;
using Minolor.VideoInfra.Models;
using System.Windows.Media;
using System.Windows.Input;
using Minolor.Core.ViewModel;

namespace Minolor.Module.OranizatinalMeeting.ViewModels
{
    public interface IOrganizationalMeetingViewModel : IUIViewModel, IViewModel
    {
        /// <summary>
        /// The only member without a setter, so consumers can read it but never assign it; the
        /// implementer alone decides how it is derived.
        /// </summary>
        bool HasAnyEmptyRoom { get; }

        bool IsExtendParticipantList { get; set; }

        /// <summary>
        /// Every command has a setter, so a consumer can swap the command object after
        /// construction, and an implementation has to cope with a null or replaced command.
        /// </summary>
        ICommand ExtendParticipantBar { get; set; }

        bool IsInSearch { get; set; }

        string JoinStatus { get; set; }

        string MobileToSearch { get; set; }

        string AreaCode { get; set; }

        bool IsKnownSearchUser { get; set; }

        ICommand SearchCommand { get; set; }

        ICommand SearchUserCommand { get; set; }

        Brush BackgroundColor { get; set; }

        Brush BorderColor { get; set; }

        ICommand RefreshCommand { get; set; }
        ICommand InviteRefreshCommand { get; set; }

        string SearchParticipantName { get; set; }

        bool IsInNavigationMode { get; set; }

        string SearchMemberName { get; set; }

        bool IsBusyForConference { get; set; }

        bool IsUnknownSearchUser { get; set; }

        ICommand SaveUserCommand { get; set; }

        ICommand ExpandContentCommand { get; set; }

        ICommand SearchUserInvitedListCommand { get; set; }

        bool HasTenSeatEmptyRoom { get; set; }

        bool HasFiveSeatEmptyRoom { get; set; }

        /// <summary>
        /// Seat counts are plain ints; the contract sets no range, so zero or negative values are
        /// not ruled out here.
        /// </summary>
        int RemainingTenSeatCount { get; set; }

        int RemainingFiveSeatCount { get; set; }

        ICommand RemoveMemberCommand { get; set; }

        ICommand ShowSaveViewCommand { get; set; }

        ICommand EnterToGroupCommand { get; set; }

        ICommand CheckInSearchCommand { get; set; }

        bool IsMemberOfGroupSearchUser { get; set; }

        ICommand MemberSelectedCommand { get; set; }

        ICommand GotoInviteViewCommand { get; set; }

        ICommand CancelSaveUserCommand { get; set; }

        ICommand EnterToOwnRoomCommand { get; set; }

        ICommand BackToGroupListCommand { get; set; }

        ICommand AddMemberToGroupCommand { get; set; }

        ICommand UpdateMemberGroupCommand { get; set; }

        ICommand EnterToRoomCommand { get; set; }

        ICommand DirectCallToMemberCommand { get; set; }

        ICommand InviteParticipantsCommand { get; set; }

        ICommand BackToGroupFromOwnerCommand { get; set; }

        ICommand BackToOwnParticipantViewCommand { get; set; }

        OrganizationalGroupMember CurrentSelectedMember { get; set; }

        /// <summary>
        /// The collections can be replaced wholesale through their setters, not just changed in
        /// place, so any code that keeps a reference may end up holding a collection the view model
        /// no longer uses.
        /// </summary>
        ObservableCollection<OrganizationalGroup> GroupList { get; set; }

        ObservableCollection<OrganizationalGroupMember> GroupMembers { get; set; }

        ObservableCollection<OrganizationalGroupMember> SearchGroupMembers { get; set; }

        RoomGroup SelectedGroupRoomInfo { get; set; }

        ObservableCollection<Participant> RoomParticipants { get; set; }

        OrganizationalGroup SelectedGroup { get; set; }

        ObservableCollection<OrganizationalGroupMember> InviteMember { get; set; }
    }
}
