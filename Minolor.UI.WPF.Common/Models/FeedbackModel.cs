/*
 * Holds a feedback entry's name, description, phone number and email address as bindable strings
 * keyed by an int. Each setter raises a change notification only when the new string differs by
 * value from the stored one. The setters store null, empty or malformed text exactly as given.
 */
using Minolor.Common.Data.Model;

namespace Minolor.UI.WPF.Common.Models
{
    public class FeedbackModel : ModelBase<int>
    {
        private string _name;

        public string Name
        {
            get { return _name; }
            set
            {
                // String equality treats null and empty as different, so switching between them
                // does raise a notification.
                if (_name == value)
                {
                    return;
                }
                _name = value;
                RaisedPropertyChanged(() => this.Name);
            }
        }
        private string _description;

        public string Description
        {
            get { return _description; }
            set
            {
                if (_description == value)
                {
                    return;
                }
                _description = value;
                RaisedPropertyChanged(() => this.Description);
            }
        }
        private string _phoneNumber;

        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set
            {
                if (_phoneNumber == value)
                {
                    return;
                }
                _phoneNumber = value;
                RaisedPropertyChanged(() => this.PhoneNumber);
            }
        }
        private string _emailAddress;

        public string EmailAddress
        {
            get { return _emailAddress; }
            set
            {
                if (_emailAddress == value)
                {
                    return;
                }
                _emailAddress = value;
                RaisedPropertyChanged(() => this.EmailAddress);
            }
        }
    }
}
