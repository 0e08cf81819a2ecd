/*
 * Handles the client side of joining and leaving a conference room. StartCallThreadAsync moves
 * StartCallThread onto a task-pool task. That method requires Status to be Unauthorized, marks the
 * local user Busy with the VBS service, asks for a member room and then authenticates through
 * LoginToVendor before starting the vendor login timer. After the Busy step, each handled failure
 * returns Status to Unauthorized, fires the login-failed callback and shows a dialog.
 * LeaveAsyncHandler ends a session, first retrying the queue refusal when the user is waiting for
 * an operator. The shared state is Status, _joinToRoomAssinedUser, CurrentMappedUserId and
 * currentCallCenterQueueId.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using TaldeRio.ViewModels;
using Minolor.VBS.DataContracts;

using Minolor.Common;
using Minolor.Common.Context;
using Minolor.Common.Log;
using Minolor.Configuration;
using Minolor.Core.Controller;
using Minolor.Core.Resource;
using Minolor.UI.WPF.Common;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.Common.ServiceLocators;
using Minolor.Common.Loggers;
using System.Windows.Automation;
using TaldeRio.Models;
using Minolor.VBS.ServiceContracts;


namespace TaldeRio.Controllers
{
    public partial class ConferenceController : UIController, IConferenceController
    {
        #region privateMethods

        /// <summary>
        /// Runs StartCallThread on a task-pool task. Because this method is async void, the caller
        /// gets no task to await and cannot observe when the join finishes.
        /// </summary>
        private async void StartCallThreadAsync(string memberMobile, long groupId)
        {
             await Task.Factory.StartNew(() => StartCallThread(memberMobile, groupId));
        }

        /// <summary>
        /// Reports memberStatus for the current user to the VBS service. Callers invoke it without
        /// waiting, so it completes after they move on. Any exception, including the length check
        /// below, is caught and logged with code 99626 and never reaches the caller.
        /// </summary>
        private async void ChangeUserStatus(MemberStatus memberStatus)
        {
            try
            {
                // Builds the area-mobile key from session values. Parsing through long drops
                // leading zeros, so AreaCode "021" and mobile "09121234567" give "21-9121234567",
                // which is 13 characters. A missing or non-numeric value throws here.
                var mobileNumber = string.Format("{0}-{1}",
                                                 long.Parse(
                                                     ClientContext.Current.Session["AreaCode"].ToString()).ToString(),
                                                 long.Parse(
                                                     ClientContext.Current.Session["mobile"].ToString()).
                                                     ToString());
                // Only keys of 8 to 18 characters pass. Anything else is logged and thrown into
                // the catch below.
                if (mobileNumber.Length < 8 || mobileNumber.Length > 18)
                {
                    LogManager.Instance.LogInfo(new LogData("conference", string.Format("اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.", "ConferenceController , ChangeUserStatus ", memberStatus, mobileNumber)));
                    throw new System.Exception("شماره موبایل دارای طول مناسب نمی باشد");
                }
                var setUserStatus =
                    await
                    Task.Factory.StartNew(
                        () => _vbsService.ChangeStatus(memberStatus, mobileNumber));
                LogInfo(string.Format("وضعیت کاربر به {0} تغییر کرد", memberStatus));
            }
            catch (System.Exception ex)
            {
                Log.SetException(99626, "ERROR CALING SERVICE STATUS CHANGES", WhoisLog.Server, CategoryLog.Communication, ex.Message, ex.StackTrace);
            }

        }
        /// <summary>
        /// Main join sequence. Status acts as a gate: only Unauthorized may start a join. Status is
        /// set to WaitingForJoinToRoom before the first await, so a second call that reaches the
        /// check after that assignment is refused.
        /// </summary>
        private async void StartCallThread(string memberMobile, long groupId)
        {
            LogInfo(string.Format("متد {0} از کنفرانس صدا زده شد", MethodBase.GetCurrentMethod().Name));
            Log.SetInfolog(11111, string.Format("متد {0} از کنفرانس صدا زده شد", MethodBase.GetCurrentMethod().Name), WhoisLog.Server, CategoryLog.AuthenticateAction, string.Format("متد {0} از کنفرانس صدا زده شد", MethodBase.GetCurrentMethod().Name));
            // Another join or call is already in progress. The user is told to retry, and no state
            // is changed.
            if (Status != ConferenceStatus.Unauthorized)
            {
                LogInfo(string.Format("امکان ورود به اتاق وجود ندارد. وضعیت جاری {0}", Status.ToString()));
                Host.ShowDialogMessageBox("در حال حاضر امکان تماس وجود ندارد, لطفا چند ثانیه بعد تلاش کنید");
                return;
            }

            Status = ConferenceStatus.WaitingForJoinToRoom;

            // Uses the same area-mobile key as ChangeUserStatus, but a parse failure here is not
            // caught by this method.
            var mobileNumber = string.Format("{0}-{1}",
                                             long.Parse(
                                                 ClientContext.Current.Session["AreaCode"].ToString()).ToString(),
                                             long.Parse(
                                                 ClientContext.Current.Session["mobile"].ToString()).
                                                 ToString());
            if (mobileNumber.Length < 8 && mobileNumber.Length > 18)
            {
                LogManager.Instance.LogInfo(new LogData("callcenter", string.Format("اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.", "ConferenceController , JoinToMemberRoom ", "memberMobile_GroupID", mobileNumber)));
                throw new System.Exception("شماره موبایل دارای طول مناسب نمی باشد");
            }
            var sessionId = long.Parse(ClientContext.Current.Session["sessionId"].ToString());
            // Marking the user Busy must succeed first. Otherwise no room is requested.
            var setUserStatus =
                await
                Task.Factory.StartNew(
                    () => _vbsService.ChangeStatus(MemberStatus.Busy, mobileNumber));

            // Unlike the later failures, this one resets Status and fires the callback without
            // calling ChangeUserStatus.
            if (setUserStatus == false)
            {
                LogInfo("تغییر وضعیت ناموفق بود. وضعیت به قابل استفاده تغییر کرد");
                Log.SetInfolog(11111, "User Change status UnSuccessfull", WhoisLog.Server, CategoryLog.AuthenticateAction, "User Change status UnSuccessfull");
                Status = ConferenceStatus.Unauthorized;
                FireLoginFailedCallback();
                Host.ShowDialogMessageBox("به دلیل عدم تغییر وضعیت کاربری شما قادر به ورود به اتاق نیستید");
                return;
            }
            var response =
                await
                Task.Factory.StartNew(
                    () => _vbsService.JoinToMemberRoom(memberMobile, mobileNumber, groupId));
            // A success flag without an assigned user counts as a failure, because the assigned
            // user's UserMapId is read further down.
            if (response.Success == false || response.AssignedUserModel == null)
            {
                LogInfo("تخصیص کاربر ناموفق بود");
                FireLoginFailedCallback();
                Status = ConferenceStatus.Unauthorized;
                // This call is not awaited, so reverting the user to NotDec runs while the error
                // message is being built and shown.
                ChangeUserStatus(MemberStatus.NotDec);
                // The resource key joins JOIN_TO_MEMBER_ROOM_SIMBOLE, the reason's enum name and
                // ERROR_CAPTION_SIMBOLE, giving each reason its own caption.
                var errorMessage = ResourceManager.Instance.FindStringResource(string.Format("{0}{1}{2}", JOIN_TO_MEMBER_ROOM_SIMBOLE,
                                                                                             response.Reason.ToString(),
                                                                                             ERROR_CAPTION_SIMBOLE));
                string validationMessage;
                // Each listed reason puts a fixed number in front of the caption. For example,
                // StatusIsNotValid yields "1040 - " followed by the looked-up text.
                switch (response.Reason)
                {
                    case JoinToMemberRoomReason.NodHourAssigned:
                        validationMessage = string.Format("{0} - {1}", 1038, errorMessage);
                        break;
                    case JoinToMemberRoomReason.NodMarakezAssigned:
                        validationMessage = string.Format("{0} - {1}", 1039, errorMessage);
                        break;
                    case JoinToMemberRoomReason.StatusIsNotValid:
                        validationMessage = string.Format("{0} - {1}", 1040, errorMessage);
                        break;
                    case JoinToMemberRoomReason.QuotaAssigined:
                        validationMessage = string.Format("{0} - {1}", 1041, errorMessage);
                        break;
                    case JoinToMemberRoomReason.UserMemberMapEmpty:
                        validationMessage = string.Format("{0} - {1}", 1042, errorMessage);
                        break;
                    case JoinToMemberRoomReason.UserMapEmpty:
                        validationMessage = string.Format("{0} - {1}", 1043, errorMessage);
                        break;
                    case JoinToMemberRoomReason.NoUserAvailable:
                        validationMessage = string.Format("{0} - {1}", 1044, errorMessage);
                        break;
                    case JoinToMemberRoomReason.RoomUnavailable:
                        validationMessage = string.Format("{0} - {1}", 1045, errorMessage);
                        break;
                    case JoinToMemberRoomReason.UserUnableToReceiveCall:
                        validationMessage = string.Format("{0} - {1}", 1046, errorMessage);
                        break;
                    case JoinToMemberRoomReason.UnavailableResourceOrLCParameter:
                        validationMessage = string.Format("{0} - {1}", 1047, errorMessage);
                        break;
                    case JoinToMemberRoomReason.InvalidGroup:
                        validationMessage = string.Format("{0} - {1}", 1048, errorMessage);
                        break;
                    default:
                        // Unlisted reasons get no numeric code; the looked-up caption is shown as it
                        // is.
                        validationMessage = errorMessage;
                        break;
                }
                Host.ShowDialogMessageBox(validationMessage);
                return;
            }

            LogInfo("تخصیص کاربر با موفقیت انجام شد");
            // Keeps the whole room response in the field and takes CurrentMappedUserId from its
            // assigned user model.
            _joinToRoomAssinedUser = response;

            CurrentMappedUserId = _joinToRoomAssinedUser.AssignedUserModel.UserMapId;

            LogInfo("اهراز هویت برای ورود به اتاق اعضا آغاز شد");
            // LoginToVendor runs on a worker task and returns a bool. Only true starts the vendor
            // login timer.
            var authenticateResult =
                await
                Task.Factory.StartNew(LoginToVendor);


            if (authenticateResult)
            {
                LogInfo("اهراز هویت برای ورود به اتاق اعضا انجام شد");

                StartLoginToVendorTimer();
            }
            else
            {
                // A failed authentication undoes the join the same way a failed room assignment
                // does: callback, Unauthorized status, NotDec user status and a dialog.
                LogInfo("اهراز هویت برای ورود به اتاق اعضا ناموفق بود");
                FireLoginFailedCallback();
                Status = ConferenceStatus.Unauthorized;
                ChangeUserStatus(MemberStatus.NotDec);
                Host.ShowDialogMessageBox("کاربر شناسایی نشد. لطفا مجددا تلاش کنید");
            }
        }


        /// <summary>
        /// Ends the current call or wait. When completed is given, it runs after Status has been
        /// reset to Unauthorized.
        /// </summary>
        private async void LeaveAsyncHandler(Action completed = null)
        {
            try
            {
                // While the user is queued for an operator, the refusal request comes first. State
                // is cleared only once that request succeeds or the server is unavailable.
                if (Status == ConferenceStatus.WaitingForOperator || Status == ConferenceStatus.WaitingForSelfOperator)
                {
                    LogInfo("کاربر از تماس با اپراتور مرکز تماس انصراف داد");
                    if (Host.IsServerAvailable)
                    {
                        // KeepAliveCount serves as the retry limit, and the loop tries once more
                        // than that limit. With a limit of 3, attempts run for i from 0 to 3,
                        // which is four calls. A limit of 0 or below still allows one call.
                        var timeOutConfig = ConfigurationManager.GetNetworkSetting();
                        var retryLimit = timeOutConfig.KeepAliveCount;
                        for (var i = 0; ; i++)
                        {
                            var leaveFromSession =
                                await Task.Factory.StartNew(() => RequestToRefuseCallCenterQueue());
                            if (leaveFromSession)
                            {
                                break;
                            }
                            if (i >= retryLimit)
                            {
                                Host.ShowDialogMessageBox("درخواست برای انصراف ناموفق بود. لطفا مجددا تلاش کنید");
                                // Giving up returns before Status and currentCallCenterQueueId are
                                // touched, so the waiting state remains and the user can try
                                // leaving again.
                                return;
                            }
                        }
                    }
                    else
                    {
                        // With no server available, no refusal is sent and the proxy is aborted
                        // instead.
                        _vbsService.AbortProxy();
                    }
                    Status = ConferenceStatus.Unauthorized;
                    ChangeUserStatus(MemberStatus.NotDec);
                    if (completed != null)
                    {
                        completed();
                    }
                    currentCallCenterQueueId = null;
                }
                else
                {
                    // Outside the operator queue no refusal is sent. The callback runs before the
                    // proxy is aborted, and the user is reverted to NotDec without waiting.
                    Status = ConferenceStatus.Unauthorized;
                    if (completed != null)
                    {
                        completed();
                    }
                    _vbsService.AbortProxy();
                    ChangeUserStatus(MemberStatus.NotDec);
                    currentCallCenterQueueId = null;
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from the steps above is logged with code 96208 here. As an async
                // void method, this handler has no task through which an exception could reach its
                // caller.
                Log.SetException(96208, "CALL_CENTER_ENTER_TO_OPERATOR_ROOM_EXCEPTION_CODE", WhoisLog.Server, CategoryLog.Unknown, ex.Message, ex.StackTrace);
            }
        }

        #endregion
    }
}
