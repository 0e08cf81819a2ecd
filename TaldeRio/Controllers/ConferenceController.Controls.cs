/*
 * Handles the live side of a conference: participant list refresh, chat sending, mute and unmute
 * toggles for media and recording, the vendor-login timeout, and teardown back to idle.
 * SetParticipants drops the current user, raises join and leave tooltips, rebuilds the chat list
 * on the UI dispatcher and switches between PIP and DOCK preview. ResetUserStatus, GoToIdleState,
 * CancelDirectCall and the login timer's Tick all lead to per-call fields being cleared and Status
 * becoming Idle. Several callbacks and strategies stored by the setters here are nulled by
 * ResetUserStatus, so they have to be set again for each call.
 */
using Minolor.Common;
using Minolor.Common.Collections;
using Minolor.Common.Commands;
using Minolor.Common.Context;
using Minolor.Common.Loggers;
using Minolor.Common.Messaging;
using Minolor.Common.Messaging.Actions;
using Minolor.Common.Patterns;
using Minolor.Configuration;
using Minolor.Core.Controller;
using Minolor.Core.Resource;
using Minolor.Core.ViewModel;
using Minolor.UI.WPF.Common;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.UI.WPF.Common.Helpers;
using Minolor.UI.WPF.Common.Models;
using Minolor.UI.WPF.Common.Resolvers;
using Minolor.UI.WPF.Common.ViewModels;
using Minolor.VBS.DataContracts;
using Minolor.VideoInfra;
using Minolor.VideoInfra.Event;
using Minolor.VideoInfra.Models;
using TaldeRio.Host;
using TaldeRio.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;
using Dispatcher = Minolor.UI.WPF.Common.Dispatcher;
using MessageBoxResult = Minolor.UI.WPF.Common.MessageBoxResult;

namespace TaldeRio.Controllers
{
    public partial class ConferenceController : UIController, IConferenceController
    {
        public void SetParticipants(IEnumerable<Participant> participants)
        {
            // The callback gets the list exactly as passed in, before the null check and before
            // the current user is filtered out, so it may receive null.
            if (_participantsChangedCallback != null)
            {
                _participantsChangedCallback(participants);
            }
            var allChatParticipantCaption = ResourceManager.Instance.FindStringResource("AllChatParticipantCaption");
            // This synthetic entry with URI "all" is how the chat addresses everyone;
            // SendChatMessage checks for the same URI to broadcast.
            var allParticipant = new Participant()
            {
                URI = "all",
                Name = allChatParticipantCaption
            };
            if (participants == null || !participants.Any())
            {
                // Turns null into an empty collection so the LINQ calls below don't throw; the
                // check at the end of the method then sees an empty list rather than null.
                participants = new ObservableCollection<Participant>();
            }
            var myName = VendorManager.Instance.GetCurrentUser().DisplayName;
            // The current user is matched by name, not URI, ignoring case and surrounding spaces
            // on the participant side; for example a participant named "Ali " is dropped when the
            // display name is "ali".
            var newParticipants = new ObservableCollection<Participant>(participants.Where(p => !p.Name.ToLower().Trim().Equals(myName.ToLower())));
            if (_applicationSettingsHelper.GetSetting().NotifyEntrance)
            {
                // Both differences are taken against the previous filtered list, so after an empty
                // list every participant is announced as joined. Except uses Participant's default
                // equality comparer.
                var joinedParticipants = newParticipants.Except(_participants);
                var droppedParticipants = _participants.Except(newParticipants);
                var mainController = (MainController)Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<IMainController>();
                foreach (var item in joinedParticipants)
                {
                    mainController.ViewCore.ShowInfoTooltip(string.Format(ResourceManager.Instance.FindStringResource("Joined"), item.Name));
                }
                foreach (var item in droppedParticipants)
                {
                    mainController.ViewCore.ShowInfoTooltip(string.Format(ResourceManager.Instance.FindStringResource("Left"), item.Name));
                }
            }
            _participants = newParticipants;
            // The UI lambda works on this copy, so a later call that replaces _participants does
            // not change the list this dispatch is building.
            var chatTempParticipants = new ObservableCollection<Participant>(_participants);
           
            // The chat collections are rebuilt asynchronously on the UI thread, so they can lag
            // behind _participants for a moment.
            Dispatcher.InvokeAsync(() =>
            {
                // The selection is remembered by URI because the Participant objects are replaced,
                // and the old selection must be found again in the new list.
                var lastParticipantSeleced = "all";
                if (ChatViewModel.SelectedParticipant != null)
                {
                    lastParticipantSeleced = ChatViewModel.SelectedParticipant.URI;
                }
                ChatViewModel.Participants = new ObservableCollection<Participant>();
                ChatViewModel.Participants.Add(allParticipant);
                // At this point the list holds only the "all" entry, so SingleOrDefault returns it
                // and something stays selected while the list is refilled.
                ChatViewModel.SelectedParticipant = ChatViewModel.Participants.SingleOrDefault();
                ChatViewModel.Participants.AddRange(chatTempParticipants);
                // URIs must be unique ignoring case, because SingleOrDefault throws
                // InvalidOperationException when two entries match.
                var selectedParticipant = ChatViewModel.Participants.SingleOrDefault(p => p.URI.ToLower().Equals(lastParticipantSeleced.ToLower()));
                if (selectedParticipant != null)
                {
                    ChatViewModel.SelectedParticipant = selectedParticipant;
                }
                else
                {
                    // If the previously selected participant has left, selection falls back to the
                    // "all" entry.
                    ChatViewModel.SelectedParticipant = ChatViewModel.Participants.SingleOrDefault(p => p.URI.ToLower().Equals("all"));
                }
            });
            // The count is taken on the unfiltered list, which can still include the current user.
            // For example, you plus one other gives 2, so preview goes to PIP, provided it is not
            // already DOCK.
            if (participants != null && participants.Any() && participants.Count() > 1)
            {
                if (ViewModelCore.PreviewMode != LayoutPreviewMode.DOCK)
                {
                    // _firstPreviewChanged makes the automatic switch to PIP happen once per
                    // stretch of multi-party updates, so a user's later layout choice is not
                    // overridden on every refresh.
                    if (_firstPreviewChanged == false)
                    {
                        _firstPreviewChanged = true;
                        SetPIPPreviewMode();
                    }
                }
            }
            else if (participants == null || !participants.Any() || participants.Count() <= 1)
            {
                // Clearing the flag lets the next multi-party update switch to PIP again.
                _firstPreviewChanged = false;
                SetDockPreviewMode();
            }
           
        }

        /// <summary>
        /// The caption is either the localized "show all" caption, which applies
        /// _conferenceParticipantLimit, or a number such as "4", which calls ParticipantsLimit(4).
        /// Any other text makes int.Parse throw FormatException. The popup is closed only after a
        /// limit has been applied.
        /// </summary>
        private void ChangeLayoutOptionAction(ConferenceLayoutOptionModel obj)
        {
            if (obj == null)
            {
                return;
            }
            var caption = obj.Caption.ToLower();
            if (caption.Equals(ResourceManager.Instance.FindStringResource("ShowAllLayouCaption").ToLower()))
            {
                VendorManager.Instance.ParticipantsLimit(_conferenceParticipantLimit);
            }
            else
            {
                if (string.IsNullOrEmpty(caption))
                {
                    return;
                }
                VendorManager.Instance.ParticipantsLimit(int.Parse(caption));
            }
            ViewModelCore.IsOpenLayoutOption = false;
        }

        /// <summary>
        /// The sender name comes from the session's "displayName", lowercased, and is used both on
        /// the wire and in the local history. The message text is read from
        /// ChatViewModel.ChatMessage, not passed in.
        /// </summary>
        private void SendChatMessage(Participant participant, string participantName)
        {
            var myName = ClientContext.Current.Session["displayName"].ToString().ToLower();
                        
            this.lastParticipantPublicMessage = string.Empty;
            var channel = ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ);
            RabbitMQChannel rabbitMQChannel = channel as RabbitMQChannel;
            if (participant.URI.Trim().Equals("all"))
            {
                // A broadcast is sent as a separate public message to each participant's own
                // destination. The return inside the lambda skips participants with a blank
                // destination and does not stop the loop.
                ChatViewModel.Participants.Where(p=>!p.URI.Trim().ToLower().Equals("all")).ToList().ForEach(p =>
                {
                    var destination = GetDetination(p);
                    if (string.IsNullOrEmpty(destination.Trim()))
                    {
                        return;
                    }
                    rabbitMQChannel.SendPublicChatMessage(destination, myName, ChatViewModel.ChatMessage);
                    LogInfo(string.Format("پیغام {0} (عمومی) برای {1} ارسال شد", ChatViewModel.ChatMessage, p.Name));
                });                
            }
            else
            {
                var destination = GetDetination(participant);
                // A private message with no destination returns early, so it is neither logged nor
                // added to history, and the input box keeps its text.
                if (string.IsNullOrEmpty(destination))
                {
                    return;
                }
                rabbitMQChannel.SendPrivateChatMessage(destination, myName, ChatViewModel.ChatMessage);
                LogInfo(string.Format("پیغام {0} (خصوصی)  برای {1} ارسال شد", ChatViewModel.ChatMessage, participant.Name));
            }
            #region outlog
            // Consecutive messages from the same sender to the same receiver share one header. For
            // example, two messages to "Sara" append "me->(Sara)\nhi\n" and then just "again\n";
            // changing the receiver writes a new header.
            if (lastSendMessageParticipant == null)
            {
                lastSendMessageParticipant = myName;
                lastReceiver = participantName.ToLower();
                ChatViewModel.MessageHistory += string.Format("{0}->({1})\n{2}\n", myName, participantName, ChatViewModel.ChatMessage);
            }
            else if (!lastSendMessageParticipant.ToLower().Trim().Equals(myName) || !lastReceiver.ToLower().Equals(participantName.ToLower()))
            {
                lastSendMessageParticipant = myName;
                lastReceiver = participantName.ToLower();
                ChatViewModel.MessageHistory += string.Format("{0}->({1})\n{2}\n", myName, participantName, ChatViewModel.ChatMessage);
            }
            else
            {
                ChatViewModel.MessageHistory += string.Format("{0}\n", ChatViewModel.ChatMessage);
            }
            #endregion
            // Cleared last because both the sending and the history lines above read ChatMessage.
            ChatViewModel.ChatMessage = string.Empty;
        }


        /// <summary>
        /// The path is relative to the application base directory. When the file exists, the loop
        /// plays on the first speaker Recorder reports; when it does not, nothing is played.
        /// </summary>
        private void PlayLoopingSound(string file)
        {
            var soundFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
            if (System.IO.File.Exists(soundFile))
            {
                Minolor.Common.Loggers.Log.SetInfolog(11111, "Find Music File", WhoisLog.AllApps, CategoryLog.Temp, "Find Music File");
                var soundDevice = Minolor.Common.IO.Recorder.GetInstance().GetSpeakers().FirstOrDefault();
                Minolor.Common.IO.Recorder.GetInstance().StartPlaySoundLoop(soundFile, soundDevice);
                Minolor.Common.Loggers.Log.SetInfolog(11111, "Start Music File", WhoisLog.AllApps, CategoryLog.Temp, "Start Music File");
                Minolor.Common.IO.Recorder.GetInstance().StartPlaySoundLoop(soundFile, soundDevice);
                return;
            }
            Minolor.Common.Loggers.Log.SetInfolog(11111, "End Music File", WhoisLog.AllApps, CategoryLog.Temp, "End Music File");
        }

        private bool CanExecuteChangeLayoutOptionCommand(ConferenceLayoutOptionModel selectedLayoutOption)
        {
            // CanExecute for the layout command; ChangeLayoutOptionAction repeats the null check
            // because it can be called directly.
            return selectedLayoutOption != null;
        }

        /// <summary>
        /// Stops the vendor window share and marks sharing unavailable; UnMuteShare only re-enables
        /// availability and does not restart a share.
        /// </summary>
        public void MuteShare()
        {
            ViewModelCore.IsShareAvailable = false;
            ViewModelCore.IsShareWindowDesktopOpen = false;
            VendorManager.Instance.StopShareWindow();
            LogInfo("اشتراک گذاری متوقف شد");
        }

        public void MuteCamera()
        {
            // Camera capture and availability flags are cleared together so the view shows it as
            // both off and not offered.
            ViewModelCore.IsCameraCapture = false;
            ViewModelCore.IsCameraAvailable = false;
            VendorManager.Instance.MuteCamera();
            LogInfo("دوربین متوقف شد");
        }

        public void UnMuteShare()
        {
            ViewModelCore.IsShareAvailable = true;
            ViewModelCore.IsShareWindowDesktopOpen = false;
            LogInfo("اشتراک گذاری فعال شد");
        }

        public void UnMuteCamera()
        {
            ViewModelCore.IsCameraCapture = true;
            ViewModelCore.IsCameraAvailable = true;
            VendorManager.Instance.UnMuteCamera();
            LogInfo("دوربین فعال شد");
        }

        public void BlockRecorder()
        {
            // An active recording is stopped first so recording is never left running while it is
            // marked unavailable.
            if (ViewModelCore.IsInRecording)
            {
                StopRecording();
            }
            ViewModelCore.IsRecordingAvalaible = false;
            LogInfo("امکان ضبط کنفرانس متوقف شد");
        }

        private void GoToIdleState()
        {
            // Status is not reset after LoginFailed or Disconnected. Otherwise ResetUserStatus
            // nulls _loginToVendorFailedCallback, so the async FireLoginFailedCallback below has
            // something to invoke only on those two statuses.
            if (Status != ConferenceStatus.LoginFailed && Status != ConferenceStatus.Disconnected)
            {
                ResetUserStatus();
            }
            LogInfo(string.Format("کنفرانس به وضعیت {0} منتقل شد", "آماده استفاده"));
            if (IsInConference)
            {
                LeaveConference();
            }
            else
            {
                Dispatcher.InvokeAsync(() => { FireLoginFailedCallback(); });
            }
            // Stops any ringing or waiting loop whichever branch was taken.
            Minolor.Common.IO.Recorder.GetInstance().StopPlaySoundLoop();
        }

        public void MuteMicrophone()
        {
            ViewModelCore.IsInTalking = false;
            ViewModelCore.IsMicrophoneAvailable = false;
            VendorManager.Instance.MuteMicrophone();
            // The client-side recorder gets the same mute state so local recording follows the
            // microphone.
            _clientSideRecorderController.muteMicrophone = true;
            LogInfo("میکروفون متوقف شد");
        }

        public void UnBlockRecorder()
        {
            ViewModelCore.IsRecordingAvalaible = true;
            LogInfo("امکان ضبط کنفرانس فعال شد");
        }

        public void UnMuteMicrophone()
        {
            ViewModelCore.IsInTalking = true;
            ViewModelCore.IsMicrophoneAvailable = true;
            VendorManager.Instance.UnMuteMicrophone();
            _clientSideRecorderController.muteMicrophone = false;
            LogInfo("میکروفون فعال شد");
        }

        /// <summary>
        /// Returns the user to an online, idle state: publishes the user mapping and Online status,
        /// closes the call dialogs on the UI thread, clears per-call credentials, callbacks and
        /// strategies, stops the login timer and the sound loop, then sets Status to Idle. The
        /// fields are cleared synchronously, so they are already null before the dispatched UI work
        /// runs.
        /// </summary>
        private void ResetUserStatus()
        {
            SendUserMapping();
            ChangeUserStatus(MemberStatus.Online);
            Dispatcher.InvokeAsync(() =>
            {
                Host.CloseDialProgressWindow();
                Host.CloseDialConnectWindow();
                this.Host.CloseInviteToRoomWindow();
                this.Host.CloseIncommingCallProgressWindow();
                this.Host.CloseIncommingCallProgressWindow();
                ViewModelCore.AcceptIncommingCallCommand = null;
                ViewModelCore.RejectIncommingCallCommand = null;
                ViewModelCore.IsBusy = false;
            });
            _calleeMobileNumber = null;
            _inviteToRoomMessage = null;
            directCallAssignedUser = null;
            _joinToRoomAssinedUser = null;
            _callCenterAsignedUser = null;
            _chatParticipantResolver = null;
            _conferenceActiveCallback = null;
            _participantConferenceActiveCallback = null;
            _meetingAssignUserResponse = null;
            _loginToVendorFailedCallback = null;
            _afterHideConferenceStrategy = null;
            _afterShowConferenceStrategy = null;
            _incommingCallResponseMessage = null;
            _meetingRoomIdentifier = string.Empty;
            StopLoginToVendorTimer();
            Minolor.Common.IO.Recorder.GetInstance().StopPlaySoundLoop();
            Minolor.Common.Loggers.Log.SetInfolog(11111, "End Music File", WhoisLog.AllApps, CategoryLog.Temp, "End Music File");
            LogInfo("خروج کاربر ویدیو صدا زده شد");
            Status = ConferenceStatus.Idle;
            this.Host.HideBusyIndicator();
            LogInfo("تایمر اهراز هویت متوقف شد");
        }

        private void LogInfo(string msg)
        {
            // Every controller log line goes under the "conference" category.
            Minolor.Common.Log.LogManager.Instance.LogInfo(new Minolor.Common.Log.LogData("conference", msg));
        }

        private void LogError(string msg)
        {
            Minolor.Common.Log.LogManager.Instance.LogError(new Minolor.Common.Log.LogData("conference", msg));
        }

        private void StopLoginToVendorTimer()
        {
            // The null check makes repeated calls do nothing; nulling the field lets
            // StartLoginToVendorTimer create a new timer.
            if (_loginTimer != null)
            {
                _loginTimer.Stop();
                Minolor.Common.Loggers.Log.SetInfolog(11111, "stop vendor Timer " + _loginTimer.Interval.TotalSeconds + " second", WhoisLog.AllApps, CategoryLog.stopVendor, "stop vendor timer");
                _loginTimer = null;
            }
        }


        /// <summary>
        /// Starts the timeout for joining the vendor conference. The interval comes from
        /// configuration, and a zero value falls back to one minute. If the user is still not in a
        /// conference when it ticks, the attempt is abandoned, the user is returned to idle and
        /// told the connection failed.
        /// </summary>
        private void StartLoginToVendorTimer()
        {
            LogInfo("تایمر اهراز هویت کاربر ویدیو آغاز شد");
            // Bound to the application dispatcher, so Tick runs on the UI thread and can touch
            // Host windows.
            _loginTimer = new DispatcherTimer(DispatcherPriority.Normal, Application.Current.Dispatcher);
            var interval = ConfigurationManager.GetTimers().LoginToVendor;
            if (interval.Equals(TimeSpan.Zero))
            {
                interval = TimeSpan.Parse("00:01:00");
            }
            _loginTimer.Interval = interval;
            _loginTimer.Tick += (s, e) =>
            {
                try
                {
                    Minolor.Common.Loggers.Log.SetInfolog(11111, "stopLoginToVendor", WhoisLog.AllApps, CategoryLog.stopVendor, "stop Timer Login Vendor");
                    if (!IsInConference)
                    {
                        // The attempt is torn down in order: leave, clear the session's
                        // in-conference flag, reset, go idle, then cancel the vendor's pending
                        // entry.
                        LeaveConference();
                        ClientContext.Current.Session["isinconference"] = false;
                        Minolor.Common.Loggers.Log.SetInfolog(123456, "IsInConference" + ClientContext.Current.Session["isinconference"], WhoisLog.AllApps, CategoryLog.IsInConference, null);
                        ResetUserStatus();
                        GoToIdleState();
                        VendorManager.Instance.CancelEnteringConference();
                        Dispatcher.InvokeAsync(() =>
                        {
                            this.Host.ShowNotification("برقراری ارتباط میسر نشد.");
                            FireLoginFailedCallback();
                        });
                    }
                }
                catch (System.Exception ex)
                {
                    // Exceptions from the teardown are logged and swallowed so the finally block
                    // still stops the timer and the sound.
                    Minolor.Common.Loggers.Log.SetException(96001, "Error calling service status changes", WhoisLog.AllApps, CategoryLog.CustomoError, ex.Message, ex.StackTrace);
                }
                finally
                {
                    // The timer stops in the finally block on every tick, whether the join
                    // succeeded or failed, so it effectively fires once.
                    Dispatcher.InvokeAsync(() =>
                    {
                        this.Host.HideBusyIndicator();
                        this.Host.CloseDialConnectWindow();
                        StopLoginToVendorTimer();
                    });
                    Minolor.Common.IO.Recorder.GetInstance().StopPlaySoundLoop();
                    LogInfo("تایمر اهراز هویت متوقف شد");
                }
            };
            _loginTimer.Start();
        }

        private void FireLoginFailedCallback()
        {
            // The callback is optional; it is stored by SetConferenceFailedCallback and cleared by
            // ResetUserStatus.
            if (_loginToVendorFailedCallback != null)
            {
                _loginToVendorFailedCallback.Invoke();
            }
        }

        /// <summary>
        /// Aborts an outgoing two-party call: stops the ringing sound, leaves if already connected,
        /// closes the dial windows, cancels the vendor's pending entry, and then resets the user to
        /// idle.
        /// </summary>
        private void CancelDirectCall(object obj)
        {
            Minolor.Common.IO.Recorder.GetInstance().StopPlaySoundLoop();
            LogInfo("کاربر از تماس دو نفره انصراف داد");
            if (IsInConference)
            {
                LeaveConference();
                ClientContext.Current.Session["isinconference"] = false;
                Minolor.Common.Loggers.Log.SetInfolog(123456, "IsInConference" + ClientContext.Current.Session["isinconference"], WhoisLog.AllApps, CategoryLog.IsInConference, null);
            }
            this.Host.HideBusyIndicator();
            this.Host.CloseDialProgressWindow();
            this.Host.CloseDialConnectWindow();
            VendorManager.Instance.CancelEnteringConference();
            ResetUserStatus();
        }

        /// <summary>
        /// Sets the toolbar availability in runtime.
        /// </summary>
        public void SetToolBarVisibility(bool visible)
        {
            ViewModelCore.IsToolbarAvalaible = visible;
        }

        public void SetConferenceActiveCallback(Action callback)
        {
            _conferenceActiveCallback = callback;
        }

        public void SetConferenceFailedCallback(Action callback)
        {
            // Stored in the same field FireLoginFailedCallback invokes, so it runs on login
            // timeout or when going idle after a failed login.
            _loginToVendorFailedCallback = callback;
        }

        public void CancelCallToCallCenter(Action completed)
        {
            // Leaving is delegated to LeaveAsyncHandler, which receives the caller's completion
            // action.
            LeaveAsyncHandler(completed);
        }


        public void SetLayoutPreviewMode(LayoutPreviewMode previewMode)
        {
            // Unknown values change nothing, but the current mode is still logged.
            switch (previewMode)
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
                default:
                    break;
            }
            LogInfo(string.Format("حالت نمایش کنفرانس به {0} تغییر کرد", ViewModelCore.PreviewMode.ToString()));
        }

        public void MoveWindow(int left, int top)
        {
            (this.ViewCore as Minolor.UI.WPF.Controls.WindowBase).WindowStartupLocation = WindowStartupLocation.Manual;
            // The size is always FIX_WIDTH by FIX_HEIGHT; only the position comes from the caller.
            UIHelper.MoveWindow(new WindowInteropHelper(ViewCore as Window).Handle, left, top, FIX_WIDTH, FIX_HEIGHT, true);
            LogInfo(string.Format("پنجره کنفرانس منتقل شد {0},{1},{2},{3}", left, top, FIX_WIDTH, FIX_HEIGHT));
        }

        public void SetParticipantConferenceactiveCallback(Action callback)
        {
            _participantConferenceActiveCallback = callback;
        }

        public void JoinToMemberRoom(string memberMobile, long groupId)
        {
            StartCallThreadAsync(memberMobile, groupId);
        }




        public void SetParticipantResolver(IChatParticipantResolver resolver)
        {
            // A null resolver is replaced with DefaultChatParticipantResolver, so the field holds
            // a resolver after this call, until ResetUserStatus clears it.
            if (resolver == null)
            {
                _chatParticipantResolver = new DefaultChatParticipantResolver();
            }
            else
            {
                _chatParticipantResolver = resolver;
            }
        }

        public void SetAfterShowConferenceStrategy(IStrategy afterShowStratgey)
        {
            _afterShowConferenceStrategy = afterShowStratgey;
        }

        public void SetAfterHideConferenceStrategy(IStrategy afterHideStrategy)
        {
            _afterHideConferenceStrategy = afterHideStrategy;
        }

        public void SetReceivedCallCenterOperatorIdCallback(Action<string> callback)
        {
            _callCenterOperatorIdCallback = callback;
        }

        public void ControlCamera(string displayName, CameraControlCommand command)
        {
            // The participant is found by display name ignoring case; an unknown name does
            // nothing, and two participants with the same name make SingleOrDefault throw.
            var participant = VendorManager.Instance.GetParticipants().SingleOrDefault(p => p.Name.ToLower().Equals(displayName.ToLower()));
            if (participant == null)
            {
                return;
            }
            VendorManager.Instance.ControlCamera(participant.URI, command);
        }

        public void SetParticipantsChangedCallback(Action<IEnumerable<Participant>> callback)
        {
            this._participantsChangedCallback = callback;
        }


        #region Helpers
        /// <summary>
        /// Requires _inviteToRoomMessage to be set, because its sender name is shown. New accept
        /// and reject commands are created each time the window opens.
        /// </summary>
        private void ShowInviteToRoomRequest()
        {
            ViewModelCore.AcceptInviteToRoomCommand = new RelayCommand(AcceptInviteToRoomAction);
            ViewModelCore.RejectInviteToRoomCommand = new RelayCommand(RejectInviteToRoomAction);
            this.Host.ShowInviteToRoomWindow(_inviteToRoomMessage.SenderName, ViewModelCore);
        }
        /// <summary>
        /// Each Login helper builds credentials from a different per-call response field, which
        /// must be set for that call type since ResetUserStatus nulls them all. Each returns
        /// LoginToVendor's result.
        /// </summary>
        private bool LoginToIncommingCallRoom()
        {
            return LoginToVendor(new LoginModel()
            {
                UserName = _incommingCallResponseMessage.UserName,
                Password = _incommingCallResponseMessage.Password,
                Uri = _incommingCallResponseMessage.PortalUrl
            });
        }
        private void ShowRemovedByOwnerMessage()
        {
            this.Host.ShowDialogMessageBox("شما توسط مدیر از جلسه خارج شدید", null);
        }
        private bool LoginToCallCenterRoom()
        {
            return LoginToVendor(new LoginModel()
            {
                Uri = _callCenterAsignedUser.PortalUrl,
                UserName = _callCenterAsignedUser.UserName,
                Password = _callCenterAsignedUser.Password
            });
        }
        private void ShowConnectionFailedMessage()
        {
            this.Host.ShowDialogMessageBox("برقراری ارتباط میسر نمی باشد. لطفا مجددا تلاش کنید", null);
        }
        private bool LoginToInvitedRoom()
        {
            return LoginToVendor(new LoginModel()
            {
                Uri = _inviteToRoomMessage.PortalUrl,
                UserName = _inviteToRoomMessage.UserName,
                Password = _inviteToRoomMessage.Password
            });
        }
        private bool LoginToDirectCallRoom()
        {
            return LoginToVendor(new LoginModel()
            {
                Uri = directCallAssignedUser.AssignedUserModel.PortalUrl,
                UserName = directCallAssignedUser.AssignedUserModel.UserName,
                Password = directCallAssignedUser.AssignedUserModel.Password
            });
        }
        #endregion
    }
}
