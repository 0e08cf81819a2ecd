/*
 * Helpers for the conference controller that move a call through its stages. The controller's
 * Status picks which stored server response supplies the vendor sign-in credentials and which room
 * id is joined. Those response fields must therefore be filled before the matching status is
 * reached. Other helpers react to call events: they log the event, hide the busy indicator, show a
 * message and stop the looping ring sound. The rest push room and user-mapping updates through
 * _vbsService, move the main controller resolved from the IoC container between views, and fire
 * the stored callbacks, clearing the end callback after it runs.
 */
namespace TaldeRio.Controllers
{
    #region

    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows.Threading;


    using Minolor.Common;
    using Minolor.Common.IO;
    using Minolor.Common.Loggers;
    using Minolor.Common.Messaging;
    using Minolor.Common.Messaging.Actions;
    using Minolor.Common.ServiceLocators;
    using Minolor.Core.Controller;
    using Minolor.Core.Resource;
    using Minolor.Core.ViewModel;
    using Minolor.UI.WPF.Common;
    using Minolor.UI.WPF.Common.Controllers;
    using Minolor.UI.WPF.Common.Resolvers;
    using Minolor.VBS.DataContracts;
    using Minolor.VBS.ServiceContracts;
    using Minolor.VideoInfra.Models;

    using TaldeRio.Host;
    using TaldeRio.ViewModels;
    using TaldeRio.Views;

    #endregion

    public partial class ConferenceController : UIController, IConferenceController
    {
        #region DefaultChatParticipantResolver
        /// <summary>
        /// Default resolver that gives a participant's own URI unchanged as its chat address; a
        /// null participant would throw NullReferenceException on the property read.
        /// </summary>
        private class DefaultChatParticipantResolver : IChatParticipantResolver
        {
            public string ResolveURI(Participant p)
            {
                return p.URI;
            }
        }
        #endregion

        #region Authenticate To Vendor

        /// <summary>
        /// Handles a failed vendor sign-in. It shows a notification with code 1014 and the
        /// "AuthenticationError" resource text, then fires the login-failed callback. It returns to
        /// idle only when the controller is not already idle, so a repeated failure does not rerun
        /// the idle transition.
        /// </summary>
        private void PerformVendorAuthenticateFailedResult()
        {
            Host.ShowNotification("", string.Format(@"{0} - {1}", 1014,
                                              ResourceManager.Instance.FindStringResource(
                                                            "AuthenticationError")), null);
            FireLoginFailedCallback();
            if (Status != ConferenceStatus.Idle)
                GoToIdleState();
        }

        /// <summary>
        /// Plain authentication failure: no notification is shown, and unlike the vendor variant it
        /// calls GoToIdleState whatever the current status is.
        /// </summary>
        private void PerformAuthenticateFailedResult()
        {
            FireLoginFailedCallback();
            GoToIdleState();
        }

        /// <summary>
        /// Signs in to the video service with the account of the call or room that the current
        /// status waits for.
        /// </summary>
        private bool LoginToVendor()
        {
            // Each login-pending status names the stored response that holds the credentials. Any
            // other status, including Idle, matches no case and returns false, so nothing is
            // signed in.
            switch (Status)
            {
                case ConferenceStatus.LoginToVendorJoinToRoom:
                    return LoginToAssignedRoomVendor();
                case ConferenceStatus.LoginToVendorJoinToOwnRoom:
                    return LoginToOwnRoomVendor();
                case ConferenceStatus.LoginToVendorJoinToMeeting:
                    return LoginToMeetingVendor();
                case ConferenceStatus.LoginToVendorJoinToCallCenterRoom:
                    return LoginToCallCenterVendor();
                case ConferenceStatus.LoginToVendorCallToOperator:
                    return LoginToCallCenterRoom();
                case ConferenceStatus.LoginToVendorInviteToRoom:
                    return LoginToInvitedRoom();
                case ConferenceStatus.LoginToVendorForCall:
                    return LoginToDirectCallRoom();
                case ConferenceStatus.CallMe:
                    return LoginToIncommingCallRoom();
                default:
                    return false;
            }
        }

        #endregion
        #region SendMessageMethod

        /// <summary>
        /// Sends the callee's mobile number through the service and passes back the service's
        /// integer result unchanged.
        /// </summary>
        private int TryToSendRabbitMQ()
        {
            return _vbsService.SendRabbitMQ(_calleeMobileNumber);
        }

        #endregion

        #region JoinToAssignedUserMethod

        /// <summary>
        /// The assigned room id is numeric and is turned into a string because JoinToRoom takes the
        /// room identifier as text.
        /// </summary>
        private bool JoinToAssignedUser()
        {
            return JoinToRoom(_joinToRoomAssinedUser.AssignedUserModel.RoomId.ToString());
        }

        #endregion

        #region JoinTMethod

        private bool JoinToMeetingAssignedUser()
        {
            // The meeting identifier is already kept as a string, so it is passed to JoinToRoom as
            // it is.
            return JoinToRoom(_meetingRoomIdentifier);
        }

        /// <summary>
        /// Only informs the user with a modal message box; status and callbacks are left as they
        /// are.
        /// </summary>
        private void PerformJoinToMeetingRoomFailedResult()
        {
            Host.ShowDialogMessageBox("ورود به اتاق کنفرانس میسر نمی باشد. لطفا بستر ویدیویی را بررسی کنید");
        }

        private bool JoinToOwnAssignedUser()
        {
            return JoinToRoom(_joinToOwnRoomResponse.AssignedUser.RoomId.ToString());
        }

        private void PerformJoinToOwnRoomFailedResult()
        {
            Host.ShowDialogMessageBox("ورود به اتاق امکان پذیر نمی باشد. لطفا بستر ویدیویی را بررسی کنید");
        }

        private bool JoinToInviteAssignedUser()
        {
            return JoinToRoom(_inviteToRoomMessage.RoomId.ToString());
        }

        /// <summary>
        /// Joins the room carried by the call-center assignment record; the method below reads the
        /// same field.
        /// </summary>
        private bool JoinToIncomeAssignedUser()
        {
            return JoinToRoom(_callCenterAsignedUser.RoomId.ToString());
        }

        private bool JoinToCenterIncomeAssignedUser() 
        {
            return JoinToRoom(_callCenterAsignedUser.RoomId.ToString());
        }
        #endregion

        #region OnUserMessageEventMethod

        /// <summary>
        /// The recorder's current sound loop is stopped before the new-caller sound starts. This
        /// keeps two loops from being started on the same recorder.
        /// </summary>
        private void RestartNewCallerSound()
        {
            var recorder = Recorder.GetInstance();
                    recorder.StopPlaySoundLoop();
            PlayLoopingSound(@"Media\newcaller.wav");
        }
        /// <summary>
        /// Logs the internal-error user message, clears the busy indicator and shows a fixed error
        /// message box.
        /// </summary>
        private void OnInternalErrorHappendEvent()
        {
            Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_UserMessageEvent, "UserMessageEvent " +
                                              "--> USER_MESSAGE_TYPE_INTERNAL_ERROR", WhoisLog.VideoController,
                          CategoryLog.Communication, "USER_MESSAGE_TYPE_INTERNAL_ERROR");
            Host.HideBusyIndicator();
            Host.ShowDialogMessageBox("خطا در اتصال از طرف ویدیو دریافت شد");

        }

        /// <summary>
        /// Logs the remote hang-up before the busy indicator is hidden and the fixed hang-up
        /// message is shown.
        /// </summary>
        private void OnOtherPartyHangupEvent()
        {
            Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_UserMessageEvent, "UserMessageEvent " +
                                              "--> USER_MESSAGE_TYPE_OTHER_PARTY_HANGUP", WhoisLog.VideoController,
                          CategoryLog.Communication, "USER_MESSAGE_TYPE_OTHER_PARTY_HANGUP");

            Host.HideBusyIndicator();
            Host.ShowDialogMessageBox("تماس از طرف مقابل قطع شد.");
        }

        /// <summary>
        /// Callee declined: the dial-progress window is closed before the message is shown, and
        /// then the ringing loop is stopped and its end is logged.
        /// </summary>
        private void OnCalleeDeclinedEvent()
        {
            Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_UserMessageEvent, "UserMessageEvent " +
                                              "--> USER_MESSAGE_TYPE_CALLEE_DECLINED", WhoisLog.VideoController,
                          CategoryLog.Communication,
                          "Cut the call from callee");

            Host.HideBusyIndicator();
            Host.CloseDialProgressWindow();
            Host.ShowDialogMessageBox("تماس از طرف مقابل رد شد");
            var recorder = Recorder.GetInstance();
            recorder.StopPlaySoundLoop();
            Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "End Music File", WhoisLog.VideoController, CategoryLog.Communication,
                          "End Music File");
        }

        /// <summary>
        /// Caller cancelled: ResetUserStatus runs before the message box, so the user's status is
        /// reset already while the message is on screen; then the ring loop stops.
        /// </summary>
        private void OnCallerCancelledEvent()
        {
            Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_UserMessageEvent, "UserMessageEvent " +
                                              "--> USER_MESSAGE_TYPE_CALLER_CANCELLED", WhoisLog.VideoController,
                          CategoryLog.Communication,
                          "Cut the call from caller");

            Host.HideBusyIndicator();
            ResetUserStatus();
            Host.ShowDialogMessageBox("تماس از طرف تماس گیرنده قطع شد");

            var recorder = Recorder.GetInstance();
            recorder.StopPlaySoundLoop();
            Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "End Music File", WhoisLog.VideoController, CategoryLog.Communication,
                          "End Music File");
        }

        /// <summary>
        /// No-answer only logs and shows a message; it does not hide the busy indicator or stop any
        /// sound.
        /// </summary>
        private void OnUserNotAnswerEvent()
        {
            Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_UserMessageEvent, "UserMessageEvent " +
                                              "-->USER_MESSAGE_TYPE_USER_NO_ANSWER", WhoisLog.VideoController,
                          CategoryLog.Communication,
                          "Dont answer To Call.");

            Host.ShowDialogMessageBox("طرف مقابل پاسخگو نمی باشد");
        }

        /// <summary>
        /// Time-out handling matches the no-answer path apart from the log code text and the
        /// message shown.
        /// </summary>
        private void OnCallTimedOEvent()
        {
            Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_UserMessageEvent, "UserMessageEvent " +
                                              "-->USER_MESSAGE_TYPE_CALL_TIMED_OUT", WhoisLog.VideoController,
                          CategoryLog.Communication,
                          "Dont answer To Call.");

            Host.ShowDialogMessageBox("پاسخی به تماس داده نشد");
        }
        private void OnCallInternalError()
        {
            Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_UserMessageEvent, "UserMessageEvent " +
                                              "-->USER_MESSAGE_TYPE_CALL_INTERNAL_ERROR", WhoisLog.VideoController,
                          CategoryLog.Communication,
                          "Enternal Error.");
            Host.ShowDialogMessageBox("خطا داخلی در بستر ویدیو اتفاق فتاده است. لطفا با واحد پشتیبانی تمای بگیرید یا از گزارش خطا استفاده کنید");
        }

        #endregion

        #region OnErrorHappen

        /// <summary>
        /// Shows a fixed message box on a broken video link; no logging or state change happens
        /// here.
        /// </summary>
        private void OnConnectionBroken()
        {
            Host.ShowDialogMessageBox("خروج از کنفرانس به دلیل خطای ارتباط ویدیویی");
        }

        /// <summary>
        /// Proxy errors are shown with code 1054 and the "DalmevelProxy" resource text, then logged.
        /// </summary>
        private void OnProxyConnectErrorHappen()
        {
            Host.ShowDialogMessageBox(string.Format(@"{0} - {1}", 1054,
                                              ResourceManager.Instance.FindStringResource(
                                                            "DalmevelProxy")), null);
            Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_UserMessageEvent, "UserMessageEvent " +
                                              "-->USER_MESSAGE_TYPE_PROXY_CONNECT_ERROR", WhoisLog.VideoController,
                          CategoryLog.Communication,
                          "Proxy Error");
        }


        #endregion

        #region FireConferenceEndCallback
        /// <summary>
        /// Runs the conference-end callback at most once per registration: the field is cleared
        /// after the call, so a second end event invokes nothing.
        /// </summary>
        private void FireConferenceEndCallback()
        {
            if (_conferenceEndCallback != null)
                _conferenceEndCallback.Invoke();

            _conferenceEndCallback = null;
        }
        #endregion

        #region EndCallOnEndConference
        /// <summary>
        /// The resolved IMainController must be the concrete MainController and Host must be a
        /// WindowHost; otherwise the casts throw InvalidCastException.
        /// </summary>
        private void EndCallOnEndConference()
        {
            var main = (MainController)IocContainer.Instance.Resolve<IMainController>();

            main.GotoMainContentView();

            ((WindowHost)Host).GotoCurrentController();
        }
        #endregion

        #region AssginUserMethod
        /// <summary>
        /// Updates the private room taken from the assigned-user join record and returns the
        /// service's integer result.
        /// </summary>
        private int AssginUserFromOwnRoom()
        {
            return _vbsService.UpdatePrivateRoom(_joinToRoomAssinedUser.AssignedUserModel.RoomId);
        }

        /// <summary>
        /// Same update for the room in the own-room join response.
        /// </summary>
        private int AssginUserFromMyRoom()
        {
            return _vbsService.UpdatePrivateRoom(_joinToOwnRoomResponse.AssignedUser.RoomId);
        }

        /// <summary>
        /// Same update for the room named in the invitation message.
        /// </summary>
        private int AssginUserFromFriendRoom()
        {
            return _vbsService.UpdatePrivateRoom(_inviteToRoomMessage.RoomId);
        }

        #endregion

        /// <summary>
        /// Elapsed conference time is built by adding the timer interval on each tick, not read
        /// from a clock. For example, with a one-second interval, 90 ticks give 00:01:30, which is
        /// formatted into the "ConferenceTime" resource string.
        /// </summary>
        private void ConferenceTimerOnTick(object s, EventArgs e)
        {
            _conferenceTime = _conferenceTime.Add(_conferenceTimer.Interval);
            ViewModelCore.ConferenceTime = string.Format(ResourceManager.Instance.FindStringResource("ConferenceTime"), _conferenceTime.ToString());
        }

        /// <summary>
        /// Unlike the end callback, the active callback is not cleared, so each call invokes it
        /// again.
        /// </summary>
        private void FireConferenceActiveCallback()
        {
            if (_conferenceActiveCallback != null)
                _conferenceActiveCallback.Invoke();
        }

        private void CloseDialProgress()
        {
            Host.CloseDialProgressWindow();
        }

        /// <summary>
        /// Closes the invitation window, clears the main controller's busy flag and returns the
        /// main view to the invite-participant screen.
        /// </summary>
        private void CloseInvite()
        {
            Host.CloseInviteToRoomWindow();

            var main = (MainController)IocContainer.Instance.Resolve<IMainController>();
            main.ViewModelCore.IsBusy = false;
            main.GotoInviteParticipantView();
        }

        #region UpdatePrivateRoomConfMethod

        /// <summary>
        /// The "Plus" variants call UpdatePrivateRoomPlus with the same three room sources as the
        /// plain room updates above.
        /// </summary>
        private int AssginUsersPlusFromFriendRoom()
        {
            return _vbsService.UpdatePrivateRoomPlus(_inviteToRoomMessage.RoomId);
        }

        private int AssginUsersPlusFromMyRoom()
        {
            return _vbsService.UpdatePrivateRoomPlus(_joinToOwnRoomResponse.AssignedUser.RoomId);
        }

        private int AssginUsersPlusFromOwnRoom()
        {
            return _vbsService.UpdatePrivateRoomPlus(_joinToRoomAssinedUser.AssignedUserModel.RoomId);
        }

        #endregion

        /// <summary>
        /// Same clean-up as CloseInvite, but it closes the incoming-call progress window instead.
        /// </summary>
        private void CloseIncommingCall()
        {
            Host.CloseIncommingCallProgressWindow();

            var main = (MainController)IocContainer.Instance.Resolve<IMainController>();
            main.ViewModelCore.IsBusy = false;
            main.GotoInviteParticipantView();
        }

        private void OnMeetingParticipantCallback()
        {
            FireMeetingParticipantCallback();
        }

        private void PerformConferenceWindowMove()
        {
            ViewCore.ConferenceLayerView.ConferenceWindow_Move();
        }

        /// <summary>
        /// Sends the pending video user mapping once. A null or zero id is not sent. On success the
        /// pending id is set to null, so a later call sends nothing.
        /// </summary>
        private void SendUserMapping()
        {
            try
            {
                if (CurrentMappedUserId != null)
                {
                    if (!CurrentMappedUserId.Equals(0L))
                    {
                        _vbsService.UpdateUserMap((long)CurrentMappedUserId);
                        LogInfo(@"نگاشت کاربر ویدیو ارسال شد");
                    }
                }
                // This step is reached only when no exception was thrown. If UpdateUserMap fails,
                // CurrentMappedUserId keeps its value and the error is logged instead.
                CurrentMappedUserId = null;
            }
            catch (System.Exception ex)
            {
                LogError(string.Format(@"خطا در ارسال نگاشت کاربر ویدیو {0}", ex.Message));
                Log.SetException(Minolor.Core.Exception.ExceptionCodes.ERROR_SENDING_USER_MAPPING_VIDEO, "ERROR SENDING USER MAPPING VIDEO", WhoisLog.VideoController, CategoryLog.Call,
                              ex.Message, ex.StackTrace);
            }
        }

        private bool RequestToRefuseCallCenterQueue()
        {
            // The stored queue id is cast to long for the refusal request; the boolean result is
            // returned as the service gives it.
            return _vbsService.RequestRefuseCustomer((long)currentCallCenterQueueId);
        }

        /// <summary>
        /// Each vendor login builds a LoginModel from the portal URL, user name and password of one
        /// stored assignment, then hands it to the overload that takes a model.
        /// </summary>
        private bool LoginToAssignedRoomVendor()
        {
            return LoginToVendor(new LoginModel
            {
                Uri = _joinToRoomAssinedUser.AssignedUserModel.PortalUrl,
                UserName = _joinToRoomAssinedUser.AssignedUserModel.UserName,
                Password = _joinToRoomAssinedUser.AssignedUserModel.Password
            });
        }

        private bool LoginToOwnRoomVendor()
        {
            return LoginToVendor(new LoginModel
            {
                Uri = _joinToOwnRoomResponse.AssignedUser.PortalUrl,
                UserName = _joinToOwnRoomResponse.AssignedUser.UserName,
                Password = _joinToOwnRoomResponse.AssignedUser.Password
            });
        }

        private bool LoginToMeetingVendor()
        {
            return LoginToVendor(
                new LoginModel
                {
                    Uri = _meetingAssignUserResponse.AssignedUser.PortalUrl,
                    UserName = _meetingAssignUserResponse.AssignedUser.UserName,
                    Password = _meetingAssignUserResponse.AssignedUser.Password
                });
        }

        /// <summary>
        /// Call-center credentials come straight from the call-center assignment record, with no
        /// nested AssignedUser object.
        /// </summary>
        private bool LoginToCallCenterVendor()
        {
            return LoginToVendor(new LoginModel
                    {
                        Uri = _callCenterAsignedUser.PortalUrl,
                        UserName = _callCenterAsignedUser.UserName,
                        Password = _callCenterAsignedUser.Password
                    });
        }

        /// <summary>
        /// Starts the pre-ring sound through the same looping player used for the new-caller sound,
        /// so the call-event handlers' StopPlaySoundLoop calls can stop it.
        /// </summary>
        private void PlayPreringSound()
        {
            PlayLoopingSound(@"Media\Prering.wav");
        }
    }
}
