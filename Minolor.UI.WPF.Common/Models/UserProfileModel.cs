/*
 * Holds a user's first and last name, email, birth date and gender as a bindable model keyed by an
 * int. Unlike the other models, each setter raises a property-changing notification before storing
 * and a property-changed notification after. Neither notification fires when the value is
 * unchanged. Gender is kept as two separate flags, IsMale and IsFemale.
 */
using Minolor.Common.Data.Model;
using Minolor.Common.Date;

namespace Minolor.UI.WPF.Common.Models
{
    public class UserProfileModel : ModelBase<int>
    {
        private bool _isMale;
        public UserProfileModel()
        {
            // The profile starts as male. IsFemale is assigned false, which is already its default
            // and so raises nothing; IsMale then goes from false to true and raises both
            // notifications.
            this.IsFemale = false;
            this.IsMale = true;
        }

        /// <summary>
        /// Setting IsMale does not clear IsFemale, nor the reverse, so both can be true or both
        /// false unless the caller sets them together.
        /// </summary>
        public bool IsMale
        {
            get { return _isMale; }
            set
            {
                if (_isMale == value)
                {
                    return;
                }
                // Changing is raised while the old value is still in the field, so listeners can
                // read the previous state before it is overwritten.
                RaisedPropertyChanging(() => this.IsMale);
                _isMale = value;
                RaisedPropertyChanged(() => this.IsMale);

            }
        }

        private string _email;

        public string Email
        {
            get { return _email; }
            set
            {
                if (_email == value)
                {
                    return;
                }
                RaisedPropertyChanging(() => this.Email);
                _email = value;
                RaisedPropertyChanged(() => this.Email);
            }
        }

        private bool _isFemale;

        public bool IsFemale
        {
            get { return _isFemale; }
            set
            {
                if (_isFemale == value)
                {
                    return;
                }
                RaisedPropertyChanging(() => this.IsFemale);
                _isFemale = value;
                RaisedPropertyChanged(() => this.IsFemale);
            }
        }


        private string _lastName;

        public string LastName
        {
            get { return _lastName; }
            set
            {
                if (_lastName == value)
                {
                    return;
                }
                RaisedPropertyChanging(() => this.LastName);
                _lastName = value;
                RaisedPropertyChanged(() => this.LastName);
            }
        }

        private string _firstName;

        public string FirstName
        {
            get { return _firstName; }
            set
            {
                if (_firstName == value)
                {
                    return;
                }
                RaisedPropertyChanging(() => this.FirstName);
                _firstName = value;
                RaisedPropertyChanged(() => this.FirstName);
            }
        }

        private PersianDate _birthDate;

        public PersianDate BirthDate
        {
            get { return _birthDate; }
            set
            {
                if (_birthDate == value)
                {
                    return;
                }
                RaisedPropertyChanging(() => this.BirthDate);
                _birthDate = value;
                RaisedPropertyChanged(() => this.BirthDate);
            }
        }
    }
}
