/*
 * Holds the bindable state of a conference screen: device and sharing flags, volumes, status
 * images, captions, selections, data collections and the command objects a view binds to. Every
 * public property follows one pattern: the setter compares the incoming value with its backing
 * field, returns early when they are equal, stores the value and then calls the base class's
 * RaisedPropertyChanged with a lambda that names the property. The class creates no commands,
 * collections or images, and its constructor is empty. Every value therefore starts at its type
 * default and is filled in by whatever code sets these properties. Behaviour lives in the command
 * objects assigned from outside, and the change notification lets bindings pick up each new
 * assignment.
 */
using Minolor.Common.Collections;
using Minolor.Common.Data.Model;
using Minolor.Common.ServiceLocators;
using Minolor.Core.ViewModel;
using Minolor.UI.WPF.Common.Models;
using Minolor.UI.WPF.Common.ViewModels;
using Minolor.UI.WPF.Common;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Minolor.VideoInfra;
using Minolor.VideoInfra.Models;

namespace TaldeRio.ViewModels.Conference
{
    /// <summary>
    /// Pairs IConferenceViewModel with ConferenceViewModel through the Dependency attribute; the
    /// parameterless constructor means whatever creates it from that pairing needs nothing else to
    /// supply.
    /// </summary>
    [Dependency(typeof(IConferenceViewModel), typeof(ConferenceViewModel), true)]
    public class ConferenceViewModel: UIViewModel, IConferenceViewModel
    {
        /// <summary>
        /// Backing fields start at their type defaults: false for bools, 0.0 for doubles, null for
        /// strings, images, commands and collections, and the zero value of LayoutPreviewMode. Only
        /// the matching setters assign them.
        /// </summary>
        private bool _isAutoLayout;
        private bool _isInTalking;
        private bool _isInRecording;
        /// <summary>
        /// The volume and recorder doubles have no clamping; any range, such as a slider's minimum
        /// and maximum, must be enforced by the code or control that writes them.
        /// </summary>
        private double _speakerVolume;
        private string _conferenceTime;
        private bool _isRecordingAvalaible;

        private bool _isCameraCapture;

        private bool _isOpenSpeaker;
        private bool _isInFullScreen;
        private double _microphoneVolume;
        private double _recorderStopValue;

        private bool _isOtherShareAvailable;
        private bool _isOpenMicrophone;
        private bool _isOpenRecorder;
        private bool _isShareAvailable;

        /// <summary>
        /// Command fields only hold references; what a command does and whether it can run belong
        /// to the object assigned, not to this class.
        /// </summary>
        private ICommand _recordCommand;

        private bool _isCameraAvailable;
        private bool _isOpenLayoutOption;
        private string _selectedShareUrl;
        private bool _isSpeakerAvailable;

        /// <summary>
        /// The three images are independent of the availability flags; nothing here derives one
        /// from the other.
        /// </summary>
        private BitmapImage _cameraImage;
        private bool _isToolbarAvalaible;
        private BitmapImage _speakerImage;
        private string _endConferenceCaption;
        private ICommand _layoutViewCommand;
        private bool _isMicrophoneAvailable;
        private ICommand _fullScreenCommand;
        private ICommand _previewSelfCommand;
        private ICommand _shareWindowCommand;
        private bool _isAvailableChat;
        private BitmapImage _microphoneImage;
        private bool _isShareWindowPanelOpen;
        private bool _isShareWindowDesktopOpen;
        /// <summary>
        /// Holds LayoutPreviewMode by value, so it is never null and starts at the enum's zero
        /// value.
        /// </summary>
        private LayoutPreviewMode _previewMode;

        private ICommand _conferenceEndCommand;
        /// <summary>
        /// These two fields back VolumeMouseUpCommand and VolumeMouseDownCommand; the field and
        /// property spellings differ, so a search for one name will not find the other.
        /// </summary>
        private ICommand _volumumeMouseUpCommand;
        private ICommand _changeAutoLayoutCommand;
        private ICommand _volumumeMouseDownCommand;
        private ICommand _selectShareWindowCommand;
        private ICommand _changeLayoutOptionCommand;
        private ICommand _cameraAvalaibilityCommand;
        private ICommand _openSpeakerTrackerCommand;
        private ICommand _shareWindowDesktopCommand;
        private ICommand _speakerAvalaibilityCommand;
        private ICommand _speakerVolumeChangedCommand;
        private ICommand _openAsSeparateWindowCommand;
        private ICommand _selectShareUrlWindowCommand;
        private ICommand _openMicrophoneTrackerCommand;
        private ICommand _microphoneAvalaibilityCommand;

        /// <summary>
        /// Collections are held by reference, so bindings see the very instance the caller passed
        /// in, and later edits to it by the caller are edits to what the view shows.
        /// </summary>
        private ObservableCollection<string> _shareUrls;
        private ICommand _microphoneVolumeChangedCommand;

        private ICommand _acceptInviteToRoomCommand;
        private ICommand _rejectInviteToRoomCommand;

        private ICommand _openLayoutOptionCommand;

        private ICommand _acceptIncommingCallCommand;
        private ICommand _rejectIncommingCallCommand;
        private ConferenceLayoutOptionModel _selectedLayoutOption;

        private WindowDesktopAppModel _selectedWindowDesktopModel;
        private ObservableCollection<ConferenceLayoutOptionModel> _layoutItems;
        private ObservableCollection<WindowDesktopAppModel> _windowDesktopModels;

        private ObservableCollection<ParticipantInfoModel> _participantInfoSource;
        private ObservableCollection<ConferenceBandwidthInfoModel> _bandwidthInfoSource;
        private ObservableCollection<ConferenceShaperInfoModel> _conferenceShaperInfoSource;
        /// <summary>
        /// The current settings object is stored as given; this class reads nothing from it.
        /// </summary>
        private Setting _currentSetting;
        private ICommand _conferenceChatCommand;

        /// <summary>
        /// Exposes the chat command for binding; IsAvailableChat is a separate flag and is not tied
        /// to this command's ability to run.
        /// </summary>
        public ICommand ConferenceChatCommand
        {
            get { return _conferenceChatCommand; }
            set
            {
                // ICommand is an interface, so == compares references: assigning a new command
                // object notifies even if it behaves the same, while reassigning the same instance
                // is ignored.
                if(_conferenceChatCommand == value) return;
                _conferenceChatCommand = value;
                // Raised after the field is stored, so a handler that reads ConferenceChatCommand
                // sees the new value; the lambda refers to the property symbol, so a refactoring
                // rename carries the notification along.
                RaisedPropertyChanged(()=>ConferenceChatCommand);
            }
        }

        /// <summary>
        /// Setting uses its own == operator, which is reference equality unless that type overloads
        /// it; with an overload, an equal but distinct object is dropped and the old instance
        /// stays.
        /// </summary>
        public Setting CurrentSetting
        {
            get { return _currentSetting; }
            set
            {
                if(_currentSetting == value) return;
                _currentSetting = value;
                RaisedPropertyChanged(()=>CurrentSetting);
            }
        }

        /// <summary>
        /// Replacing the whole collection goes through this setter and notifies; adding or removing
        /// items on the existing instance bypasses it, so any update for those edits must come from
        /// the collection itself.
        /// </summary>
        public ObservableCollection<ConferenceShaperInfoModel> ConferenceShaperInfoSource
        {
            get { return _conferenceShaperInfoSource; }
            set
            {
                // Null is accepted; assigning null while the field is already null returns early
                // and raises nothing.
                if (_conferenceShaperInfoSource == value) return;
                _conferenceShaperInfoSource = value;
                RaisedPropertyChanged(() => ConferenceShaperInfoSource);
            }
        }

        /// <summary>
        /// Same rule as the shaper source: only swapping the instance notifies here, and null is
        /// accepted.
        /// </summary>
        public ObservableCollection<ConferenceBandwidthInfoModel> BandwidthInfoSource
        {
            get { return _bandwidthInfoSource; }
            set
            {
                if (_bandwidthInfoSource == value) return;
                _bandwidthInfoSource = value;
                RaisedPropertyChanged(() => BandwidthInfoSource);
            }
        }

        /// <summary>
        /// Participant rows are held in the caller's collection; reassigning the same instance
        /// raises nothing.
        /// </summary>
        public ObservableCollection<ParticipantInfoModel> ParticipantInfoSource
        {
            get { return _participantInfoSource; }
            set
            {
                if(_participantInfoSource == value) return;
                _participantInfoSource = value;
                RaisedPropertyChanged(()=>ParticipantInfoSource);
            }
        }

        /// <summary>
        /// Source list for window or desktop sharing; paired with SelectedWindowDesktopModel, which
        /// is stored separately.
        /// </summary>
        public ObservableCollection<WindowDesktopAppModel> WindowDesktopModels
        {
            get { return _windowDesktopModels; }
            set
            {
                if(_windowDesktopModels == value) return;
                _windowDesktopModels = value;
                RaisedPropertyChanged(()=>WindowDesktopModels);
            }
        }

        /// <summary>
        /// Source list for layout choices; SelectedLayoutOption is stored separately and not
        /// checked against it.
        /// </summary>
        public ObservableCollection<ConferenceLayoutOptionModel> LayoutItems
        {
            get { return _layoutItems; }
            set
            {
                if(_layoutItems == value) return;
                _layoutItems = value;
                RaisedPropertyChanged(()=>LayoutItems);
            }
        }

        /// <summary>
        /// The setter does not check that the model is an item of WindowDesktopModels, so the
        /// selection can refer to an object that is absent from the list, and replacing the list
        /// does not clear it.
        /// </summary>
        public WindowDesktopAppModel SelectedWindowDesktopModel
        {
            get { return _selectedWindowDesktopModel; }
            set
            {
                if(_selectedWindowDesktopModel == value) return;
                _selectedWindowDesktopModel = value;
                RaisedPropertyChanged(()=>SelectedWindowDesktopModel);
            }
        }

        /// <summary>
        /// Like the window selection, this can point at an option missing from LayoutItems, and
        /// replacing LayoutItems leaves it unchanged.
        /// </summary>
        public ConferenceLayoutOptionModel SelectedLayoutOption
        {
            get { return _selectedLayoutOption; }
            set
            {
                if(_selectedLayoutOption == value) return;
                _selectedLayoutOption = value;
                RaisedPropertyChanged(()=>SelectedLayoutOption);
            }
        }

        /// <summary>
        /// Command for microphone volume changes; MicrophoneVolume itself is a plain property, so
        /// setting it does not run this command.
        /// </summary>
        public ICommand MicrophoneVolumeChangedCommand
        {
            get { return _microphoneVolumeChangedCommand; }
            set
            {
                if(_microphoneVolumeChangedCommand == value) return;
                _microphoneVolumeChangedCommand = value;
                RaisedPropertyChanged(()=>MicrophoneVolumeChangedCommand);
            }
        }

        /// <summary>
        /// Share URL choices as strings; SelectedShareUrl is stored separately and may hold text
        /// not in this list.
        /// </summary>
        public ObservableCollection<string> ShareUrls
        {
            get { return _shareUrls; }
            set
            {
                if(_shareUrls == value) return;
                _shareUrls = value;
                RaisedPropertyChanged(()=>ShareUrls);
            }
        }

        /// <summary>
        /// Command for microphone availability; it does not set IsMicrophoneAvailable, which
        /// changes only through its own setter.
        /// </summary>
        public ICommand MicrophoneAvalaibilityCommand
        {
            get { return _microphoneAvalaibilityCommand; }
            set
            {
                if(_microphoneAvalaibilityCommand == value) return;
                _microphoneAvalaibilityCommand = value;
                RaisedPropertyChanged(()=>MicrophoneAvalaibilityCommand);
            }
        }

        /// <summary>
        /// Tracker command for the microphone; IsOpenMicrophone is a separate flag that this class
        /// does not toggle.
        /// </summary>
        public ICommand OpenMicrophoneTrackerCommand
        {
            get { return _openMicrophoneTrackerCommand; }
            set
            {
                if(_openMicrophoneTrackerCommand == value) return;
                _openMicrophoneTrackerCommand = value;
                RaisedPropertyChanged(()=>OpenMicrophoneTrackerCommand);
            }
        }

        /// <summary>
        /// Command for picking a share URL; it is distinct from SelectShareWindowCommand, and each
        /// can be assigned or left null on its own.
        /// </summary>
        public ICommand SelectShareUrlWindowCommand
        {
            get { return _selectShareUrlWindowCommand; }
            set
            {
                if(_selectShareUrlWindowCommand == value) return;
                _selectShareUrlWindowCommand = value;
                RaisedPropertyChanged(()=>SelectShareUrlWindowCommand);
            }
        }

        /// <summary>
        /// Speaker counterpart of MicrophoneVolumeChangedCommand; SpeakerVolume changes do not
        /// invoke it.
        /// </summary>
        public ICommand SpeakerVolumeChangedCommand
        {
            get { return _speakerVolumeChangedCommand; }
            set
            {
                if(_speakerVolumeChangedCommand == value) return;
                _speakerVolumeChangedCommand = value;
                RaisedPropertyChanged(()=>SpeakerVolumeChangedCommand);
            }
        }

        /// <summary>
        /// Holds whatever command opens a separate window; a null value leaves a bound control
        /// without a command.
        /// </summary>
        public ICommand OpenAsSeparateWindowCommand
        {
            get { return _openAsSeparateWindowCommand; }
            set
            {
                if(_openAsSeparateWindowCommand == value) return;
                _openAsSeparateWindowCommand = value;
                RaisedPropertyChanged(()=>OpenAsSeparateWindowCommand);
            }
        }

        /// <summary>
        /// Speaker availability command; IsSpeakerAvailable and SpeakerImage are not updated by
        /// this class when it changes.
        /// </summary>
        public ICommand SpeakerAvalaibilityCommand
        {
            get { return _speakerAvalaibilityCommand; }
            set
            {
                if(_speakerAvalaibilityCommand == value) return;
                _speakerAvalaibilityCommand = value;
                RaisedPropertyChanged(()=>SpeakerAvalaibilityCommand);
            }
        }

        /// <summary>
        /// Reject and accept for incoming calls are two separate commands; nothing here keeps them
        /// in step or sets IsInTalking.
        /// </summary>
        public ICommand RejectIncommingCallCommand
        {
            get { return _rejectIncommingCallCommand; }
            set
            {
                if(_rejectIncommingCallCommand == value) return;
                _rejectIncommingCallCommand = value;
                RaisedPropertyChanged(()=>RejectIncommingCallCommand);
            }
        }

        /// <summary>
        /// Accept counterpart to RejectIncommingCallCommand, with the same reference-equality rule.
        /// </summary>
        public ICommand AcceptIncommingCallCommand
        {
            get { return _acceptIncommingCallCommand; }
            set
            {
                if(_acceptIncommingCallCommand == value) return;
                _acceptIncommingCallCommand = value;
                RaisedPropertyChanged(()=>AcceptIncommingCallCommand);
            }
        }

        /// <summary>
        /// Camera availability command; IsCameraAvailable, IsCameraCapture and CameraImage are
        /// separate and not derived from it.
        /// </summary>
        public ICommand CameraAvalaibilityCommand
        {
            get { return _cameraAvalaibilityCommand; }
            set
            {
                if(_cameraAvalaibilityCommand == value) return;
                _cameraAvalaibilityCommand = value;
                RaisedPropertyChanged(()=>CameraAvalaibilityCommand);
            }
        }

        /// <summary>
        /// Speaker tracker command; IsOpenSpeaker is not toggled here.
        /// </summary>
        public ICommand OpenSpeakerTrackerCommand
        {
            get { return _openSpeakerTrackerCommand; }
            set
            {
                if(_openSpeakerTrackerCommand == value) return;
                _openSpeakerTrackerCommand = value;
                RaisedPropertyChanged(()=>OpenSpeakerTrackerCommand);
            }
        }

        /// <summary>
        /// Command for desktop sharing; IsShareWindowDesktopOpen is a separate flag.
        /// </summary>
        public ICommand ShareWindowDesktopCommand
        {
            get { return _shareWindowDesktopCommand; }
            set
            {
                if(_shareWindowDesktopCommand == value) return;
                _shareWindowDesktopCommand = value;
                RaisedPropertyChanged(()=>ShareWindowDesktopCommand);
            }
        }

        /// <summary>
        /// Room invite reject and accept are separate commands, assigned independently.
        /// </summary>
        public ICommand RejectInviteToRoomCommand
        {
            get { return _rejectInviteToRoomCommand; }
            set
            {
                if(_rejectInviteToRoomCommand == value) return;
                _rejectInviteToRoomCommand = value;
                RaisedPropertyChanged(()=>RejectInviteToRoomCommand);
            }
        }

        /// <summary>
        /// Accept counterpart to RejectInviteToRoomCommand.
        /// </summary>
        public ICommand AcceptInviteToRoomCommand
        {
            get { return _acceptInviteToRoomCommand; }
            set
            {
                if(_acceptInviteToRoomCommand == value) return;
                _acceptInviteToRoomCommand = value;
                RaisedPropertyChanged(()=>AcceptInviteToRoomCommand);
            }
        }

        /// <summary>
        /// Command for changing layout option; it does not update SelectedLayoutOption, which
        /// changes only through its setter.
        /// </summary>
        public ICommand ChangeLayoutOptionCommand
        {
            get { return _changeLayoutOptionCommand; }
            set
            {
                if(_changeLayoutOptionCommand == value) return;
                _changeLayoutOptionCommand = value;
                RaisedPropertyChanged(()=>ChangeLayoutOptionCommand);
            }
        }

        /// <summary>
        /// Command for choosing a shared window; SelectedWindowDesktopModel is not set by this
        /// class when it runs.
        /// </summary>
        public ICommand SelectShareWindowCommand
        {
            get { return _selectShareWindowCommand; }
            set
            {
                if(_selectShareWindowCommand == value) return;
                _selectShareWindowCommand = value;
                RaisedPropertyChanged(()=>SelectShareWindowCommand);
            }
        }

        /// <summary>
        /// Command for opening layout options; IsOpenLayoutOption is a separate flag.
        /// </summary>
        public ICommand OpenLayoutOptionCommand
        {
            get { return _openLayoutOptionCommand; }
            set
            {
                if(_openLayoutOptionCommand == value) return;
                _openLayoutOptionCommand = value;
                RaisedPropertyChanged(()=>OpenLayoutOptionCommand);
            }
        }

        /// <summary>
        /// Command for auto layout; IsAutoLayout changes only through its own setter.
        /// </summary>
        public ICommand ChangeAutoLayoutCommand
        {
            get { return _changeAutoLayoutCommand; }
            set
            {
                if(_changeAutoLayoutCommand == value) return;
                _changeAutoLayoutCommand = value;
                RaisedPropertyChanged(()=>ChangeAutoLayoutCommand);
            }
        }

        /// <summary>
        /// Public name differs from the backing field's spelling; renaming either needs both the
        /// field and the lambda checked.
        /// </summary>
        public ICommand VolumeMouseDownCommand
        {
            get { return _volumumeMouseDownCommand; }
            set
            {
                if(_volumumeMouseDownCommand == value) return;
                _volumumeMouseDownCommand = value;
                RaisedPropertyChanged(()=>VolumeMouseDownCommand);
            }
        }

        /// <summary>
        /// Mouse-up partner of VolumeMouseDownCommand; neither command is called by this class.
        /// </summary>
        public ICommand VolumeMouseUpCommand
        {
            get { return _volumumeMouseUpCommand; }
            set
            {
                if(_volumumeMouseUpCommand == value) return;
                _volumumeMouseUpCommand = value;
                RaisedPropertyChanged(()=>VolumeMouseUpCommand);
            }
        }

        /// <summary>
        /// Command for ending the conference; EndConferenceCaption is stored separately.
        /// </summary>
        public ICommand ConferenceEndCommand
        {
            get { return _conferenceEndCommand; }
            set
            {
                if(_conferenceEndCommand == value) return;
                _conferenceEndCommand = value;
                RaisedPropertyChanged(()=>ConferenceEndCommand);
            }
        }

        /// <summary>
        /// Enum equality compares the underlying value, so reassigning the current mode raises
        /// nothing.
        /// </summary>
        public LayoutPreviewMode PreviewMode
        {
            get { return _previewMode; }
            set
            {
                if(_previewMode == value) return;
                _previewMode = value;
                RaisedPropertyChanged(()=>PreviewMode);
            }
        }

        /// <summary>
        /// The desktop-open and panel-open flags are independent; setting one does not change the
        /// other.
        /// </summary>
        public bool IsShareWindowDesktopOpen
        {
            get { return _isShareWindowDesktopOpen; }
            set
            {
                if(_isShareWindowDesktopOpen == value) return;
                _isShareWindowDesktopOpen = value;
                RaisedPropertyChanged(()=>IsShareWindowDesktopOpen);
            }
        }

        /// <summary>
        /// Panel flag, separate from IsShareWindowDesktopOpen.
        /// </summary>
        public bool IsShareWindowPanelOpen
        {
            get { return _isShareWindowPanelOpen; }
            set
            {
                if(_isShareWindowPanelOpen == value) return;
                _isShareWindowPanelOpen = value;
                RaisedPropertyChanged(()=>IsShareWindowPanelOpen);
            }
        }

        /// <summary>
        /// BitmapImage does not overload ==, so a new image object with the same picture still
        /// notifies.
        /// </summary>
        public BitmapImage MicrophoneImage
        {
            get { return _microphoneImage; }
            set
            {
                if(_microphoneImage == value) return;
                _microphoneImage = value;
                RaisedPropertyChanged(()=>MicrophoneImage);
            }
        }

        /// <summary>
        /// Command for sharing a window; it is distinct from ShareWindowDesktopCommand and
        /// SelectShareWindowCommand.
        /// </summary>
        public ICommand ShareWindowCommand
        {
            get { return _shareWindowCommand; }
            set
            {
                if(_shareWindowCommand == value) return;
                _shareWindowCommand = value;
                RaisedPropertyChanged(()=>ShareWindowCommand);
            }
        }

        /// <summary>
        /// Command for self preview; PreviewMode is not changed by this class when it runs.
        /// </summary>
        public ICommand PreviewSelfCommand
        {
            get { return _previewSelfCommand; }
            set
            {
                if(_previewSelfCommand == value) return;
                _previewSelfCommand = value;
                RaisedPropertyChanged(()=>PreviewSelfCommand);
            }
        }

        /// <summary>
        /// Command for the layout view, held by reference like the others.
        /// </summary>
        public ICommand LayoutViewCommand
        {
            get { return _layoutViewCommand; }
            set
            {
                if(_layoutViewCommand == value) return;
                _layoutViewCommand = value;
                RaisedPropertyChanged(()=>LayoutViewCommand);
            }
        }

        /// <summary>
        /// Changing this flag does not update MicrophoneImage, so code that toggles one must set
        /// the other if they are meant to match.
        /// </summary>
        public bool IsMicrophoneAvailable
        {
            get { return _isMicrophoneAvailable; }
            set
            {
                if(_isMicrophoneAvailable == value) return;
                _isMicrophoneAvailable = value;
                RaisedPropertyChanged(()=>IsMicrophoneAvailable);
            }
        }

        /// <summary>
        /// Full-screen command; IsInFullScreen is a separate flag that this class never flips.
        /// </summary>
        public ICommand FullScreenCommand
        {
            get { return _fullScreenCommand; }
            set
            {
                if(_fullScreenCommand == value) return;
                _fullScreenCommand = value;
                RaisedPropertyChanged(()=>FullScreenCommand);
            }
        }

        /// <summary>
        /// Recording availability, IsInRecording and IsOpenRecorder are three independent flags;
        /// none is derived from another.
        /// </summary>
        public bool IsRecordingAvalaible
        {
            get { return _isRecordingAvalaible; }
            set
            {
                if(_isRecordingAvalaible == value) return;
                _isRecordingAvalaible = value;
                RaisedPropertyChanged(()=>IsRecordingAvalaible);
            }
        }

        /// <summary>
        /// Speaker image, set independently of IsSpeakerAvailable and IsOpenSpeaker.
        /// </summary>
        public BitmapImage SpeakerImage
        {
            get { return _speakerImage; }
            set
            {
                if(_speakerImage == value) return;
                _speakerImage = value;
                RaisedPropertyChanged(()=>SpeakerImage);
            }
        }

        /// <summary>
        /// Toolbar flag; it is stored alone and no other property here reads it.
        /// </summary>
        public bool IsToolbarAvalaible
        {
            get { return _isToolbarAvalaible; }
            set
            {
                if(_isToolbarAvalaible == value) return;
                _isToolbarAvalaible = value;
                RaisedPropertyChanged(()=>IsToolbarAvalaible);
            }
        }
        /// <summary>
        /// Camera image, set independently of IsCameraAvailable.
        /// </summary>
        public BitmapImage CameraImage
        {
            get { return _cameraImage; }
            set
            {
                if(_cameraImage == value) return;
                _cameraImage = value;
                RaisedPropertyChanged(()=>CameraImage);
            }
        }

        /// <summary>
        /// Speaker availability flag; reassigning the same bool raises nothing.
        /// </summary>
        public bool IsSpeakerAvailable
        {
            get { return _isSpeakerAvailable; }
            set
            {
                if(_isSpeakerAvailable == value) return;
                _isSpeakerAvailable = value;
                RaisedPropertyChanged(()=>IsSpeakerAvailable);
            }
        }

        /// <summary>
        /// string == compares text ordinally and case-sensitively: a distinct string with identical
        /// text raises nothing, while text that differs only in case does notify.
        /// </summary>
        public string SelectedShareUrl
        {
            get { return _selectedShareUrl; }
            set
            {
                if(_selectedShareUrl == value) return;
                _selectedShareUrl = value;
                RaisedPropertyChanged(()=>SelectedShareUrl);
            }
        }

        /// <summary>
        /// double == means NaN never equals the field, so each NaN assignment notifies; 0.0 and
        /// -0.0 compare equal, so switching between them is ignored.
        /// </summary>
        public double MicrophoneVolume
        {
            get { return _microphoneVolume; }
            set
            {
                // Example: with the field at 0.5, setting 0.5 returns here with no event; setting
                // 0.75 stores it and raises one change.
                if(_microphoneVolume == value) return;
                _microphoneVolume = value;
                RaisedPropertyChanged(()=>MicrophoneVolume);
            }
        }

        /// <summary>
        /// No range or link to IsInRecording is enforced; the value is stored as given.
        /// </summary>
        public double RecorderStopValue
        {
            get { return _recorderStopValue; }
            set
            {
                if(_recorderStopValue == value) return;
                _recorderStopValue = value;
                RaisedPropertyChanged(()=>RecorderStopValue);
            }
        }

        /// <summary>
        /// Flag for the layout option panel; OpenLayoutOptionCommand does not change it here.
        /// </summary>
        public bool IsOpenLayoutOption
        {
            get { return _isOpenLayoutOption; }
            set
            {
                if(_isOpenLayoutOption == value) return;
                _isOpenLayoutOption = value;
                RaisedPropertyChanged(()=>IsOpenLayoutOption);
            }
        }

        /// <summary>
        /// Camera availability flag; IsCameraCapture is tracked separately.
        /// </summary>
        public bool IsCameraAvailable
        {
            get { return _isCameraAvailable; }
            set
            {
                if(_isCameraAvailable == value) return;
                _isCameraAvailable = value;
                RaisedPropertyChanged(()=>IsCameraAvailable);
            }
        }

        /// <summary>
        /// Record command; IsInRecording is not toggled by this class.
        /// </summary>
        public ICommand RecordCommand
        {
            get { return _recordCommand; }
            set
            {
                if(_recordCommand == value) return;
                _recordCommand = value;
                RaisedPropertyChanged(()=>RecordCommand);
            }
        }

        /// <summary>
        /// IsShareAvailable and IsOtherShareAvailable are separate flags with no rule linking them
        /// in this class.
        /// </summary>
        public bool IsShareAvailable
        {
            get { return _isShareAvailable; }
            set
            {
                if(_isShareAvailable == value) return;
                _isShareAvailable = value;
                RaisedPropertyChanged(()=>IsShareAvailable);
            }
        }

        /// <summary>
        /// Microphone-open flag; it does not change MicrophoneImage or IsMicrophoneAvailable.
        /// </summary>
        public bool IsOpenMicrophone
        {
            get { return _isOpenMicrophone; }
            set
            {
                if(_isOpenMicrophone == value) return;
                _isOpenMicrophone = value;
                RaisedPropertyChanged(()=>IsOpenMicrophone);
            }
        }

        /// <summary>
        /// Recorder-open flag, independent of IsInRecording.
        /// </summary>
        public bool IsOpenRecorder
        {
            get { return _isOpenRecorder; }
            set
            {
                if(_isOpenRecorder == value) return;
                _isOpenRecorder = value;
                RaisedPropertyChanged(()=>IsOpenRecorder);
            }
        }

        /// <summary>
        /// Caption text compared by content, so reassigning the same words raises nothing.
        /// </summary>
        public string EndConferenceCaption
        {
            get { return _endConferenceCaption; }
            set
            {
                if(_endConferenceCaption == value) return;
                _endConferenceCaption = value;
                RaisedPropertyChanged(()=>EndConferenceCaption);
            }
        }

        /// <summary>
        /// Second sharing flag, set independently of IsShareAvailable.
        /// </summary>
        public bool IsOtherShareAvailable
        {
            get { return _isOtherShareAvailable; }
            set
            {
                if(_isOtherShareAvailable == value) return;
                _isOtherShareAvailable = value;
                RaisedPropertyChanged(()=>IsOtherShareAvailable);
            }
        }

        /// <summary>
        /// Elapsed time is kept as text, so formatting happens in whatever code sets it; writing
        /// the same text on a later tick raises no change.
        /// </summary>
        public string ConferenceTime
        {
            get { return _conferenceTime; }
            set
            {
                if(_conferenceTime == value) return;
                _conferenceTime = value;
                RaisedPropertyChanged(()=>ConferenceTime);
            }
        }

        /// <summary>
        /// Same double rules as MicrophoneVolume, with no clamping.
        /// </summary>
        public double SpeakerVolume
        {
            get { return _speakerVolume; }
            set
            {
                if(_speakerVolume == value) return;
                _speakerVolume = value;
                RaisedPropertyChanged(()=>SpeakerVolume);
            }
        }

        /// <summary>
        /// Capture flag, independent of IsCameraAvailable and CameraImage.
        /// </summary>
        public bool IsCameraCapture
        {
            get { return _isCameraCapture; }
            set
            {
                if(_isCameraCapture == value) return;
                _isCameraCapture = value;
                RaisedPropertyChanged(()=>IsCameraCapture);
            }
        }

        /// <summary>
        /// Set only through this setter; running FullScreenCommand does not change it here.
        /// </summary>
        public bool IsInFullScreen
        {
            get { return _isInFullScreen; }
            set
            {
                if(_isInFullScreen == value) return;
                _isInFullScreen = value;
                RaisedPropertyChanged(()=>IsInFullScreen);
            }
        }

        /// <summary>
        /// Chat availability flag, independent of ConferenceChatCommand.
        /// </summary>
        public bool IsAvailableChat
        {
            get { return _isAvailableChat; }
            set
            {
                if(_isAvailableChat == value) return;
                _isAvailableChat = value;
                RaisedPropertyChanged(()=>IsAvailableChat);
            }
        }

        /// <summary>
        /// Speaker-open flag, separate from IsSpeakerAvailable.
        /// </summary>
        public bool IsOpenSpeaker
        {
            get { return _isOpenSpeaker; }
            set
            {
                if(_isOpenSpeaker == value) return;
                _isOpenSpeaker = value;
                RaisedPropertyChanged(()=>IsOpenSpeaker);
            }
        }

        /// <summary>
        /// Recording state flag; RecordCommand does not change it in this class.
        /// </summary>
        public bool IsInRecording
        {
            get { return _isInRecording; }
            set
            {
                if(_isInRecording == value) return;
                _isInRecording = value;
                RaisedPropertyChanged(()=>IsInRecording);
            }
        }

        /// <summary>
        /// Talking state flag; accepting or rejecting a call does not set it here.
        /// </summary>
        public bool IsInTalking
        {
            get { return _isInTalking; }
            set
            {
                if(_isInTalking == value) return;
                _isInTalking = value;
                RaisedPropertyChanged(()=>IsInTalking);
            }
        }

        /// <summary>
        /// Auto-layout flag, changed only through this setter and not by ChangeAutoLayoutCommand.
        /// </summary>
        public bool IsAutoLayout
        {
            get { return _isAutoLayout; }
            set
            {
                if(_isAutoLayout == value) return;
                _isAutoLayout = value;
                RaisedPropertyChanged(()=>IsAutoLayout);
            }
        }
        
        /// <summary>
        /// Empty: nothing is created here, so until other code assigns them, command bindings see
        /// null commands and collection bindings see null sources.
        /// </summary>
        public ConferenceViewModel()
        {     
        }
    }
}
