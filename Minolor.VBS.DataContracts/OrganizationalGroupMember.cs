/*
 * Describes one member of an organizational group for binding, combining personal data, presence,
 * room and seat flags, and UI permissions and selection. It builds on ModelBase<long>; every
 * settable property writes its private field and calls RaisedPropertyChanged with a lambda naming
 * itself, but only when the value differs from the stored one. DisplayName is the only computed
 * property and has no setter, so it is rebuilt from FirstName and LastName on every read.
 */
using System;
using Minolor.Common.Data.Model;
using Minolor.Common.Date;

namespace Minolor.VBS.DataContracts
{
    public class OrganizationalGroupMember : ModelBase<long>
    {
        #region Fields (17) 

        private PersianDate _birthDate;
        private bool _canAdd;
        private bool _canDelete;
        private bool _canSave;
        private string _emailAddress;
        private string _firstName;
        private long _groupId;
        /// <summary>
        /// _hasNoRoom and _hasRoom are independent fields: setting one never updates the other, so
        /// both can be true or both false.
        /// </summary>
        private bool _hasNoRoom;
        private bool _hasRoom;
        /// <summary>
        /// Nullable so a seat size can be left unknown; null is distinct from false.
        /// </summary>
        private bool? _is10Seat;
        private bool? _is5Seat;
        private bool _isMale;
        private bool _isSelected;
        private string _lastName;
        private string _mobileNumber;
        private long _minolorUserId;
        /// <summary>
        /// Defaults to 0, which matches no MemberStatus name, until Status is set.
        /// </summary>
        private MemberStatus _status;

        #endregion Fields 

        #region Properties (18) 

        public bool IsMale
        {
            get { return _isMale; }
            set
            {
                // Assigning the current value returns here without calling RaisedPropertyChanged.
                if (_isMale == value)
                    return;
                _isMale = value;
                RaisedPropertyChanged(() => IsMale);
            }
        }

        public bool CanAdd
        {
            get { return _canAdd; }
            set
            {
                if (_canAdd == value)
                    return;
                _canAdd = value;
                RaisedPropertyChanged(() => CanAdd);
            }
        }

        public bool CanSave
        {
            get { return _canSave; }
            set
            {
                if (_canSave == value)
                    return;
                _canSave = value;
                RaisedPropertyChanged(() => CanSave);
            }
        }

        /// <summary>
        /// Plain long, so a member whose group was never set reports group 0.
        /// </summary>
        public long GroupId
        {
            get { return _groupId; }
            set
            {
                if (_groupId == value)
                    return;
                _groupId = value;
                RaisedPropertyChanged(() => GroupId);
            }
        }

        public bool HasRoom
        {
            get { return _hasRoom; }
            set
            {
                if (_hasRoom == value)
                    return;
                _hasRoom = value;
                RaisedPropertyChanged(() => HasRoom);
            }
        }

        public bool? Is5Seat
        {
            get { return _is5Seat; }
            set
            {
                // Lifted bool? comparison: null == null is true and null == false is false, so
                // moving from null to false counts as a change and raises the notification.
                if (_is5Seat == value)
                    return;
                _is5Seat = value;
                RaisedPropertyChanged(() => Is5Seat);
            }
        }

        public bool? Is10Seat
        {
            get { return _is10Seat; }
            set
            {
                if (_is10Seat == value)
                    return;
                _is10Seat = value;
                RaisedPropertyChanged(() => Is10Seat);
            }
        }

        public bool CanDelete
        {
            get { return _canDelete; }
            set
            {
                if (_canDelete == value)
                    return;
                _canDelete = value;
                RaisedPropertyChanged(() => CanDelete);
            }
        }

        public bool HasNoRoom
        {
            get { return _hasNoRoom; }
            set
            {
                if (_hasNoRoom == value)
                    return;
                _hasNoRoom = value;
                RaisedPropertyChanged(() => HasNoRoom);
            }
        }

        public string LastName
        {
            get { return _lastName; }
            set
            {
                if (_lastName == value)
                    return;
                _lastName = value;
                RaisedPropertyChanged(() => LastName);
            }
        }

        /// <summary>
        /// Selection state is kept on the member itself and follows the same equality guard.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value)
                    return;
                _isSelected = value;
                RaisedPropertyChanged(() => IsSelected);
            }
        }

        public string FirstName
        {
            get { return _firstName; }
            set
            {
                if (_firstName == value)
                    return;
                _firstName = value;
                RaisedPropertyChanged(() => FirstName);
            }
        }

        /// <summary>
        /// Non-nullable, so an unset value reads as 0 rather than null.
        /// </summary>
        public long MinolorUserId
        {
            get { return _minolorUserId; }
            set
            {
                if (_minolorUserId == value)
                    return;
                _minolorUserId = value;
                RaisedPropertyChanged(() => MinolorUserId);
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
        /// Setting FirstName or LastName passes only their own names to RaisedPropertyChanged, not
        /// DisplayName.
        /// </summary>
        public String DisplayName
        {
            // Concatenation treats null as empty and nothing is trimmed: both names null give " ",
            // and FirstName "A" with LastName null gives "A ".
            get { return FirstName + " " + LastName; }
        }

        public string EmailAddress
        {
            get { return _emailAddress; }
            set
            {
                if (_emailAddress == value)
                    return;
                _emailAddress = value;
                RaisedPropertyChanged(() => EmailAddress);
            }
        }

        public MemberStatus Status
        {
            get { return _status; }
            set
            {
                if (_status == value)
                    return;
                _status = value;
                RaisedPropertyChanged(() => Status);
            }
        }

        public PersianDate BirthDate
        {
            get { return _birthDate; }
            set
            {
                // Relies on PersianDate's == operator to decide whether the date changed.
                if (_birthDate == value)
                    return;
                _birthDate = value;
                RaisedPropertyChanged(() => BirthDate);
            }
        }

        #endregion Properties 
    }
}
