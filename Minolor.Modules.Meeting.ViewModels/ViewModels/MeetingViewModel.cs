/*
 * Holds the bindable state of a meeting screen: schedule and participant lists, the current
 * selections, talk, vote and attendance flags, error text and a set of ICommand slots. Every
 * property follows one pattern. Its setter compares the new value with its backing field and
 * returns early when they are equal; otherwise it stores the value and calls RaisedPropertyChanged
 * with a lambda naming that same property. The class runs no logic of its own, so commands,
 * collections and flags all arrive through these public setters, and no setter changes any other
 * property.
 */
using System.Windows.Input;
using Minolor.Common.Collections;
using Minolor.Common.ServiceLocators;
using Minolor.Core.ViewModel;
using Minolor.Modules.Meeting.Models;
using Minolor.VBS.DataContracts;

namespace Minolor.Modules.Meeting.ViewModels
{
    /// <summary>
    /// The attribute takes IMeetingViewModel as its first type and this class as its second, the
    /// same pair the class declaration implements.
    /// </summary>
    [Dependency(typeof(IMeetingViewModel), typeof(MeetingViewModel))]
    public class MeetingViewModel : UIViewModel, IMeetingViewModel
    {
        /// <summary>
        /// Each field backs exactly one property below and is read or written nowhere else in the
        /// class, so assigning a field directly would store the value without the change call.
        /// </summary>
        private int _onlineUsers;
        private bool _isInSearch;
        private bool _isExpanded;
        private bool _isInTalking;
        private int _handCountQueue;
        private ICommand _refreshCommand;
        private bool _voteRequested;
        private bool _isTalkRequested;
        private VotingModel _vote;
        private ICommand _searchCommand;
        private bool _isBusyAttendance;
        private VoteAnswer _answerDetail;
        private string _requestErrorMessage;
        private ICommand _tileCameraCommand;
        private ICommand _showVotingCommand;
        private ICommand _cancelVotingCommand;
        private string _searchParticipantName;
        private ICommand _saveRollCallCommand;
        private ICommand _printRollCallCommand;
        private ICommand _openVbsPortalCommand;
        private ICommand _expandContentCommand;
        private ICommand _showVoteDetailCommand;
        private ICommand _showAttendanceCommand;
        private ICommand _enterToMeetingCommand;
        private ICommand _sendTalkRequestCommand;
        private MeetingSchdule _selectedSchedule;
        private ICommand _refreshSchedulesCommand;
        private ICommand _recordPermissionCommand;
        private ICommand _sendVotingRequestCommand;
        private ICommand _expandParticipantCommand;
        private ICommand _acceptRequestTalkCommand;
        /// <summary>
        /// Backs ReplyToVoteTestRequestCommand. The field name has no Test in it, so a search for a
        /// property matching this field name finds nothing.
        /// </summary>
        private ICommand _replyToVoteRequestCommand;
        private ICommand _backToScheduleListCommand;
        private ICommand _throwOutParticipantCommand;
        private ICommand _backFromCameraControlCommand;
        private UserMeetingSchdule _selectedParticipant;
        /// <summary>
        /// Backs CancelReplyToVoteTestRequestCommand, with the same naming gap as the field above.
        /// </summary>
        private ICommand _cancelReplyToVoteRequestCommand;
        private ICommand _replyToVoteDescriptiveRequestCommand;
        private ICommand _changeParticipantRecordStatusCommand;
        private ICommand _changeParticipantShareStatusCommand;
        private ICommand _changeParticipantAudioStatusCommand;
        private ICommand _changeParticipantCameraStatusCommand;
        private MeetingAssignUserResponse _currentAssignUserModel;
        private ObservableCollection<MeetingSchdule> _schedules;
        /// <summary>
        /// The two descriptive-reply fields match their property names, unlike the two fields
        /// above.
        /// </summary>
        private ICommand _cancelReplyToVoteDescriptiveRequestCommand;
        private ObservableCollection<UserMeetingSchdule> _participants;
        /// <summary>
        /// Typed with ParticipantHistoryModel, so each attendance row computes its own durations
        /// when read.
        /// </summary>
        private ObservableCollection<ParticipantHistoryModel> _participantsAttendance;

        /// <summary>
        /// The operands here are typed as the ICommand interface, so == compares references.
        /// Setting the same command object again raises nothing, while a new object that behaves
        /// the same does raise a change.
        /// </summary>
        public ICommand RefreshCommand
        {
            get { return _refreshCommand; }
            set
            {
                if (_refreshCommand == value) return;
                _refreshCommand = value;
                RaisedPropertyChanged(() => RefreshCommand);
            }
        }


        /// <summary>
        /// With OnlineUsers at 5, setting 5 returns early and raises nothing; setting 6 stores 6
        /// and raises one change for OnlineUsers.
        /// </summary>
        public int OnlineUsers
        {
            get { return _onlineUsers; }
            set
            {
                if (_onlineUsers == value) return;
                _onlineUsers = value;
                RaisedPropertyChanged(() => OnlineUsers);
            }
        }
        /// <summary>
        /// Only a flip from false to true or back reaches the change call; repeating the current
        /// value is ignored. Nothing in this class links the flag to SearchCommand or
        /// SearchParticipantName.
        /// </summary>
        public bool IsInSearch
        {
            get { return _isInSearch; }
            set
            {
                if (_isInSearch == value) return;
                _isInSearch = value;
                RaisedPropertyChanged(() => IsInSearch);
            }
        }
        /// <summary>
        /// Flag only. ExpandContentCommand and ExpandParticipantCommand are separate slots and do
        /// not set it here.
        /// </summary>
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (_isExpanded == value) return;
                _isExpanded = value;
                RaisedPropertyChanged(() => IsExpanded);
            }
        }
        /// <summary>
        /// IsInTalking, IsTalkRequested and VoteRequested are independent fields; setting one
        /// leaves the others as they were.
        /// </summary>
        public bool IsInTalking
        {
            get { return _isInTalking; }
            set
            {
                if (_isInTalking == value) return;
                _isInTalking = value;
                RaisedPropertyChanged(() => IsInTalking);
            }
        }
        /// <summary>
        /// Any int is accepted, including zero and negatives; no range check or clamping happens
        /// here.
        /// </summary>
        public int HandCountQueue
        {
            get { return _handCountQueue; }
            set
            {
                if (_handCountQueue == value) return;
                _handCountQueue = value;
                RaisedPropertyChanged(() => HandCountQueue);
            }
        }
        /// <summary>
        /// Set independently of Vote: Vote can be null while this reads true, and the reverse,
        /// since neither setter touches the other.
        /// </summary>
        public bool VoteRequested
        {
            get { return _voteRequested; }
            set
            {
                if (_voteRequested == value) return;
                _voteRequested = value;
                RaisedPropertyChanged(() => VoteRequested);
            }
        }
        public bool IsTalkRequested
        {
            get { return _isTalkRequested; }
            set
            {
                if (_isTalkRequested == value) return;
                _isTalkRequested = value;
                RaisedPropertyChanged(() => IsTalkRequested);
            }
        }
        /// <summary>
        /// Plain flag with no link to ParticipantsAttendance; replacing that collection does not
        /// set or clear it.
        /// </summary>
        public bool IsBusyAttendance
        {
            get { return _isBusyAttendance; }
            set
            {
                if (_isBusyAttendance == value) return;
                _isBusyAttendance = value;
                RaisedPropertyChanged(() => IsBusyAttendance);
            }
        }

        /// <summary>
        /// No field in this class has an initializer and the class declares no constructor, so this
        /// and every other command property reads null until something assigns it.
        /// </summary>
        public ICommand SearchCommand
        {
            get { return _searchCommand; }
            set
            {
                if (_searchCommand == value) return;
                _searchCommand = value;
                RaisedPropertyChanged(() => SearchCommand);
            }
        }
        /// <summary>
        /// VotingModel is compared with ==, which is reference equality unless that type overloads
        /// the operator. Changing fields inside the current Vote object raises no change for Vote
        /// itself.
        /// </summary>
        public VotingModel Vote
        {
            get { return _vote; }
            set
            {
                if (_vote == value) return;
                _vote = value;
                RaisedPropertyChanged(() => Vote);
            }
        }
        /// <summary>
        /// Same rule as Vote: only assigning a different VoteAnswer reference, or a value that is
        /// not equal under an overloaded ==, raises a change.
        /// </summary>
        public VoteAnswer AnswerDetail
        {
            get { return _answerDetail; }
            set
            {
                if (_answerDetail == value) return;
                _answerDetail = value;
                RaisedPropertyChanged(() => AnswerDetail);
            }
        }
        /// <summary>
        /// String == compares content, so assigning an equal string from another instance raises
        /// nothing. Null and an empty string count as different, so a change between them raises
        /// one notification.
        /// </summary>
        public string RequestErrorMessage
        {
            get { return _requestErrorMessage; }
            set
            {
                if (_requestErrorMessage == value) return;
                _requestErrorMessage = value;
                RaisedPropertyChanged(() => RequestErrorMessage);
            }
        }
        public ICommand ShowVotingCommand
        {
            get { return _showVotingCommand; }
            set
            {
                if (_showVotingCommand == value) return;
                _showVotingCommand = value;
                RaisedPropertyChanged(() => ShowVotingCommand);
            }
        }
        public ICommand TileCameraCommand
        {
            get { return _tileCameraCommand; }
            set
            {
                if (_tileCameraCommand == value) return;
                _tileCameraCommand = value;
                RaisedPropertyChanged(() => TileCameraCommand);
            }
        }

        /// <summary>
        /// SaveRollCallCommand and PrintRollCallCommand sit beside ParticipantsAttendance but hold
        /// no reference to it; whatever they act on comes from the command objects assigned.
        /// </summary>
        public ICommand SaveRollCallCommand
        {
            get { return _saveRollCallCommand; }
            set
            {
                if (_saveRollCallCommand == value) return;
                _saveRollCallCommand = value;
                RaisedPropertyChanged(() => SaveRollCallCommand);
            }
        }

        /// <summary>
        /// Stores the search text only. Nothing in this class filters Participants by it, and the
        /// same string equality rule as RequestErrorMessage applies.
        /// </summary>
        public string SearchParticipantName
        {
            get { return _searchParticipantName; }
            set
            {
                if (_searchParticipantName == value) return;
                _searchParticipantName = value;
                RaisedPropertyChanged(() => SearchParticipantName);
            }
        }

        public ICommand CancelVotingCommand
        {
            get { return _cancelVotingCommand; }
            set
            {
                if (_cancelVotingCommand == value) return;
                _cancelVotingCommand = value;
                RaisedPropertyChanged(() => CancelVotingCommand);
            }
        }


        public ICommand PrintRollCallCommand
        {
            get { return _printRollCallCommand; }
            set
            {
                if (_printRollCallCommand == value) return;
                _printRollCallCommand = value;
                RaisedPropertyChanged(() => PrintRollCallCommand);
            }
        }

        public ICommand OpenVbsPortalCommand
        {
            get { return _openVbsPortalCommand; }
            set
            {
                if (_openVbsPortalCommand == value) return;
                _openVbsPortalCommand = value;
                RaisedPropertyChanged(() => OpenVbsPortalCommand);
            }
        }
        public ICommand ExpandContentCommand
        {
            get { return _expandContentCommand; }
            set
            {
                if (_expandContentCommand == value) return;
                _expandContentCommand = value;
                RaisedPropertyChanged(() => ExpandContentCommand);
            }
        }
        public ICommand ShowAttendanceCommand
        {
            get { return _showAttendanceCommand; }
            set
            {
                if (_showAttendanceCommand == value) return;
                _showAttendanceCommand = value;
                RaisedPropertyChanged(() => ShowAttendanceCommand);
            }
        }
        public ICommand EnterToMeetingCommand
        {
            get { return _enterToMeetingCommand; }
            set
            {
                if (_enterToMeetingCommand == value) return;
                _enterToMeetingCommand = value;
                RaisedPropertyChanged(() => EnterToMeetingCommand);
            }
        }
        public ICommand ShowVoteDetailCommand
        {
            get { return _showVoteDetailCommand; }
            set
            {
                if (_showVoteDetailCommand == value) return;
                _showVoteDetailCommand = value;
                RaisedPropertyChanged(() => ShowVoteDetailCommand);
            }
        }


        public ICommand SendTalkRequestCommand
        {
            get { return _sendTalkRequestCommand; }
            set
            {
                if (_sendTalkRequestCommand == value) return;
                _sendTalkRequestCommand = value;
                RaisedPropertyChanged(() => SendTalkRequestCommand);
            }
        }

        /// <summary>
        /// Changing the selected schedule only stores and notifies; Participants, Schedules and
        /// CurrentAssignUserModel are left untouched.
        /// </summary>
        public MeetingSchdule SelectedSchedule
        {
            get { return _selectedSchedule; }
            set
            {
                if (_selectedSchedule == value) return;
                _selectedSchedule = value;
                RaisedPropertyChanged(() => SelectedSchedule);
            }
        }
        /// <summary>
        /// Separate from ChangeParticipantRecordStatusCommand; each has its own field and
        /// notification.
        /// </summary>
        public ICommand RecordPermissionCommand
        {
            get { return _recordPermissionCommand; }
            set
            {
                if (_recordPermissionCommand == value) return;
                _recordPermissionCommand = value;
                RaisedPropertyChanged(() => RecordPermissionCommand);
            }
        }
        public ICommand RefreshSchedulesCommand
        {
            get { return _refreshSchedulesCommand; }
            set
            {
                if (_refreshSchedulesCommand == value) return;
                _refreshSchedulesCommand = value;
                RaisedPropertyChanged(() => RefreshSchedulesCommand);
            }
        }


        public ICommand SendVotingRequestCommand
        {
            get { return _sendVotingRequestCommand; }
            set
            {
                if (_sendVotingRequestCommand == value) return;
                _sendVotingRequestCommand = value;
                RaisedPropertyChanged(() => SendVotingRequestCommand);
            }
        }


        public ICommand ExpandParticipantCommand
        {
            get { return _expandParticipantCommand; }
            set
            {
                if (_expandParticipantCommand == value) return;
                _expandParticipantCommand = value;
                RaisedPropertyChanged(() => ExpandParticipantCommand);
            }
        }

        public ICommand AcceptRequestTalkCommand
        {
            get { return _acceptRequestTalkCommand; }
            set
            {
                if (_acceptRequestTalkCommand == value) return;
                _acceptRequestTalkCommand = value;
                RaisedPropertyChanged(() => AcceptRequestTalkCommand);
            }
        }

        /// <summary>
        /// Setting or running this slot does not clear SelectedSchedule or Participants in this
        /// class; the command object assigned decides what happens.
        /// </summary>
        public ICommand BackToScheduleListCommand
        {
            get { return _backToScheduleListCommand; }
            set
            {
                if (_backToScheduleListCommand == value) return;
                _backToScheduleListCommand = value;
                RaisedPropertyChanged(() => BackToScheduleListCommand);
            }
        }


        public ICommand ThrowOutParticipantCommand
        {
            get { return _throwOutParticipantCommand; }
            set
            {
                if (_throwOutParticipantCommand == value) return;
                _throwOutParticipantCommand = value;
                RaisedPropertyChanged(() => ThrowOutParticipantCommand);
            }
        }

        /// <summary>
        /// Like TileCameraCommand, this is only stored and announced here; no camera state lives in
        /// this class.
        /// </summary>
        public ICommand BackFromCameraControlCommand
        {
            get { return _backFromCameraControlCommand; }
            set
            {
                if (_backFromCameraControlCommand == value) return;
                _backFromCameraControlCommand = value;
                RaisedPropertyChanged(() => BackFromCameraControlCommand);
            }
        }

        /// <summary>
        /// Backed by _replyToVoteRequestCommand but notifies under its own name, so bindings must
        /// use ReplyToVoteTestRequestCommand rather than anything matching the field.
        /// </summary>
        public ICommand ReplyToVoteTestRequestCommand
        {
            get { return _replyToVoteRequestCommand; }
            set
            {
                if (_replyToVoteRequestCommand == value) return;
                _replyToVoteRequestCommand = value;
                RaisedPropertyChanged(() => ReplyToVoteTestRequestCommand);
            }
        }

        /// <summary>
        /// The setter does not check that the value belongs to the current Participants list; any
        /// instance, or null, is stored.
        /// </summary>
        public UserMeetingSchdule SelectedParticipant
        {
            get { return _selectedParticipant; }
            set
            {
                if (_selectedParticipant == value) return;
                _selectedParticipant = value;
                RaisedPropertyChanged(() => SelectedParticipant);
            }
        }
        /// <summary>
        /// Backed by _cancelReplyToVoteRequestCommand while notifying as
        /// CancelReplyToVoteTestRequestCommand.
        /// </summary>
        public ICommand CancelReplyToVoteTestRequestCommand
        {
            get { return _cancelReplyToVoteRequestCommand; }
            set
            {
                if (_cancelReplyToVoteRequestCommand == value) return;
                _cancelReplyToVoteRequestCommand = value;
                RaisedPropertyChanged(() => CancelReplyToVoteTestRequestCommand);
            }
        }

        /// <summary>
        /// The four ChangeParticipant…StatusCommand properties are separate slots with separate
        /// fields; none of them reads SelectedParticipant in this class.
        /// </summary>
        public ICommand ChangeParticipantRecordStatusCommand
        {
            get { return _changeParticipantRecordStatusCommand; }
            set
            {
                if (_changeParticipantRecordStatusCommand == value) return;
                _changeParticipantRecordStatusCommand = value;
                RaisedPropertyChanged(() => ChangeParticipantRecordStatusCommand);
            }
        }

        public ICommand ChangeParticipantShareStatusCommand
        {
            get { return _changeParticipantShareStatusCommand; }
            set
            {
                if (_changeParticipantShareStatusCommand == value) return;
                _changeParticipantShareStatusCommand = value;
                RaisedPropertyChanged(() => ChangeParticipantShareStatusCommand);
            }
        }

        public ICommand ChangeParticipantAudioStatusCommand
        {
            get { return _changeParticipantAudioStatusCommand; }
            set
            {
                if (_changeParticipantAudioStatusCommand == value) return;
                _changeParticipantAudioStatusCommand = value;
                RaisedPropertyChanged(() => ChangeParticipantAudioStatusCommand);
            }
        }
        public ICommand ChangeParticipantCameraStatusCommand
        {
            get { return _changeParticipantCameraStatusCommand; }
            set
            {
                if (_changeParticipantCameraStatusCommand == value) return;
                _changeParticipantCameraStatusCommand = value;
                RaisedPropertyChanged(() => ChangeParticipantCameraStatusCommand);
            }
        }
       

        public ICommand ReplyToVoteDescriptiveRequestCommand
        {
            get { return _replyToVoteDescriptiveRequestCommand; }
            set
            {
                if (_replyToVoteDescriptiveRequestCommand == value) return;
                _replyToVoteDescriptiveRequestCommand = value;
                RaisedPropertyChanged(() => ReplyToVoteDescriptiveRequestCommand);
            }
        }

        /// <summary>
        /// Replacing the list raises Schedules. Adding to or removing from the same instance does
        /// not pass through this setter, so any update for its items depends on the collection
        /// type's own notifications. ObservableCollection here resolves through the usings, which
        /// import Minolor.Common.Collections and not System.Collections.ObjectModel.
        /// </summary>
        public ObservableCollection<MeetingSchdule> Schedules
        {
            get { return _schedules; }
            set
            {
                if (_schedules == value) return;
                _schedules = value;
                RaisedPropertyChanged(() => Schedules);
            }
        }


        /// <summary>
        /// Compared by reference unless its type overloads ==; nothing here derives it from
        /// SelectedSchedule.
        /// </summary>
        public MeetingAssignUserResponse CurrentAssignUserModel
        {
            get { return _currentAssignUserModel; }
            set
            {
                if (_currentAssignUserModel == value) return;
                _currentAssignUserModel = value;
                RaisedPropertyChanged(() => CurrentAssignUserModel);
            }
        }


        /// <summary>
        /// Its field name matches the property, unlike the two Test-named vote reply commands.
        /// </summary>
        public ICommand CancelReplyToVoteDescriptiveRequestCommand
        {
            get { return _cancelReplyToVoteDescriptiveRequestCommand; }
            set
            {
                if (_cancelReplyToVoteDescriptiveRequestCommand == value) return;
                _cancelReplyToVoteDescriptiveRequestCommand = value;
                RaisedPropertyChanged(() => CancelReplyToVoteDescriptiveRequestCommand);
            }
        }

        /// <summary>
        /// Same replacement rule as Schedules. SelectedParticipant is not cleared when this list is
        /// replaced, so it can keep pointing at an item of the old list.
        /// </summary>
        public ObservableCollection<UserMeetingSchdule> Participants
        {
            get { return _participants; }
            set
            {
                if (_participants == value) return;
                _participants = value;
                RaisedPropertyChanged(() => Participants);
            }
        }
        /// <summary>
        /// Each item derives DurationTime and PresentDurationTime on read, so those values follow
        /// the item's time properties whenever they are read.
        /// </summary>
        public ObservableCollection<ParticipantHistoryModel> ParticipantsAttendance
        {
            get { return _participantsAttendance; }
            set
            {
                if (_participantsAttendance == value) return;
                _participantsAttendance = value;
                RaisedPropertyChanged(() => ParticipantsAttendance);
            }
        }

    }
}
