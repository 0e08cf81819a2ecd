/*
 * Describes a user's membership in a call center for binding: the user's names and mobile number,
 * the call center's id, name and logo file name, the role with its description, and presence
 * status. It derives from ModelBase<long?>; each settable property stores its field and calls
 * RaisedPropertyChanged only when the new value differs. DisplayName is computed on read.
 */
using System;
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class UserCallCenter : ModelBase<long?>
    {
        #region Fields (10) 

        private long? _callCenterId;
        private string _callCenterName;
        private string _firstName;
        private string _lastName;
        private string _logoFileName;
        private string _mobileNumber;
        /// <summary>
        /// Defaults to UserCallCenterRole.Unknown (0) until UserRole is set.
        /// </summary>
        private UserCallCenterRole _role;
        private string _roleDescription;
        private long? _minolorUserId;
        /// <summary>
        /// Defaults to 0, which is no named MemberStatus, until UserStatus is set.
        /// </summary>
        private MemberStatus _userStatus;

        #endregion Fields 

        #region Properties (11) 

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

        public long? MinolorUserId
        {
            get { return _minolorUserId; }
            set
            {
                // Nullable id: null and 0 differ, so a change from null to 0 passes the guard and
                // raises the notification.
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

        public long? CallCenterId
        {
            get { return _callCenterId; }
            set
            {
                if (_callCenterId == value)
                    return;
                _callCenterId = value;
                RaisedPropertyChanged(() => CallCenterId);
            }
        }

        public String DisplayName
        {
            // Joins and then trims, which also copes with null names: FirstName "A" with LastName
            // null gives "A " and then "A", and both null give an empty string.
            get { return (FirstName + " " + LastName).Trim(); }
        }

        public string LogoFileName
        {
            get { return _logoFileName; }
            set
            {
                if (_logoFileName == value)
                    return;
                _logoFileName = value;
                RaisedPropertyChanged(() => LogoFileName);
            }
        }

        public string CallCenterName
        {
            get { return _callCenterName; }
            set
            {
                if (_callCenterName == value)
                    return;
                _callCenterName = value;
                RaisedPropertyChanged(() => CallCenterName);
            }
        }

        /// <summary>
        /// Text stored as set by callers, not derived from UserRole, so the two can disagree.
        /// </summary>
        public string RoleDescription
        {
            get { return _roleDescription; }
            set
            {
                if (_roleDescription == value)
                    return;
                _roleDescription = value;
                RaisedPropertyChanged(() => RoleDescription);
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

        /// <summary>
        /// Exposed as UserRole while the field is _role; the lambda passes UserRole as the changed
        /// name.
        /// </summary>
        public UserCallCenterRole UserRole
        {
            get { return _role; }
            set
            {
                if (_role == value)
                    return;
                _role = value;
                RaisedPropertyChanged(() => UserRole);
            }
        }

        #endregion Properties 
    }
}
