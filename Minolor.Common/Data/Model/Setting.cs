/*
 * Holds one settings record as bindable properties on top of ModelBase<int>. Each property keeps
 * its value in a private backing field, except Id, whose getter reads the base class's value.
 * Every setter compares with the stored value and returns early if equal; otherwise it raises the
 * changing notice, stores the value, then raises the changed notice. Because of that order,
 * handlers of the changing notice still read the old value through the getter, and handlers of the
 * changed notice read the new one.
 */
namespace Minolor.Common.Data.Model
{
    /// <summary>
    /// Settings record; every setter raises PropertyChanging before and PropertyChanged after a
    /// real change, and nothing when the value is equal.
    /// </summary>
    public class Setting : ModelBase<int>
    {
        /// <summary>
        /// Kept equal to base.Id by the Id setter, while reads of Id go through base.Id instead.
        /// </summary>
        private int _id;
        /// <summary>
        /// String fields start null, so a first set to an empty string counts as a change and
        /// raises both notices, since null == "" is false.
        /// </summary>
        private string _language;
        private string _theme;
        private string _installationCode;
        private string _appId;
        private string _session;
        private string _lastLockDate;
        /// <summary>
        /// Numeric and flag fields start at 0 or false, so setting Attempt to 0 on a fresh record
        /// raises nothing.
        /// </summary>
        private int _attempt;
        private int _logFileId;
        private bool _notifyEntrance;
        private bool _showConferenceTime;
        private bool _reportBugs;
        private int _currentLanguage;
        private byte _recordFramePerSecond;
        private bool _mutedMicrophone;
        private bool _canRecordMicrophone;
        private bool _useProxyIE;

        /// <summary>
        /// Hides the base Id, so code holding a ModelBase&lt;int&gt; reference reads base.Id; the
        /// setter below writes both to keep them equal.
        /// </summary>
        public new int Id
        {
            get { return base.Id; }
            set
            {
                // The check compares against base.Id, the same value the getter returns, so it
                // stays correct even if base.Id was set through a base-typed reference.
                if (base.Id == value)
                {
                    return;
                }

                // Raised before either copy is written, so a handler reading Id here still sees
                // the old value.
                RaisedPropertyChanging(() => Id);
                _id = value;
                // The base setter raises its own Id changing and changed pair, so listeners get
                // two of each for one change.
                base.Id = value;
                // Raised only after base.Id is written, because the getter reads base.Id; raising
                // it earlier would hand listeners the old value.
                RaisedPropertyChanged(() => Id);
            }
        }

        public string Language
        {
            get { return _language; }
            set
            {
                // String == compares characters ordinally, so "en" to "EN" is a change that raises
                // notices, while a different instance with the same characters is not.
                if (_language == value)
                {
                    return;
                }

                RaisedPropertyChanging(() => Language);
                _language = value;
                RaisedPropertyChanged(() => Language);
            }
        }

        public string Theme
        {
            get { return _theme; }
            set
            {
                if (_theme == value)
                {
                    return;
                }

                RaisedPropertyChanging(() => Theme);
                _theme = value;
                RaisedPropertyChanged(() => Theme);
            }
        }

        public string InstallationCode
        {
            get { return _installationCode; }
            set
            {
                if (_installationCode == value)
                {
                    return;
                }

                RaisedPropertyChanging(() => InstallationCode);
                _installationCode = value;
                RaisedPropertyChanged(() => InstallationCode);
            }
        }

        public string AppId
        {
            get { return _appId; }
            set
            {
                if (_appId == value)
                {
                    return;
                }

                RaisedPropertyChanging(() => AppId);
                _appId = value;
                RaisedPropertyChanged(() => AppId);
            }
        }

        public string Session
        {
            get { return _session; }
            set
            {
                if (_session == value)
                {
                    return;
                }

                RaisedPropertyChanging(() => Session);
                _session = value;
                RaisedPropertyChanged(() => Session);
            }
        }

        public string LastLockDate
        {
            get { return _lastLockDate; }
            set
            {
                if (_lastLockDate == value)
                {
                    return;
                }

                RaisedPropertyChanging(() => LastLockDate);
                _lastLockDate = value;
                // Stored as a string, so no date format is checked here.
                RaisedPropertyChanged(() => LastLockDate);
            }
        }

        public int Attempt
        {
            get { return _attempt; }
            set
            {
                // Any int passes, including negative values; the only check is equality.
                if (_attempt == value)
                {
                    return;
                }

                RaisedPropertyChanging(() => Attempt);
                _attempt = value;
                RaisedPropertyChanged(() => Attempt);
            }
        }

        public int LogFileId
        {
            get { return _logFileId; }
            set
            {
                if (_logFileId == value)
                {
                    return;
                }

                RaisedPropertyChanging(() => LogFileId);
                _logFileId = value;
                RaisedPropertyChanged(() => LogFileId);
            }
        }

        public bool NotifyEntrance
        {
            get { return _notifyEntrance; }
            set
            {
                // Only a flip between true and false gets past this check, so reassigning the same
                // flag on every refresh causes no notifications.
                if (_notifyEntrance == value)
                {
                    return;
                }

                RaisedPropertyChanging(() => NotifyEntrance);
                _notifyEntrance = value;
                RaisedPropertyChanged(() => NotifyEntrance);
            }
        }

        public bool ShowConferenceTime
        {
            get { return _showConferenceTime; }
            set
            {
                if (_showConferenceTime == value)
                {
                    return;
                }

                RaisedPropertyChanging(() => ShowConferenceTime);
                _showConferenceTime = value;
                RaisedPropertyChanged(() => ShowConferenceTime);
            }
        }

        public bool ReportBugs
        {
            get { return _reportBugs; }
            set
            {
                if (_reportBugs == value)
                {
                    return;
                }

                RaisedPropertyChanging(() => ReportBugs);
                _reportBugs = value;
                RaisedPropertyChanged(() => ReportBugs);
            }
        }

        public int CurrentLanguage
        {
            get { return _currentLanguage; }
            set
            {
                // Stored separately from Language; setting either one neither updates nor notifies
                // for the other.
                if (_currentLanguage == value)
                {
                    return;
                }

                RaisedPropertyChanging(() => CurrentLanguage);
                _currentLanguage = value;
                RaisedPropertyChanged(() => CurrentLanguage);
            }
        }

        /// <summary>
        /// A byte, so values above 255 cannot be stored.
        /// </summary>
        public byte RecordFramePerSecond
        {
            get { return _recordFramePerSecond; }
            set
            {
                // The comparison is on the byte value; an int cast at the caller in an unchecked
                // context, such as (byte)300, wraps to 44 before reaching this check.
                if (_recordFramePerSecond == value)
                {
                    return;
                }

                RaisedPropertyChanging(() => RecordFramePerSecond);
                _recordFramePerSecond = value;
                RaisedPropertyChanged(() => RecordFramePerSecond);
            }
        }

        public bool MutedMicrophone
        {
            get { return _mutedMicrophone; }
            set
            {
                if (_mutedMicrophone == value)
                {
                    return;
                }

                RaisedPropertyChanging(() => MutedMicrophone);
                _mutedMicrophone = value;
                RaisedPropertyChanged(() => MutedMicrophone);
            }
        }

        public bool CanRecordMicrophone
        {
            get { return _canRecordMicrophone; }
            set
            {
                if (_canRecordMicrophone == value)
                {
                    return;
                }

                RaisedPropertyChanging(() => CanRecordMicrophone);
                _canRecordMicrophone = value;
                RaisedPropertyChanged(() => CanRecordMicrophone);
            }
        }

        public bool UseProxyIE
        {
            get { return _useProxyIE; }
            set
            {
                if (_useProxyIE == value)
                {
                    return;
                }

                // The setter only stores the flag and notifies; nothing in it reads or applies the
                // proxy setting.
                RaisedPropertyChanging(() => UseProxyIE);
                _useProxyIE = value;
                RaisedPropertyChanged(() => UseProxyIE);
            }
        }
    }
}
