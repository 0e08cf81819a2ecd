/*
 * Passes the base recorder's callbacks on to a conference view model, which the constructor stores
 * for later use: starting sets the recording flag, progress updates the stop value, and stopping
 * clears the recording and recorder-open flags.
 */
using ClientSideRecorder;
using Minolor.UI.WPF.Common.ViewModels;

namespace TaldeRio.Controllers
{
    class ClientSideRecorderController : Recorder
    {
        public ClientSideRecorderController(string applicationDirectory, string dataDirectory, IConferenceViewModel viewModel)
            : base(applicationDirectory, dataDirectory)
        {
            this.ViewModel = viewModel;
        }

        private IConferenceViewModel ViewModel;

        protected override void RecordingStarted()
        {
            ViewModel.IsInRecording = true;
            // The stop value also carries progress percentages, so it is reset to 0 when a
            // recording starts.
            ViewModel.RecorderStopValue = 0;
        }

        protected override void RecordingStopped()
        {
            ViewModel.IsInRecording = false;
            ViewModel.IsOpenRecorder = false;
        }

        protected override void Progress(int percent)
        {
            ViewModel.RecorderStopValue = percent;
        }
    }
}
