/*
 * Runs a hardware check screen that switches between a list view and separate camera, speaker and
 * microphone test views, all bound to one shared view model. Initialized wires the view-model
 * commands to toggle actions that start or stop playback, capture or recording on the Recorder
 * singleton, and it fills the camera list. Each toggle keeps its state in view-model flags:
 * SpeakerTestStarted, IsInCaptureCamera and the three-state MicrophoneTestStarted.
 * StopHardwareAllTest reads those flags to shut down whatever is running. Going back to the list
 * and pausing the controller both run that shutdown first. Captured camera frames arrive through
 * an event, are cloned, and are swapped into the view model on the dispatcher.
 */
using Minolor.Common;
using Minolor.Common.Collections;
using Minolor.Common.Commands;
using Minolor.Common.Context;
using Minolor.Common.IO;
using Minolor.Common.Loggers;
using Minolor.Common.ServiceLocators;
using Minolor.Core.Controller;
using Minolor.Core.Resource;
using Minolor.UI.WPF.Common;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.UI.WPF.Common.ViewModels;
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Controls;
using Minolor.Common.Helpers;
using Minolor.VideoInfra;
using System;
using System.Drawing;
using System.Linq;
using System.Windows;

namespace TaldeRio.Controllers
{
    [Dependency(typeof(IHardwareTestController), typeof(HardwareTestController))]
    public class HardwareTestController : UIController, IHardwareTestController
    {
        #region constructors

        public HardwareTestController(IHardwareTestView view, IHardwareTestViewModel viewModel, IHardwareTestHeaderView headerView, Minolor.Core.Host.IHost host)
            : base(view, viewModel, host)
        {
            // The `as` cast leaves ViewCore null if the base view is not an IHardwareTestView, and
            // every later view-content assignment would then throw.
            ViewCore = base.ViewCore as IHardwareTestView;
            ViewModelCore = base.ViewModelCore as IHardwareTestViewModel;
            TitleView = headerView;
            if (TitleView != null)
            {
                // The header binds to the same view model as the body, so IsInBackState and the
                // commands drive both parts.
                TitleView.DataContext = ViewModelCore;
            }
        }

        #endregion

        #region public

        public IHardwareTestView ViewCore { get; set; }

        public IHardwareTestViewModel ViewModelCore { get; set; }

        #endregion

        #region protected

        protected override void Initialized()
        {
            base.Initialized();

            // IsInBackState is true only while a test view replaces the list, as ShowTestView and
            // GotoListView set it.
            ViewModelCore.IsInBackState = false;
            ViewModelCore.ShowCameraTestCommand = new RelayCommand((action) => ShowCameraTestViewAction());
            ViewModelCore.ShowSpeakerTestCommand = new RelayCommand((action) => ShowSpeakerTestViewAction());
            ViewModelCore.ShowMicrophoneTestCommand = new RelayCommand((action) => ShowMicrophoneTestViewAction());
            ViewModelCore.BackToHardwareListCommand = new RelayCommand((action) => GotoListView());
            // These three commands receive the command parameter; for the camera command the
            // parameter is the selected camera key, and CanStartCaptureCamera gates it.
            ViewModelCore.SpeakerStartTestCommand = new RelayCommand(SpeakerStarteTestAction);
            ViewModelCore.MicrophoneStartTestCommand = new RelayCommand(MicrophoneStartTestAction);
            ViewModelCore.StartCaptureCameraCommand = new RelayCommand(StartCaptureCameraAction, CanStartCaptureCamera);
            ViewModelCore.SpeakerTestCaption = ResourceManager.Instance.FindStringResource("SpeakerOperationButtonCaption");
            ViewModelCore.MicrophoneTestCaption = ResourceManager.Instance.FindStringResource("MicrophoneOperationButtonCaption");

            // Only the device names are kept, and the list is built once here, so cameras attached
            // later do not appear.
            ViewModelCore.Cameras = new ObservableCollection<string>(Recorder.GetInstance().GetInputCamreas().Select((s) => s.Name));

            // GotoListView also runs StopHardwareAllTest, which resets both captions and sets
            // MicrophoneTestStarted to null, the idle state the microphone toggle starts from.
            GotoListView();
        }

        #endregion

        #region private methods

        private void ShowMicrophoneTestViewAction()
        {
            var testView = IocContainer.Instance.Resolve<IMicrophoneTestView>();
            ShowTestView(testView);
        }

        private void ShowSpeakerTestViewAction()
        {
            var testView = IocContainer.Instance.Resolve<ISpeakerTestView>();
            ShowTestView(testView);
        }

        private void ShowCameraTestViewAction()
        {
            var testView = IocContainer.Instance.Resolve<ICameraTestView>();
            ShowTestView(testView);
        }

        /// <summary>
        /// Every test view gets the same view model, so the toggle commands bound in Initialized
        /// reach whichever view is shown.
        /// </summary>
        private void ShowTestView(Minolor.Core.View.IView testView)
        {
            ViewModelCore.IsInBackState = true;
            testView.DataContext = ViewModelCore;
            ViewCore.TestViewContent = testView;
        }

        private void GotoListView()
        {
            // Stopping before the views are swapped keeps playback, capture or recording from
            // outliving the test view that started it.
            StopHardwareAllTest();

            ViewModelCore.IsInBackState = false;
            var listView = IocContainer.Instance.Resolve<IHardwareTestListView>();
            listView.DataContext = ViewModelCore;
            ViewCore.TestViewContent = listView;
        }

        private void StopHardwareAllTest()
        {
            // This is called unconditionally because either the speaker test or the playback phase
            // of the microphone test may be looping sound.
            Recorder.GetInstance().StopPlaySoundLoop();

            if (ViewModelCore.IsInCaptureCamera)
            {
                // Unsubscribing first stops new frames from being posted while the camera shuts
                // down.
                Recorder.GetInstance().VideoFrameCaptured -= new EventHandler<Minolor.Common.IO.CaptureFrameEventArgs>(HardwareTestController_VideoFrameCaptured);

                // Disposal and StopCaptureCamera run on the dispatcher, queued behind any frame
                // swaps already posted by the frame handler, so the bitmap is not disposed while
                // an earlier swap still holds it.
                Dispatcher.InvokeAsync(() =>
                {
                    if (ViewModelCore.Frame != null)
                    {
                        ViewModelCore.Frame.Dispose();
                    }

                    ViewModelCore.Frame = null;
                    Recorder.GetInstance().StopCaptureCamera();
                });
            }

            // Only the recording phase (true) needs StopVoiceRecording; the playback phase (false)
            // was already ended by StopPlaySoundLoop above.
            if (ViewModelCore.MicrophoneTestStarted == true)
            {
                Recorder.GetInstance().StopVoiceRecording();
            }

            ViewModelCore.IsInCaptureCamera = false;
            ViewModelCore.SpeakerTestStarted = false;
            // Null is the idle state of the microphone cycle, so the next press starts recording.
            ViewModelCore.MicrophoneTestStarted = null;
            ViewModelCore.MicrophoneTestCaption = ResourceManager.Instance.FindStringResource("MicrophoneOperationButtonCaption");
            ViewModelCore.SpeakerTestCaption = ResourceManager.Instance.FindStringResource("SpeakerOperationButtonCaption");
        }

        private bool CanStartCaptureCamera(object obj)
        {
            // Example: with no camera selected (null) or an empty key the command is disabled, and
            // it is also disabled while a conference is active.
            return !UserIsInconference() && obj != null && !string.IsNullOrEmpty(obj.ToString());
        }

        private bool UserIsInconference()
        {
            var isInConference = ClientContext.Current.Session["isinconference"];
            Log.SetInfolog(123456, $"IsInConference{isInConference}", WhoisLog.Client, CategoryLog.Manager);
            // A missing session entry counts as not in a conference; a present entry must be a
            // boxed bool, or the cast throws.
            return isInConference != null && (bool)isInConference;
        }

        private static string GetCurrentSpeaker()
        {
            return VendorManager.Instance.GetCurrentSpeaker();
        }

        private static string GetCurrentMicrophone()
        {
            return VendorManager.Instance.GetCurrentMicrophone();
        }

        #endregion

        #region action times test

        private void SpeakerStarteTestAction(object obj)
        {
            // The flag is flipped first, so a false result here means the user pressed stop.
            ViewModelCore.SpeakerTestStarted = !ViewModelCore.SpeakerTestStarted;

            if (!ViewModelCore.SpeakerTestStarted)
            {
                Recorder.GetInstance().StopPlaySoundLoop();

                ViewModelCore.SpeakerTestCaption = ResourceManager.Instance.FindStringResource("SpeakerOperationButtonCaption");

                return;
            }

            var fileName = AppDomain.CurrentDomain.BaseDirectory + @"Media\newcaller.wav";

            var currentSpeaker = GetCurrentSpeaker();

            // With no current speaker the flag is reverted and the caption stays unchanged, so the
            // button still reads as start.
            if (string.IsNullOrEmpty(currentSpeaker))
            {
                ViewModelCore.SpeakerTestStarted = false;
                return;
            }

            // A failed start also reverts the flag, leaving the caption as it was.
            if (!Recorder.GetInstance().StartPlaySoundLoop(fileName, currentSpeaker))
            {
                ViewModelCore.SpeakerTestStarted = false;

                return;
            }

            ViewModelCore.SpeakerTestCaption = ResourceManager.Instance.FindStringResource("StopSpeakerOperationButtonCaption");
        }

        private void StartCaptureCameraAction(object obj)
        {
            var cameraKey = obj.ToString();

            // The same command toggles capture, and the new flag value decides which branch runs.
            ViewModelCore.IsInCaptureCamera = !ViewModelCore.IsInCaptureCamera;

            if (!ViewModelCore.IsInCaptureCamera)
            {
                Recorder.GetInstance().VideoFrameCaptured -= new EventHandler<Minolor.Common.IO.CaptureFrameEventArgs>(HardwareTestController_VideoFrameCaptured);

                Dispatcher.InvokeAsync(() =>
                {
                    if (ViewModelCore.Frame != null)
                    {
                        ViewModelCore.Frame.Dispose();
                    }

                    ViewModelCore.Frame = null;
                    Recorder.GetInstance().StopCaptureCamera();
                });
            }
            else
            {
                // The handler is attached before StartCaptureCamera so the first frames are not
                // missed.
                Recorder.GetInstance().VideoFrameCaptured += new EventHandler<Minolor.Common.IO.CaptureFrameEventArgs>(HardwareTestController_VideoFrameCaptured);

                if (!Recorder.GetInstance().StartCaptureCamera(cameraKey))
                {
                    ViewModelCore.IsInCaptureCamera = false;

                    return;
                }
            }
        }

        private void MicrophoneStartTestAction(object obj)
        {
            var fileName = AppDomain.CurrentDomain.BaseDirectory + @"Media\test.wav";

            // MicrophoneTestStarted cycles null to true (recording), true to false (playing back
            // the recording), and false back to null (idle), one step per button press.
            if (ViewModelCore.MicrophoneTestStarted == null)
            {
                ViewModelCore.MicrophoneTestStarted = true;

                try
                {
                    var currentMicrophone = GetCurrentMicrophone();

                    if (string.IsNullOrEmpty(currentMicrophone))
                    {
                        ViewModelCore.MicrophoneTestStarted = null;
                        return;
                    }

                    // Each level report is copied into the view model for the progress display.
                    Recorder.GetInstance().VoiceLevelChanged += (s, e) =>
                    {
                        ViewModelCore.MicrophoneTestProgressLevel = e.Level;
                    };

                    Recorder.GetInstance().StartVoiceRecording(fileName, currentMicrophone);

                    ViewModelCore.MicrophoneTestCaption = ResourceManager.Instance.FindStringResource("TestStopButtonCaption");
                }
                catch (Exception ex)
                {
                    Log.SetException(96601, "HARDWARE_MICROPHONE_START_TEST_EXCEPTION_CODE", WhoisLog.Client, CategoryLog.UI,
                                     ex.Message, ex.StackTrace);

                    // Any exception while starting puts the cycle back to idle with the level at
                    // zero.
                    ViewModelCore.MicrophoneTestProgressLevel = 0;
                    ViewModelCore.MicrophoneTestStarted = null;
                }
            }
            else if (ViewModelCore.MicrophoneTestStarted == true)
            {
                ViewModelCore.MicrophoneTestStarted = false;

                Recorder.GetInstance().StopVoiceRecording();

                ViewModelCore.MicrophoneTestProgressLevel = 0;

                // This plays back the file just recorded through the current speaker, and its
                // result is not checked.
                Recorder.GetInstance().StartPlaySoundLoop(fileName, GetCurrentSpeaker());

                ViewModelCore.MicrophoneTestCaption = ResourceManager.Instance.FindStringResource("StopMicrophoneOperationButtonCaption");
            }
            else
            {
                // The third press stops the playback loop and returns the cycle to idle.
                Recorder.GetInstance().StopPlaySoundLoop();

                ViewModelCore.MicrophoneTestStarted = null;
                ViewModelCore.MicrophoneTestProgressLevel = 0;
                ViewModelCore.MicrophoneTestCaption = ResourceManager.Instance.FindStringResource("MicrophoneOperationButtonCaption");
            }
        }

        private void HardwareTestController_VideoFrameCaptured(object sender, Minolor.Common.IO.CaptureFrameEventArgs e)
        {
            // The event frame is cloned so the view model owns a bitmap that the recorder cannot
            // reuse or dispose.
            var frameCopy = (Bitmap)e.Frame.Clone();

            Dispatcher.InvokeAsync(() =>
            {
                // The new frame is set before the old one is disposed, so the bound image never
                // points at a disposed bitmap.
                var previousFrame = ViewModelCore.Frame;
                ViewModelCore.Frame = frameCopy;
                if (previousFrame != null)
                {
                    previousFrame.Dispose();
                }
            });
        }

        #endregion

        /// <summary>
        /// Pausing the controller stops every running test, the same way going back to the list
        /// does.
        /// </summary>
        public override void Pause()
        {
            base.Pause();

            StopHardwareAllTest();
        }
    }
}
