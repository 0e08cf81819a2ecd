/*
 * Represents one participant of a scheduled meeting for binding: identity, admin flag, media flags
 * for audio, video, sharing and recording, and talk-request state with its time. It derives from
 * ModelBase<string>; each property setter returns early on an equal value and otherwise stores the
 * field and calls RaisedPropertyChanged. The constructor turns video on, so a new participant
 * starts with HasVideo true and every other flag false.
 */
using System;
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class UserMeetingSchdule : ModelBase<string>
    {
        #region Fields (13) 

        private string _displayName;
        private bool _hasAudio;
        private bool _hasRecord;
        private bool _hasShare;
        private bool _hasVideo;
        private bool _isAdmin;
        private string _mobileNumber;
        /// <summary>
        /// Starts at 0 until ParticipantId is set.
        /// </summary>
        private int _participantId;
        private bool _selected;
        private bool _talkRequested;
        private bool _talkRequestAccepted;
        /// <summary>
        /// Null until a talk request time is assigned.
        /// </summary>
        private DateTime? _talkRequestedDate;
        /// <summary>
        /// Starts at 0, matching no MemberStatus name.
        /// </summary>
        private MemberStatus _userStatus;

        #endregion Fields 

        #region Constructors (1) 

        public UserMeetingSchdule()
        {
            // Goes through the property setter: _hasVideo is still false here, so the guard passes
            // and RaisedPropertyChanged runs during construction.
            HasVideo = true;
        }

        #endregion Constructors 

        #region Properties (13) 

        public bool Selected
        {
            get { return _selected; }
            set
            {
                // Re-selecting an already selected participant makes no notification call.
                if (_selected == value)
                    return;
                _selected = value;
                RaisedPropertyChanged(() => Selected);
            }
        }

        public bool IsAdmin
        {
            get { return _isAdmin; }
            set
            {
                if (_isAdmin == value)
                    return;
                _isAdmin = value;
                RaisedPropertyChanged(() => IsAdmin);
            }
        }

        public bool HasAudio
        {
            get { return _hasAudio; }
            set
            {
                if (_hasAudio == value)
                    return;
                _hasAudio = value;
                RaisedPropertyChanged(() => HasAudio);
            }
        }

        public bool HasVideo
        {
            get { return _hasVideo; }
            set
            {
                if (_hasVideo == value)
                    return;
                _hasVideo = value;
                RaisedPropertyChanged(() => HasVideo);
            }
        }

        public bool HasShare
        {
            get { return _hasShare; }
            set
            {
                if (_hasShare == value)
                    return;
                _hasShare = value;
                RaisedPropertyChanged(() => HasShare);
            }
        }

        public bool HasRecord
        {
            get { return _hasRecord; }
            set
            {
                if (_hasRecord == value)
                    return;
                _hasRecord = value;
                RaisedPropertyChanged(() => HasRecord);
            }
        }

        /// <summary>
        /// Non-nullable int, so 0 is the unset value.
        /// </summary>
        public int ParticipantId
        {
            get { return _participantId; }
            set
            {
                if (_participantId == value)
                    return;
                _participantId = value;
                RaisedPropertyChanged(() => ParticipantId);
            }
        }

        public string MobileNumber
        {
            get { return _mobileNumber; }
            set
            {
                if (_mobileNumber == value)
                    return;
                _mobileNumber = value;
                RaisedPropertyChanged(() => MobileNumber);
            }
        }

        /// <summary>
        /// TalkRequested, TalkRequestAccepted and TalkRequestedDate are set independently; no
        /// setter updates the others.
        /// </summary>
        public bool TalkRequested
        {
            get { return _talkRequested; }
            set
            {
                if (_talkRequested == value)
                    return;
                _talkRequested = value;
                RaisedPropertyChanged(() => TalkRequested);
            }
        }

        /// <summary>
        /// Stored, not computed from other fields.
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                if (_displayName == value)
                    return;
                _displayName = value;
                RaisedPropertyChanged(() => DisplayName);
            }
        }

        public MemberStatus UserStatus
        {
            get { return _userStatus; }
            set
            {
                if (_userStatus == value)
                    return;
                _userStatus = value;
                RaisedPropertyChanged(() => UserStatus);
            }
        }

        public bool TalkRequestAccepted
        {
            get { return _talkRequestAccepted; }
            set
            {
                if (_talkRequestAccepted == value)
                    return;
                _talkRequestAccepted = value;
                RaisedPropertyChanged(() => TalkRequestAccepted);
            }
        }

        public DateTime? TalkRequestedDate
        {
            get { return _talkRequestedDate; }
            set
            {
                // Lifted DateTime? comparison: null equals only null, and two DateTime values
                // compare by ticks alone, so values that differ only in Kind count as equal.
                if (_talkRequestedDate == value)
                    return;
                _talkRequestedDate = value;
                RaisedPropertyChanged(() => TalkRequestedDate);
            }
        }

        #endregion Properties 
    }
}
