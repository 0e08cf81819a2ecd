/*
 * Holds a user name, password and portal URL as a change-notifying model with a nullable 64-bit
 * key, so a new instance starts with a null Id. Each setter returns early when the value is
 * unchanged, so repeating an assignment raises nothing.
 */
using System;

namespace Minolor.Common.Data.Model
{
    public class DalmevelUserEntity : ModelBase<Int64?>
    {
        private string _userName;
        private string _password;
        private string _portalUrl;

        public string Password
        {
            get { return _password; }
            set
            {
                // Strings compare by value here; unlike the Id and State setters, these raise only
                // PropertyChanged, with no PropertyChanging before the field is written.
                if (_password == value)
                {
                    return;
                }

                _password = value;
                RaisedPropertyChanged(() => Password);
            }
        }

        public string UserName
        {
            get { return _userName; }
            set
            {
                if (_userName == value)
                {
                    return;
                }

                _userName = value;
                RaisedPropertyChanged(() => UserName);
            }
        }

        public string PortalUrl
        {
            get { return _portalUrl; }
            set
            {
                if (_portalUrl == value)
                {
                    return;
                }

                _portalUrl = value;
                RaisedPropertyChanged(() => PortalUrl);
            }
        }
    }
}
