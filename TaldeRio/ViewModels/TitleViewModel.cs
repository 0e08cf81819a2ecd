/*
 * Title-bar view model whose settable properties each store a value and raise a change
 * notification only when the new value differs from the stored one, so bound views are not
 * refreshed for repeated assignments. None of the commands are created here; each stays null until
 * something outside assigns it. The Dependency attribute pairs ITitleViewModel with this class for
 * the service locator.
 */
using System.Windows.Input;
using Minolor.Common.Date;
using Minolor.Common.ServiceLocators;
using Minolor.Core.ViewModel;


namespace TaldeRio.ViewModels

{
    /// <summary>
    /// Holds title-bar state: signed-in user, current date and the help, settings and logout
    /// commands.
    /// </summary>
    [Dependency(typeof(ITitleViewModel), typeof(TitleViewModel))]
    class TitleViewModel : UIViewModel, ITitleViewModel
    {
        #region Private Members

        /// <summary>
        /// Reference-type backing fields start as null, so the getters return null until their
        /// setters run.
        /// </summary>
        private string _userName;
        private ICommand _helpCommand;
        private ICommand _logoutCommand;
        private PersianDate _currentDate;
        #endregion

        #region Public Properties

        public string UserName
        {
            get { return _userName; }
            set
            {
                // String equality compares contents, so assigning an equal string held in a
                // different instance raises no notification.
                if (_userName == value)
                    return;
                _userName = value;
                // The literal must match the property name exactly, or bound views ignore the
                // event; renaming the property means updating this string too.
                RaisedPropertyChanged("UserName");
            }
        }

        public ICommand HelpCommand
        {
            get { return _helpCommand; }
            set
            {
                // Interfaces carry no operator overloads, so this compares references and only a
                // different command instance counts as a change.
                if (_helpCommand == value)
                    return;
                _helpCommand = value;
                RaisedPropertyChanged("HelpCommand");
            }
        }
        public ICommand LogoutCommand
        {
            get { return _logoutCommand; }
            set
            {
                if (_logoutCommand == value)
                    return;
                _logoutCommand = value;
                // Notification comes after the field is written, so a listener that reads the
                // property in its handler already sees the new command.
                RaisedPropertyChanged("LogoutCommand");
            }
        }

        public PersianDate CurrentDate
        {
            get { return _currentDate; }
            set
            {
                // Equality here follows PersianDate's own comparison; if it is a reference type
                // without an overload, only the same instance counts as unchanged.
                if (_currentDate == value) return;

                _currentDate = value;

                // PersianStringDate is computed from CurrentDate, so it must be re-announced here
                // or views bound to the text never refresh.
                RaisedPropertyChanged(() => CurrentDate);
                RaisedPropertyChanged(() => PersianStringDate);
            }
        }

        public string PersianStringDate
        {
            // Throws if CurrentDate is still unset when a binding reads it.
            get { return CurrentDate.ToLongDateString(); }
        }
        /// <summary>
        /// These fields sit beside their properties instead of in the private region, but the
        /// setters follow the same pattern.
        /// </summary>
        private ICommand _settingsCommand;
        public ICommand SettingsCommand
        {
            get { return _settingsCommand; }
            set
            {
                if (_settingsCommand == value) return;

                _settingsCommand = value;
                RaisedPropertyChanged("SettingsCommand");
            }
        }
        private ICommand _testHardwareCommand;
        public ICommand TestHardwareCommand
        {
            get { return _testHardwareCommand; }
            set
            {
                // Setting the same command instance again is ignored, just as for the commands
                // above.
                if (_testHardwareCommand == value) return;

                _testHardwareCommand = value;
                RaisedPropertyChanged("TestHardwareCommand");
            }
        }
        private ICommand _reportCommand;
        public ICommand ReportCommand
        {
            get { return _reportCommand; }
            set
            {
                if (_reportCommand == value) return;

                _reportCommand = value;
                RaisedPropertyChanged("ReportCommand");
            }
        }
        private CurrentWindowStatus _currentWindowStatus;
        public CurrentWindowStatus CurrentWindowStatus
        {
            get { return _currentWindowStatus; }
            set
            {
                if (_currentWindowStatus == value) return;

                _currentWindowStatus = value;
                // Unlike CurrentDate, no other property derives from this one, so only its own
                // name is announced.
                RaisedPropertyChanged("CurrentWindowStatus");
            }
        }
        #endregion
    }
}
