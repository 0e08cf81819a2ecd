/*
 * Defines the contract for the meeting view model: scalar state such as counts and flags,
 * commands, selections, and observable lists of schedules, participants and attendance. It also
 * extends INotifyPropertyChanged, so any implementer must expose a PropertyChanged event for
 * bindings to see changes to these members. Every member has both a getter and a setter, so even
 * commands and collections can be swapped at runtime.
 */
using Minolor.Modules.Meeting.Models;
using Minolor.Core.ViewModel;
using Minolor.VBS.DataContracts;
using System.Windows.Input;
using Minolor.Common.Collections;
using System.ComponentModel;

namespace Minolor.Modules.Meeting.ViewModels
{
    /// <summary>
    /// represents a data model for meeting user control.
    /// </summary>
    public interface IMeetingViewModel : IUIViewModel, IViewModel, INotifyPropertyChanged
    {
        #region Public Properties
        int OnlineUsers { get; set; }

        bool IsExpanded { get; set; }

        bool IsInTalking { get; set; }

        bool VoteRequested { get; set; }

        int HandCountQueue { get; set; }

        bool IsTalkRequested { get; set; }

        bool IsBusyAttendance { get; set; }

        ICommand SearchCommand { get; set; }

        /// <summary>
        /// The VotingModel setters raise notifications only when the new value differs, so
        /// assigning an equal value to one of its properties leaves bindings untouched.
        /// </summary>
        VotingModel Vote { get; set; }

        /// <summary>
        /// Holds a single VoteAnswer, made of an Answer and a Participant string, kept apart from
        /// the Vote.Answers list.
        /// </summary>
        VoteAnswer AnswerDetail { get; set; }

        ICommand ShowVotingCommand { get; set; }

        ICommand RefreshCommand { get; set; }

        ICommand TileCameraCommand { get; set; }

        string RequestErrorMessage { get; set; }

        ICommand SaveRollCallCommand { get; set; }

        string SearchParticipantName { get; set; }

        ICommand CancelVotingCommand { get; set; }

        ICommand ExpandContentCommand { get; set; }

        ICommand OpenVbsPortalCommand { get; set; }

        ICommand PrintRollCallCommand { get; set; }

        ICommand ShowVoteDetailCommand { get; set; }

        ICommand EnterToMeetingCommand { get; set; }

        ICommand ShowAttendanceCommand { get; set; }

        MeetingSchdule SelectedSchedule { get; set; }

        ICommand SendTalkRequestCommand { get; set; }

        ICommand RefreshSchedulesCommand { get; set; }

        ICommand RecordPermissionCommand { get; set; }

        ICommand SendVotingRequestCommand { get; set; }

        ICommand ExpandParticipantCommand { get; set; }

        ICommand AcceptRequestTalkCommand { get; set; }

        ICommand BackToScheduleListCommand { get; set; }

        ICommand ThrowOutParticipantCommand { get; set; }

        ICommand BackFromCameraControlCommand { get; set; }

        UserMeetingSchdule SelectedParticipant { get; set; }

        ICommand ReplyToVoteTestRequestCommand { get; set; }

        ICommand CancelReplyToVoteTestRequestCommand { get; set; }

        ICommand ChangeParticipantRecordStatusCommand { get; set; }

        ICommand ChangeParticipantShareStatusCommand { get; set; }

        ICommand ChangeParticipantAudioStatusCommand { get; set; }

        ICommand ChangeParticipantCameraStatusCommand { get; set; }

        MeetingAssignUserResponse CurrentAssignUserModel { get; set; }

        ICommand ReplyToVoteDescriptiveRequestCommand { get; set; }

        /// <summary>
        /// ObservableCollection here comes from Minolor.Common.Collections rather than
        /// System.Collections.ObjectModel, the same type VotingModel uses for its answers and
        /// questions.
        /// </summary>
        ObservableCollection<MeetingSchdule> Schedules { get; set; }

        ICommand CancelReplyToVoteDescriptiveRequestCommand { get; set; }

        /// <summary>
        /// Participants and SelectedParticipant share the UserMeetingSchdule type, while Schedules
        /// and SelectedSchedule share MeetingSchdule.
        /// </summary>
        ObservableCollection<UserMeetingSchdule> Participants { get; set; }

        ObservableCollection<ParticipantHistoryModel> ParticipantsAttendance { get; set; }

        #endregion Public Properties
    }
}
