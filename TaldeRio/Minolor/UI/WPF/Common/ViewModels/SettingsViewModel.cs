/*
 * Holds the state and command slots for a settings screen: the current user, language, display,
 * version and update data, recorder and port values, one selection flag per settings section, and
 * commands for opening, applying and leaving those sections. Every property setter follows the
 * same pattern: it compares the incoming value with the stored one, returns without notifying if
 * they match, and otherwise stores the value and calls RaisedPropertyChanged with a lambda naming
 * the property. Strings, booleans and the double compare by value. Models, commands and
 * collections compare by ReferenceEquals, so a new instance with equal contents still notifies,
 * while edits inside the current instance never pass through a setter. The class runs no logic of
 * its own: no command is created or invoked here, no flag is derived from another, and every model
 * and command arrives through the public setters.
 */
namespace Minolor.UI.WPF.Common.ViewModels
{
    using System.Windows.Input;
    using Models;
    using Minolor.Common.Collections;
    using Minolor.Common.Data.Model;
    using Minolor.Common.ServiceLocators;
    using Minolor.Core.ViewModel;
    using Minolor.VideoInfra.Models;

    using TaldeRio.Models;

    /// <summary>
    /// The attribute pairs the ISettingsViewModel contract with this class, so both type arguments
    /// must stay in step with the class declaration below.
    /// </summary>
    [Dependency(typeof(ISettingsViewModel), typeof(SettingsViewModel))]
    public class SettingsViewModel:UIViewModel,ISettingsViewModel
    {
        /// <summary>
        /// Backing fields for the scalar state; in this class each one is written only by its
        /// property setter, which is what raises the notification, so writing a field directly
        /// would leave bound views showing the old value.
        /// </summary>
        private string _userName;
        private bool _showTooltip;
        private string _routerName;
        private bool _isInBackState;
        private string _mobileNumber;
        private bool _isInRootSetting;
        private DisplayModel _display;

        /// <summary>
        /// Backs IsAvailableRecorder; the field is spelled differently from the property, and the
        /// notification uses the property name, so views bind to IsAvailableRecorder.
        /// </summary>
        private bool _isAvalableRecorder;
        private string _currentPortNumber;
        /// <summary>
        /// One selection flag per settings section. Nothing in this class keeps them mutually
        /// exclusive: setting IsNetworkSettingSelected to true leaves IsDisplaySettingSelected true
        /// if it already was, so whatever switches sections must clear the previous flag itself.
        /// </summary>
        private bool _isDeviceSettingSelected;
        private bool _isOptionSettingSelected;
        private bool _isStatusSettingSelected;
        private bool _isRecordSettingSelected;
        private bool _isNetworkSettingSelected;
        private bool _isDisplaySettingSelected;
        private bool _isProfileSettingSelected;
        private bool _isVersionSettingSelected;
        /// <summary>
        /// Command fields are never created here; each starts null, and a bound control sees null
        /// until the matching public property is assigned.
        /// </summary>
        private ICommand _applySettingsCommand;
        private bool _isSecuritySettingSelected;
        private ICommand _settingsLogoutCommand;
        private ICommand _settingsStatusCommand;
        private ICommand _settingsRecordCommand;
        private LanguageModel _selectedLanguage;
        private ICommand _settingsNetworkCommand;
        private ICommand _settingsDevicesCommand;
        private ICommand _settingsDisplayCommand;
        private ICommand _settingsOptionsCommand;
        private ICommand _settingsProfileCommand;
        private ICommand _settingsVersionCommand;
        private ICommand _settingsSecurityCommand;
        private ICommand _backToSettingListCommand;
        private UserProfileModel _userProfileModel;
        private ICommand _backToSettingsRootCommand;
        private ProductVersionModel _productVersion;
        private ICommand _applyRecordSettingCommand;
        private ICommand _applyOptionSettingCommand;
        private ICommand _applyDeviceSettingCommand;
        private ICommand _applyNetworkSettingCommand;
        private ICommand _applyDisplaySettingCommand;
        private ICommand _applyProfileSettingCommand;
        private ICommand _showConferenceStatusCommand;
        private UpdateVersionModel _updateVersionModel;
        private ICommand _reDownloadUpdateCommand;
        private ICommand _activeRecordCommand;

        /// <summary>
        /// Same guard as every setter below: string == in C# compares contents, so assigning an
        /// equal string, or null over null, returns before notifying, and only a real change raises
        /// UserName.
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set
            {
                if(_userName == value) return;
                _userName = value;
                // The notification comes after the field is written, so a handler that reads
                // UserName sees the new value.
                RaisedPropertyChanged(() => UserName);
            }
        }

        public bool ShowTooltip
        {
            get { return _showTooltip; }
            set
            {
                if(_showTooltip == value) return;
                _showTooltip = value;
                RaisedPropertyChanged(() => ShowTooltip);
            }
        }

        public string RouterName
        {
            get { return _routerName; }
            set
            {
                if(_routerName == value) return;
                _routerName = value;
                RaisedPropertyChanged(() => RouterName);
            }
        }

        /// <summary>
        /// IsInBackState and IsInRootSetting are independent flags; nothing here derives one from
        /// the other or from the section flags, so each must be set explicitly.
        /// </summary>
        public bool IsInBackState
        {
            get { return _isInBackState; }
            set
            {
                if(_isInBackState == value) return;
                _isInBackState = value;
                RaisedPropertyChanged(() => IsInBackState);
            }
        }

        public string MobileNumber
        {
            get { return _mobileNumber; }
            set
            {
                if(_mobileNumber == value) return;
                _mobileNumber = value;
                RaisedPropertyChanged(() => MobileNumber);
            }
        }

        public bool IsInRootSetting
        {
            get { return _isInRootSetting; }
            set
            {
                if(_isInRootSetting == value) return;
                _isInRootSetting = value;
                RaisedPropertyChanged(() => IsInRootSetting);
            }
        }

        /// <summary>
        /// Identity check: assigning a new DisplayModel with identical contents still notifies,
        /// while changing fields of the current instance never reaches this setter, so Display
        /// itself raises nothing for such edits.
        /// </summary>
        public DisplayModel Display
        {
            get { return _display; }
            set
            {
                if(ReferenceEquals(_display, value)) return;
                _display = value;
                RaisedPropertyChanged(() => Display);
            }
        }

        public bool IsAvailableRecorder
        {
            get { return _isAvalableRecorder; }
            set
            {
                if (_isAvalableRecorder == value) return;
                _isAvalableRecorder = value;
                RaisedPropertyChanged(() => IsAvailableRecorder);
            }
        }

        /// <summary>
        /// The port is kept as text with no parsing or range check here; an empty or non-numeric
        /// string is stored and notified like any other value.
        /// </summary>
        public string CurrentPortNumber
        {
            get { return _currentPortNumber; }
            set
            {
                if (_currentPortNumber == value) return;
                _currentPortNumber = value;
                RaisedPropertyChanged(() => CurrentPortNumber);
            }
        }

        public bool IsOptionSettingSelected
        {
            get { return _isOptionSettingSelected; }
            set
            {
                if (_isOptionSettingSelected == value) return;
                _isOptionSettingSelected = value;
                RaisedPropertyChanged(() => IsOptionSettingSelected);
            }
        }

        public bool IsStatusSettingSelected
        {
            get { return _isStatusSettingSelected; }
            set
            {
                if (_isStatusSettingSelected == value) return;
                _isStatusSettingSelected = value;
                RaisedPropertyChanged(() => IsStatusSettingSelected);
            }
        }

        public bool IsRecordSettingSelected
        {
            get { return _isRecordSettingSelected; }
            set
            {
                if (_isRecordSettingSelected == value) return;
                _isRecordSettingSelected = value;
                RaisedPropertyChanged(() => IsRecordSettingSelected);
            }
        }

        public bool IsDeviceSettingSelected
        {
            get { return _isDeviceSettingSelected; }
            set
            {
                if (_isDeviceSettingSelected == value) return;
                _isDeviceSettingSelected = value;
                RaisedPropertyChanged(() => IsDeviceSettingSelected);
            }
        }

        public bool IsDisplaySettingSelected
        {
            get { return _isDisplaySettingSelected; }
            set
            {
                if (_isDisplaySettingSelected == value) return;
                _isDisplaySettingSelected = value;
                RaisedPropertyChanged(() => IsDisplaySettingSelected);
            }
        }

        public bool IsNetworkSettingSelected
        {
            get { return _isNetworkSettingSelected; }
            set
            {
                if (_isNetworkSettingSelected == value) return;
                _isNetworkSettingSelected = value;
                RaisedPropertyChanged(() => IsNetworkSettingSelected);
            }
        }

        public bool IsProfileSettingSelected
        {
            get { return _isProfileSettingSelected; }
            set
            {
                if (_isProfileSettingSelected == value) return;
                _isProfileSettingSelected = value;
                RaisedPropertyChanged(() => IsProfileSettingSelected);
            }
        }

        public bool IsVersionSettingSelected
        {
            get { return _isVersionSettingSelected; }
            set
            {
                if (_isVersionSettingSelected == value) return;
                _isVersionSettingSelected = value;
                RaisedPropertyChanged(() => IsVersionSettingSelected);
            }
        }

        /// <summary>
        /// ApplySettingsCommand sits beside the per-section apply commands further down; this class
        /// does not link them, so which one runs depends only on what a view binds.
        /// </summary>
        public ICommand ApplySettingsCommand
        {
            get { return _applySettingsCommand; }
            set
            {
                if (ReferenceEquals(_applySettingsCommand, value)) return;
                _applySettingsCommand = value;
                RaisedPropertyChanged(()=>ApplySettingsCommand);
            }
        }

        public bool IsSecuritySettingSelected
        {
            get { return _isSecuritySettingSelected; }
            set
            {
                if (_isSecuritySettingSelected == value) return;
                _isSecuritySettingSelected = value;
                RaisedPropertyChanged(() => IsSecuritySettingSelected);
            }
        }

        /// <summary>
        /// SettingsLogoutCommand and the Settings...Command properties that follow are plain slots:
        /// the setter only stores and notifies, and any navigation or state change happens in
        /// whatever command object is assigned.
        /// </summary>
        public ICommand SettingsLogoutCommand
        {
            get { return _settingsLogoutCommand; }
            set
            {
                if (ReferenceEquals(_settingsLogoutCommand, value)) return;
                _settingsLogoutCommand = value;
                RaisedPropertyChanged(() => SettingsLogoutCommand);
            }
        }

        public ICommand SettingsStatusCommand
        {
            get { return _settingsStatusCommand; }
            set
            {
                if (ReferenceEquals(_settingsStatusCommand, value)) return;
                _settingsStatusCommand = value;
                RaisedPropertyChanged(() => SettingsStatusCommand);
            }
        }

        /// <summary>
        /// Replacing the whole model notifies; download progress is not read from it but held
        /// separately in ProgressValue, DownloadHasError and DownloadProgressText at the end of the
        /// class.
        /// </summary>
        public UpdateVersionModel UpdateVersionModel
        {
            get { return _updateVersionModel; }
            set
            {
                if (ReferenceEquals(_updateVersionModel, value)) return;
                _updateVersionModel = value;
                RaisedPropertyChanged(() => UpdateVersionModel);
            }
        }

        /// <summary>
        /// ReDownloadUpdateCommand is only stored; replacing it does not reset ProgressValue,
        /// DownloadHasError or DownloadProgressText.
        /// </summary>
        public ICommand ReDownloadUpdateCommand
        {
            get { return _reDownloadUpdateCommand; }
            set
            {
                if (ReferenceEquals(_reDownloadUpdateCommand, value)) return;
                _reDownloadUpdateCommand = value;
                RaisedPropertyChanged(() => ReDownloadUpdateCommand);
            }
        }


        /// <summary>
        /// SelectedLanguage is not checked against Languages: an instance absent from that
        /// collection, or null, is stored and notified.
        /// </summary>
        public LanguageModel SelectedLanguage
        {
            get { return _selectedLanguage; }
            set
            {
                if (ReferenceEquals(_selectedLanguage, value)) return;
                _selectedLanguage = value;
                RaisedPropertyChanged(()=>SelectedLanguage);
            }
        }

        public ICommand SettingsRecordCommand
        {
            get { return _settingsRecordCommand; }
            set
            {
                if (ReferenceEquals(_settingsRecordCommand, value)) return;
                _settingsRecordCommand = value;
                RaisedPropertyChanged(() => SettingsRecordCommand);
            }
        }

        public ICommand SettingsNetworkCommand
        {
            get { return _settingsNetworkCommand; }
            set
            {
                if (ReferenceEquals(_settingsNetworkCommand, value)) return;
                _settingsNetworkCommand = value;
                RaisedPropertyChanged(() => SettingsNetworkCommand);
            }
        }

        public ICommand SettingsDevicesCommand
        {
            get { return _settingsDevicesCommand; }
            set
            {
                if (ReferenceEquals(_settingsDevicesCommand, value)) return;
                _settingsDevicesCommand = value;
                RaisedPropertyChanged(() => SettingsDevicesCommand);
            }
        }

        public ICommand SettingsDisplayCommand
        {
            get { return _settingsDisplayCommand; }
            set
            {
                if (ReferenceEquals(_settingsDisplayCommand, value)) return;
                _settingsDisplayCommand = value;
                RaisedPropertyChanged(() => SettingsDisplayCommand);
            }
        }

        public ICommand SettingsOptionsCommand
        {
            get { return _settingsOptionsCommand; }
            set
            {
                if (ReferenceEquals(_settingsOptionsCommand, value)) return;
                _settingsOptionsCommand = value;
                RaisedPropertyChanged(() => SettingsOptionsCommand);
            }
        }

        public ICommand SettingsProfileCommand
        {
            get { return _settingsProfileCommand; }
            set
            {
                if (ReferenceEquals(_settingsProfileCommand, value)) return;
                _settingsProfileCommand = value;
                RaisedPropertyChanged(() => SettingsProfileCommand);
            }
        }

        public ICommand SettingsVersionCommand
        {
            get { return _settingsVersionCommand; }
            set
            {
                if (ReferenceEquals(_settingsVersionCommand, value)) return;
                _settingsVersionCommand = value;
                RaisedPropertyChanged(() => SettingsVersionCommand);
            }
        }

        public ICommand SettingsSecurityCommand
        {
            get { return _settingsSecurityCommand; }
            set
            {
                if (ReferenceEquals(_settingsSecurityCommand, value)) return;
                _settingsSecurityCommand = value;
                RaisedPropertyChanged(() => SettingsSecurityCommand);
            }
        }

        /// <summary>
        /// BackToSettingListCommand and BackToSettingsRootCommand are separate slots; this class
        /// does not touch IsInBackState or IsInRootSetting when either one is assigned.
        /// </summary>
        public ICommand BackToSettingListCommand
        {
            get { return _backToSettingListCommand; }
            set
            {
                if (ReferenceEquals(_backToSettingListCommand, value)) return;
                _backToSettingListCommand = value;
                RaisedPropertyChanged(() => BackToSettingListCommand);
            }
        }

        /// <summary>
        /// UserProfileModel and the separate UserName and MobileNumber strings are not synchronized
        /// here; changing one leaves the others as they were.
        /// </summary>
        public UserProfileModel UserProfileModel
        {
            get { return _userProfileModel; }
            set
            {
                if (ReferenceEquals(_userProfileModel, value)) return;
                _userProfileModel = value;
                RaisedPropertyChanged(() => UserProfileModel);
            }
        }

        public ICommand BackToSettingsRootCommand
        {
            get { return _backToSettingsRootCommand; }
            set
            {
                if (ReferenceEquals(_backToSettingsRootCommand, value)) return;
                _backToSettingsRootCommand = value;
                RaisedPropertyChanged(() => BackToSettingsRootCommand);
            }
        }

        public ProductVersionModel ProductVersion
        {
            get { return _productVersion; }
            set
            {
                if (ReferenceEquals(_productVersion, value)) return;
                _productVersion = value;
                RaisedPropertyChanged(() => ProductVersion);
            }
        }
       
        /// <summary>
        /// Each Apply...SettingCommand is a separate per-section slot; none is wired to
        /// ApplySettingsCommand here, and one that is never assigned stays null.
        /// </summary>
        public ICommand ApplyRecordSettingCommand
        {
            get { return _applyRecordSettingCommand; }
            set
            {
                if (ReferenceEquals(_applyRecordSettingCommand, value)) return;
                _applyRecordSettingCommand = value;
                RaisedPropertyChanged(() => ApplyRecordSettingCommand);
            }
        }

        public ICommand ApplyOptionSettingCommand
        {
            get { return _applyOptionSettingCommand; }
            set
            {
                if (ReferenceEquals(_applyOptionSettingCommand, value)) return;
                _applyOptionSettingCommand = value;
                RaisedPropertyChanged(() => ApplyOptionSettingCommand);
            }
        }

        public ICommand ApplyDeviceSettingCommand
        {
            get { return _applyDeviceSettingCommand; }
            set
            {
                if (ReferenceEquals(_applyDeviceSettingCommand, value)) return;
                _applyDeviceSettingCommand = value;
                RaisedPropertyChanged(() => ApplyDeviceSettingCommand);
            }
        }



        public ICommand ApplyNetworkSettingCommand
        {
            get { return _applyNetworkSettingCommand; }
            set
            {
                if (ReferenceEquals(_applyNetworkSettingCommand, value)) return;
                _applyNetworkSettingCommand = value;
                RaisedPropertyChanged(() => ApplyNetworkSettingCommand);
            }
        }

        public ICommand ApplyDisplaySettingCommand
        {
            get { return _applyDisplaySettingCommand; }
            set
            {
                if (ReferenceEquals(_applyDisplaySettingCommand, value)) return;
                _applyDisplaySettingCommand = value;
                RaisedPropertyChanged(() => ApplyDisplaySettingCommand);
            }
        }

        public ICommand ApplyProfileSettingCommand
        {
            get { return _applyProfileSettingCommand; }
            set
            {
                if (ReferenceEquals(_applyProfileSettingCommand, value)) return;
                _applyProfileSettingCommand = value;
                RaisedPropertyChanged(() => ApplyProfileSettingCommand);
            }
        }


        /// <summary>
        /// ShowConferenceStatusCommand is distinct from SettingsStatusCommand; both are plain slots
        /// that this class never invokes.
        /// </summary>
        public ICommand ShowConferenceStatusCommand
        {
            get { return _showConferenceStatusCommand; }
            set
            {
                if (ReferenceEquals(_showConferenceStatusCommand, value)) return;
                _showConferenceStatusCommand = value;
                RaisedPropertyChanged(()=>ShowConferenceStatusCommand);
            }
        }

        /// <summary>
        /// Replacing Actions with another collection instance notifies; adding or removing items in
        /// the current collection does not go through this setter, so any notice of those changes
        /// has to come from the collection itself.
        /// </summary>
        private ObservableCollection<SettingModel> _actions;
        public ObservableCollection<SettingModel> Actions
        {
            get { return _actions; }
            set
            {
                if(ReferenceEquals(_actions,value)) return;
                _actions = value;
                RaisedPropertyChanged(() => Actions);
            }
        }


        /// <summary>
        /// Replacing Languages does not clear or revalidate SelectedLanguage, which may then refer
        /// to an item outside the new list.
        /// </summary>
        private ObservableCollection<LanguageModel> _languages;
        public ObservableCollection<LanguageModel> Languages
        {
            get { return _languages; }
            set
            {
                if(ReferenceEquals(_languages,value)) return;
                _languages = value;
                RaisedPropertyChanged(()=>Languages);
            }
        }

        /// <summary>
        /// CurrentSetting is held independently of the Is...SettingSelected flags; assigning one
        /// does not update the others.
        /// </summary>
        private Setting _currentSetting;
        public Setting CurrentSetting
        {
            get { return _currentSetting; }
            set
            {
                if(ReferenceEquals(_currentSetting,value))return;
                _currentSetting = value;
                RaisedPropertyChanged(()=>CurrentSetting);
            }
        }

        private VendorCofiguration _configuration;
        /// <summary>
        /// Configuration stores whatever VendorCofiguration instance is assigned, including null;
        /// nothing here reads its contents.
        /// </summary>
        public VendorCofiguration Configuration
        {
            get { return _configuration; }
            set
            {
                if(ReferenceEquals(_configuration,value))return;
                _configuration = value;
                RaisedPropertyChanged(()=>Configuration);
            }
        }
        /// <summary>
        /// The public name SettingActiveRecordCommand is backed by _activeRecordCommand, declared
        /// with the other fields at the top; bindings and the notification both use the property
        /// name.
        /// </summary>
        public ICommand SettingActiveRecordCommand
        {
            get { return _activeRecordCommand; }
            set
            {
                if (ReferenceEquals(_activeRecordCommand, value)) return;
                _activeRecordCommand = value;
                RaisedPropertyChanged(() => SettingActiveRecordCommand);
            }
        }

        private double _progressValue;
        private bool _downloadHasError;

        public double ProgressValue
        {
            get { return _progressValue; }
            set
            {
                // Exact equality on a double: 0.5 followed by 0.5 notifies once, but 0.5 followed
                // by 0.5000001 notifies again, and because NaN never equals NaN, assigning NaN
                // repeatedly notifies every time. No range is enforced, so negative values or
                // values beyond any maximum are stored as given.
                if (_progressValue == value) return;
                _progressValue = value;
                RaisedPropertyChanged(()=>ProgressValue);
            }
        }

        /// <summary>
        /// Nothing here clears DownloadHasError when ProgressValue or the progress text changes; it
        /// stays true until it is set back to false.
        /// </summary>
        public bool DownloadHasError
        {
            get { return _downloadHasError; }
            set
            {
                if (_downloadHasError == value) return;
                _downloadHasError = value;            
                RaisedPropertyChanged(()=>DownloadHasError);
            }
        }

        private bool _showDownloadButton;
        /// <summary>
        /// ShowDownloadButton is an independent flag, not derived from DownloadHasError or
        /// ProgressValue.
        /// </summary>
        public bool ShowDownloadButton
        {
            get { return _showDownloadButton; }
            set
            {
                if (_showDownloadButton == value) return;
                _showDownloadButton = value;
                RaisedPropertyChanged(()=>ShowDownloadButton);
            }
        }

        private string _downloadProgressText;
        /// <summary>
        /// The text is not built from ProgressValue: for a progress of 42.5 the caller must set
        /// both ProgressValue and a matching string such as "42.5%", or the bar and the label
        /// disagree.
        /// </summary>
        public string DownloadProgressText
        {
            get { return _downloadProgressText; }
            set
            {
                if(_downloadProgressText == value) return;
                _downloadProgressText = value;
                RaisedPropertyChanged(()=>DownloadProgressText);
            }
        }
    }
}
