/*
 * Holds proxy, server, web proxy and media port settings as observable properties on
 * ModelBase<Int32>. Six boolean web proxy options have no fields of their own and are packed as
 * single bits of the integer proxySettings, read by GetBit and written by SetBit. Most other
 * settings follow the guard, store and report pattern. The exceptions are CurrentProxy, which is
 * set from an index into VendorProxies rather than from a proxy string, and NumberOfProxies, which
 * is derived from VendorProxies on each read.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

using Minolor.Common;

using Minolor.Common.Data.Model;
using Minolor.Common.Collections;

namespace Minolor.VideoInfra.Models
{
    public class ProxyModel : ModelBase<Int32>
    {
        #region Fields (22)

        /// <summary>
        /// Bit set behind the six ProxyWeb flags; only bits 3 through 8 are ever set or cleared, so
        /// bits 0 to 2 and those above 8 stay 0, the field's default.
        /// </summary>
        private int proxySettings;
        private ObservableCollection<string> _vendorProxies;
        /// <summary>
        /// Holds the string last picked out of VendorProxies by the CurrentProxy setter, or
        /// String.Empty.
        /// </summary>
        private string _currentProxy;

        private string _userID;

        private string _password;

        //Network Settings
        private string _proxyPort;
        /// <summary>
        /// MediaLowPort and MediaHighPort are set independently; nothing in this class keeps the
        /// low port at or below the high port.
        /// </summary>
        private uint _mediaLowPort;
        private uint _mediaHighPort;
        private string _serverPort;
        private string _proxyAddress;

        private string _webProxyPort;
        private string _portalAddress;
        private string _serverAddress;
        private string _webProxyIEPort;
        private string _webProxyAddress;
        private string _webProxyUserName;
        private string _webProxyPassword;
        private string _webProxyIEAddress;
        private string _webProxyScriptUrl;
        private string _ringtoneDeviceName;
        private string _webProxyIEScriptUrl;
        private string _verifyCertPortalAcct;

        #endregion Fields


        #region Properties (28)

        /// <summary>
        /// Bit 3 of proxySettings (mask 8). Unlike the field-backed setters, the flag setters have
        /// no equality guard, so they report a change on every assignment, even one that leaves the
        /// bit as it was.
        /// </summary>
        public bool ProxyWebEnable
        {
            get
            {
                return GetBit(3);
            }
            set
            {
                SetBit(value, 3);

                RaisedPropertyChanged(() => ProxyWebEnable);
            }
        }

        /// <summary>
        /// Bit 4 of proxySettings (mask 16).
        /// </summary>
        public bool ProxyWebIE
        {
            get
            {
                return GetBit(4);
            }
            set
            {
                SetBit(value, 4);

                RaisedPropertyChanged(() => ProxyWebIE);
            }
        }

        /// <summary>
        /// Bit 5 of proxySettings (mask 32).
        /// </summary>
        public bool ProxyWebLocal
        {
            get
            {
                return GetBit(5);
            }
            set
            {
                SetBit(value, 5);

                RaisedPropertyChanged(() => ProxyWebLocal);
            }
        }

        /// <summary>
        /// Bit 6 of proxySettings (mask 64).
        /// </summary>
        public bool ProxyWebLocalAutoDetect
        {
            get
            {
                return GetBit(6);
            }
            set
            {
                SetBit(value, 6);

                RaisedPropertyChanged(() => ProxyWebLocalAutoDetect);
            }
        }

        /// <summary>
        /// Bit 7 of proxySettings (mask 128).
        /// </summary>
        public bool ProxyWebLocalAutoConfigScript
        {
            get
            {
                return GetBit(7);
            }
            set
            {
                SetBit(value, 7);

                RaisedPropertyChanged(() => ProxyWebLocalAutoConfigScript);
            }
        }

        /// <summary>
        /// Bit 8 of proxySettings (mask 256), the highest bit these flags use.
        /// </summary>
        public bool ProxyWebLocalManual
        {
            get
            {
                return GetBit(8);
            }
            set
            {
                SetBit(value, 8);

                RaisedPropertyChanged(() => ProxyWebLocalManual);
            }
        }

        /// <summary>
        /// Tests one bit by masking: with proxySettings 40 (bits 3 and 5), place 5 gives 40 &amp;
        /// 32 = 32, which is true, and place 4 gives 40 &amp; 16 = 0, which is false.
        /// </summary>
        private bool GetBit(byte place)
        {
            return ((proxySettings & (1 << place)) != 0);
        }

        /// <summary>
        /// Sets a bit with OR and clears it with AND of the inverted mask, leaving every other bit
        /// as it was: from 40, SetBit(true, 4) gives 56 and SetBit(false, 3) gives 32.
        /// </summary>
        private void SetBit(bool b, byte place)
        {
            if (b)
                proxySettings |= (1 << place);
            else
                proxySettings &= ~(1 << place);
        }

        /// <summary>
        /// Replacing the collection reports only VendorProxies; NumberOfProxies is not reported,
        /// and CurrentProxy keeps the string it copied from the old collection.
        /// </summary>
        public ObservableCollection<string> VendorProxies
        {
            get { return _vendorProxies; }
            set
            {
                if (_vendorProxies == value)
                    return;
                _vendorProxies = value;

                RaisedPropertyChanged(() => VendorProxies);
            }
        }

        /// <summary>
        /// Derived on each read and never reported on its own: it is 0 when VendorProxies is null
        /// and otherwise the count from LINQ Count().
        /// </summary>
        public int NumberOfProxies
        {
            get
            {
                if (VendorProxies != null)
                    return VendorProxies.Count();
                return 0;
            }
        }

        /// <summary>
        /// The setter takes a zero-based index written as text, not a proxy string: with
        /// VendorProxies holding "a", "b" and "c", setting "1" stores "b", and reading back gives
        /// "b", not "1".
        /// </summary>
        public string CurrentProxy
        {
            get { return _currentProxy; }
            set
            {
                // Cleared before anything else, so a null or empty VendorProxies leaves
                // CurrentProxy empty, and an exception from parsing or indexing below also leaves
                // it empty.
                _currentProxy = String.Empty;

                if ((VendorProxies != null) && VendorProxies.Any())
                {
                    // ToArray gives an array that can be indexed by position; Int32.Parse throws
                    // on text that is not a whole number, and an index below 0 or at or above the
                    // count throws IndexOutOfRangeException.
                    _currentProxy = VendorProxies.ToArray()[Int32.Parse(value)];

                    // Reported only on this path; when VendorProxies is null or empty, the field
                    // is cleared without any report.
                    RaisedPropertyChanged(() => CurrentProxy);
                }
            }
        }

        /// <summary>
        /// UserID, Password and the string settings below are compared with string ==, which
        /// compares contents, so setting an equal string from another source is skipped.
        /// </summary>
        public string UserID
        {
            get { return _userID; }
            set
            {
                if (_userID == value)
                    return;

                _userID = value;
                RaisedPropertyChanged(() => UserID);
            }
        }

        public string Password
        {
            get { return _password; }
            set
            {
                if (_password == value)
                    return;

                _password = value;
                RaisedPropertyChanged(() => Password);
            }
        }

        /// <summary>
        /// The proxy, server and web proxy ports are strings, so no numeric range is checked here;
        /// only the media ports are uint.
        /// </summary>
        public string ProxyPort
        {
            get { return _proxyPort; }
            set
            {
                if (_proxyPort == value)
                    return;

                _proxyPort = value;
                RaisedPropertyChanged(() => ProxyPort);
            }
        }

        public uint MediaLowPort
        {
            get { return _mediaLowPort; }
            set
            {
                if (_mediaLowPort == value)
                    return;

                _mediaLowPort = value;
                RaisedPropertyChanged(() => MediaLowPort);
            }
        }

        public uint MediaHighPort
        {
            get { return _mediaHighPort; }
            set
            {
                if (_mediaHighPort == value)
                    return;

                _mediaHighPort = value;
                RaisedPropertyChanged(() => MediaHighPort);
            }
        }

        public string ServerPort
        {
            get { return _serverPort; }
            set
            {
                if (_serverPort == value)
                    return;

                _serverPort = value;
                RaisedPropertyChanged(() => ServerPort);
            }
        }

        public string ProxyAddress
        {
            get { return _proxyAddress; }
            set
            {
                if (_proxyAddress == value)
                    return;

                _proxyAddress = value;
                RaisedPropertyChanged(() => ProxyAddress);
            }
        }

        public string WebProxyPort
        {
            get { return _webProxyPort; }
            set
            {
                if (_webProxyPort == value)
                    return;

                _webProxyPort = value;
                RaisedPropertyChanged(() => WebProxyPort);
            }
        }

        public string PortalAddress
        {
            get { return _portalAddress; }
            set
            {
                if (_portalAddress == value)
                    return;

                _portalAddress = value;
                RaisedPropertyChanged(() => PortalAddress);
            }
        }

        public string ServerAddress
        {
            get { return _serverAddress; }
            set
            {
                if (_serverAddress == value)
                    return;

                _serverAddress = value;
                RaisedPropertyChanged(() => ServerAddress);
            }
        }

        public string WebProxyIEPort
        {
            get { return _webProxyIEPort; }
            set
            {
                if (_webProxyIEPort == value)
                    return;

                _webProxyIEPort = value;
                RaisedPropertyChanged(() => WebProxyIEPort);
            }
        }

        public string WebProxyAddress
        {
            get { return _webProxyAddress; }
            set
            {
                if (_webProxyAddress == value)
                    return;

                _webProxyAddress = value;
                RaisedPropertyChanged(() => WebProxyAddress);
            }
        }

        public string WebProxyUserName
        {
            get { return _webProxyUserName; }
            set
            {
                if (_webProxyUserName == value)
                    return;

                _webProxyUserName = value;
                RaisedPropertyChanged(() => WebProxyUserName);
            }
        }

        public string WebProxyPassword
        {
            get { return _webProxyPassword; }
            set
            {
                if (_webProxyPassword == value)
                    return;

                _webProxyPassword = value;
                RaisedPropertyChanged(() => WebProxyPassword);
            }
        }

        public string WebProxyIEAddress
        {
            get { return _webProxyIEAddress; }
            set
            {
                if (_webProxyIEAddress == value)
                    return;

                _webProxyIEAddress = value;
                RaisedPropertyChanged(() => WebProxyIEAddress);
            }
        }

        public string WebProxyScriptUrl
        {
            get { return _webProxyScriptUrl; }
            set
            {
                if (_webProxyScriptUrl == value)
                    return;

                _webProxyScriptUrl = value;
                RaisedPropertyChanged(() => WebProxyScriptUrl);
            }
        }

        public string RingtoneDeviceName
        {
            get { return _ringtoneDeviceName; }
            set
            {
                if (_ringtoneDeviceName == value)
                    return;

                _ringtoneDeviceName = value;
                RaisedPropertyChanged(() => RingtoneDeviceName);
            }
        }

        public string WebProxyIEScriptUrl
        {
            get { return _webProxyIEScriptUrl; }
            set
            {
                if (_webProxyIEScriptUrl == value)
                    return;

                _webProxyIEScriptUrl = value;
                RaisedPropertyChanged(() => WebProxyIEScriptUrl);
            }
        }

        public string VerifyCertPortalAcct
        {
            get { return _verifyCertPortalAcct; }
            set
            {
                if (_verifyCertPortalAcct == value)
                    return;

                _verifyCertPortalAcct = value;
                RaisedPropertyChanged(() => VerifyCertPortalAcct);
            }
        }

        #endregion Properties
    }
}
