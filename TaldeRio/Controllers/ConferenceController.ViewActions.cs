/*
 * Handles the conference window's toolbar and view actions: recording, screen and window sharing,
 * chat, layout choice, and muting of camera, microphone and speaker. LoadConferenceViewModel fills
 * the view model and binds every toolbar command to the private handlers here, and
 * UnLoadConferenceViewModel resets the flags and drops most of those commands when the conference
 * ends. Both run their changes through the dispatcher, so the view model is only touched on the UI
 * thread. Most handlers flip a view model flag first and then send the matching call to the
 * VendorManager singleton. The public members let other parts of the program join rooms, log in,
 * place the window, share a monitor or remove a participant.
 */
using Microsoft.Win32;
using Minolor.Common;
using Minolor.Common.Collections;
using Minolor.Common.Commands;
using Minolor.Common.Helpers;
using Minolor.Common.Loggers;
using Minolor.Common.Log;
using Minolor.Common.Messaging;
using Minolor.Common.ServiceLocators;
using Minolor.Core.Controller;
using Minolor.Core.Resource;
using Minolor.Core.View;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Minolor.UI.WPF.Common;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.UI.WPF.Common.Models;
using Minolor.UI.WPF.Controls;
using Minolor.VideoInfra;
using Minolor.VideoInfra.Models;
using Minolor.Configuration;

namespace TaldeRio.Controllers
{
    public partial class ConferenceController : UIController, IConferenceController
    {
        #region View Actions


        /// <summary>
        /// Toggles recording. If a recording is running it is stopped. Otherwise it picks the
        /// current speaker and, if the settings allow it, the current microphone, asks for a target
        /// file, and starts capturing the conference media area. The recorder popup is closed first
        /// in both cases.
        /// </summary>
        private void RecordAction(object obj)
        {
            ViewModelCore.IsOpenRecorder = false;
            if (ViewModelCore.IsInRecording)
            {
                StopRecording();
            }
            else
            {
                // The device model gives the device names and the indexes of the current speaker
                // and microphone. An empty device list yields an empty name instead of indexing
                // into the list.
                DeviceSettingModel deviceSettingModel = VendorManager.Instance.GetConfiguration().Device;
                
                var speaker = deviceSettingModel.Speakers.Any() ? deviceSettingModel.Speakers[deviceSettingModel.CurrentSpeaker] : string.Empty;
                // The microphone stays empty unless the CanRecordMicrophone setting is on, so by
                // default only the speaker is captured.
                var microphone = string.Empty;

                if (_applicationSettingsHelper.GetSetting().CanRecordMicrophone)
                {
                    microphone = deviceSettingModel.Microphones.Any() ? deviceSettingModel.Microphones[(int)deviceSettingModel.CurrentMicrophone] : string.Empty;
                }
                
                var saveFileDialog = new SaveFileDialog();
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                IApplicationSettingsHelper settingsHelper = IocContainer.Instance.Resolve<IApplicationSettingsHelper>();
                // Builds one dialog filter pair for each member of the RecordFormats enum, joined
                // by "|". For example, a member named mp4 would add "MP4 File|*.mp4".
                var formatFilter = string.Empty;
                var formats = Enum.GetValues(typeof(ClientSideRecorder.Recorder.RecordFormats));
                for (int i = 0; i < formats.Length; i++)
                {
                    // The separator goes only between pairs, so the filter string never starts or
                    // ends with "|".
                    if (i>0)
                    {
                        formatFilter += "|";
                    }
                    formatFilter += formats.GetValue(i).ToString().ToUpper() + " File|*." + formats.GetValue(i).ToString();
                }

                saveFileDialog.Filter = formatFilter;
                // The suggested name starts with "record_" in the desktop folder and adds the
                // current short date and time. Spaces, slashes and colons become underscores so
                // the name holds no path separators or colons; a time of 9:05:07 becomes 9_05_07.
                saveFileDialog.FileName = $"{Environment.GetFolderPath(Environment.SpecialFolder.Desktop)}\\record_{DateTime.Now.ToShortDateString().Replace(' ', '_').Replace('/', '_')}_{DateTime.Now.ToString("H:mm:ss").Replace(' ', '_').Replace(':', '_')}";
                saveFileDialog.DefaultExt = "*.mp4";
                // FilterIndex is 1-based in the WPF dialog, so this selects the first enum format.
                saveFileDialog.FilterIndex = 1;
                // ShowDialog returns true only when the user confirms. If the dialog is cancelled,
                // nothing changes and no recording starts.
                if (saveFileDialog.ShowDialog() == true)
                {
                    // The flag is set before StartRecording, so the toolbar already shows the
                    // recording state while capture starts.
                    ViewModelCore.IsInRecording = true;
                    _clientSideRecorderController.fps = settingsHelper.GetSetting().RecordFramePerSecond;
                    _clientSideRecorderController.recordMicrophone = settingsHelper.GetSetting().CanRecordMicrophone;
                    // MediaRectangle is returned as object and is unboxed here. It must hold a
                    // System.Drawing.Rectangle, or this cast throws InvalidCastException.
                    var mediaRectangle = (System.Drawing.Rectangle)ViewCore.MediaRectangle;
                    // Arguments go in the order the recorder expects: file, window caption, width,
                    // height, top, left, then microphone and speaker names.
                    _clientSideRecorderController.StartRecording(saveFileDialog.FileName, "Minolor Conference Window", mediaRectangle.Width, mediaRectangle.Height, mediaRectangle.Top, mediaRectangle.Left,  microphone, speaker);
                }
            }
        }

        /// <summary>
        /// Prepares the view model for a running conference. It enables the toolbar, closes any
        /// open panels and popups, binds each toolbar command to its handler here, and unmutes the
        /// microphone. The work is queued with InvokeAsync, so the method returns before the view
        /// model has changed.
        /// </summary>
        private void LoadConferenceViewModel()
        {
            Dispatcher.InvokeAsync(() =>
                                   {
                                       ViewModelCore.IsToolbarAvalaible = true;
                                       ViewModelCore.IsAvailableChat = true;
                                       ChatViewModel.IsOpenChatView = false;

                                       ViewModelCore.IsShareAvailable = true;
                                       ViewModelCore.IsOtherShareAvailable = true;
                                       ViewModelCore.IsShareWindowPanelOpen = false;
                                       ViewModelCore.IsShareWindowDesktopOpen = false;
                                       ViewModelCore.ShareWindowCommand = new RelayCommand(o => ShareWindows());
                                       ViewModelCore.SelectShareWindowCommand = new RelayCommand(SelectShareWindowAction);
                                       ViewModelCore.ShareWindowDesktopCommand = new RelayCommand(o => ShareDeskTopModel());
                                       ViewModelCore.SelectShareUrlWindowCommand = new RelayCommand<string>(OpenShareWindowInConferenceAction);
                                       
                                       ViewModelCore.IsRecordingAvalaible = true;
                                       // The recording flag is read from the recorder rather than
                                       // reset, so a recording that is still running stays visible
                                       // when the view is loaded again.
                                       ViewModelCore.IsInRecording = _clientSideRecorderController.IsRecording;
                                       ViewModelCore.RecordCommand = new RelayCommand(RecordAction);
                                       
                                       ViewModelCore.IsInTalking = true;
                                       ViewModelCore.IsMicrophoneAvailable = true;
                                       // The microphone is unmuted at each load to match
                                       // IsInTalking = true just above. Without this, the toggle
                                       // in MicrophoneAvalaibleAction would start out of step with
                                       // the real device state.
                                       VendorManager.Instance.UnMuteMicrophone();
                                       ViewModelCore.MicrophoneVolume = VendorManager.Instance.GetMicrophoneVolume();
                                       ViewModelCore.MicrophoneAvalaibilityCommand = new RelayCommand(MicrophoneAvalaibleAction);
                                       ViewModelCore.OpenMicrophoneTrackerCommand = new RelayCommand(OpenMicrophoneTrackerAction);
                                       ViewModelCore.MicrophoneVolumeChangedCommand = new RelayCommand(MicrophoneVolumeChangedAction);

                                       ViewModelCore.ConferenceEndCommand = new RelayCommand(ConferenceEndAction);
                                       ViewModelCore.EndConferenceCaption =
                                           ResourceManager.Instance.FindStringResource("AcCaption");

                                       ViewModelCore.IsCameraCapture = true;
                                       ViewModelCore.IsCameraAvailable = true;
                                       ViewModelCore.CameraAvalaibilityCommand = new RelayCommand(CameraAvailableAction);

                                       ViewModelCore.IsSpeakerAvailable = true;
                                       ViewModelCore.SpeakerVolume = VendorManager.Instance.GetSpeakerVolume();
                                       ViewModelCore.OpenSpeakerTrackerCommand = new RelayCommand(OpenSpeakerTrackerAction);
                                       ViewModelCore.SpeakerAvalaibilityCommand = new RelayCommand(SpeakerAvalaibilityAction);
                                       ViewModelCore.SpeakerVolumeChangedCommand = new RelayCommand(SpeakerVolumeChangedAction);

                                       ViewModelCore.IsOpenLayoutOption = false;

                                       ViewModelCore.OpenLayoutOptionCommand = new RelayCommand(OpenLayoutOptionAction);
                                       // A fresh, empty list is created. OpenLayoutOptionAction
                                       // fills it when the layout popup opens and needs it to be
                                       // non-null.
                                       ViewModelCore.LayoutItems = new ObservableCollection<ConferenceLayoutOptionModel>();
                                       ViewModelCore.ChangeAutoLayoutCommand = new RelayCommand<bool>(ChangeAutoLayoutAction);
                                       ViewModelCore.ChangeLayoutOptionCommand = new RelayCommand<ConferenceLayoutOptionModel>(ChangeLayoutOptionAction, CanExecuteChangeLayoutOptionCommand);
                                       
                                       ChatViewModel.ChatMessage = string.Empty;
                                       ChatViewModel.MessageHistory = string.Empty;
                                       ChatViewModel.DisableChatCommand = new RelayCommand(DisableChatAction);
                                       ViewModelCore.ConferenceChatCommand = new RelayCommand(ShowConferenceChatAction);
                                       ChatViewModel.SendMessageCommand = new RelayCommand<Participant>(SendMessageAction, CanSendMessageAction);
                                       ChatViewModel.SelectedParticipant = null;
                                       // The participant list is only built when it is null, which
                                       // is the case on first load and after
                                       // UnLoadConferenceViewModel. The "all" entry is added
                                       // first, and then the known participants are added after
                                       // it.
                                       if (ChatViewModel.Participants == null)
                                       {
                                           ChatViewModel.Participants = new ObservableCollection<Participant>();
                                           var allCaption = ResourceManager.Instance.FindStringResource("AllChatParticipantCaption");
                                           var defaultParticipant = new Participant { URI = "all", Name = allCaption };
                                           ChatViewModel.Participants.Add(defaultParticipant);
                                           ChatViewModel.Participants.AddRange(_participants);
                                       }
                                       // Selects the first entry, which is the "all" entry
                                       // whenever the list was just built, so messages go to
                                       // everyone by default.
                                       ChatViewModel.SelectedParticipant = ChatViewModel.Participants.First();

                                       ViewModelCore.IsInFullScreen = false;
                                       ViewModelCore.FullScreenCommand = new RelayCommand(FullScreenAction);
                                       
                                       ViewModelCore.PreviewSelfCommand = new RelayCommand(OpenPreviewSelfAction);
                                       ViewModelCore.OpenAsSeparateWindowCommand = new RelayCommand(OpenToolBarSeparateAction);
                                   });
            
        }

        public void SetSharedWindow(string uri)
        {
        }

        /// <summary>
        /// Returns the rectangle boxed as object; RecordAction unboxes it as
        /// System.Drawing.Rectangle for the capture area.
        /// </summary>
        public object GetMediaRectangle()
        {
            return ViewCore.MediaRectangle;
        }

        /// <summary>
        /// Asks the caller of the incoming call to call back, through the RabbitMQ channel, using
        /// the sender number from the stored incoming call message. It needs
        /// _incommingCallResponseMessage to be set. A log entry under "organizationalmeeting" is
        /// written before and after the request.
        /// </summary>
        private void SendCallMeMessageToCaller()
        {
            LogManager.Instance.LogInfo(new LogData("organizationalmeeting", string.Format("{0}", "ارسال callme به کاربر آغاز شد")));
            RabbitMQChannel vbsChannel = (RabbitMQChannel)ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ);
            
            vbsChannel.SendCallMeRequest(_incommingCallResponseMessage.SenderNumber.ToString());
            LogManager.Instance.LogInfo(new LogData("organizationalmeeting", string.Format("{0}", "ارسال callme به کاربر انجام شد")));
        }

        /// <summary>
        /// Resets the view model after a conference, also queued on the UI thread. It clears the
        /// chat trackers, the participants and the unread count, turns off talking, sharing and
        /// recording, and sets most command properties to null so toolbar buttons stop calling
        /// handlers.
        /// </summary>
        private void UnLoadConferenceViewModel()
        {
            Dispatcher.InvokeAsync(() =>
                                   {
                                       ViewModelCore.EndConferenceCaption = ResourceManager.Instance.FindStringResource("AcCaption");
                                       ViewModelCore.IsOtherShareAvailable = true;
                                       ViewModelCore.IsAvailableChat = true;
                                       lastReceiver = string.Empty;
                                       lastSendMessageParticipant = string.Empty;
                                       lastParticipantPublicMessage = string.Empty;
                                       ViewModelCore.IsInTalking = false;
                                       ViewModelCore.IsShareAvailable = false;
                                       ViewModelCore.IsRecordingAvalaible = false;
                                       ViewModelCore.IsMicrophoneAvailable = false;
                                       // The participant list is cleared here, and
                                       // ChatViewModel.Participants is set to null below. The next
                                       // LoadConferenceViewModel then rebuilds the chat list with
                                       // a fresh "all" entry.
                                       _participants.Clear();
                                       ChatViewModel.UnReadMessageCount = 0;

                                       ViewModelCore.IsAutoLayout = false;
                                       ViewModelCore.ShareUrls = null;
                                       ViewModelCore.LayoutItems = null;
                                       ChatViewModel.Participants = null;

                                       

                                       ViewModelCore.IsInRecording = false;
                                       ViewModelCore.IsInFullScreen = false;
                                       // The camera flags go back to true, matching the starting
                                       // state that LoadConferenceViewModel sets.
                                       ViewModelCore.IsCameraCapture = true;
                                       ViewModelCore.IsCameraAvailable = true;

                                       ViewModelCore.FullScreenCommand = null;
                                       ViewModelCore.IsToolbarAvalaible = true;
                                       ViewModelCore.ShareWindowCommand = null;
                                       ViewModelCore.PreviewSelfCommand = null;
                                       ChatViewModel.DisableChatCommand = null;
                                       ChatViewModel.SendMessageCommand = null;
                                       ChatViewModel.ChatMessage = string.Empty;
                                       ChatViewModel.SelectedParticipant = null;
                                       ViewModelCore.ConferenceEndCommand = null;

                                       ViewModelCore.ConferenceChatCommand = null;
                                       ViewModelCore.SelectShareWindowCommand = null;
                                       ViewModelCore.CameraAvalaibilityCommand = null;
                                       ViewModelCore.OpenSpeakerTrackerCommand = null;
                                       ViewModelCore.ShareWindowDesktopCommand = null;
                                       ViewModelCore.SpeakerAvalaibilityCommand = null;
                                       ViewModelCore.OpenAsSeparateWindowCommand = null;
                                       ViewModelCore.SpeakerVolumeChangedCommand = null;
                                       ViewModelCore.OpenMicrophoneTrackerCommand = null;
                                       ViewModelCore.MicrophoneAvalaibilityCommand = null;
                                       ViewModelCore.MicrophoneVolumeChangedCommand = null;
                                   });
            
        }

        #region Full Screen Action

        /// <summary>
        /// Flips the full screen flag and then applies the new state. Each call switches between
        /// full screen and normal size.
        /// </summary>
        private void FullScreenAction(object obj)
        {
            ViewModelCore.IsInFullScreen = !ViewModelCore.IsInFullScreen;
            if (ViewModelCore.IsInFullScreen)
            {
                ShowAsFullScreen();
            }
            else
            {
                ShowAsNormalScreen();
            }
        }

        #endregion

        #region Chat


        /// <summary>
        /// Closes the chat panel if it is open by reusing the chat toggle. If the panel is already
        /// closed, it does nothing.
        /// </summary>
        private void DisableChatAction(object obj)
        {
            if (ChatViewModel.IsOpenChatView)
            {
                ShowConferenceChatAction(null);
            }
        }

        #endregion

        #region Monitors Action


        /// <summary>
        /// Shares a whole monitor by its position in the vendor's desktop list. An index at or
        /// beyond the number of desktops, or a missing or empty list, makes the call do nothing.
        /// For example, with two desktops, indexes 0 and 1 are shared and index 2 is ignored.
        /// </summary>
        public void ShareMonitor(int monitorIndex)
        {
            WindowDesktopModel desktopModel = VendorManager.Instance.GetWindowsAndDesktops();
            if (desktopModel != null && desktopModel.SysDesktopIds != null && desktopModel.SysDesktopIds.Any() && monitorIndex < desktopModel.SysDesktopIds.Count())
            {
                // The true flag marks the id as a desktop, as SelectShareWindowAction does for
                // desktop entries.
                VendorManager.Instance.ShareWindow(desktopModel.SysDesktopIds.ToArray()[monitorIndex],true);
            }

        }

        #endregion

        #endregion

        /// <summary>
        /// Works out the chat destination for a participant from the current call context. The
        /// resolver is only used when no call context field is set. Any exception is logged with
        /// code 96006 and gives an empty string instead of being thrown.
        /// </summary>
        private string GetDetination(Participant p)
        {
            try
            {
                // The destination is chosen in a fixed order: assigned operator, then incoming
                // caller, then room inviter, then callee mobile number, then the resolver. The
                // first one that is set wins; the operator's own room has no operator id.
                if (_callCenterAsignedUser != null && !string.IsNullOrEmpty(_callCenterAsignedUser.OperatorId))
                {
                    return _callCenterAsignedUser.OperatorId;
                }
                if (_incommingCallResponseMessage != null)
                {
                    return _incommingCallResponseMessage.SenderNumber.ToString();
                }
                if (_inviteToRoomMessage != null)
                {
                    return _inviteToRoomMessage.Sender.ToString();
                }
                
                if (_calleeMobileNumber != null)
                {
                    return _calleeMobileNumber;
                }
                if (_chatParticipantResolver == null)
                {
                    return string.Empty;
                }
                return _chatParticipantResolver.ResolveURI(p);
            }
            catch (System.Exception exception)
            {
                Log.SetException(96006, "ERROR GETTING THE DESTINATION NUMBER", WhoisLog.Client, CategoryLog.UserInterface, exception.Message, exception.StackTrace);
                return string.Empty;
            }
        }

        private void ConferenceEndAction(object obj)
        {
            LeaveConference();
            HideWindow();
            // The end callback runs only after the window has left the conference and been hidden.
            // It is cleared as it runs, so the ConferenceEndEvent that follows does not run it again.
            FireConferenceEndCallback();
        }

        /// <summary>
        /// Calls the participant callback if one was set. If none was set, the call does nothing.
        /// </summary>
        private void FireMeetingParticipantCallback()
        {
            if (_participantConferenceActiveCallback != null)
            {
                _participantConferenceActiveCallback();
            }
        }

        /// <summary>
        /// Minimizes the window passed as the command parameter. Null or any object that is not a
        /// Window is ignored.
        /// </summary>
        private void MinimizeWindowAction(object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (!(obj is Window))
            {
                return;
            }
            var window = (WindowBase)obj;
            window.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Joins the vendor conference for the room and returns the vendor's result. The second
        /// argument is always passed as an empty string.
        /// </summary>
        public bool JoinToRoom(string roomIdentifier)
        {
            return VendorManager.Instance.JoinToConference(roomIdentifier, "");
        }

        /// <summary>
        /// Applies the preview layout that matches the current PreviewMode. Any other mode value
        /// leaves the layout unchanged.
        /// </summary>
        private void OpenPreviewSelfAction(object obj)
        {
            switch (ViewModelCore.PreviewMode)
            {
                case LayoutPreviewMode.PIP:
                    SetPIPPreviewMode();
                    break;
                case LayoutPreviewMode.DOCK:
                    SetDockPreviewMode();
                    break;
                case LayoutPreviewMode.NONE:
                    SetNonePreviewMode();
                    break;
            }
        }

        /// <summary>
        /// Flips the camera flag and then mutes or unmutes the camera to match the new value. The
        /// flag and the device stay in step only while every change goes through this toggle.
        /// </summary>
        private void CameraAvailableAction(object obj)
        {
            ViewModelCore.IsCameraCapture = !ViewModelCore.IsCameraCapture;
            if (!ViewModelCore.IsCameraCapture)
            {
                VendorManager.Instance.MuteCamera();
            }
            else
            {
                VendorManager.Instance.UnMuteCamera();
            }
        }

        /// <summary>
        /// Turns automatic video layout on or off with the vendor and then closes the layout popup.
        /// </summary>
        private void ChangeAutoLayoutAction(bool value)
        {
            if (value)
            {
                VendorManager.Instance.SetVideoLayout(true);
            }
            else
            {
                VendorManager.Instance.SetVideoLayout(false);
            }
            ViewModelCore.IsOpenLayoutOption = false;

        }
        /// <summary>
        /// Toggles the layout popup. When it opens, the list of options is rebuilt from the current
        /// participant count. When it closes, the method returns without changing the list.
        /// </summary>
        private void OpenLayoutOptionAction(object obj)
        {
            ViewModelCore.IsOpenLayoutOption = !ViewModelCore.IsOpenLayoutOption;
            if (!ViewModelCore.IsOpenLayoutOption)
            {
                return;
            }
            // A null participant list counts as zero, which still gives the options "0" and "show
            // all".
            var participantsCount = _participants != null ? _participants.Count() : 0;
            var oldSelectedItem = ViewModelCore.SelectedLayoutOption;
            ViewModelCore.LayoutItems.Clear();
            // Adds captions "0" up to the participant count, capped at "8". Then a "show all"
            // caption is appended. With 3 participants the list is 0,1,2,3 plus "show all" (5
            // items). With 12 participants it stops at 8 (9 numbers plus "show all").
            for (int i = 0; i <= participantsCount; i++)
            {
                if (i > 8)
                {
                    break;
                }
                ViewModelCore.LayoutItems.Add(new ConferenceLayoutOptionModel { Caption = i.ToString() });
            }
            ViewModelCore.LayoutItems.Add(new ConferenceLayoutOptionModel { Caption = ResourceManager.Instance.FindStringResource("ShowAllLayouCaption") });
            // The earlier selection is found again by a case-insensitive caption match. If that
            // caption no longer exists, for example "5" after the count dropped to 3, the
            // selection becomes null.
            if (oldSelectedItem != null)
            {
                ViewModelCore.SelectedLayoutOption =
                            ViewModelCore.LayoutItems.SingleOrDefault(
                                l => l.Caption.ToLower().Equals(oldSelectedItem.Caption.ToLower()));
            }
        }

        /// <summary>
        /// Logs in to the vendor service and returns its result. An exception is logged with code
        /// 97086 and returned as false, so callers see a failed login the same way as a thrown one.
        /// </summary>
        public bool LoginToVendor(LoginModel loginData)
        {
            try
            {
                return VendorManager.Instance.Login(loginData);
            }
            catch (System.Exception exception)
            {
                Log.SetException(97086, "VENDOR_LOGIN_EXCEPTION_CODE", WhoisLog.Client, CategoryLog.VendorService, exception.Message, exception.StackTrace);
                return false;
            }
        }


        /// <summary>
        /// Acts on the entry chosen in the share list. With no selection it returns and leaves the
        /// panel open. Otherwise it closes the panel, then either stops sharing, shares an
        /// application window, or shares a desktop.
        /// </summary>
        private void SelectShareWindowAction(object obj)
        {
            if (ViewModelCore.SelectedWindowDesktopModel == null)
            {
                return;
            }
            ViewModelCore.IsShareWindowDesktopOpen = false;
            // The last entry of WindowDesktopModels stands for stopping sharing. For example, in a
            // list of four entries, choosing index 3 stops sharing.
            if (ViewModelCore.WindowDesktopModels.IndexOf(ViewModelCore.SelectedWindowDesktopModel) ==
                ViewModelCore.WindowDesktopModels.Count - 1)
            {
                VendorManager.Instance.StopShareWindow();
            }
            else if (!ViewModelCore.SelectedWindowDesktopModel.IsDesktop)
            {
                VendorManager.Instance.ShareWindow(ViewModelCore.SelectedWindowDesktopModel.Pointer, false);
                // The shared window is restored through User32, so a minimized window is shown
                // again while it is shared.
                User32APIHelper.Restore((IntPtr)ViewModelCore.SelectedWindowDesktopModel.Pointer);
            }
            else
            {
                VendorManager.Instance.ShareWindow(ViewModelCore.SelectedWindowDesktopModel.Pointer, true);
            }
        }


        private void OpenSpeakerTrackerAction(object obj)
        {
            ViewModelCore.IsOpenSpeaker = !ViewModelCore.IsOpenSpeaker;
        }

        /// <summary>
        /// Toggles the chat panel. Opening it resets the unread message count to zero; closing it
        /// leaves the count alone.
        /// </summary>
        private void ShowConferenceChatAction(object obj)
        {
            ChatViewModel.IsOpenChatView = !ChatViewModel.IsOpenChatView;
            if (ChatViewModel.IsOpenChatView)
            {
                ChatViewModel.UnReadMessageCount = 0;
            }
        }

        /// <summary>
        /// Flips IsInTalking and then mutes or unmutes the microphone to match it. This works with
        /// the unmute done in LoadConferenceViewModel, which starts the flag as true.
        /// </summary>
        private void MicrophoneAvalaibleAction(object obj)
        {
            ViewModelCore.IsInTalking = !ViewModelCore.IsInTalking;
            if (!ViewModelCore.IsInTalking)
            {
                VendorManager.Instance.MuteMicrophone();
            }
            else
            {
                VendorManager.Instance.UnMuteMicrophone();
            }
        }

        /// <summary>
        /// Flips the speaker flag and then mutes or unmutes the speaker to match the new value.
        /// </summary>
        private void SpeakerAvalaibilityAction(object obj)
        {
            ViewModelCore.IsSpeakerAvailable = !ViewModelCore.IsSpeakerAvailable;
            if (!ViewModelCore.IsSpeakerAvailable)
            {
                VendorManager.Instance.MuteSpeaker();
            }
            else
            {
                VendorManager.Instance.UnMuteSpeaker();
            }
        }

        private void OpenToolBarSeparateAction(object obj)
        {
        }

        /// <summary>
        /// Reads the volume from the view model, not from the command parameter. It rounds with
        /// Math.Round's default to-even rule, so 42.6 becomes 43 and 42.5 becomes 42, then passes
        /// the result as uint.
        /// </summary>
        private void SpeakerVolumeChangedAction(object obj)
        {
            VendorManager.Instance.SetSpeakerVolume((uint)Math.Round(ViewModelCore.SpeakerVolume));
        }

        /// <summary>
        /// Starts a drag move of the window passed as the parameter. Null or a non-Window parameter
        /// is ignored.
        /// </summary>
        private void MoveConferenceWindowAction(object obj)
        {
            if (obj == null)
            {
                return;
            }
            var window = obj as Window;
            if (window != null)
            {
                window.DragMove();
            }
        }

        /// <summary>
        /// Only toggles the microphone popup; the device itself is not changed.
        /// </summary>
        private void OpenMicrophoneTrackerAction(object obj)
        {
            ViewModelCore.IsOpenMicrophone = !ViewModelCore.IsOpenMicrophone;
        }

        #region Implementation of IConferenceController

        public void SetConferenceParticipantView(IView view)
        {
            ViewCore.ParticipantView = view;
        }

        /// <summary>
        /// Stores the callback that runs when the user ends the conference from the toolbar. A
        /// later call replaces an earlier callback.
        /// </summary>
        public void SetConferenceEndCallback(Action callback)
        {
            _conferenceEndCallback = callback;
        }


        /// <summary>
        /// The parameter is ignored; the volume comes from the view model and is rounded to even
        /// before the uint cast, as for the speaker.
        /// </summary>
        private void MicrophoneVolumeChangedAction(object volume)
        {
            VendorManager.Instance.SetMicrophoneVolume((uint)Math.Round(ViewModelCore.MicrophoneVolume));
        }

        /// <summary>
        /// Toggles the shared window panel and then acts on the chosen URL. When ShareUrls is null
        /// or holds one entry, only the panel toggle happens. Choosing the last entry stops showing
        /// all shared windows. Any other entry is shown by its index; for example, with three
        /// entries, choosing the first calls DisplaySharedWindow(0).
        /// </summary>
        private void OpenShareWindowInConferenceAction(string url)
        {
            ViewModelCore.IsShareWindowPanelOpen = !ViewModelCore.IsShareWindowPanelOpen;
            if (ViewModelCore.ShareUrls == null || ViewModelCore.ShareUrls.Count == 1)
            {
                return;
            }
            var index = ViewModelCore.ShareUrls.IndexOf(url);
            if (index == ViewModelCore.ShareUrls.Count - 1)
            {
                VendorManager.Instance.StopDisplayingAllSharedWindows();
            }
            else
            {
                VendorManager.Instance.DisplaySharedWindow(index);
            }
        }

        /// <summary>
        /// Treats x as the right edge of the window. For x = 1920 and a width of 400, Left becomes
        /// 1520, so the window's right edge ends at x.
        /// </summary>
        public void SetConferenceWindowPosition(double x, double y)
        {
            ViewCore.Left = x - ViewCore.Width;
            ViewCore.Top = y;
        }

        /// <summary>
        /// Sends the new window size to the vendor so it can resize the video layout.
        /// </summary>
        private void SetVideoLayout(int windowWidth, int windowHeight)
        {
            VendorManager.Instance.VideoLayoutResize(new WindowRectangleModel { Width = windowWidth, Height = windowHeight });
        }

        /// <summary>
        /// Sends the chat text to the chosen participant, passing the participant's Name as the
        /// second argument.
        /// </summary>
        private void SendMessageAction(Participant selectedParticipant)
        {
            SendChatMessage(selectedParticipant,selectedParticipant.Name);
        }

        /// <summary>
        /// Allows sending only when a participant is selected, the message is not empty, and at
        /// least one participant has a URI other than "all" (compared case-insensitively). If only
        /// the "all" entry is present, sending is disabled.
        /// </summary>
        private bool CanSendMessageAction(Participant selectedParticipant)
        {
            return selectedParticipant != null &&
                   !string.IsNullOrEmpty(ChatViewModel.ChatMessage)
                   && _participants != null &&_participants.Any(p=>!p.URI.ToLower().Equals("all"));
        }

        /// <summary>
        /// Removes a participant from the given room through the vendor's LeaveConference and
        /// returns the vendor's result.
        /// </summary>
        public bool ThrowOutParticipant(long roomId, string participantId)
        {
            return VendorManager.Instance.LeaveConference(roomId, participantId);
        }

        #endregion
    }
}
