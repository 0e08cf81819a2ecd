/*
 * Mutable model keyed by a long id. It combines group data (name, id, room flag, member and online
 * counts), a person's details (names, user id, mobile number, status, moderator flag), and total
 * and assigned counts for ten-seat and five-seat rooms. Most setters skip equal values and
 * otherwise call RaisedPropertyChanged. GroupId, FirstName and LastName instead assign directly,
 * with no check and no call. HasTenSeatRoom, HasFiveSeatRoom and HasAnyRoom are computed on each
 * read from the assigned seat counts.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class OrganizationalGroup : ModelBase<long>
    {
        /// <summary>
        /// All backing fields start at language defaults: 0 for counts and ids, false for flags,
        /// null for strings, and the default value of MemberStatus.
        /// </summary>
        private string _name;
        private long _groupId;
        private bool _hasRoom;

        private string _lastName;
        private int _tenSeatCount;
        private string _firstName;
        private bool _isModerator;
        private int _membersCount;
        private int _fiveSeatCount;
        private int _onlineMembers;
        private long _minolorUserId;
        private string _mobileNumber;
        private MemberStatus _status;
        private int _assignedTenSeat;
        private int _assignedFiveSeat;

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

        /// <summary>
        /// Plain setter: a new GroupId is stored even when it equals the old one, and no
        /// RaisedPropertyChanged call is made.
        /// </summary>
        public long GroupId
        {
            get { return _groupId; }
            set { _groupId = value; }
        }

        /// <summary>
        /// HasRoom is a stored flag, separate from HasAnyRoom, which is computed from the assigned
        /// seat counts, so the two can hold different values.
        /// </summary>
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

        /// <summary>
        /// Like GroupId, LastName and FirstName store the value directly, with no equality check
        /// and no call.
        /// </summary>
        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }

        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        public bool IsModerator
        {
            get { return _isModerator; }
            set
            {
                if (_isModerator == value)
                    return;
                _isModerator = value;
                RaisedPropertyChanged(() => IsModerator);
            }
        }

        /// <summary>
        /// MembersCount and OnlineMembers are independent ints; no relation between them is
        /// enforced here.
        /// </summary>
        public int MembersCount
        {
            get { return _membersCount; }
            set
            {
                if (_membersCount == value)
                    return;
                _membersCount = value;
                RaisedPropertyChanged(() => MembersCount);
            }
        }

        /// <summary>
        /// TenSeatCount and AssignedTenSeat are separate values, and nothing here keeps the
        /// assigned count within the total; the same holds for the five-seat pair.
        /// </summary>
        public int TenSeatCount
        {
            get { return _tenSeatCount; }
            set
            {
                if (_tenSeatCount == value)
                    return;
                _tenSeatCount = value;
                RaisedPropertyChanged(() => TenSeatCount);
            }
        }

        public int FiveSeatCount
        {
            get { return _fiveSeatCount; }
            set
            {
                if (_fiveSeatCount == value)
                    return;
                _fiveSeatCount = value;
                RaisedPropertyChanged(() => FiveSeatCount);
            }
        }

        public int OnlineMembers
        {
            get { return _onlineMembers; }
            set
            {
                if (_onlineMembers == value)
                    return;
                _onlineMembers = value;
                RaisedPropertyChanged(() => OnlineMembers);
            }
        }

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

        public int AssignedTenSeat
        {
            get { return _assignedTenSeat; }
            set
            {
                if (_assignedTenSeat == value)
                    return;
                _assignedTenSeat = value;
                RaisedPropertyChanged(() => AssignedTenSeat);
            }
        }

        public int AssignedFiveSeat
        {
            get { return _assignedFiveSeat; }
            set
            {
                if (_assignedFiveSeat == value)
                    return;
                _assignedFiveSeat = value;
                RaisedPropertyChanged(() => AssignedFiveSeat);
            }
        }

        /// <summary>
        /// The derived properties have no setter and no field. Changing AssignedTenSeat calls
        /// RaisedPropertyChanged only with the AssignedTenSeat lambda, not with one for these.
        /// </summary>
        public bool HasTenSeatRoom
        {
            // True for any positive assigned count: 0 gives false and 2 gives true; a negative
            // count also gives false.
            get { return AssignedTenSeat > 0; }
        }

        public bool HasFiveSeatRoom
        {
            get { return AssignedFiveSeat > 0; }
        }

        public bool HasAnyRoom
        {
            // True when either assigned count is above 0. For example, AssignedTenSeat 0 with
            // AssignedFiveSeat 1 gives true, while both at 0 gives false.
            get { return HasFiveSeatRoom || HasTenSeatRoom; }
        }
    }
}
