/*
 * Models a user with an int key, an area code and a mobile number, each raising change events only
 * when the value actually differs. The read-only Username is derived from the mobile number. Id
 * hides the base Id with its own field and writes the base property as well.
 */
namespace Minolor.Common.Data.Model
{
    public class User : ModelBase<int>
    {
        private int _id;
        /// <summary>
        /// Starting at an empty string means Username reads "" rather than null on a new instance,
        /// while AreaCode starts as null.
        /// </summary>
        private string _mobileNumber = string.Empty;
        private string _areaCode;

        public new int Id
        {
            get { return _id; }
            set
            {
                if (_id == value)
                {
                    return;
                }

                RaisedPropertyChanging(() => Id);
                _id = value;
                // Writing base.Id as well keeps the value seen through a ModelBase<int> reference,
                // which reaches the hidden base property, equal to this one.
                base.Id = value;
                RaisedPropertyChanged(() => Id);
            }
        }
        
        public string AreaCode
        {
            get { return _areaCode; }
            set
            {
                if (_areaCode == value)
                {
                    return;
                }

                RaisedPropertyChanging(() => AreaCode);
                _areaCode = value;
                RaisedPropertyChanged(() => AreaCode);
            }
        }

        public string MobileNumber
        {
            get { return _mobileNumber; }
            set
            {
                if (_mobileNumber == value)
                {
                    return;
                }

                RaisedPropertyChanging(() => MobileNumber);
                _mobileNumber = value;
                RaisedPropertyChanged(() => MobileNumber);
            }
        }

        /// <summary>
        /// The name the user is known by on the server, which is the mobile number.
        /// </summary>
        public string Username
        {
            // Username has no change events of its own; setting MobileNumber raises events only
            // under the name MobileNumber.
            get { return MobileNumber; }
        }
    }
}
