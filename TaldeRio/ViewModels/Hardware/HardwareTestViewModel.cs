/*
 * Holds the state of a hardware check screen for camera, speaker and microphone. It records which
 * test is showing, whether each test is running, captions, the microphone level, the latest camera
 * frame, the camera names and the commands a view binds to. Each setter returns on an equal value;
 * otherwise it stores the value and announces it through a lambda naming the property. The
 * commands are assigned from outside, and nothing here keeps the running flags consistent with
 * each other.
 */
using System.Drawing;
using System.Windows.Input;
using Minolor.Common.Collections;
using Minolor.Common.ServiceLocators;
using Minolor.Core.ViewModel;
using Minolor.Core.View;
using Minolor.UI.WPF.Common.ViewModels;

namespace TaldeRio.ViewModels.Hardware

{
    [Dependency(typeof(IHardwareTestViewModel), typeof(HardwareTestViewModel), true)]
    public class HardwareTestViewModel : UIViewModel, IHardwareTestViewModel
    {
        #region Private Members
        private bool _isInBackState;
        private bool _isInCaptureCamera;
        private bool _speakerTestStarted;
        private string _speakerTestCaption;
        /// <summary>
        /// Image here is System.Drawing.Image, from the using at the top, not a WPF image type. WPF
        /// elements cannot use it directly as an image source.
        /// </summary>
        private Image _frame;
        /// <summary>
        /// Nullable, so null, true and false are three distinct states. On bool?, null equals null,
        /// so repeating null returns early, while a move from null to false notifies.
        /// </summary>
        private bool? _microphoneTestStarted;
        private string _microphoneTestCaption;
        private ICommand _showCameraTestCommand;
        private ICommand _showSpeakerTestCommand;
        private int _microphoneTestProgressLevel;
        private ICommand _speakerStartTestCommand;
        private ICommand _backToHardwareListCommand;
        private ICommand _showMicrophoneTestCommand;
        private ICommand _startCaptureCameraCommand;
        private ICommand _microphoneStartTestCommand;
        private ObservableCollection<string> _cameras;

        #endregion

        #region Public Properties

        /// <summary>
        /// IsInBackState and IsInCaptureCamera are independent flags; nothing here clears one when
        /// the other is set.
        /// </summary>
        public bool IsInBackState
        {
            get { return _isInBackState; }
            set
            {
                if (_isInBackState == value) return;
                _isInBackState = value;
                RaisedPropertyChanged(() => IsInBackState);
            }
        }

        public bool IsInCaptureCamera
        {
            get { return _isInCaptureCamera; }
            set
            {
                if (_isInCaptureCamera == value) return;
                _isInCaptureCamera = value;
                RaisedPropertyChanged(() => IsInCaptureCamera);
            }
        }

        /// <summary>
        /// The speaker test uses a two-state bool, unlike the microphone's three-state bool?.
        /// </summary>
        public bool SpeakerTestStarted
        {
            get { return _speakerTestStarted; }
            set
            {
                if (_speakerTestStarted == value) return;
                _speakerTestStarted = value;
                RaisedPropertyChanged(() => SpeakerTestStarted);
            }
        }

        public string SpeakerTestCaption
        {
            get { return _speakerTestCaption; }
            set
            {
                if (_speakerTestCaption == value) return;
                _speakerTestCaption = value;
                RaisedPropertyChanged(() => SpeakerTestCaption);
            }
        }

        public Image Frame
        {
            get { return _frame; }
            set
            {
                // This is a reference test, so each new Image object notifies even with identical
                // pixels. The setter neither disposes the old frame nor copies the new one; it
                // only swaps the reference.
                if (_frame == value) return;
                _frame = value;
                RaisedPropertyChanged(() => Frame);
            }
        }

        public bool? MicrophoneTestStarted
        {
            get { return _microphoneTestStarted; }
            set
            {
                if (_microphoneTestStarted == value)
                    return;
                _microphoneTestStarted = value;
                RaisedPropertyChanged(() => MicrophoneTestStarted);
            }
        }

        public string MicrophoneTestCaption
        {
            get { return _microphoneTestCaption; }
            set
            {
                if (_microphoneTestCaption == value)
                    return;
                _microphoneTestCaption = value;
                RaisedPropertyChanged(() => MicrophoneTestCaption);
            }
        }


        /// <summary>
        /// Assigning the same command instance again returns without notifying, and a null command
        /// is stored like any other value.
        /// </summary>
        public ICommand ShowCameraTestCommand
        {
            get { return _showCameraTestCommand; }
            set
            {
                if (_showCameraTestCommand == value) return;
                _showCameraTestCommand = value;
                RaisedPropertyChanged(() => ShowCameraTestCommand);
            }
        }

        /// <summary>
        /// Any int is stored; no clamping to a range is done here.
        /// </summary>
        public int MicrophoneTestProgressLevel
        {
            get { return _microphoneTestProgressLevel; }
            set
            {
                if (_microphoneTestProgressLevel == value) return;
                _microphoneTestProgressLevel = value;
                RaisedPropertyChanged(() => MicrophoneTestProgressLevel);
            }
        }

        public ICommand ShowSpeakerTestCommand
        {
            get { return _showSpeakerTestCommand; }
            set
            {
                if (_showSpeakerTestCommand == value) return;
                _showSpeakerTestCommand = value;
                RaisedPropertyChanged(() => ShowSpeakerTestCommand);
            }
        }

        public ICommand SpeakerStartTestCommand
        {
            get { return _speakerStartTestCommand; }
            set
            {
                if (_speakerStartTestCommand == value) return;
                _speakerStartTestCommand = value;
                RaisedPropertyChanged(() => SpeakerStartTestCommand);
            }
        }

        public ICommand BackToHardwareListCommand
        {
            get { return _backToHardwareListCommand; }
            set
            {
                if (_backToHardwareListCommand == value) return;
                _backToHardwareListCommand = value;
                RaisedPropertyChanged(() => BackToHardwareListCommand);
            }
        }

        public ICommand ShowMicrophoneTestCommand
        {
            get { return _showMicrophoneTestCommand; }
            set
            {
                if (_showMicrophoneTestCommand == value) return;
                _showMicrophoneTestCommand = value;
                RaisedPropertyChanged(() => ShowMicrophoneTestCommand);
            }
        }

        public ICommand StartCaptureCameraCommand
        {
            get { return _startCaptureCameraCommand; }
            set
            {
                if (_startCaptureCameraCommand == value) return;
                _startCaptureCameraCommand = value;
                RaisedPropertyChanged(() => StartCaptureCameraCommand);
            }
        }

        public ICommand MicrophoneStartTestCommand
        {
            get { return _microphoneStartTestCommand; }
            set
            {
                if (_microphoneStartTestCommand == value) return;
                _microphoneStartTestCommand = value;
                RaisedPropertyChanged(() => MicrophoneStartTestCommand);

            }
        }

        /// <summary>
        /// Only replacing the list goes through this setter; adding or removing camera names inside
        /// it does not. A new collection with equal contents still notifies, because the test is by
        /// reference.
        /// </summary>
        public ObservableCollection<string> Cameras
        {
            get { return _cameras; }
            set
            {
                if (_cameras == value)
                    return;
                _cameras = value;
                RaisedPropertyChanged(()=>Cameras);
            }
        }
        #endregion



    }
}
