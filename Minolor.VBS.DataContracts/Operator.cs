/*
 * Plain mutable model of a call center operator keyed by a long id. It holds a role and its
 * description, the call center id and name, a status, a user id, a mobile number, and first and
 * last names. Every setter assigns directly: it never calls RaisedPropertyChanged, and assigning
 * an equal value is not filtered.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class Operator : ModelBase<long>
    {
        private string _lastName;
        private string _firstName;
        private long _callCenterId;
        private long _minolorUserId;
        private string _mobileNumber;
        private MemberStatus _status;
        private string _callCenterName;
        private string _roleDescription;
        /// <summary>
        /// Role and RoleDescription are stored separately, and setting one does not update the
        /// other.
        /// </summary>
        private UserCallCenterRole _role;

        public UserCallCenterRole Role
        {
            get { return _role; }
            set { _role = value; }
        }

        public string RoleDescription
        {
            get { return _roleDescription; }
            set { _roleDescription = value; }
        }

        public string CallCenterName
        {
            get { return _callCenterName; }
            set { _callCenterName = value; }
        }

        public MemberStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// CallCenterId and CallCenterName are likewise independent fields, with no check that they
        /// describe the same call center.
        /// </summary>
        public long CallCenterId
        {
            get { return _callCenterId; }
            set { _callCenterId = value; }
        }

        public long MinolorUserId
        {
            get { return _minolorUserId; }
            set { _minolorUserId = value; }
        }

        public string MobileNumber
        {
            get { return _mobileNumber; }
            set { _mobileNumber = value; }
        }

        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }
    }
}
