/*
 * Holds the state the main host window binds to: mode and permission flags, download and progress
 * values, the commands the window invokes, the models and child view models it shows, and the
 * collections of errors, plug-in entries and room participants. Every setter follows one pattern.
 * It compares the new value with the backing field and returns early when they are equal;
 * otherwise it stores the value and calls RaisedPropertyChanged, so bindings refresh only on a
 * real change. Nothing in the class assigns a command, model or collection; each stays null until
 * set from outside. Two properties do more: QualityNet builds a theme-based default path on first
 * read, and GetConfirmationCodeModel relays changes made inside its model.
 */
#region

using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Minolor.Common.Collections;
using Minolor.Common.ServiceLocators;
using Minolor.Core.Host;
using Minolor.Core.ViewModel;
using Minolor.UI.WPF.Common.Models;
using Minolor.VideoInfra.Models;
using TaldeRio.Models;
using TaldeRio.ViewModels;
using Timer = System.Timers.Timer;

#endregion

namespace TaldeRio.Host
{
    /// <summary>
    /// Registered through the service locator as the implementation of IMainViewModel; the third
    /// argument is passed as shown and its meaning is not stated here.
    /// </summary>
    [Dependency(typeof(IMainViewModel), typeof(MainViewModel), true)]
    public class MainViewModel : UIViewModel, IMainViewModel
    {
        /// <summary>
        /// Every flag field starts false, so a new instance reports all permissions and all modes
        /// as off until something sets them.
        /// </summary>
        private bool _canHelp;
        private bool _canReport;
        private bool _canLogout;
        private bool _canSetting;
        private bool _isInViewer;
        private bool _isLoginMode;
        private bool _isExtendParticipantList;
        private bool _hasErrorProfile;
        private bool _isInDisplayMode;
        private bool _canTestHardware;
        private bool _headerVisibility;
        /// <summary>
        /// Command fields start null and nothing in this class fills them, so each command property
        /// returns null until other code assigns one.
        /// </summary>
        private ICommand _loginCommand;
        private ICommand _extendParticipantBar;
        private ICommand _aboutUsCommand;
        private ICommand _runModuleCommand;
        private ICommand _gotoPortalCommand;
        private string _getConfirmCodeError;
        private bool _isParticipantsVisible;
        /// <summary>
        /// Starts at 0.0, so a first assignment of 0 to ProgressValue hits the equality guard and
        /// raises nothing.
        /// </summary>
        private double _progressValue;
        private bool _downloadHasError;
        private bool _showDownloadButton;
        private string _downloadProgressText;
        private ICommand _cancelLoginCommand;
        private ICommand _acceptErrorCommand;
        /// <summary>
        /// Backs GetConfirmationCodeModel; that setter also attaches a PropertyChanged handler to
        /// each non-null model stored here.
        /// </summary>
        private ConfirmCodeModel _loginModel;
        private ICommand _reLogoutUserCommand;
        private ICommand _rejectInviteCommand;
        private ICommand _acceptInviteCommand;
        private BitmapImage _signalImageSource;
        private ICommand _restoreWindowCommand;
        private bool _isActiveValidationSummary;
        private ITitleViewModel _titleViewModel;
        private ICommand _locationChangedCommand;
        private ICommand _windowActivatedCommand;
        private ICommand _saveUserProfileCommand;
        private ICommand _showParticipantsCommand;
        private ICommand _reDownloadUpdateCommand;
        private IHeaderViewModel _headerViewModel;
        private ICommand _retryCusstomLoginCommand;

        private UserProfileModel _userProfileModel;
        private ICommand _reCloseApplicationCommand;
        private ICommand _reInitializeConfigCommand;
        private ICommand _doubleClickTrayIconCommand;
        private ICommand _acceptIncommingCallCommand;
        private ICommand _rejectIncommingCallCommand;
        private ICommand _reGetConfirmationCodeCommand;
        private UpdateVersionModel _updateVersionModel;
        private ICommand _validateConfirmationCodeCommand;
        /// <summary>
        /// The three collection fields start null, not empty, so a view bound to Errors, Pluggins
        /// or RoomParticipants gets no items source until one is assigned.
        /// </summary>
        private ObservableCollection<HostErrorData> _errors;
        private ObservableCollection<PlugginModel> _pluggins;
        private ObservableCollection<Participant> _roomParticipants;
        /// <summary>
        /// Null here means the default path has not been built yet; the QualityNet getter fills it
        /// on first read.
        /// </summary>
        private string _qualityNet;

        /// <summary>
        /// The value is a WPF pack URI kept as a string because the view binds to it directly.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Justification = "<Pending>")]
        public string QualityNet
        {
            // Lazily builds the default signal image on first read, so a fresh instance never
            // hands the view a null source.
            get
            {
                // Only null triggers the default; an empty string set by a caller is kept and
                // returned as is.
                if (_qualityNet == null)
                {
                    // The theme name picks the resource assembly, so the image path follows the
                    // application theme the configuration returns.
                    var theme = Minolor.Configuration.ConfigurationManager.GetApplicationTheme();

                    // The theme fills the {0} slot in the assembly name; a theme named "Dark"
                    // would give Minolor.Resources.Theme.Dark as the component assembly.
                    _qualityNet = string.Format(@"pack://application:,,,/Minolor.Resources.Theme.{0};component/Images/raw/QualityNetlevel3.png"
                                                ,
                                                theme);
                }

                // Once filled, the cached string is returned on later reads even if the theme
                // changes. Assigning null through the setter clears it, and the next read rebuilds
                // the path from whatever theme is current then.
                return _qualityNet;
            }

            set
            {
                // String equality here is by value, so setting an identical path raises no
                // notification.
                if (_qualityNet == value) { return; }

                _qualityNet = value;

                // The field is stored before the notification, so a handler that reads QualityNet
                // sees the new value. If the new value is null, the view reads back the rebuilt
                // default rather than null.
                RaisedPropertyChanged(() => QualityNet);
            }
        }

        public ICommand ExtendParticipantBar
        {
            get { return _extendParticipantBar; }

            set
            {
                // ICommand has no value equality, so this compares references: assigning the same
                // command instance again is ignored, while a new instance that does the same thing
                // still notifies.
                if (_extendParticipantBar == value) { return; }

                _extendParticipantBar = value;

                RaisedPropertyChanged(() => ExtendParticipantBar);
            }
        }

        /// <summary>
        /// A binding that writes the current value back hits the guard and causes no second
        /// notification.
        /// </summary>
        public bool IsExtendParticipantList
        {
            get { return _isExtendParticipantList; }
            set
            {
                if (_isExtendParticipantList == value) { return; }

                _isExtendParticipantList = value;

                RaisedPropertyChanged(() => IsExtendParticipantList);
            }
        }

        /// <summary>
        /// Like the other Can flags, this only stores and reports a value; nothing in this class
        /// disables or enables a command based on it.
        /// </summary>
        public bool CanHelp
        {
            get { return _canHelp; }
            set
            {
                if (_canHelp == value) { return; }

                _canHelp = value;

                RaisedPropertyChanged(() => CanHelp);
            }
        }

        public bool CanReport
        {
            get { return _canReport; }
            set
            {
                if (_canReport == value) { return; }

                _canReport = value;

                RaisedPropertyChanged(() => CanReport);
            }
        }

        public bool CanLogout
        {
            get { return _canLogout; }
            set
            {
                if (_canLogout == value) { return; }

                _canLogout = value;

                RaisedPropertyChanged(() => CanLogout);
            }
        }

        public bool CanSetting
        {
            get { return _canSetting; }
            set
            {
                if (_canSetting == value) { return; }

                _canSetting = value;

                RaisedPropertyChanged(() => CanSetting);
            }
        }

        /// <summary>
        /// Setting this flag changes no other property here; the class derives nothing from it.
        /// </summary>
        public bool IsInViewer
        {
            get { return _isInViewer; }
            set
            {
                if (_isInViewer == value) { return; }

                _isInViewer = value;

                RaisedPropertyChanged(() => IsInViewer);
            }
        }

        public bool IsLoginMode
        {
            get { return _isLoginMode; }
            set
            {
                // Compares through the property rather than the field; the getter just returns the
                // field, so the result is the same.
                if (IsLoginMode == value) { return; }

                _isLoginMode = value;

                RaisedPropertyChanged(() => IsLoginMode);
            }
        }

        /// <summary>
        /// Compared with exact double equality, so any change in progress, however small, notifies
        /// the view.
        /// </summary>
        public double ProgressValue
        {
            get { return _progressValue; }
            set
            {
                // A repeated progress value from the download is ignored and causes no redraw.
                if (_progressValue == value) { return; }

                // NaN never equals itself, so assigning NaN repeatedly passes the guard and raises
                // a notification every time.
                _progressValue = value;

                RaisedPropertyChanged(() => ProgressValue);
            }
        }

        /// <summary>
        /// Not tied to UserProfileModel in this class; the setter changes only this flag, so
        /// clearing it is left to whoever set it.
        /// </summary>
        public bool HasErrorProfile
        {
            get { return _hasErrorProfile; }
            set
            {
                if (_hasErrorProfile == value) { return; }

                _hasErrorProfile = value;

                RaisedPropertyChanged(() => HasErrorProfile);
            }
        }

        /// <summary>
        /// Independent of IsInViewer and IsLoginMode here; the class does not keep these modes
        /// exclusive, so several can be true at once.
        /// </summary>
        public bool IsInDisplayMode
        {
            get { return _isInDisplayMode; }
            set
            {
                if (_isInDisplayMode == value) { return; }

                _isInDisplayMode = value;

                RaisedPropertyChanged(() => IsInDisplayMode);
            }
        }

        public bool CanTestHardware
        {
            get { return _canTestHardware; }
            set
            {
                if (_canTestHardware == value) { return; }

                _canTestHardware = value;

                RaisedPropertyChanged(() => CanTestHardware);
            }
        }

        /// <summary>
        /// Despite the name this holds a bool, not a Visibility value, so bindings receive true or
        /// false.
        /// </summary>
        public bool HeaderVisibility
        {
            get { return _headerVisibility; }
            set
            {
                if (_headerVisibility == value) { return; }

                _headerVisibility = value;

                RaisedPropertyChanged(() => HeaderVisibility);
            }
        }

        /// <summary>
        /// Kept separate from ShowDownloadButton and ReDownloadUpdateCommand; this setter changes
        /// only this flag, so each is set as needed by the caller.
        /// </summary>
        public bool DownloadHasError
        {
            get { return _downloadHasError; }
            set
            {
                if (_downloadHasError == value) { return; }

                _downloadHasError = value;

                RaisedPropertyChanged(() => DownloadHasError);
            }
        }

        public bool ShowDownloadButton
        {
            get { return _showDownloadButton; }
            set
            {
                if (_showDownloadButton == value) { return; }

                _showDownloadButton = value;

                RaisedPropertyChanged(() => ShowDownloadButton);
            }
        }

        public ICommand AboutUsCommand
        {
            get { return _aboutUsCommand; }
            set
            {
                if (_aboutUsCommand == value) { return; }
                _aboutUsCommand = value;
                RaisedPropertyChanged(() => AboutUsCommand);
            }
        }

        /// <summary>
        /// Holds the error text from requesting a confirmation code; null or empty is passed to the
        /// view unchanged.
        /// </summary>
        public string GetConfirmCodeError
        {
            get { return _getConfirmCodeError; }
            set
            {
                // String == compares by value, and null differs from an empty string, so changing
                // null to "" or back still raises a notification.
                if (_getConfirmCodeError == value) { return; }

                _getConfirmCodeError = value;

                RaisedPropertyChanged(() => GetConfirmCodeError);
            }
        }

        /// <summary>
        /// Not linked to ShowParticipantsCommand or IsExtendParticipantList in this class; each is
        /// set separately.
        /// </summary>
        public bool IsParticipantsVisible
        {
            get { return _isParticipantsVisible; }
            set
            {
                if (_isParticipantsVisible == value) { return; }

                _isParticipantsVisible = value;

                RaisedPropertyChanged(() => IsParticipantsVisible);
            }
        }

        public string DownloadProgressText
        {
            get { return _downloadProgressText; }
            set
            {
                // With value comparison, writing the same text on every progress tick raises
                // nothing; only a different string makes the view redraw.
                if (_downloadProgressText == value) { return; }

                _downloadProgressText = value;

                RaisedPropertyChanged(() => DownloadProgressText);
            }
        }

        public ICommand AcceptInviteCommand
        {
            get { return _acceptInviteCommand; }
            set
            {
                if (_acceptInviteCommand == value) { return; }

                _acceptInviteCommand = value;

                RaisedPropertyChanged(() => AcceptInviteCommand);
            }
        }

        public ICommand RejectInviteCommand
        {
            get { return _rejectInviteCommand; }
            set
            {
                if (_rejectInviteCommand == value) { return; }

                _rejectInviteCommand = value;

                RaisedPropertyChanged(() => RejectInviteCommand);
            }
        }

        public ICommand RestoreWindowCommand
        {
            get { return _restoreWindowCommand; }
            set
            {
                if (_restoreWindowCommand == value) { return; }

                _restoreWindowCommand = value;

                RaisedPropertyChanged(() => RestoreWindowCommand);
            }
        }

        public BitmapImage SignalImageSource
        {
            get { return _signalImageSource; }
            set
            {
                // Reference comparison: a new BitmapImage with the same content still counts as a
                // change and is raised.
                if (_signalImageSource == value) { return; }
                _signalImageSource = value;
                RaisedPropertyChanged(() => SignalImageSource);
            }
        }

        /// <summary>
        /// Only stores the flag; the class does not derive it from Errors or from the confirmation
        /// code model.
        /// </summary>
        public bool IsActiveValidationSummary
        {
            get { return _isActiveValidationSummary; }
            set
            {
                if (_isActiveValidationSummary == value) { return; }

                _isActiveValidationSummary = value;

                RaisedPropertyChanged(() => IsActiveValidationSummary);
            }
        }

        public ICommand SaveUserProfileCommand
        {
            get { return _saveUserProfileCommand; }
            set
            {
                if (_saveUserProfileCommand == value) { return; }

                _saveUserProfileCommand = value;

                RaisedPropertyChanged(() => SaveUserProfileCommand);
            }
        }

        public ICommand LocationChangedCommand
        {
            get { return _locationChangedCommand; }
            set
            {
                if (_locationChangedCommand == value) { return; }

                _locationChangedCommand = value;

                RaisedPropertyChanged(() => LocationChangedCommand);
            }
        }

        public ICommand WindowActivatedCommand
        {
            get { return _windowActivatedCommand; }
            set
            {
                if (_windowActivatedCommand == value) { return; }

                _windowActivatedCommand = value;

                RaisedPropertyChanged(() => WindowActivatedCommand);
            }
        }

        /// <summary>
        /// The backing field is spelled differently from the property; the view binds to the
        /// property name, so only the property name matters to bindings.
        /// </summary>
        public ICommand RetryCustomLoginCommand
        {
            get { return _retryCusstomLoginCommand; }
            set
            {
                if (_retryCusstomLoginCommand == value) { return; }

                _retryCusstomLoginCommand = value;

                RaisedPropertyChanged(() => RetryCustomLoginCommand);
            }
        }

        public ICommand ShowParticipantsCommand
        {
            get { return this._showParticipantsCommand; }
            set
            {
                if (this._showParticipantsCommand == value)
                {
                    return;
                }

                this._showParticipantsCommand = value;
                RaisedPropertyChanged(() => ShowParticipantsCommand);
            }
        }

        public ICommand ReDownloadUpdateCommand
        {
            get { return _reDownloadUpdateCommand; }
            set
            {
                if (_reDownloadUpdateCommand == value) { return; }

                _reDownloadUpdateCommand = value;

                RaisedPropertyChanged(() => ReDownloadUpdateCommand);
            }
        }

        /// <summary>
        /// Compared by reference, and unlike GetConfirmationCodeModel no handler is attached. Edits
        /// made inside the same UserProfileModel therefore raise nothing on this property; only
        /// assigning a different instance does.
        /// </summary>
        public UserProfileModel UserProfileModel
        {
            get { return _userProfileModel; }
            set
            {
                if (_userProfileModel == value) { return; }

                _userProfileModel = value;

                RaisedPropertyChanged(() => UserProfileModel);
            }
        }

        public ICommand ReCloseApplicationCommand
        {
            get { return _reCloseApplicationCommand; }
            set
            {
                if (_reCloseApplicationCommand == value) { return; }

                _reCloseApplicationCommand = value;

                RaisedPropertyChanged(() => ReCloseApplicationCommand);
            }
        }

        public ICommand ReInitializeConfigCommand
        {
            get { return _reInitializeConfigCommand; }
            set
            {
                if (_reInitializeConfigCommand == value) { return; }

                _reInitializeConfigCommand = value;

                RaisedPropertyChanged(() => ReInitializeConfigCommand);
            }
        }

        /// <summary>
        /// Accept and reject commands for incoming calls are separate properties; setting one
        /// leaves the other as it was.
        /// </summary>
        public ICommand AcceptIncommingCallCommand
        {
            get { return _acceptIncommingCallCommand; }
            set
            {
                if (_acceptIncommingCallCommand == value) { return; }

                _acceptIncommingCallCommand = value;

                RaisedPropertyChanged(() => AcceptIncommingCallCommand);
            }
        }

        public ICommand RejectIncommingCallCommand
        {
            get { return _rejectIncommingCallCommand; }
            set
            {
                if (_rejectIncommingCallCommand == value) { return; }

                _rejectIncommingCallCommand = value;

                RaisedPropertyChanged(() => RejectIncommingCallCommand);
            }
        }

        public ICommand DoubleClickTrayIconCommand
        {
            get { return _doubleClickTrayIconCommand; }
            set
            {
                if (_doubleClickTrayIconCommand == value) { return; }

                _doubleClickTrayIconCommand = value;

                RaisedPropertyChanged(() => DoubleClickTrayIconCommand);
            }
        }

        public ICommand ReGetConfirmationCodeCommand
        {
            get { return _reGetConfirmationCodeCommand; }
            set
            {
                if (_reGetConfirmationCodeCommand == value) { return; }

                _reGetConfirmationCodeCommand = value;

                RaisedPropertyChanged(() => ReGetConfirmationCodeCommand);
            }
        }

        /// <summary>
        /// Same reference rule as UserProfileModel: changes inside the current UpdateVersionModel
        /// are not relayed through this property.
        /// </summary>
        public UpdateVersionModel UpdateVersionModel
        {
            get { return _updateVersionModel; }
            set
            {
                if (_updateVersionModel == value) { return; }

                _updateVersionModel = value;

                RaisedPropertyChanged(() => UpdateVersionModel);
            }
        }

        public ICommand ValidateConfirmationCodeCommand
        {
            get { return _validateConfirmationCodeCommand; }
            set
            {
                if (_validateConfirmationCodeCommand == value) { return; }
                _validateConfirmationCodeCommand = value;
                RaisedPropertyChanged(() => ValidateConfirmationCodeCommand);
            }
        }

        /// <summary>
        /// Exposed under a different name from its backing field _loginModel, and the view binds to
        /// GetConfirmationCodeModel.
        /// </summary>
        public ConfirmCodeModel GetConfirmationCodeModel
        {
            get { return _loginModel; }
            set
            {
                if (_loginModel == value) { return; }

                // Assigning model A, then B, then A again attaches a second handler to A, so each
                // later change in A raises GetConfirmationCodeModel twice.
                _loginModel = value;

                // Any change inside the model is reported as a change of the whole property, so
                // bindings on nested fields are refreshed through this property.
                if (_loginModel != null)
                {
                    // The handler is never removed, so a model that was replaced keeps raising
                    // GetConfirmationCodeModel on this instance whenever it changes.
                    _loginModel.PropertyChanged
                        += (sender, arg) => RaisedPropertyChanged(() => GetConfirmationCodeModel);
                }
                // Raised also when the new value is null, so the view can clear what it shows.
                RaisedPropertyChanged(() => GetConfirmationCodeModel);
            }
        }

        /// <summary>
        /// Replacing the collection raises the property; adding to or removing from the same
        /// instance is reported by the collection itself.
        /// </summary>
        public ObservableCollection<HostErrorData> Errors
        {
            // Returns null until a collection is assigned, so adding to Errors before that throws
            // a NullReferenceException.
            get { return _errors; }
            set
            {
                if (_errors == value)
                {
                    return;
                }

                _errors = value;
                RaisedPropertyChanged(() => Errors);
            }
        }

        public ObservableCollection<PlugginModel> Pluggins
        {
            get { return _pluggins; }
            set
            {
                if (_pluggins == value)
                {
                    return;
                }

                _pluggins = value;
                // Raised by name as a string rather than an expression, so renaming the property
                // needs this literal changed too.
                RaisedPropertyChanged("Pluggins");
            }
        }

        /// <summary>
        /// Replacing the participant list notifies the view; a change to one Participant's own
        /// fields is not raised by this property.
        /// </summary>
        public ObservableCollection<Participant> RoomParticipants
        {
            get { return _roomParticipants; }
            set
            {
                if (_roomParticipants == value)
                {
                    return;
                }

                _roomParticipants = value;
                RaisedPropertyChanged(() => RoomParticipants);
            }
        }

        public ICommand RunModuleCommand
        {
            get { return _runModuleCommand; }
            set
            {
                if (_runModuleCommand == value) { return; }

                _runModuleCommand = value;

                RaisedPropertyChanged(() => RunModuleCommand);
            }
        }

        public ICommand GotoPortalCommand
        {
            get { return _gotoPortalCommand; }
            set
            {
                if (_gotoPortalCommand == value) { return; }

                _gotoPortalCommand = value;

                RaisedPropertyChanged(() => GotoPortalCommand);
            }
        }

        public ICommand AcceptErrorCommand
        {
            get { return _acceptErrorCommand; }
            set
            {
                if (_acceptErrorCommand == value) { return; }

                _acceptErrorCommand = value;

                RaisedPropertyChanged(() => AcceptErrorCommand);
            }
        }

        public ICommand ReLogoutUserCommand
        {
            get { return _reLogoutUserCommand; }
            set
            {
                if (_reLogoutUserCommand == value) { return; }

                _reLogoutUserCommand = value;

                RaisedPropertyChanged(() => ReLogoutUserCommand);
            }
        }

        public ICommand CancelLoginCommand
        {
            get { return _cancelLoginCommand; }
            set
            {
                if (_cancelLoginCommand == value) { return; }

                _cancelLoginCommand = value;

                RaisedPropertyChanged(() => CancelLoginCommand);
            }
        }

        /// <summary>
        /// Exposed under a different name from its backing field _loginCommand.
        /// </summary>
        public ICommand GetConfirmationCodeCommand
        {
            get { return _loginCommand; }
            set
            {
                if (_loginCommand == value) { return; }

                _loginCommand = value;

                RaisedPropertyChanged(() => GetConfirmationCodeCommand);
            }
        }

        /// <summary>
        /// A child view model exposed for binding; only swapping the instance raises here, and
        /// changes inside it are not relayed by this class.
        /// </summary>
        public ITitleViewModel TitleViewModel
        {
            get { return _titleViewModel; }
            set
            {
                if (_titleViewModel == value) { return; }

                _titleViewModel = value;

                RaisedPropertyChanged(() => TitleViewModel);
            }
        }

        /// <summary>
        /// Same as TitleViewModel: replacing the header view model notifies, and its inner changes
        /// are not relayed here.
        /// </summary>
        public IHeaderViewModel HeaderViewModel
        {
            get { return _headerViewModel; }
            set
            {
                if (_headerViewModel == value) { return; }

                _headerViewModel = value;

                RaisedPropertyChanged(() => HeaderViewModel);
            }
        }

        /// <summary>
        /// Declared next to its property rather than with the other fields; starts false, so the
        /// progress bar flag is off on a new instance.
        /// </summary>
        private bool _showProgressbar;
        public bool ShowProgressbar
        {
            get { return _showProgressbar; }
            set
            {
                if (_showProgressbar == value) { return; }

                _showProgressbar = value;

                RaisedPropertyChanged(() => ShowProgressbar);
            }
        }

        private LastViewType _lastView;
        /// <summary>
        /// Starts at the default value of LastViewType, so assigning that default first hits the
        /// guard and raises nothing.
        /// </summary>
        public LastViewType LastView
        {
            get { return _lastView; }
            set
            {
                if (_lastView == value) { return; }

                _lastView = value;

                RaisedPropertyChanged(() => LastView);
            }
        }
    }
}
