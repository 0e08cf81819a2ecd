/*
 * Holds one set of network and proxy preferences as bindable properties: media port bounds, proxy
 * choice flags, proxy credentials, and a server proxy address and port. Every setter does the same
 * thing. It returns when the new value equals the stored one; otherwise it stores the value and
 * calls RaisedPropertyChanged with the property's name as a string literal. Nothing here checks
 * one property against another, so any combination of flags is stored as given.
 */
using Minolor.Common.Data.Model;
using System;


namespace TaldeRio.Models
{
    public class NetworkSettingModel : ModelBase<Guid>
    {
        #region Private Members
        /// <summary>
        /// Backing fields start at the C# defaults until a setter runs: false for the flags, 0 for
        /// both ports and null for the strings.
        /// </summary>
        private bool _useIEProxy;
        private int _mediaMinPort;
        private int _mediaMaxPort;
        private bool _verifyServerKey;
        private string _ieWebProxyUser;
        private string _ieWebProxyPass;
        private bool _alwaysUseMinolorProxy;
        private bool _useServerProxySettings;
        private bool _autoDetectProxySettings;
        private bool _useAutoStartProxySettings;
        private string _serverProxySettingAddress;
        private string _serverProxySettingPortNumber;
        #endregion
        #region Public Properties

        public bool UseIEProxy
        {
            get { return _useIEProxy; }
            set
            {
                // An equal value returns early, so assigning the current value raises no
                // notification. The literal passed below must match the property name, or
                // listeners get the old name after a rename.
                if (_useIEProxy == value) return;
                _useIEProxy = value;
                RaisedPropertyChanged("UseIEProxy");
            }
        }

        /// <summary>
        /// Any int is accepted, and nothing ties it to MediaMinPort. For example, a minimum of 6000
        /// and a maximum of 5000 are both stored unchanged.
        /// </summary>
        public int MediaMaxPort
        {
            get { return _mediaMaxPort; }
            set
            {
                if (_mediaMaxPort == value) return;
                _mediaMaxPort = value;
                RaisedPropertyChanged("MediaMaxPort");
            }
        }

        public int MediaMinPort
        {
            get { return _mediaMinPort; }
            set
            {
                if (_mediaMinPort == value) return;
                _mediaMinPort = value;
                RaisedPropertyChanged("MediaMinPort");
            }
        }

        public bool VerifyServerKey
        {
            get { return _verifyServerKey; }
            set
            {
                if (_verifyServerKey == value) return;
                _verifyServerKey = value;
                RaisedPropertyChanged("VerifyServerKey");
            }
        }

        public string IeWebProxyUser
        {
            get { return _ieWebProxyUser; }
            set
            {
                // String == compares contents, so an equal text from another source is skipped
                // too; null equals only null.
                if (_ieWebProxyUser == value) return;
                _ieWebProxyUser = value;
                RaisedPropertyChanged("IeWebProxyUser");
            }
        }

        public string IeWebProxyPass
        {
            get { return _ieWebProxyPass; }
            set
            {
                // Compared by string contents like the user name. A change from null to an empty
                // string counts as a change and notifies.
                if (_ieWebProxyPass == value) return;
                _ieWebProxyPass = value;
                RaisedPropertyChanged("IeWebProxyPass");
            }
        }


        public bool AlwaysUseMinolorProxy
        {
            get { return _alwaysUseMinolorProxy; }
            set
            {
                if (_alwaysUseMinolorProxy == value) return;
                _alwaysUseMinolorProxy = value;
                RaisedPropertyChanged("AlwaysUseMinolorProxy");
            }
        }

        public bool UseServerProxySettings
        {
            get { return _useServerProxySettings; }
            set
            {
                if (_useServerProxySettings == value) return;
                _useServerProxySettings = value;
                RaisedPropertyChanged("UseServerProxySettings");
            }
        }

        public bool AutoDetectProxySettings
        {
            get { return _autoDetectProxySettings; }
            set
            {
                if (_autoDetectProxySettings == value) return;
                _autoDetectProxySettings = value;
                RaisedPropertyChanged("AutoDetectProxySettings");
            }
        }

        public bool UseAutoStartProxySettings
        {
            get { return _useAutoStartProxySettings; }
            set
            {
                if (_useAutoStartProxySettings == value) return;
                _useAutoStartProxySettings = value;
                RaisedPropertyChanged("UseAutoStartProxySettings");
            }
        }

        public string ServerProxySettingAddress
        {
            get { return _serverProxySettingAddress; }
            set
            {
                if (_serverProxySettingAddress == value) return;
                _serverProxySettingAddress = value;
                RaisedPropertyChanged("ServerProxySettingAddress");
            }
        }

        /// <summary>
        /// The port is held as text, so this setter accepts any string, numeric or not. For
        /// example, "8080" and "08080" are different values and both notify.
        /// </summary>
        public string ServerProxySettingPortNumber
        {
            get { return _serverProxySettingPortNumber; }
            set
            {
                if (_serverProxySettingPortNumber == value) return;
                _serverProxySettingPortNumber = value;
                RaisedPropertyChanged("ServerProxySettingPortNumber");
            }
        }



        #endregion
    }
}
