/*
 * Handles messages from the messaging service by checking each message's runtime type in one
 * else-if chain, so only the first matching branch runs. The types are room invitations, direct
 * call responses, call-me requests, throw-out notices, call center join-to-operator assignments,
 * and private and public chat. Incoming calls are declined while the controller is not idle.
 * Accepted calls record the mapped user id, mark the member Busy and run LoginToVendor on a
 * thread-pool task; success starts the vendor login timer and failure restores Available. The
 * branches share Status, CurrentMappedUserId, the stored message fields and the chat-grouping
 * fields. AcceptInviteToRoomAction and DirectCallOneTime are entered from these branches as well
 * as from outside.
 */
using System;
using System.Windows.Threading;
using Minolor.Common.ServiceLocators;
using Minolor.Core.Controller;
using Minolor.UI.WPF.Common.Controllers;
using System.Threading.Tasks;
using ClientSideRecorder;
using TaldeRio.Views;
using TaldeRio.ViewModels;
using TaldeRio.Host;
using Minolor.Configuration;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows;
using System.Collections.Generic;
using Minolor.Common;
using Minolor.Common.Loggers;
using Minolor.UI.WPF.Common;
using Minolor.VBS.DataContracts;
using Minolor.Common.Messaging.Actions;
using Minolor.Common.IO;
using Minolor.Common.Context;
using System.Collections;
using Minolor.Common.Log;
using Minolor.VideoInfra;
using Minolor.VideoInfra.Models;
using Minolor.Common.Messaging;
using Minolor.Core.Resource;
using MessageBox = System.Windows.MessageBox;


namespace TaldeRio.Controllers
{
    public partial class ConferenceController : UIController, IConferenceController
    {
        /// <summary>
        /// Being async void, the caller never waits for this handler and cannot catch its
        /// exceptions. A second message can therefore be handled while an earlier one is still
        /// awaiting a decline or a vendor login.
        /// </summary>
        private async void VbsMessageHandler_ParticipantInvited(MessageBase obj)
        {
            // Never reassigned in this method, so every end-of-branch log call that takes a start
            // time receives default(DateTime).
            DateTime startLogTime = default(DateTime);
            if (obj is InvitetoRoomMessage)
            {
                Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_Invite,
                    "ConferenceController_VbsMessageHandler_Invite", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW, "start InvitetoRoom");

                // A busy controller declines the new invitation on a thread-pool task and returns
                // before touching any state. The ongoing conference keeps its Status and its
                // stored messages.
                if (Status != ConferenceStatus.IsIdleState)
                {
                    await Task.Factory.StartNew(VendorManager.Instance.DeclineIncommingCall);
                    Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_Invite, startLogTime,
                        "ConferenceController_VbsMessageHandler_Invite", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW, "End InvitetoRoom");
                    return;
                }

                // Kept in a field so the invitation outlives this handler and is still there when
                // the prompt or AcceptInviteToRoomAction runs later.
                _inviteToRoomMessage = obj as InvitetoRoomMessage;
                // As for a direct call, the mapped user id comes from the message, so that
                // SendUserMapping gives the account back at the conference's end.
                CurrentMappedUserId = _inviteToRoomMessage.UserMapID;
                // Leaving the idle state before the prompt or auto-answer means any further
                // invitation or direct call that arrives meanwhile fails the idle check and is
                // declined.
                Status = ConferenceStatus.Inviting;
                ChangeUserStatus(MemberStatus.Busy);
                VendorCofiguration configuration = VendorManager.Instance.GetConfiguration();
                if (configuration.EnableAutoAnswer)//AutoAnswer
                {
                    // The null argument is the unused command parameter. Because
                    // AcceptInviteToRoomAction is async void, this handler goes on to its end log
                    // without waiting for the vendor login.
                    AcceptInviteToRoomAction(null);
                }
                else
                {
                    if (configuration.EnableEntryTone)
                    {
                        // Resolved against the application's base directory, not the working
                        // directory. The sound is played on the first speaker, or on null when
                        // GetSpeakers yields none, and keeps looping until StopPlaySoundLoop in
                        // AcceptInviteToRoomAction.
                        string soundFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Media\\newcaller.wav");
                        IEnumerable<string> speakers = Minolor.Common.IO.Recorder.GetInstance().GetSpeakers();
                        Minolor.Common.IO.Recorder.GetInstance().StartPlaySoundLoop(soundFile, speakers.FirstOrDefault());
                        Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "Start Music File", WhoisLog.CLIENT_SERVICE, CategoryLog.GENERAL, "Start Music File");
                    }
                    // The prompt window, with the accept and reject commands and the inviter, is
                    // shown on the UI dispatcher because this handler may run off the UI thread
                    // after an await.
                    Minolor.UI.WPF.Common.Dispatcher.InvokeAsync(ShowInviteToRoomRequest);
                }
                Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_Invite, startLogTime,
                    "ConferenceController_VbsMessageHandler_Invite", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW, "End InvitetoRoom");
            }
            else if (obj is DirectCallResponseMessage)
            {
                Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_DirectCall,
                    "ConferenceController_VbsMessageHandler", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW, "start DirectCallResponse");

                // Same decline-and-return path as the invitation branch, so a direct call never
                // interrupts a non-idle controller.
                if (Status != ConferenceStatus.IsIdleState)
                {
                    await Task.Factory.StartNew(VendorManager.Instance.DeclineIncommingCall);
                    Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_DirectCall,
                        "ConferenceController_VbsMessageHandler", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW, "End DirectCallResponse");
                    return;
                }

                _incommingCallResponseMessage = obj as DirectCallResponseMessage;
                // Taken from the message before login so the mapped account is known however the
                // login turns out.
                CurrentMappedUserId = _incommingCallResponseMessage.UserMappedId;
                Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_DirectCall, "DirectCallMessage", WhoisLog.CLIENT_SERVICE, CategoryLog.TRACEVIDEOSERVICE,
                    $"Recive Direct Call Message --> incommingCallResponseMessage.UserName = {_incommingCallResponseMessage.UserName} , incommingCallResponseMessage.PortalUrl ={_incommingCallResponseMessage.PortalUrl}");
                Status = ConferenceStatus.DirectCalling;

                ChangeUserStatus(MemberStatus.Busy);
                // LoginToVendor runs on a thread-pool task and its bool result picks the branch.
                // On failure only the member status is put back to Available; Status stays
                // DirectCalling in this branch.
                if (await Task.Factory.StartNew(LoginToVendor))
                {
                    Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "User authentication was successful video", WhoisLog.CLIENT_SERVICE, CategoryLog.DIRECTCALL, "User authentication was successful video");
                    Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "start Vendor Timer", WhoisLog.CLIENT_SERVICE, CategoryLog.DIRECTCALL, "start Vendor Timer");
                    StartLoginToVendorTimer();
                    Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_DirectCall,
                        "ConferenceController_VbsMessageHandler_DirectCall", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW, "End DirectCallResponse _ LoginToVendor Success");
                }
                else
                {
                    Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_DirectCall,
                        "ConferenceController_VbsMessageHandler_DirectCall", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW, "End DirectCallResponse _ LoginToVendor Failed");
                    ChangeUserStatus(MemberStatus.Available);
                }
            }
            else if (obj is CallMeRequestMessage)
            {
                Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_CallMe,
                    "ConferenceController_VbsMessageHandler_CallMe", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW, "start CallMeRequest");

                // An idle controller drops the request and returns before the end log.
                if (Status == ConferenceStatus.IsIdleState)
                {
                    return;
                }
                // Only a CallMeRequesting controller places the call; any other non-idle status
                // just falls through to the end log. The callee is the assigned user's MemberId as
                // a string.
                if (Status == ConferenceStatus.CallMeRequesting)
                {
                    Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_CallMe, "CallMeMessage", WhoisLog.CLIENT_SERVICE, CategoryLog.TRACEVIDEOSERVICE,
                        $"Recive Call Me Message");
                    if (await DirectCallOneTime(directCallAssignedUser.AssignedUserModel.MemberId.ToString()))
                    {
                        Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_CallMe,
                            "ConferenceController_VbsMessageHandler_CallMe", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW,
                            $"vendor can DirectCall");
                    }
                    else
                    {
                        // On false, DirectCallOneTime has already sent the controller to idle and
                        // queued the failure message, so this branch only stops here and skips the
                        // end log.
                        return;
                    }
                }

                Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_CallMe, startLogTime,
                    "ConferenceController_VbsMessageHandler_CallMe", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW, "End CallMeRequest");
            }
            else if (obj is ThrowOutParticipantMessage)
            {
                Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_ThrowOut,
                    "ConferenceController_VbsMessageHandler_ThrowOut", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW, $"start ThrowOutParticipant ");
                // Ignored when idle. When not in a conference, nothing but the two log lines runs.
                if (Status == ConferenceStatus.IsIdleState)
                {
                    return;
                }
                if (IsInConference)
                {
                    // In a conference the status is InConference until the ConferenceEndEvent that
                    // LeaveConference raises resets it, so it is read before leaving.
                    if (Status == ConferenceStatus.InConference)
                    {
                        Minolor.UI.WPF.Common.Dispatcher.InvokeAsync(Host.ShowThrowedMessage);
                    }
                    // Called for every in-conference status, not only InConference; only the
                    // message display depends on the status.
                    LeaveConference();
                }

                Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_ThrowOut, startLogTime,
                    "ConferenceController_VbsMessageHandler_ThrowOut", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW, $"end ThrowOutParticipant");
            }
            else if (obj is CallCenterJoinToOperatorMessage)
            {
                Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_CallCenterJoinToOperator,
                    "ConferenceController_VbsMessageHandler_CallCenterJoinToOperator", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW,
                    $"start CallCenterJoinToOperator");
                // The assignment is accepted only while a call center join is pending; in any
                // other status it is dropped after the start log.
                if (Status != ConferenceStatus.JoinningCallCenterConference)
                {
                    return;
                }

                var joinToOperatorMessage = obj as CallCenterJoinToOperatorMessage;
                // A new AssignUser replaces any earlier assignment, filled entirely from the
                // message's vendor address, credentials, conference id and operator id.
                _callCenterAsignedUser = new AssignUser();
                _callCenterAsignedUser.PortalUrl = joinToOperatorMessage.VendorURI;
                _callCenterAsignedUser.UserMapId = joinToOperatorMessage.UserMapId;
                _callCenterAsignedUser.UserName = joinToOperatorMessage.VendorUser;
                _callCenterAsignedUser.RoomId = joinToOperatorMessage.ConferenceId;
                _callCenterAsignedUser.Password = joinToOperatorMessage.VendorPassword;

                _callCenterAsignedUser.OperatorId = joinToOperatorMessage.OperatorId;

                // The operator id callback is optional and runs before the vendor login, so it
                // fires even if the login then fails.
                if (_callCenterOperatorIdCallback != null)
                {
                    _callCenterOperatorIdCallback(joinToOperatorMessage.OperatorId);
                }

                CurrentMappedUserId = _callCenterAsignedUser.UserMapId;

                ChangeUserStatus(MemberStatus.Busy);
                // Same login pattern as a direct call: the timer starts on success, Available is
                // restored on failure, and both paths write the same end log.
                if (await Task.Factory.StartNew(LoginToVendor))
                {
                    StartLoginToVendorTimer();
                    Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_CallCenterJoinToOperator, startLogTime,
                        "ConferenceController_VbsMessageHandler_CallCenterJoinToOperator", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW,
                        "End CallCenterJoinToOperator");
                }
                else
                {
                    ChangeUserStatus(MemberStatus.Available);
                    Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_CallCenterJoinToOperator, startLogTime,
                        "ConferenceController_VbsMessageHandler_CallCenterJoinToOperator", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW,
                        "End CallCenterJoinToOperator");
                }
            }
            else if (obj is PrivateChatMessage)
            {
                Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_PrivateMessage,
                    "ConferenceController_VbsMessageHandler_PrivateMessage", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW,
                    $"start PrivateChat");

                // Clearing the last public sender makes the next public message start with a new
                // header line, since an empty name never matches a real sender.
                lastParticipantPublicMessage = string.Empty;

                // The unread count goes back to zero whenever a message arrives while the chat
                // view is open; otherwise it grows by one per message.
                if (ChatViewModel.IsOpenChatView)
                {
                    ChatViewModel.UnReadMessageCount = 0;
                }
                else
                {
                    ChatViewModel.UnReadMessageCount++;
                }
                var privateMessage = obj as PrivateChatMessage;
                // On first use the field starts as this sender, so the comparison below passes and
                // only an empty history forces a header.
                if (lastSendMessageParticipant == null)
                {
                    lastSendMessageParticipant = privateMessage.SenderName.ToLower();
                }
                // A header is written when the sender differs from the previous private sender
                // (compared in lower case) or the history is empty. Otherwise only the text is
                // appended. Example: sender A sends "hi" then "ok" into an empty history, which
                // adds "A : \n<displayName>-->hi\n" followed by "ok\n".
                if (!lastSendMessageParticipant.ToLower().Equals(privateMessage.SenderName.ToLower()) || string.IsNullOrEmpty(ChatViewModel.MessageHistory))
                {
                    lastSendMessageParticipant = privateMessage.SenderName.ToLower();

                    // The display name is read from the session each time. string.Format writes a
                    // null value as an empty string.
                    var displayName = ClientContext.Current.Session["displayName"];
                    ChatViewModel.MessageHistory += string.Format("{0} : \n{1}-->{2}\n", privateMessage.SenderName, displayName, privateMessage.Message);

                    Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_PrivateMessage, startLogTime,
                        "ConferenceController_VbsMessageHandler_PrivateMessage", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW,
                        $"{"End PrivateChat"} -> {"Private Message was received from the video"} ->" + privateMessage.Message);
                }
                else
                {
                    ChatViewModel.MessageHistory += string.Format("{0}\n", privateMessage.Message);
                    Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_PrivateMessage, startLogTime,
                        "ConferenceController_VbsMessageHandler_PrivateMessage", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW,
                        $"{"End PrivateChat"} -> {"Private Message was received from the video"} ->" + privateMessage.Message);
                    // Only the repeated-sender path writes this extra LogInfo entry; the header
                    // path writes just the info log.
                    LogInfo(string.Format("{0}--{1}", "پیغام خصوص از ویدیو دریافت شد", privateMessage.Message));
                }
            }
            else if (obj is PublicChatMessage)
            {
                Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_PublicMessage,
                    "ConferenceController_VbsMessageHandler", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW,
                    $"start PublicChat");

                // Clearing the private-chat state means the next private message compares against
                // an empty name and always gets a header. The null initialisation in the private
                // branch does not run, because the field is now empty rather than null.
                lastReceiver = string.Empty;
                lastSendMessageParticipant = string.Empty;
                // Resolved on every public message; the result is written as the receiver in the
                // header line.
                string allParticipantsCaption = ResourceManager.Instance.FindStringResource("AllChatParticipantCaption");
                if (ChatViewModel.IsOpenChatView)
                {
                    ChatViewModel.UnReadMessageCount = 0;
                }
                else
                {
                    ChatViewModel.UnReadMessageCount++;
                }
                var publicMessage = obj as PublicChatMessage;
                if (lastParticipantPublicMessage == null)
                {
                    lastParticipantPublicMessage = publicMessage.SenderName.ToLower();
                }
                // Same grouping rule as private chat, keyed on the last public sender. Example:
                // sender B's first message gives "B -> <caption> : \ntext\n", and B's next
                // consecutive message gives only "text\n".
                if (!lastParticipantPublicMessage.ToLower().Equals(publicMessage.SenderName.ToLower()) || string.IsNullOrEmpty(ChatViewModel.MessageHistory))
                {
                    lastParticipantPublicMessage = publicMessage.SenderName.ToLower();
                    ChatViewModel.MessageHistory += string.Format("{0} -> {1} : \n{2}\n", publicMessage.SenderName, allParticipantsCaption, publicMessage.Message);

                    Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_PublicMessage, startLogTime,
                        "ConferenceController_VbsMessageHandler_PublicMessage", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW,
                        $"{"End PublicChat"} -> {"Public Message was received from the video"} ->" + publicMessage.Message);
                }
                else
                {
                    ChatViewModel.MessageHistory += string.Format("{0}\n", publicMessage.Message);
                    Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_VbsMessageHandler_PublicMessage, startLogTime,
                        "ConferenceController_VbsMessageHandler_PublicMessage", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW,
                        $"{"End PublicChat"} -> {"Public Message was received from the video"} ->" + publicMessage.Message);
                    LogInfo(string.Format("{0}--{1}", "پیغام گروهی از ویدیو دریافت شد", publicMessage.Message));
                }
            }
        }

        /// <summary>
        /// Places one direct call to entityID on a thread-pool task, passing false as DirectCall's
        /// second argument. The bool it returns is DirectCall's own result.
        /// </summary>
        public async Task<bool> DirectCallOneTime(string entityID)
        {
            // Success only logs and returns true; the caller decides what follows.
            if (await Task.Factory.StartNew(() => VendorManager.Instance.DirectCall(entityID, false)))
            {
                Minolor.Common.Log.LogManager.Instance.LogInfo(new LogData("organizationalmeeting", string.Format("{0}", "موفقیت در تماس مستقیم با طرف تماس شونده")));
                return true;
            }
            else
            {
                Minolor.Common.Log.LogManager.Instance.LogInfo(new LogData("organizationalmeeting", string.Format("{0}", "عدم موفقیت در تماس به صورت مستقیم با طرف مقابل")));
                // On failure the controller is put back to idle before the failure message is
                // queued on the dispatcher. A caller that sees false therefore finds the state
                // already reset.
                GoToIdleState();
                Minolor.UI.WPF.Common.Dispatcher.InvokeAsync(Host.ShowFaildDirectCallMessage);
                return false;
            }
        }
        /// <summary>
        /// Runs after auto-answer with a null argument and may also run as a command handler; the
        /// argument is never read. It closes the prompt, shows the busy indicator, stops the entry
        /// tone and then logs in to the vendor.
        /// </summary>
        public async void AcceptInviteToRoomAction(object obj)
        {
            DateTime startLogTime = default(DateTime);
            Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_AcceptInviteToRoomAction,
    "ConferenceController_AcceptInviteToRoomAction", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW, "start AcceptInviteToRoom");
            // Called directly rather than through the dispatcher, and also on the auto-answer
            // path, where no prompt window was shown.
            Host.CloseInviteToRoomWindow();

            // Queued on the UI dispatcher because this method may be running off the UI thread.
            // IMainController is resolved from the container each time it is needed.
            Minolor.UI.WPF.Common.Dispatcher.InvokeAsync(() => { Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<IMainController>().ViewModelCore.IsBusy = true; });
            // Called whether or not the entry tone was started, since auto-answer skips the tone.
            Minolor.Common.IO.Recorder.GetInstance().StopPlaySoundLoop();
            Log.SetInfolog(Minolor.InfoLog.InfoLogCode.Not_Improtant_Information, "End Music File", WhoisLog.CLIENT_SERVICE, CategoryLog.GENERAL, "End Music File");

            // On success Status is set to Inviting again and the login timer starts, but this
            // method does not clear the busy indicator.
            if (await Task.Factory.StartNew(LoginToVendor))
            {
                Status = ConferenceStatus.Inviting;
                StartLoginToVendorTimer();
                Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_AcceptInviteToRoomAction, startLogTime,
                     "ConferenceController_AcceptInviteToRoomAction", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW, "End AcceptInviteToRoom");
            }
            else
            {
                // Failure clears the busy indicator through the dispatcher and restores the member
                // to Available, while Status stays as it was.
                Minolor.UI.WPF.Common.Dispatcher.InvokeAsync(() => { Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<IMainController>().ViewModelCore.IsBusy = false; });
                ChangeUserStatus(MemberStatus.Available);
                Log.SetInfolog(Minolor.InfoLog.InfoLogCode.ConferenceController_AcceptInviteToRoomAction, startLogTime,
                     "ConferenceController_AcceptInviteToRoomAction", WhoisLog.CLIENT_SERVICE, CategoryLog.SWITCHVIEW, "End AcceptInviteToRoom");
            }
        }
    }
}
