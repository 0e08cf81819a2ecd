/*
 * Declares what the conference window binds to: a clock and an end caption, toolbar flags, the
 * layout choice, the audio and camera state of each device, recording, screen sharing, three
 * statistics lists and the answers to calls and invitations. Every property can be read and set,
 * so the controller can push state in and the views can write the user's choices back.
 */
using System.Windows.Input;
using Minolor.Common.Collections;
using Minolor.Common.Data.Model;
using Minolor.Core.ViewModel;
using Minolor.UI.WPF.Common.Models;
using Minolor.VideoInfra;
using Minolor.VideoInfra.Models;

namespace Minolor.UI.WPF.Common.ViewModels
{
    /// <summary>
    /// The conference window's view model as the conference controller, the conference views and
    /// the modules (through IConferenceController.ViewModelCore) use it.
    /// </summary>
    public interface IConferenceViewModel : IUIViewModel
    {
        Setting CurrentSetting { get; set; }
        string ConferenceTime { get; set; }
        string EndConferenceCaption { get; set; }
        double RecorderStopValue { get; set; }
        bool IsAvailableChat { get; set; }
        bool IsToolbarAvalaible { get; set; }
        bool IsInTalking { get; set; }
        bool IsInFullScreen { get; set; }
        bool IsAutoLayout { get; set; }
        /// <summary>
        /// Layout choice: LayoutItems offers the options, SelectedLayoutOption is the current one,
        /// and IsOpenLayoutOption tells whether the picker is open.
        /// </summary>
        LayoutPreviewMode PreviewMode { get; set; }
        ObservableCollection<ConferenceLayoutOptionModel> LayoutItems { get; set; }
        ConferenceLayoutOptionModel SelectedLayoutOption { get; set; }
        bool IsOpenLayoutOption { get; set; }
        /// <summary>
        /// Microphone, speaker and camera follow one pattern: an Available flag, an Open or capture
        /// flag and, for the two audio devices, a volume held as a double whose range the interface
        /// does not fix.
        /// </summary>
        bool IsMicrophoneAvailable { get; set; }
        bool IsOpenMicrophone { get; set; }
        double MicrophoneVolume { get; set; }
        bool IsSpeakerAvailable { get; set; }
        bool IsOpenSpeaker { get; set; }
        double SpeakerVolume { get; set; }
        bool IsCameraAvailable { get; set; }
        bool IsCameraCapture { get; set; }
        bool IsRecordingAvalaible { get; set; }
        bool IsOpenRecorder { get; set; }
        bool IsInRecording { get; set; }
        /// <summary>
        /// Sharing state: the two Available flags, which of the two share panels is open, the
        /// windows or desktops offered together with the chosen one, and ShareUrls.
        /// </summary>
        bool IsShareAvailable { get; set; }
        bool IsOtherShareAvailable { get; set; }
        bool IsShareWindowPanelOpen { get; set; }
        bool IsShareWindowDesktopOpen { get; set; }
        ObservableCollection<WindowDesktopAppModel> WindowDesktopModels { get; set; }
        WindowDesktopAppModel SelectedWindowDesktopModel { get; set; }
        ObservableCollection<string> ShareUrls { get; set; }
        ObservableCollection<ParticipantInfoModel> ParticipantInfoSource { get; set; }
        ObservableCollection<ConferenceBandwidthInfoModel> BandwidthInfoSource { get; set; }
        ObservableCollection<ConferenceShaperInfoModel> ConferenceShaperInfoSource { get; set; }
        /// <summary>
        /// The commands are settable properties, so the object that owns the view model assigns
        /// their handlers.
        /// </summary>
        ICommand ConferenceEndCommand { get; set; }
        ICommand ConferenceChatCommand { get; set; }
        ICommand FullScreenCommand { get; set; }
        ICommand PreviewSelfCommand { get; set; }
        ICommand OpenLayoutOptionCommand { get; set; }
        ICommand ChangeLayoutOptionCommand { get; set; }
        ICommand ChangeAutoLayoutCommand { get; set; }
        ICommand OpenAsSeparateWindowCommand { get; set; }
        ICommand MicrophoneAvalaibilityCommand { get; set; }
        ICommand OpenMicrophoneTrackerCommand { get; set; }
        ICommand MicrophoneVolumeChangedCommand { get; set; }
        ICommand SpeakerAvalaibilityCommand { get; set; }
        ICommand OpenSpeakerTrackerCommand { get; set; }
        ICommand SpeakerVolumeChangedCommand { get; set; }
        ICommand CameraAvalaibilityCommand { get; set; }
        ICommand RecordCommand { get; set; }
        ICommand ShareWindowCommand { get; set; }
        ICommand ShareWindowDesktopCommand { get; set; }
        ICommand SelectShareWindowCommand { get; set; }
        ICommand SelectShareUrlWindowCommand { get; set; }
        /// <summary>
        /// An incoming call and a room invitation each get one accept command and one reject
        /// command.
        /// </summary>
        ICommand AcceptIncommingCallCommand { get; set; }
        ICommand RejectIncommingCallCommand { get; set; }
        ICommand AcceptInviteToRoomCommand { get; set; }
        ICommand RejectInviteToRoomCommand { get; set; }
    }
}
