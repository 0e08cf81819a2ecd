/*
 * Mutable model of one scheduled meeting entry keyed by a long id. It combines room details, the
 * participant's names, mobile number and role, and schedule fields. Dates and times are kept as
 * strings exactly as assigned; nothing here parses or checks them. Each settable property returns
 * early when the new value equals the stored one; otherwise it stores the value and calls
 * RaisedPropertyChanged with that property's lambda. IsAdmin is the only computed member and is
 * derived from RoleType on each read.
 */
using System;
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class MeetingSchdule : ModelBase<long>
    {
        /// <summary>
        /// Backing fields start at language defaults: 0 for the ids and RoleType, false for the two
        /// flags, and null for every string.
        /// </summary>
        private long _csprId;
        private string _name;
        private long _roleId;
        private long _shurId;
        private long _roomId;
        private int _roleType;
        private bool _expired;
        private string _endDate;
        private string _endTime;
        private string _lastName;
        private string _roomName;
        private string _schdDate;
        private string _firstName;
        private string _startTime;
        private string _mobileNumber;
        private string _description;
        private string _displayName;
        private bool _checkBoxSelected;

        public long RoomId
        {
            get { return _roomId; }
            set
            {
                // With the default of 0, assigning RoomId = 0 on a new instance is a no-op and
                // makes no RaisedPropertyChanged call; the same holds for ShurId, CsprId and
                // RoleId.
                if (_roomId == value)
                    return;
                _roomId = value;
                RaisedPropertyChanged(() => RoomId);
            }
        }

        public long ShurId
        {
            get { return _shurId; }
            set
            {
                if (_shurId == value)
                    return;
                _shurId = value;
                RaisedPropertyChanged(() => ShurId);
            }
        }

        public long CsprId
        {
            get { return _csprId; }
            set
            {
                if (_csprId == value)
                    return;
                _csprId = value;
                RaisedPropertyChanged(() => CsprId);
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value)
                    return;
                _name = value;
                RaisedPropertyChanged(() => Name);
            }
        }

        public long RoleId
        {
            get { return _roleId; }
            set
            {
                if (_roleId == value)
                    return;
                _roleId = value;
                RaisedPropertyChanged(() => RoleId);
            }
        }

        /// <summary>
        /// RoleType feeds IsAdmin, but changing it calls RaisedPropertyChanged only with the
        /// RoleType lambda, not with one for IsAdmin.
        /// </summary>
        public int RoleType
        {
            get { return _roleType; }
            set
            {
                if (_roleType == value)
                    return;
                _roleType = value;
                RaisedPropertyChanged(() => RoleType);
            }
        }

        /// <summary>
        /// Expired is a stored flag set from outside; nothing here derives it from EndDate or
        /// EndTime.
        /// </summary>
        public bool Expired
        {
            get { return _expired; }
            set
            {
                if (_expired == value)
                    return;
                _expired = value;
                RaisedPropertyChanged(() => Expired);
            }
        }

        public string EndDate
        {
            get { return _endDate; }
            set
            {
                // The check is a plain text comparison, so "9:00" and "09:00" count as different
                // values, and switching between them stores the new text and makes the call.
                if (_endDate == value)
                    return;
                _endDate = value;
                RaisedPropertyChanged(() => EndDate);
            }
        }

        public string EndTime
        {
            get { return _endTime; }
            set
            {
                if (_endTime == value)
                    return;
                _endTime = value;
                RaisedPropertyChanged(() => EndTime);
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

        public string RoomName
        {
            get { return _roomName; }
            set
            {
                if (_roomName == value)
                    return;
                _roomName = value;
                RaisedPropertyChanged(() => RoomName);
            }
        }

        public string SchdDate
        {
            get { return _schdDate; }
            set
            {
                if (_schdDate == value)
                    return;
                _schdDate = value;
                RaisedPropertyChanged(() => SchdDate);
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

        public string StartTime
        {
            get { return _startTime; }
            set
            {
                if (_startTime == value)
                    return;
                _startTime = value;
                RaisedPropertyChanged(() => StartTime);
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

        public string Description
        {
            get { return _description; }
            set
            {
                if (_description == value)
                    return;
                _description = value;
                RaisedPropertyChanged(() => Description);
            }
        }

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

        /// <summary>
        /// Toggling false to true and back again makes two calls, one for each change; setting the
        /// same value repeatedly makes none.
        /// </summary>
        public bool CheckBoxSelected
        {
            get { return _checkBoxSelected; }
            set
            {
                if (_checkBoxSelected == value)
                    return;
                _checkBoxSelected = value;
                RaisedPropertyChanged(() => CheckBoxSelected);
            }
        }

        /// <summary>
        /// Has no setter and no backing field, so every read recomputes the value from the current
        /// RoleType.
        /// </summary>
        public bool IsAdmin
        {
            // True only when RoleType equals 1. For example, RoleType 0 (the default) or 2 gives
            // false.
            get { return RoleType.Equals(1); }
        }
    }
}
