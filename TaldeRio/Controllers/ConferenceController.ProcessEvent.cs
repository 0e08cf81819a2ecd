/*
 * Routes every event that the video layer raises for the conference controller through one
 * handler, which tests the incoming object against each event type in turn and reacts to the ones
 * it matches. A sign-in resumes whichever join, call or invite action the controller's Status says
 * was pending. A sign-out retries the login up to a configured count. Ringing events play looped
 * tones and open or close the incoming-call window. Conference start and end flip the session's
 * in-conference flag, start or stop a one-second elapsed-time timer, reassign room users and fire
 * the joining module's callbacks. The handler shares Status, RedialCount, LoginCount, the chat
 * bookkeeping fields and the session with the rest of the partial class, and it posts all window
 * and status-bar work through Dispatcher.InvokeAsync.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing.Imaging;
using System.Threading.Tasks;
using System.Windows.Threading;
using Minolor.Common;
using Minolor.Common.Context;
using Minolor.Common.Helpers;
using Minolor.Common.IO;
using Minolor.Common.ServiceLocators;
using Minolor.Configuration;
using Minolor.Core.Controller;
using Minolor.Core.Resource;
using Minolor.UI.WPF.Common;
using Minolor.UI.WPF.Common.Behaviors;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.VideoInfra;
using Minolor.VideoInfra.Event.IN;
using Minolor.VideoInfra.Event.OUT;
using Minolor.VideoInfra.Models;
using TaldeRio.Host;
using TaldeRio.ViewModels;
using Dispatcher = Minolor.UI.WPF.Common.Dispatcher;
using System.Windows;
using Minolor.UI.WPF.Controls;
using Minolor.InfoLog;
namespace TaldeRio.Controllers
{
    public partial class ConferenceController : UIController, IConferenceController
    {

        /// <summary>
        /// Each region is a separate if-test, not an else-if chain, so checking ends only when the
        /// tests run out, and only the sign-out retry path returns early. Helpers that take time
        /// (joins, sends, reassignments, login) run on thread-pool tasks from Task.Factory.StartNew
        /// and are awaited. Their result then decides whether the controller keeps its state or
        /// drops back through GoToIdleState.
        /// </summary>
        private async void ProcessEvent(object obj)
        {
            #region SignedIn

            // Sign-in is the point where the action that started the login gets carried out.
            // Status was set by that action before the login, and each case below runs the
            // matching helper.
            if (obj is SignedInEvent)
            {
                LogInfo(string.Format("{0}", "کاربر با موفقیت شناسایی شد"));
                Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_SignedInEvent, "User was successfully detected in Dalmevel SignedIn", WhoisLog.Server, CategoryLog.PresentationLogic, "User was successfully detected in Dalmevel SignedIn");
                // The switch reads a local copy of Status, so the branch is chosen by the value at
                // the moment the event arrived.
                var status = this.Status;
                switch (status)
                {
                    #region Login to vendor for call

                    // Only a send result equal to 1 counts as success. Any other value, such as 0,
                    // logs the failure and returns the controller to idle, abandoning the call
                    // attempt.
                    case ConferenceStatus.LoginToVendorForCall:
                        // Writes the current value of the session's "isinconference" flag into the
                        // log text. The conference active and end blocks below set that flag to
                        // true and false.
                        Minolor.Common.Loggers.Log.SetInfolog(123456, "IsInConference" + ClientContext.Current.Session["isinconference"], WhoisLog.Server, Minolor.Common.CategoryLog.BusinessLogic);
                        var sendResult = await Task.Factory.StartNew(() => this.TryToSendRabbitMQ());
                        if (!sendResult.Equals(1))
                        {
                            Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Send RMQ for the second user failed", WhoisLog.Server, Minolor.Common.CategoryLog.PresentationLogic, "Send RMQ for the second user failed");
                            this.GoToIdleState();
                        }
                        else
                        {
                            Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Send RMQ for the second user was successful", WhoisLog.Server, Minolor.Common.CategoryLog.PresentationLogic, "Send RMQ for the second user was successful");
                        }
                        break;

                    #endregion

                    #region Call me

                    // CallMe joins no room here. The message goes to the caller right away on this
                    // thread, and the controller then waits for the far end to connect.
                    case ConferenceStatus.CallMe:
                        this.SendCallMeMessageToCaller();
                        Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "CallMe Message Was Send", WhoisLog.Server, CategoryLog.PresentationLogic, "CallMe Message Was Send");
                        break;
                    #endregion

                    #region Login to cloud for join to a room

                    // A false result from JoinToAssignedUser sends the controller back to idle. A
                    // true result only logs, and the rest of the flow continues when
                    // ConferenceActiveEvent arrives.
                    case ConferenceStatus.LoginToVendorJoinToRoom:
                        var startTime = new DateTime();
                        Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_JoiningToRoom, "Joining To Room", WhoisLog.Server, CategoryLog.Debugging, "Called Joining To Room");
                        if (!(await Task.Factory.StartNew(() => this.JoinToAssignedUser())))
                        {
                            Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Login To room is failed", WhoisLog.Server, CategoryLog.Debugging, "Login To room is failed");
                            this.GoToIdleState();
                        }
                        else
                        {
                            Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_JoiningToRoom, startTime, "Enter room Was successful", WhoisLog.Server, CategoryLog.Debugging, "End Enter room Was successful");
                        }
                        break;

                    #endregion

                    #region Login to cloud for join to room as a member

                    // Joining a meeting as a member. On failure the stored meeting room identifier
                    // is cleared, so a failed join leaves no room selected, and the user sees the
                    // LoginToMeetingRoomFail message.
                    case ConferenceStatus.LoginToVendorJoinToMeeting:
                        LogInfo(string.Format("{0}", "متد ورود به اتاق جلسات ابری زده شد"));
                        Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Calling JoinToMeetingRoom", WhoisLog.Server, CategoryLog.PresentationLogic, "Calling JoinToMeetingRoom");
                        if (!(await Task.Factory.StartNew(() => this.JoinToMeetingAssignedUser())))
                        {
                            // Cleared before GoToIdleState so the identifier is already empty by
                            // the time the idle state is entered.
                            this._meetingRoomIdentifier = string.Empty;
                            this.GoToIdleState();
                            LogInfo(string.Format("{0}", "ورود به اتاق جلسات ابری ناموفق بود"));
                            Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Login failed Meeting", WhoisLog.Server, CategoryLog.PresentationLogic, "Login failed Meeting");
                            Dispatcher.InvokeAsync(() => this.Host.ShowStatusMessage(ResourceManager.Instance.FindStringResource("LoginToMeetingRoomFail"), true));
                        }
                        else{
                            LogInfo(string.Format("{0}", "ورود به اتاق جلسات ابری با موفقیت صدا زده شد"));
                            Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Login SuccessFull Meeting", WhoisLog.Server, CategoryLog.PresentationLogic, "Login SuccessFull Meeting");
                    }
                        break;
                    #endregion

                    #region Login to cloud for join to own room

                    // Joining the user's own room. A failed join goes to idle and shows the
                    // AccessDenide resource string, not a generic login failure.
                    case ConferenceStatus.LoginToVendorJoinToOwnRoom:
                        LogInfo(string.Format("{0}", "متد ورود به اتاق مالک صدا زده شد"));
                        Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Calling JoinToOwnRoom", WhoisLog.Server, CategoryLog.PresentationLogic, "Calling JoinToOwnRoom");
                        if (!(await Task.Factory.StartNew(() => this.JoinToOwnAssignedUser())))
                        {
                            this.GoToIdleState();
                            LogInfo(string.Format("{0}", "ورود به اتاق مالک اتاق ناموفق بود"));
                            Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Login failed JoinToOwnRoom", WhoisLog.Server, CategoryLog.PresentationLogic, "Login failed JoinToOwnRoom");
                            Dispatcher.InvokeAsync(() => Host.ShowStatusMessage(ResourceManager.Instance.FindStringResource("AccessDenide"), true));
                        }
                        else
                        {
                            LogInfo(string.Format("{0}", "متد ورود به اتاق مالک با موفقیت صدا زده شد"));
                            Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Login SUccessFull JoinToOwnRoom", WhoisLog.Server, CategoryLog.PresentationLogic, "Login SUccessFull JoinToOwnRoom");
                        }
                        break;

                    #endregion

                    #region Login to cloud for invite to member

                    // Joining the inviter's room. Unlike the meeting and own-room cases, a failure
                    // here goes to idle with only log entries and no status message for the user.
                    case ConferenceStatus.LoginToVendorInviteToRoom:
                        LogInfo(string.Format("{0}", "متد ورود به اتاق دعوت کننده صدا زده شد"));
                        Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Calling InviteToMemberRoom", WhoisLog.Server, CategoryLog.PresentationLogic, "Calling InviteToMemberRoom");
                        if (!(await Task.Factory.StartNew(() => this.JoinToInviteAssignedUser())))
                        {
                            this.GoToIdleState();
                            LogInfo(string.Format("{0}", "ورود به اتاق دعوت کننده ناموفق بود"));
                            Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Login failed InviteToMemberRoom", WhoisLog.Server, CategoryLog.PresentationLogic, "Login failed InviteToMemberRoom");
                        }
                        else
                        {
                            LogInfo(string.Format("{0}", "متد ورود به اتاق دعوت کننده با موفقیت صدا زده شد"));
                            Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Login SUccessFull InviteToMemberRoom", WhoisLog.Server, CategoryLog.PresentationLogic, "Login SUccessFull InviteToMemberRoom");
                        }
                        break;
                    #endregion

                    #region Login to cloud for join to call center operator room

                    // Joining as the call center operator. The pattern matches the other joins: a
                    // false result from JoinToCenterIncomeAssignedUser means idle, and true means
                    // wait for ConferenceActiveEvent.
                    case ConferenceStatus.LoginToVendorJoinToCallCenterRoom:
                        LogInfo(string.Format("{0}", "متد ورود به اتاق اپراتور مرکز تماس صدا زده شد"));
                        Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Calling JoinToCallCenterRoom", WhoisLog.Server, CategoryLog.PresentationLogic, "Calling JoinToCallCenterRoom");
                        if (!(await Task.Factory.StartNew(() => this.JoinToCenterIncomeAssignedUser())))
                        {
                            this.GoToIdleState();
                            LogInfo(string.Format("{0}", "ورود به اتاق اپراتور مرکز تماس ناموفق بود"));
                            Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Login failed JoinToCallCenterRoom", WhoisLog.Server, CategoryLog.PresentationLogic, "Calling JoinToCallCenterRoom");
                        }
                        else
                        {
                            LogInfo(string.Format("{0}", "متد ورود به اتاق اپراتور مرکز تماس با موفقیت صدا زده شد"));
                            Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Login SUccessFull JoinToCallCenterRoom", WhoisLog.Server, CategoryLog.PresentationLogic, "SUccessFull JoinToCallCenterRoom");
                        }
                        break;
                    #endregion

                    #region Login to cloud for call to operator room

                    // Calling the operator as the calling party uses JoinToIncomeAssignedUser, a
                    // different helper from the operator-side join above, but it has the same
                    // failure handling.
                    case ConferenceStatus.LoginToVendorCallToOperator:
                        LogInfo(string.Format("{0}", "متد ورود به اتاق اپراتور مرکز تماس به عنوان تماس گیرنده صدا زده شد"));
                        Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Calling CallToOperator", WhoisLog.Server, CategoryLog.PresentationLogic, "Calling CallToOperator");
                        if (!(await Task.Factory.StartNew(() => this.JoinToIncomeAssignedUser())))
                        {
                            this.GoToIdleState();
                            LogInfo(string.Format("{0}", "ورود به اتاق اپراتور مرکز تماس به عنوان تماس گیرنده ناموفق بود"));
                            Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Login failed CallToOperator", WhoisLog.Server, CategoryLog.PresentationLogic, "failed CallToOperator");
                        }
                        else
                        {
                            LogInfo(string.Format("{0}", "متد ورود به اتاق اپراتور مرکز تماس به عنوان تماس گیرنده با موفقیت صدا زده شد "));
                            Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Login SUccessFull CallToOperator", WhoisLog.Server, CategoryLog.PresentationLogic, "SUccessFull CallToOperator");
                        }
                        break;
                    #endregion

                    #region IdleState

                    // A sign-in with no pending action needs no follow-up, so the event is
                    // ignored.
                    case ConferenceStatus.IdleState:
                        break;

                    #endregion
                }
            }

            #endregion

            #region LinkToVendor

            // A non-zero link error abandons the pending action. The Status check stops an already
            // idle controller from being reset a second time.
            if (obj is LinkedEvent)
            {
                if (((LinkedEvent)obj).Error != 0)
                    if (Status != ConferenceStatus.IdleState)
                        GoToIdleState();
            }

            #endregion

            #region Login To Vendor

            // A failed vendor login is only reported to the user while an action is pending. When
            // the controller is idle the failure passes silently, and this block never changes
            // Status.
            if (obj is Minolor.VideoInfra.Event.OUT.LoginEvent)
            {
                if (((Minolor.VideoInfra.Event.OUT.LoginEvent)obj).HasError && Status != ConferenceStatus.IdleState)
                    Dispatcher.InvokeAsync(() => Host.ShowStatusMessage(ResourceManager.Instance.FindStringResource("LoginToVendorFail"), true));
            }

            #endregion

            #region SignOut

            // A sign-out with a non-zero Error is first logged as an authentication failure.
            // Whether the error is zero or not, the controller then retries the login while
            // LoginCount is below the configured retry number. For example, with a limit of 3 and
            // LoginCount at 0, the next three sign-outs each call LoginToVendor, raising
            // LoginCount to 1, 2 and 3. The fourth falls through to the final handling below.
            if (obj is SignedOutEvent)
            {
                var signedOutEvent = obj as SignedOutEvent;
                if (signedOutEvent.Error != 0)
                {
                    LogError(string.Format("خطا در احراز هویت کاربر ویدیویی. کد خطا : {0} و دلیل خطا : {1}", signedOutEvent.Error, signedOutEvent.Reason));
                    Minolor.Common.Loggers.Log.SetException(Minolor.Core.Exception.ExceptionCodes.Authentication_Error_Code, "Authentication_Error_Code", WhoisLog.Server, CategoryLog.System, "Authentication_Error_Code");
                }
                // Both conditions must hold: the retry budget is not used up and _loginTimer is
                // still set. When either fails, the sign-out is treated as final.
                if (LoginCount < ConfigurationManager.GetRetryActions().DalmevelLoginRetryNumber &&
                    this._loginTimer != null)
                {
                    LoginCount += 1;
                    Minolor.Common.Loggers.Log.SetInfolog((int)InfoLogCode.ConferenceController_LoginToVendorRetry, "ConferenceController_LoginToVendorRetry", WhoisLog.Server, Minolor.Common.CategoryLog.Empty, "ConferenceController_LoginToVendorRetry " + (LoginCount + 1));
                    // The login runs on a pool task and is awaited. The return afterwards skips
                    // every later block for this event, including the sound stop in the else
                    // branch.
                    await Task.Factory.StartNew(() => this.LoginToVendor());
                    return;
               }else{

                    // The "service not active" message appears only when the sign-out carried an
                    // error. A plain sign-out is logged and stops any looping tone without telling
                    // the user.
                    if (signedOutEvent.Error != 0)
                    {
                        Dispatcher.InvokeAsync(() => Host.ShowStatusMessage(ResourceManager.Instance.FindStringResource("VideoService_is_not_active"), true));
                    }
                    LogInfo(string.Format("{0}", "کاربر signed out شد"));
                    Minolor.Common.Loggers.Log.SetException(Minolor.Core.Exception.ExceptionCodes.UNHANDLED_CODE, "User was Signed Out By VD", WhoisLog.Server, Minolor.Common.CategoryLog.PresentationLogic, "User Was Signed Out By VD");
                    Recorder.GetInstance().StopPlaySoundLoop();
                }
            }

            #endregion

            #region LicenseEvent

            // When the license runs out, a dialog shows the license exception code joined to the
            // FinishLicense text. Unlike most UI calls in this handler, it is invoked directly
            // rather than posted through the dispatcher.
            if (obj is LicenseEvent)
            {
                if (((LicenseEvent)obj).OutOfLicense)
                    this.Host.ShowDialogMessageBox(string.Format("{0} - {1}", Minolor.Core.Exception.ExceptionCodes.Dalmevel_Finished_License_Dalmevel_Error_Code, ResourceManager.Instance.FindStringResource("FinishLicense")), null);
            }

            #endregion

            #region IncomingCallEvent

            // An incoming call stops the login timer first. With auto-answer enabled, the call is
            // accepted at once with a null argument and no tone or window. Otherwise the entry
            // tone plays when configured, and the incoming-call window is shown.
            if (obj is IncomingCallEvent)
            {
                LogInfo(string.Format("{0}", "اتماس ورودی دریافت شد"));
                var incomingCallevent = obj as IncomingCallEvent;
                this.StopLoginToVendorTimer();
                var configuration = VendorManager.Instance.GetConfiguration();
                if (configuration.EnableAutoAnswer)
                {
                    this.AcceptIncommingCallAction(null);
                }
                else
                {
                    if (configuration.EnableEntryTone)
                    {
                        // Any tone already looping is stopped before the new one starts, so a
                        // second incoming call does not stack a second loop on the first.
                        Recorder.GetInstance().StopPlaySoundLoop();
                        #region Play music
                        // The tone file is looked up relative to the application's base directory.
                        // A missing file is only logged, and the incoming-call window still opens.
                        string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Media\\newcaller.wav");
                        if (File.Exists(path))
                        {
                            Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Find Music File", WhoisLog.Server, CategoryLog.Debugging, "Find Music File");
                            // The loop plays on the first speaker device the recorder lists.
                            string device = Recorder.GetInstance().GetSpeakers().FirstOrDefault();
                            Recorder.GetInstance().StartPlaySoundLoop(path, device);
                            Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Start Music File", WhoisLog.Server, CategoryLog.Debugging, "Start Music File");
                        }
                        else
                        {
                            LogInfo(string.Format("{0}", "فایل پخش تماس ورودی یافت نشد"));
                        }
                        #endregion
                    }
                    // Resolving and showing the window happens on the UI dispatcher. A controller
                    // whose Host is still null is first started through Host.RunController so it
                    // has a host. The caller value is passed for both parameters of
                    // ShowIncomingCall.
                    Dispatcher.InvokeAsync(() =>
                    {
                        var incomingCallWindow =
                            Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve
                                <Minolor.UI.WPF.Common.Controllers.IIncomingCallController>();
                        if (incomingCallWindow.Host == null)
                            Host.RunController(typeof(Minolor.UI.WPF.Common.Controllers.IIncomingCallController));

                        incomingCallWindow.ShowIncomingCall(incomingCallevent.Caller, incomingCallevent.Caller);

                    });
                }
            }

            #endregion

            #region IncomingCallEndEvent

            // The end of incoming ringing always returns the controller to idle, whatever Status
            // held.
            if (obj is IncomingCallEndEvent)
            {
                LogInfo(string.Format("{0}", "بوق تماس ورودی پایان یافت"));
                this.GoToIdleState();
            }

            #endregion

            #region CallingEvent

            // Outgoing ringing stops the login timer and starts the waiting tone on a pool task.
            // That task is awaited, so the WaitForUser status message is posted only after the
            // tone has started or the missing-file message has been queued.
            if (obj is CallingEvent)
            {
                Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_CallingEvent, "Dalmevel Calling Event",
                    WhoisLog.Server,Minolor.Common.CategoryLog.System, "Outgoing call received");
                var callingEvent = obj as CallingEvent;
                this.StopLoginToVendorTimer();
                await Task.Factory.StartNew(() =>
                {
                    #region Play music

                    // This path does not stop an existing loop before it starts the waiting tone.
                    string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Media\\callerwaiting.wav");
                    if (File.Exists(path))
                    {
                        Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Find Music File",
                            WhoisLog.Server, CategoryLog.Debugging, "Find Music File");
                        string device = Recorder.GetInstance().GetSpeakers().FirstOrDefault();
                        Recorder.GetInstance().StartPlaySoundLoop(path, device);
                        Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Start Music File",
                            WhoisLog.Server, CategoryLog.Debugging, "Start Music File");
                    }
                    else
                    {
                        LogInfo(string.Format("{0}", "فایل پخش باز تماس یافت نشد"));
                        // A missing waiting-tone file is shown to the user here, while the
                        // incoming-call path only logs it.
                        Dispatcher.InvokeAsync(
                            () =>
                                Host.ShowStatusMessage(
                                    ResourceManager.Instance.FindStringResource("SendCallerMusicFileNotFound"),
                                    true));
                    }

                    #endregion
                });
                Dispatcher.InvokeAsync(() => Host.ShowStatusMessage(ResourceManager.Instance.FindStringResource("WaitForUser"), false));
            }

            #endregion

            #region EndCallingEvent

            // The tone always stops when outgoing ringing ends. The controller goes idle only if
            // it is not in a conference, so ringing that ended because the call was answered
            // leaves the live conference state alone.
            if (obj is EndCallingEvent)
            {
                LogInfo(string.Format("{0}", "بوق تماس خروجی پایان یافت"));
                Recorder.GetInstance().StopPlaySoundLoop();

                if (!IsInConference)
                    this.GoToIdleState();
            }

            #endregion

            #region UserMessageEvent

            // Only the message types listed in the outer condition are handled. Any other type is
            // logged and then ignored.
            if (obj is UserMessageEvent)
            {
                var userMessageEvent = obj as UserMessageEvent;
                LogInfo(string.Format("{0}--{1}", "پیغام از ویدیو دریافت شد", userMessageEvent.MessageType.ToString()));
                #region RedirectToVendor

                if (userMessageEvent.MessageType == UserMessageType.RedirectToVendor ||
                    userMessageEvent.MessageType == UserMessageType.InviteFailure ||
                    userMessageEvent.MessageType == UserMessageType.InviteSuccessful ||
                    userMessageEvent.MessageType == UserMessageType.ParticipantLogout ||
                    userMessageEvent.MessageType == UserMessageType.ParticipantLogin ||
                    userMessageEvent.MessageType == UserMessageType.RedirectToVendor ||
                    userMessageEvent.MessageType == UserMessageType.ReconnectFailed ||
                    userMessageEvent.MessageType == UserMessageType.RedialFromVendor||
                    userMessageEvent.MessageType==UserMessageType.Redial||
                    userMessageEvent.MessageType==UserMessageType.CommandNotPermitted
                    )
                {
                    // Redial and ReconnectFailed both draw on RedialCount against the configured
                    // redial number. For example, with a limit of 2, the first two Redial messages
                    // each call DirectCallOneTime and the third shows RedialHasfinished. The
                    // member id comes from the direct-call user; entityID is null when that user
                    // or its model is missing.
                    if (userMessageEvent.MessageType == UserMessageType.Redial)
                    {
                        if (this.RedialCount < ConfigurationManager.GetRetryActions().DalmevelRedialNumber)
                        {
                            this.RedialCount += 1;
                                Minolor.Common.Loggers.Log.SetInfolog(InfoLogCode.ConferenceController_ReDirectCallToMember, "ConferenceController_ReDirectCallToMember", WhoisLog.Server, Minolor.Common.CategoryLog.Empty, "ConferenceController_ReDirectCallToMember " + this.RedialCount);
                            var entityID = this.directCallAssignedUser != null && this.directCallAssignedUser.AssignedUserModel != null ? this.directCallAssignedUser.AssignedUserModel.MemberId.ToString() : null;
                            // The redial runs on a pool task and is awaited, so the chain of
                            // message checks finishes only after the direct call has been placed.
                            await Task.Factory.StartNew(() => this.DirectCallOneTime(entityID));
                        }
                        else
                        {
                            Dispatcher.InvokeAsync(() => this.Host.ShowStatusMessage(ResourceManager.Instance.FindStringResource("RedialHasfinished"), true));
                        }
                    }
                    else if (userMessageEvent.MessageType == UserMessageType.ReconnectFailed)
                    {
                        // A failed reconnect is redialed only while Status is
                        // LoginToVendorForCall, the status the end-of-conference block restores
                        // after its reset. In that status an exhausted budget shows nothing, while
                        // in any other status the user sees RedialHasfinished.
                        if (this.Status == ConferenceStatus.LoginToVendorForCall)
                        {
                            if (this.RedialCount < ConfigurationManager.GetRetryActions().DalmevelRedialNumber)
                            {
                                this.RedialCount += 1;
                                Minolor.Common.Loggers.Log.SetInfolog(InfoLogCode.ConferenceController_ReDirectCallToMember, "ConferenceController_ReDirectCallToMember", WhoisLog.Server, Minolor.Common.CategoryLog.Empty, "ConferenceController_ReDirectCallToMember " + this.RedialCount);
                                // This member id is read without the null checks the Redial branch
                                // uses, so this path expects directCallAssignedUser and its model
                                // to be set.
                                var entityID = this.directCallAssignedUser.AssignedUserModel.MemberId.ToString();
                                await Task.Factory.StartNew(() => this.DirectCallOneTime(entityID));
                            }
                        }
                        else
                        {
                            Dispatcher.InvokeAsync(() => this.Host.ShowStatusMessage(ResourceManager.Instance.FindStringResource("RedialHasfinished"), true));
                        }
                    }
                    else if (userMessageEvent.MessageType == UserMessageType.ParticipantLogout)
                    {
                        // The remaining types only inform the user. Each shows the status message
                        // whose resource key matches the message type's name.
                        Dispatcher.InvokeAsync(() => this.Host.ShowStatusMessage(ResourceManager.Instance.FindStringResource("ParticipantLogout"), true));
                    }
                    else if (userMessageEvent.MessageType == UserMessageType.ParticipantLogin)
                    {
                        Dispatcher.InvokeAsync(() => this.Host.ShowStatusMessage(ResourceManager.Instance.FindStringResource("ParticipantLogin"), true));
                    }
                    else if (userMessageEvent.MessageType == UserMessageType.InviteSuccessful)
                    {
                        Dispatcher.InvokeAsync(() => this.Host.ShowStatusMessage(ResourceManager.Instance.FindStringResource("InviteSuccessful"), true));
                    }
                    else if (userMessageEvent.MessageType == UserMessageType.InviteFailure)
                    {
                        Dispatcher.InvokeAsync(() => this.Host.ShowStatusMessage(ResourceManager.Instance.FindStringResource("InviteFailure"), true));
                    }
                    else if (userMessageEvent.MessageType == UserMessageType.RedirectToVendor)
                    {
                        Dispatcher.InvokeAsync(() => this.Host.ShowStatusMessage(ResourceManager.Instance.FindStringResource("RedirectToVendor"), true));
                    }
                    else if (userMessageEvent.MessageType == UserMessageType.GuestFailedToSignIn)
                    {
                        Dispatcher.InvokeAsync(() => this.Host.ShowStatusMessage(ResourceManager.Instance.FindStringResource("GuestFailedToSignIn"), true));
                    }
                    else if (userMessageEvent.MessageType == UserMessageType.RedialFromVendor)
                    {
                        Dispatcher.InvokeAsync(() => this.Host.ShowStatusMessage(ResourceManager.Instance.FindStringResource("RedialFromVendor"), true));
                    }
                }
                #endregion
            }

            #endregion

            #region PrivateMessageEvent

            // A private message clears the last public sender, so the next group message starts
            // with a new header. The unread counter stays at 0 while the chat view is open and
            // goes up by one otherwise.
            if (obj is PrivateMessageEvent)
            {
                this.lastParticipantPublicMessage = string.Empty;
                if (this.ChatViewModel.IsOpenChatView)
                    this.ChatViewModel.UnReadMessageCount = 0;
                else
                    this.ChatViewModel.UnReadMessageCount = this.ChatViewModel.UnReadMessageCount + 1;

                var privateMessageEvent = obj as PrivateMessageEvent;
                // lastSendMessageParticipant holds the lowercased name of the last private sender.
                // A header is written when the sender changes or the history is empty. For
                // example, sender A sending "hi" to local name B appends "A : \nB-->hi\n", and a
                // following "ok" from A appends only "ok\n".
                if (this.lastSendMessageParticipant == null)
                    this.lastSendMessageParticipant = privateMessageEvent.DisplayName.ToLower();
                if (!this.lastSendMessageParticipant.ToLower().Equals(privateMessageEvent.DisplayName.ToLower()) || string.IsNullOrEmpty(this.ChatViewModel.MessageHistory))
                {
                    this.lastSendMessageParticipant = privateMessageEvent.DisplayName.ToLower();
                    // The receiver name shown in the header is the local user's display name,
                    // taken from the session.
                    var displayName = ClientContext.Current.Session["displayName"];
                    this.ChatViewModel.MessageHistory += string.Format("{0} : " + "\n" + "{1}-->{2}" + "\n", privateMessageEvent.DisplayName, displayName, privateMessageEvent.Message);
                }
                else
                {
                    this.ChatViewModel.MessageHistory += string.Format("{0}" + "\n", privateMessageEvent.Message);
                    LogInfo(string.Format("{0}--{1}", "پیغام خصوص از ویدیو دریافت شد", privateMessageEvent.Message));
                }
            }

            #endregion

            #region PublicMessageEvent

            // A group message clears both private-chat trackers to empty strings rather than null.
            // The next private message then fails the name comparison and writes a fresh header,
            // because an empty name never matches a sender.
            if (obj is GroupMessageEvent)
            {
                this.lastReceiver = string.Empty;
                this.lastSendMessageParticipant = string.Empty;
                // The caption stands for all participants and fills the receiver part of the group
                // header.
                var caption = ResourceManager.Instance.FindStringResource("AllChatParticipantCaption");
                if (this.ChatViewModel.IsOpenChatView)
                    this.ChatViewModel.UnReadMessageCount = 0;
                else
                    this.ChatViewModel.UnReadMessageCount = this.ChatViewModel.UnReadMessageCount + 1;

                var groupMessageEvent = obj as GroupMessageEvent;
                // Grouping works as in the private chat: a header of the form "{sender} ->
                // {caption} : \n{message}\n" is written when the sender changes or the history is
                // empty, and a repeat sender only appends the message line.
                if (this.lastParticipantPublicMessage == null)
                    this.lastParticipantPublicMessage = groupMessageEvent.DisplayName.ToLower();
                if (!this.lastParticipantPublicMessage.ToLower().Equals(groupMessageEvent.DisplayName.ToLower()) || string.IsNullOrEmpty(this.ChatViewModel.MessageHistory))
                {
                    this.lastParticipantPublicMessage = groupMessageEvent.DisplayName.ToLower();
                    this.ChatViewModel.MessageHistory += string.Format("{0} -> {1} : " + "\n" + "{2}" + "\n", groupMessageEvent.DisplayName, caption, groupMessageEvent.Message);
                }
                else
                {
                    this.ChatViewModel.MessageHistory += string.Format("{0}" + "\n", groupMessageEvent.Message);
                    LogInfo(string.Format("{0}--{1}", "پیغام گروهی از ویدیو دریافت شد", groupMessageEvent.Message));
                }
            }

            #endregion

            #region ConferenceEndEvent

            // The elapsed-time timer is stopped and set to null, so the next ConferenceActiveEvent
            // builds a fresh one and no stale tick keeps updating the session time.
            if (obj is ConferenceEndEvent)
            {
                LogInfo(string.Format("{0}", "کنفرانس قطع شد"));
                if (this._conferenceTimer != null)
                {
                    _conferenceTimer.Stop();
                    _conferenceTimer = null;
                }

                // Clears the session flag that ConferenceActiveEvent set, then switches back to
                // the docked preview and hides the in-conference state message.
                ClientContext.Current.Session["isinconference"] = false;
                Minolor.Common.Loggers.Log.SetInfolog(123456, "IsInConference" + ClientContext.Current.Session["isinconference"], WhoisLog.Server, Minolor.Common.CategoryLog.BusinessLogic);
                this.SetDockPreviewMode();
                Dispatcher.InvokeAsync(() => this.Host.HideConferenceStateMessage());
                // DisconnectByOperator is shown only for the invite and CallMe statuses, the ones
                // where the other side ran the room.
                if (this.Status == ConferenceStatus.LoginToVendorInviteToRoom ||
                    this.Status == ConferenceStatus.CallMe)
                {
                    Dispatcher.InvokeAsync(() => this.Host.ShowStatusMessage(ResourceManager.Instance.FindStringResource("DisconnectByOperator"), true));
                }
                // The room reassignment helper is picked by which join was pending. Each one runs
                // only when the matching response carries a positive RoomId, and it is awaited
                // before the window is hidden.
                if (this.Status == ConferenceStatus.LoginToVendorJoinToRoom)
                {
                    if (this._joinToRoomAssinedUser != null && this._joinToRoomAssinedUser.AssignedUserModel != null && this._joinToRoomAssinedUser.AssignedUserModel.RoomId > 0)
                        await Task.Factory.StartNew(() => AssginUserFromOwnRoom());
                }
                else if (this.Status == ConferenceStatus.LoginToVendorJoinToOwnRoom)
                {
                    if (this._joinToOwnRoomResponse != null && this._joinToOwnRoomResponse.AssignedUser != null && this._joinToOwnRoomResponse.AssignedUser.RoomId > 0)
                        await Task.Factory.StartNew(() => AssginUserFromMyRoom());
                }
                else if (this.Status == ConferenceStatus.LoginToVendorInviteToRoom)
                {
                    if (this._inviteToRoomMessage != null && this._inviteToRoomMessage.RoomId > 0)
                        await Task.Factory.StartNew(() => AssginUserFromFriendRoom());
                }
                // The window is hidden and the user status reset after the reassignment.
                this.HideWindow();
                // Status is saved before ResetUserStatus so a pending direct call can be detected
                // afterwards.
                var statusBeforeReset = this.Status;
                this.ResetUserStatus();
                if (statusBeforeReset == ConferenceStatus.LoginToVendorForCall)
                {
                    // Status is put back to LoginToVendorForCall after the reset, which keeps the
                    // ReconnectFailed redial branch above active for a direct call.
                    this.Status = ConferenceStatus.LoginToVendorForCall;
                }
                // Every end (far end, vendor, throw-out, End command) passes here. The module is
                // called back on the UI thread, as the End command calls it, and once: the callback
                // is cleared as it runs.
                Dispatcher.InvokeAsync(this.FireConferenceEndCallback);
            }

            #endregion

            #region ConferenceActiveEvent

            // Conference start reloads the current settings, stops the login timer and restarts
            // elapsed time at zero. It then creates a one-second DispatcherTimer bound to the
            // application's dispatcher, so its Tick handler runs on the UI thread.
            if (obj is ConferenceActiveEvent)
            {
                LogInfo(string.Format("{0}", "کنفرانس برقرار شد"));
                this.ViewModelCore.CurrentSetting = this._applicationSettingsHelper.GetSetting();
                this.StopLoginToVendorTimer();
                this._conferenceTime = TimeSpan.Zero;
                this._conferenceTimer = new DispatcherTimer(DispatcherPriority.Normal, Application.Current.Dispatcher)
                {
                    Interval = new TimeSpan(0, 0, 1)
                };
                // Each tick formats the elapsed time before adding a second, so the first tick
                // shows 00:00:00. After 3725 ticks the session value reads 01:02:05, and the host
                // reads it back through SetConferenceStateTime. TimeSpan.Hours excludes whole
                // days, so past 24 hours the hour field starts again from 00.
                this._conferenceTimer.Tick += (sender, eventArgs) =>
                                                    {
                                                        var h = this._conferenceTime.Hours;
                                                        var m = this._conferenceTime.Minutes;
                                                        var s = this._conferenceTime.Seconds;

                                                        ClientContext.Current.Session[TaldeRioConstants.ConferenceTimeSessionKey] =
                                                            string.Format("{0:00}:{1:00}:{2:00}", h, m, s);
                                                        this.Host.SetConferenceStateTime();
                                                        this._conferenceTime = this._conferenceTime.Add(TimeSpan.FromSeconds(1));
                                                    };
                this._conferenceTimer.Start();

                // Sets the session flag that the ConferenceEndEvent block clears and that the
                // for-call sign-in path writes to the log.
                ClientContext.Current.Session["isinconference"] = true;
                Minolor.Common.Loggers.Log.SetInfolog(123456, "IsInConference" + ClientContext.Current.Session["isinconference"], WhoisLog.Server, Minolor.Common.CategoryLog.BusinessLogic);
                VendorManager.Instance.GetCurrentSessionVideoRouter();
                Dispatcher.InvokeAsync(() => this.Host.ShowConferenceStateMessage());
                // Any ringing or waiting tone stops once the conference is live.
                Recorder.GetInstance().StopPlaySoundLoop();
                Minolor.Common.Loggers.Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "End Music File", WhoisLog.Server, CategoryLog.Debugging, "End Music File");

                // The welcome message depends on the pending action, which Status still holds at
                // this point. The invite, own-room and join-to-room cases run the same
                // positive-RoomId reassignment as the end-of-conference path, and they await it
                // before the status changes.
                if (this.Status == ConferenceStatus.LoginToVendorForCall)
                {
                    Dispatcher.InvokeAsync(() => Host.ShowStatusMessage(ResourceManager.Instance.FindStringResource("CallingToOperator"), false));
                }
                else if (this.Status == ConferenceStatus.LoginToVendorInviteToRoom)
                {
                    Dispatcher.InvokeAsync(() => Host.ShowStatusMessage(ResourceManager.Instance.FindStringResource("WelcomeConferenceInvitad"), false));
                    if (this._inviteToRoomMessage != null && this._inviteToRoomMessage.RoomId > 0)
                        await Task.Factory.StartNew(() => AssginUserFromFriendRoom());
                }
                else if (this.Status == ConferenceStatus.LoginToVendorJoinToOwnRoom)
                {

                    Dispatcher.InvokeAsync(() => Host.ShowStatusMessage(ResourceManager.Instance.FindStringResource("WelcomeConferenceOwner"), false));
                    if (this._joinToOwnRoomResponse != null && this._joinToOwnRoomResponse.AssignedUser != null && this._joinToOwnRoomResponse.AssignedUser.RoomId > 0)
                        await Task.Factory.StartNew(() => AssginUserFromMyRoom());
                }
                else if (this.Status == ConferenceStatus.LoginToVendorJoinToRoom)
                {
                    if (this._joinToRoomAssinedUser != null && this._joinToRoomAssinedUser.AssignedUserModel != null && this._joinToRoomAssinedUser.AssignedUserModel.RoomId > 0)
                        await Task.Factory.StartNew(() => this.AssginUserFromOwnRoom());
                }
                else
                {
                    if (this.Status == ConferenceStatus.CallMe)
                        Dispatcher.InvokeAsync(() => Host.ShowStatusMessage(ResourceManager.Instance.FindStringResource("WaitForUser"), false));
                    else if (this.Status==ConferenceStatus.LoginToVendorJoinToMeeting)
                        Dispatcher.InvokeAsync(() => Host.ShowStatusMessage(ResourceManager.Instance.FindStringResource("WelcomeConferenceMember"), false));
                }
                // Status becomes ConferenceStarted only after the branches above have read the
                // pending action. The share behavior is told about it before the callbacks run.
                VendorManager.Instance.VideoLayoutPreview(LayoutPreviewMode.NONE);
                this.Status = ConferenceStatus.ConferenceStarted;
                if (this.WindowShareBehavior != null)
                    this.WindowShareBehavior.ConferenceStarted();
                // The module that joined is called back before the window shows: the meeting's
                // participant callback sets the after-show strategy that ShowWindow runs.
                this.FireConferenceActiveCallback();
                this.OnMeetingParticipantCallback();
                this.ShowWindow();  
            }

            #endregion

            #region ParticipantsChangedEvent

            if (obj is ParticipantsChangedEvent)
            {
                var participantsChangedEvent = obj as ParticipantsChangedEvent;
                // The logged count is 0 when the list is null or HasAny is false, so Count() is
                // never called on a null list.
                LogInfo(string.Format("{0}:{1}", "تعداد شرکت کنندگان کنفرانس تغییر کرد", participantsChangedEvent.Participants != null && participantsChangedEvent.HasAny ? participantsChangedEvent.Participants.Count().ToString() : "0"));
                this.SetParticipants(participantsChangedEvent.Participants);
                // For the invite and CallMe statuses the participant list also goes to the main
                // controller. The cast expects the registered IMainController to be a
                // MainController.
                if (this.Status == ConferenceStatus.LoginToVendorInviteToRoom || this.Status == ConferenceStatus.CallMe)
                    ((MainController)Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<IMainController>()).SetRoomParticipants(participantsChangedEvent.Participants);
            }

            #endregion

            #region MouseMoveEvent

            if (obj is MouseMoveEvent)
            {
                // Any mouse movement reported by the video layer brings back the toolbar on the UI
                // thread.
                Dispatcher.InvokeAsync(() => this.ViewCore.ShowToolbar());
            }

            #endregion

            #region AddShareEvent
            // A new share is passed by URI to the current share behavior, if there is one.
            if (obj is AddShareEvent)
            {
                LogInfo(string.Format("{0}", "آیتم جدیدی به اشتراک گذاشته شد"));
                Minolor.Common.Loggers.Log.SetInfolog(3501, "Dalmevel AddShareEvent", WhoisLog.Server, Minolor.Common.CategoryLog.PresentationLogic, "Dalmevel Shared new item");
                var addShareEvent = obj as AddShareEvent;
                if (this.WindowShareBehavior != null)
                    this.WindowShareBehavior.ShareAdded(addShareEvent.URI);
                // The type test is false for a null behavior, so this needs no separate null
                // check. With the monitor behavior, the video layer's display of every shared
                // window is also stopped.
                if (this.WindowShareBehavior is MonitorWindowShareBehavior)
                    VendorManager.Instance.StopDisplayingAllSharedWindows();
            }

            // A removed share is passed by URI to the current share behavior. Unlike a new share,
            // removal needs no extra step for the monitor behavior.
            if (obj is RemoveShareEvent)
            {
                LogInfo(string.Format("{0}", "آیتم قبلی به اشتراک گذاشته شد"));
                Minolor.Common.Loggers.Log.SetInfolog(3502, "Dalmevel RemoveShareEvent", WhoisLog.Server, Minolor.Common.CategoryLog.PresentationLogic, "Dalmevel Remove Shared item");
                var removeShareEvent = obj as RemoveShareEvent;
                if (this.WindowShareBehavior != null)
                    this.WindowShareBehavior.ShareRemoved(removeShareEvent.URI);
            }
            #endregion
        }
    }

}
