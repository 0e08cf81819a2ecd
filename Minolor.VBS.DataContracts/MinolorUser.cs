/*
 * Holds a user's profile and presence for binding, on top of ModelBase<long?>. Each property is
 * backed by a private field; its setter returns early when the new value equals the stored one,
 * and otherwise stores it and passes a lambda naming the property to RaisedPropertyChanged.
 * Repeated assignments of the same value therefore make no call. Nothing is validated, so nulls
 * and empty strings are stored as given.
 */
using Minolor.Common.Data.Model;
using Minolor.Common.Date;

namespace Minolor.VBS.DataContracts
{
    public class MinolorUser : ModelBase<long?>
    {
        #region Fields (9) 

        private PersianDate _birthDate;
        private string _displayName;
        private string _emailAddress;
        private string _firstName;
        private bool _isMale;
        private string _lastName;
        private string _mobileNumber;
        private string _sematShoghli;
        /// <summary>
        /// Starts at 0, which is none of MemberStatus's named values, until Status is first set.
        /// </summary>
        private MemberStatus _status;

        #endregion Fields 

        #region Properties (9) 

        public bool IsMale
        {
            get { return _isMale; }
            set
            {
                // Equality guard: setting true twice in a row calls RaisedPropertyChanged only
                // once.
                if (_isMale == value)
                    return;
                _isMale = value;
                RaisedPropertyChanged(() => IsMale);
            }
        }

        public string LastName
        {
            get { return _lastName; }
            set
            {
                // String == compares contents, so an equal but separate string instance is not a
                // change; null equals only null.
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
        /// Stored on its own, not built from FirstName and LastName, so it can differ from them.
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

        public MemberStatus Status
        {
            get { return _status; }
            set
            {
                // Enum comparison uses the underlying numbers, so assigning an alias such as
                // Available while Status is Online counts as no change.
                if (_status == value)
                    return;
                _status = value;
                RaisedPropertyChanged(() => Status);
            }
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

        public string SematShoghli
        {
            get { return _sematShoghli; }
            set
            {
                if (_sematShoghli == value)
                    return;
                _sematShoghli = value;
                RaisedPropertyChanged(() => SematShoghli);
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
