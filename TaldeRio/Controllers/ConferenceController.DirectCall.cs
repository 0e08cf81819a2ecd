/*
 * Starts outgoing calls from the conference controller: a direct call to one member, or a call
 * into a call-center queue. Both run only while Status is Idle and switch Status to a calling
 * state before their first await. Both build the caller number from the session's area code and
 * mobile, then run each blocking VBS service call on a pool task through Task.Factory.StartNew and
 * await it. DirectCallToMember marks the user Busy, asks for a callee assignment (retrying while
 * the callee is busy), stores the assigned user, then logs in to the vendor and opens the dial
 * window. CallToOperator creates a queue and hands its id to the completed callback, or calls
 * failed; failure paths in both end with Status back at Idle and a message box.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Minolor.Common;
using Minolor.Common.Collections;
using Minolor.Common.Commands;
using Minolor.Common.Context;
using Minolor.Common.IO;
using Minolor.Common.Log;
using Minolor.Common.Loggers;
using Minolor.Common.ServiceLocators;
using Minolor.Configuration;
using Minolor.Core;
using Minolor.Core.Controller;
using Minolor.Core.Resource;
using Minolor.UI.WPF.Common;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.VBS;
using Minolor.VBS.DataContracts;
using Minolor.VBS.ServiceContracts;
using TaldeRio.ViewModels;

namespace TaldeRio.Controllers
{   
    public partial class ConferenceController : UIController, IConferenceController
    {
	

        /// <summary>
        /// Runs the whole direct-call flow. Any exception thrown in it, including the length check
        /// and parse errors, is handled by the catch at the end.
        /// </summary>
        public async void DirectCallToMember(string memberNumber, string memberName, long groupId)
        {
            try
            {                
                DateTime startTime = new DateTime();
                Log.SetInfolog(1514, "DirectCallToMember", WhoisLog.icsCurrentMethod, CategoryLog.Performance, "start DirectCallToMember");
                // A call made while Status is anything but Idle does nothing, so a second tap
                // during a pending call is ignored.
                if (Status == ConferenceStatus.Idle)
                {
                    // Both counters start from zero for each new call.
                    LoginCount = 0;
                    RedialCount = 0;
                    _calleeMobileNumber = memberNumber;
                    // Status changes before the first await, so a re-entrant call arriving while
                    // the service calls run sees OutgoingCall and is skipped.
                    Status = ConferenceStatus.OutgoingCall;
                    LogInfo("وضعیت کنفرانس به در حال تماس تغییر کرد");

                    // long.Parse drops leading zeros. Example: AreaCode "021" and mobile
                    // "09121234567" give 21 and 9121234567, so the number is "21-9121234567", 13
                    // characters. Text that isn't numeric throws FormatException, which the catch
                    // handles.
                    var mobileNumber = string.Format("{0}-{1}", long.Parse(ClientContext.Current.Session["AreaCode"].ToString()), long.Parse(ClientContext.Current.Session["mobile"].ToString()));
                    // Lengths from 8 to 18 inclusive pass. Any other length is logged and thrown,
                    // and the catch then returns Status to Idle and shows the generic failure
                    // message.
                    if (mobileNumber.Length < 8 ||
                        mobileNumber.Length >
                        18)
                    {
                        LogManager.Instance.LogInfo(new LogData("conference",
                            string.Format(
                                "اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.",
                                "ConferenceController , DirectCallToMember ", "args", mobileNumber)));
                        throw new System.Exception("شماره موبایل دارای طول مناسب نمی باشد");
                    }

                   
                    long sessionId = long.Parse(ClientContext.Current.Session["sessionId"].ToString());

                    // The service call runs on a pool thread. The method resumes after the await
                    // with the result.
                    var statusChanged = await Task.Factory.StartNew(() => _vbsService.ChangeStatus(MemberStatus.Busy, mobileNumber));

                    // If the Busy status can't be set, no call is attempted: Status goes back to
                    // Idle, the login-failed callback fires and the user is told why.
                    if (!statusChanged)
                    {
                        Status = ConferenceStatus.Idle;
                        Log.SetInfolog(11111, "Failure to change the user status", WhoisLog.icsCurrentMethod, CategoryLog.Timing,
                            string.Format("Failure to change the user status -- > {0} = {1}", mobileNumber, Status));
                        FireLoginFailedCallback();
                        Host.ShowDialogMessageBox("به دلیل عدم تغییر وضعیت کاربری شما قادر به برقراری تماس نمی باشید", null);
                        return;
                    }

                    Log.SetInfolog(11111, "Successfully change the user status", WhoisLog.icsCurrentMethod, CategoryLog.Timing,
                        string.Format("Successfully change the user status --> {0} = {1}", mobileNumber, Status));

                    AssignUserDirectCallResponse directCallResponse;

                    directCallResponse = null;

                    // Counts attempts. The limit is read again from configuration on each pass of
                    // the loop.
                    int retriedCount = 0;                        

                    while (retriedCount < Minolor.Configuration.ConfigurationManager.GetRetryActions().DirectCallBusyRetryNumber)
                    {
                        // Each attempt sends the same request: caller number and session, callee
                        // mobile and the callee's conference id (groupId).
                        directCallResponse = await Task.Factory.StartNew(() => _vbsService.DirectCallToMember(new AssignUserDirectCallRequest
                        {
                            CallerMobileNo = mobileNumber,
                            CallerUserSessionId = sessionId,
                            CalleeMemberMobile = memberNumber,
                            CalleeConferenceId = groupId
                        }));

                        // Only CalledUserBusy leads to another attempt. Success or any other
                        // reason leaves the loop at once.
                        if (directCallResponse.Reason != AssignUserDirectCallReason.CalledUserBusy)
                        {
                            break;
                        }

                        // The wait happens after each busy answer except the last. Example: with
                        // DirectCallBusyRetryNumber 3, the loop sends up to three requests and
                        // waits after the first and second only.
                        if (retriedCount < Minolor.Configuration.ConfigurationManager.GetRetryActions().DirectCallBusyRetryNumber - 1)
                        {
                            // The busy tone loop and the sleep run on a pool thread, so the
                            // awaiting caller isn't blocked. Example: a DirectCallBusyWaitDelay of
                            // 5 sleeps 5000 ms.
                            await  
                                Task.Factory.StartNew((() =>
                                {
                                    Log.SetInfolog(11111,
                                         "DirectCallToMember Method - Your Check of Line was not succesfull Line is Not Clean Waining ",
                                         WhoisLog.icsCurrentMethod,
                                         CategoryLog.Timing,
                                         "DirectCallToMember Method - Your Check of Line was not succesfull Line is Not Clean Waining");

                                    PlayLoopingSound(TaldeRioConstants.CalleeBusy);

                                    Thread.Sleep(1000 * Minolor.Configuration.ConfigurationManager.GetRetryActions().DirectCallBusyWaitDelay);
                                }));
                        }

                        retriedCount++;
                    }

                    // A callee still busy after the last attempt also ends here, with Reason
                    // CalledUserBusy.
                    if (!directCallResponse.Success)
                    {

                        Log.SetInfolog(11111, "User Assigned UnSuccessfully",
                                     WhoisLog.icsCurrentMethod, CategoryLog.Timing, "User Assigned UnSuccessfully");

                        // State is reset and the failure callback fires before the message box is
                        // shown.
                        GoToIdleState();
                        FireLoginFailedCallback();



                        // The resource key is the prefix constant, then the enum name of Reason,
                        // then the suffix constant, so each reason has its own text.
                        var message = ResourceManager.Instance.FindStringResource(String.Format("{0}{1}{2}", DIRECT_CALL_TO_MEMBER_SIMBOLE, directCallResponse.Reason.ToString(),
                                                                                       ERROR_CAPTION_SIMBOLE));


                        // Prefixes the text with the numeric code for the reason. Example:
                        // CalleeGroupNotExist gives "<code> - <text>". A reason not listed here
                        // keeps the plain resource text.
                        switch (directCallResponse.Reason)
                        {
                            case AssignUserDirectCallReason.CalleeIsNotAvailable:
                                message = String.Format("{0} - {1}", (int)VbsLayerGjaErrors.PendingUserAssign_CalleIsNotAvailable, message);
                                break;
                            case AssignUserDirectCallReason.CalledUserBusy:
                                message = String.Format("{0} - {1}", (int)VbsLayerGjaErrors.PendingUserAssign_CalledUserBusy, message);
                                break;
                            case AssignUserDirectCallReason.CalleeGroupNotExist:
                                message = String.Format("{0} - {1}", (int)VbsLayerGjaErrors.PendingUserAssign_CalleeGroupNotExist, message);
                                break;
                            case AssignUserDirectCallReason.InternalError:
                                message = String.Format("{0} - {1}", (int)VbsLayerGjaErrors.PendingUserAssign_InternalError, message);
                                break;
                            case AssignUserDirectCallReason.CallerTypeIsNotDirectCallEnable:
                                message = String.Format("{0} - {1}", (int)VbsLayerGjaErrors.PendingUserAssign_CallerTypeIsNotDirectCallEnable, message);
                                break;
                            case AssignUserDirectCallReason.CalleeUserTypeIsNotSupported:
                                message = String.Format("{0} - {1}", (int)VbsLayerGjaErrors.PendingUserAssign_CalleeUserTypeIsNotSupported, message);
                                break;
                            case AssignUserDirectCallReason.GroupNotRunning:
                                message = String.Format("{0} - {1}", (int)VbsLayerGjaErrors.PendingUserAssign_GroupNotRunning, message);
                                break;
                            case AssignUserDirectCallReason.WasNotInteractionStartedByConference:
                                message = String.Format("{0} - {1}", (int)VbsLayerGjaErrors.PendingUserAssign_WasNotInteractionStartedByConference, message);
                                break;
                            case AssignUserDirectCallReason.EquivalentGroupNotFound:
                                message = String.Format("{0} - {1}", (int)VbsLayerGjaErrors.PendingUserAssign_EquivalentGroupNotFound, message);
                                break;
                            case AssignUserDirectCallReason.CannotAssignWrongLangue:
                                message = String.Format("{0} - {1}", (int)VbsLayerGjaErrors.PendingUserAssign_CannotAssignWrongLangue, message);
                                break;
                        }

                        Host.ShowDialogMessageBox(message, null);

                        return;
                    }

                    LogInfo(string.Format("{0}, {1},{2}", "تخصیص کاربر موفقیت آمیز بود", directCallResponse.AssignedUserModel.UserName, directCallResponse.AssignedUserModel.PortalUrl));

                    // The assignment and its user map id are stored in fields before LoginToVendor
                    // is started.
                    directCallAssignedUser = directCallResponse;
                    CurrentMappedUserId = directCallAssignedUser.AssignedUserModel.UserMapId;
                    Log.SetInfolog(11111, "start User authentication launched video",
                        WhoisLog.icsCurrentMethod, CategoryLog.Timing,
                        "Start User authentication launched video");
                    // The vendor login runs on a pool thread and returns true on success.
                    var loggedIn = await Task.Factory.StartNew(() => LoginToVendor());

                    if (loggedIn)
                    {
                        Log.SetInfolog(11111, "User authentication was successful video", WhoisLog.icsCurrentMethod, CategoryLog.Timing, "User authentication was successful video");
                        Log.SetInfolog(11111, "start Vendor Timer 25 second", WhoisLog.icsCurrentMethod, CategoryLog.Timing, "start Vendor Timer");
                        // On success the vendor timer starts and the dial window opens with a
                        // cancel command bound to CancelDirectCall. Status stays OutgoingCall on
                        // this path.
                        StartLoginToVendorTimer();
                        Host.ShowDialConnectWindow(memberName, new RelayCommand(CancelDirectCall));
                        Log.SetInfolog(1514, startTime, "DirectCallToMember", WhoisLog.icsCurrentMethod, CategoryLog.Performance, "End DirectCallToMember");
                        return;
                    }

                    // On a failed login, only the user's status is set back to Idle here before
                    // the message is shown.
                    ChangeUserStatus(MemberStatus.Idle);

                    Log.SetInfolog(1514, "User authentication failed video", WhoisLog.icsCurrentMethod, CategoryLog.Performance, "User authentication failed video");
                    Log.SetInfolog(1514, startTime, "DirectCallToMember", WhoisLog.icsCurrentMethod, CategoryLog.Performance, "End DirectCallToMember");

                    Host.ShowDialogMessageBox("کاربر شناسایی نشد. لطفا مجددا تلاش کنید", null);
                }

            }
            catch (System.Exception exception)
            {
                // Any exception stops the busy tone, which may still be looping from the retry
                // wait. The exception is then logged, the call returns to Idle and the user is told.
                Recorder.GetInstance().StopPlaySoundLoop();
                
                Log.SetException(1037, "", WhoisLog.icsCurrentMethod, CategoryLog.Exception, exception.Message,
                            exception.StackTrace);
                if (Status == ConferenceStatus.OutgoingCall)
                {
                    Status = ConferenceStatus.Idle;
                }
                Host.ShowDialogMessageBox("تماس ناموفق بود. لطفا مجددا تلاش کنید", null);
            }
        }

        /// <summary>
        /// Requests a call-center queue for callCenterId. failed and completed are optional, and
        /// each is called only if it isn't null. Nothing happens unless Status is Idle.
        /// </summary>
        public async void CallToOperator(long callCenterId, Action failed, Action<long> completed)
        {
            if (Status == ConferenceStatus.Idle)
            {
                Log.SetInfolog(11111, string.Format("Calling Method {0}", MethodInfo.GetCurrentMethod().Name), WhoisLog.icsCurrentMethod, CategoryLog.Timing, string.Format("Calling Method {0}", MethodInfo.GetCurrentMethod().Name));

                // Set before the await, so a repeated call while the request is pending is
                // ignored.
                Status = ConferenceStatus.CallingToDynamicGroup;

                CreateCallCenterQueueResponse callToOperatorResponse = null;
                try
                {
                // Same caller number format as DirectCallToMember, built as area code, dash,
                // mobile from the session with leading zeros dropped. A parse or service failure
                // is logged below and ends as a failed call.
                var mobileNumber = string.Format("{0}-{1}", long.Parse(ClientContext.Current.Session["AreaCode"].ToString()), long.Parse(ClientContext.Current.Session["mobile"].ToString()));
                // Same 8 to 18 length rule. Here the throw is caught by the local catch, which
                // leaves callToOperatorResponse null.
                if (mobileNumber.Length < 8 ||
                    mobileNumber.Length >
                    18)
                {
                    LogManager.Instance.LogInfo(new LogData("conference",
                        string.Format(
                            "اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.",
                            "ConferenceController , CallToOperator ", "args", mobileNumber)));

                    Log.SetInfolog(11111,
                        string.Format(
                            "اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.",
                            "ConferenceController , CallToOperator ", "args", mobileNumber),
                   WhoisLog.icsCurrentMethod, CategoryLog.Timing,
                       string.Format(
                           "اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.",
                           "ConferenceController , CallToOperator ", "args", mobileNumber));

                    throw new System.Exception("شماره موبایل دارای طول مناسب نمی باشد");
                }
                long sessionId = long.Parse(ClientContext.Current.Session["sessionId"].ToString());
                // CreateCallCenterQueue runs on a pool thread and is awaited inside the try, so
                // its exceptions are caught below too.
                var callToOperatorResponseTask =
                    Task.Factory.StartNew(
                        () =>
                            _vbsService.CreateCallCenterQueue(mobileNumber,
                                sessionId, callCenterId));
                callToOperatorResponse = await callToOperatorResponseTask;
                }
                catch (Exception exception)
                {
                    // Exceptions are only logged. The null response then takes the failure branch.
                    Log.SetException(1037, "", WhoisLog.icsCurrentMethod, CategoryLog.Exception, exception.Message,
                                exception.StackTrace);
                }


                // No answer, or a queue id of zero or less even when Success is true, counts as
                // failure.
                if (callToOperatorResponse == null || !callToOperatorResponse.Success || callToOperatorResponse.CreatedQueueID <= 0)
                {
                    LogInfo("تماس با اپراتور ناموفق بود");                 
                    Log.SetInfolog(11111, "Call To Operator UnSuccessFull", WhoisLog.icsCurrentMethod, CategoryLog.Timing, "Call To Operator  UnSuccessFull.");
                    // failed runs before Status returns to Idle and before the message box is
                    // shown.
                    if (failed != null)
                    {
                        failed();
                    }
                    Status = ConferenceStatus.Idle;
                    Host.ShowDialogMessageBox("تماس ناموفق بود. لطفا مجددا تلاش کنید", null);
                    return;
                }
                // The queue id is kept in a nullable field, and its Value is passed to completed.
                currentCallCenterQueueId = callToOperatorResponse.CreatedQueueID;

                LogInfo("تماس با اپراتور با موفقیت انجام شد");

                Log.SetInfolog(11111, "Call To Operator SuccessFully.", WhoisLog.icsCurrentMethod, CategoryLog.Timing, "Call To Operator SuccessFully.");
                if (completed != null) completed(currentCallCenterQueueId.Value);
            }
        }
    }
}
