using System.Drawing;
using System.Windows.Input;
using Minolor.Common.Collections;
using Minolor.Core.ViewModel;

namespace Minolor.UI.WPF.Common.ViewModels
{
    /// <summary>
    /// The hardware test's view model: the list of tests, and the state and commands of the
    /// speaker, microphone and camera tests.
    /// </summary>
    public interface IHardwareTestViewModel : IUIViewModel
    {
        bool IsInBackState { get; set; }
        ICommand BackToHardwareListCommand { get; set; }

        ICommand ShowSpeakerTestCommand { get; set; }
        ICommand SpeakerStartTestCommand { get; set; }
        bool SpeakerTestStarted { get; set; }
        string SpeakerTestCaption { get; set; }

        ICommand ShowMicrophoneTestCommand { get; set; }
        ICommand MicrophoneStartTestCommand { get; set; }
        bool? MicrophoneTestStarted { get; set; }
        string MicrophoneTestCaption { get; set; }
        int MicrophoneTestProgressLevel { get; set; }

        ICommand ShowCameraTestCommand { get; set; }
        ICommand StartCaptureCameraCommand { get; set; }
        bool IsInCaptureCamera { get; set; }
        ObservableCollection<string> Cameras { get; set; }
        Image Frame { get; set; }
    }
}
