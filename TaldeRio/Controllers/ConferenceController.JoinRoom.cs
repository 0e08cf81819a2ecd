/*
 * Joins the current user to one of three kinds of video room: a scheduled meeting room, the user's
 * own group room, or a call-center room. Each join reserves a video user from the service and then
 * logs in to the vendor. Each path reads an area-code-and-mobile string and a session id from the
 * client session, and runs the blocking service calls on the thread pool with
 * Task.Factory.StartNew. When a reservation step fails, it sets Status back to Free, logs, raises
 * the login-failed callback and shows a dialog. On success it stores the assigned user's UserMapId
 * in CurrentMappedUserId, awaits LoginToVendor and, if that returns true, starts the vendor login
 * timer.
 */
using Minolor.UI.WPF.Common;
using System;
using System.Threading.Tasks;
using System.Windows;
using Minolor.Configuration;
using Minolor.Common;
using Minolor.Common.ServiceLocators;
using Minolor.Core.Controller;
using Minolor.Core.Resource;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.VBS.DataContracts;
using Minolor.VBS.ServiceContracts;
using Minolor.VideoInfra.Interfaces;
using Minolor.VideoInfra.Models;
using Minolor.Common.Log;
using System.Reflection;
using Minolor.Common.Loggers;
namespace TaldeRio.Controllers
{
    public partial class ConferenceController : UIController, IConferenceController
    {
        #region "ورود به سازمانی"
        #region "Strict Meeting Processor Action"
        /// <summary>
        /// Join to Meeting Room
        /// </summary>
        /// <param name="scheduleId"></param>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public async void JoinToMeetingRoom(long scheduleId, string roomId)
        {
            // GetCurrentMethod is evaluated inside the async state machine, so the logged name can
            // be that machine's MoveNext rather than the declared method name.
            LogInfo(string.Format("متد {0} از کنفرانس صدا زده شد",
                         System.Reflection.MethodBase.GetCurrentMethod().Name));

            // Sends the same text to the server log as well, with the fixed id and category shown
            // here.
            Log.SetInfolog(11111, string.Format("متد {0} از کنفرانس صدا زده شد",
                System.Reflection.MethodBase.GetCurrentMethod().Name), WhoisLog.ServerLog, CategoryLog.Error,
                string.Format("متد {0} از کنفرانس صدا زده شد", System.Reflection.MethodBase.GetCurrentMethod().Name));

            // A meeting-room join may only start from Free; any other status is logged and the
            // method returns with no dialog and no callback.
            if (this.Status != ConferenceStatus.Free)
            {
                LogInfo(string.Format("به دلیل وضعیت جاری {0} ورود به کنفرانس جلسات ابری امکان پذیر نیست", this.Status.ToString()));
                return;
            }

            // Status leaves Free before the first await, so a second call that arrives while this
            // one waits on the service fails the check above.
            this.Status = ConferenceStatus.JoiningToMeetingRoom;
            // Mobile Number
            ChangeUserStatus(MemberStatus.Busy);
            // Both session values go through long.Parse, which drops leading zeros and throws on
            // non-numeric text; for example AreaCode "098" and mobile "09121234567" give
            // "98-9121234567".
            string mobile = string.Format("{0}-{1}", long.Parse(Minolor.Common.Context.ClientContext.Current.Session["AreaCode"].ToString()), long.Parse(Minolor.Common.Context.ClientContext.Current.Session["mobile"].ToString()));
            // The session must hold a numeric sessionId, or long.Parse throws before any service
            // call is made.
            long sessionId = long.Parse(Minolor.Common.Context.ClientContext.Current.Session["sessionId"].ToString());

            // The blocking service call runs on a pool thread, and the continuation resumes on the
            // captured context, so the UI is not held while the service answers.
            _meetingAssignUserResponse = await Task.Factory.StartNew(() => ((IMeetginService)_vbsService).AssignMeetingUser(scheduleId, mobile, sessionId));
            // A failed assignment undoes the reservation state: it fires the failed callback, sets
            // Status back to Free and sets the user back to Available before choosing a message.
            if (!_meetingAssignUserResponse.Success)
            {
                LogInfo("تخصیص کاربر ناموفق بود");
                FireLoginFailedCallback();
                this.Status = ConferenceStatus.Free;
                ChangeUserStatus(MemberStatus.Available);
                // Stays string.Empty for any Reason not listed below, and the dialog then receives
                // that value unchanged.
                var errorCaption = string.Empty;
                // Each known reason maps to its own numeric prefix in the resource key;
                // ContractIsFinished, for example, looks up "1013 - " +
                // JOIN_TO_MEETING_ROOM_SIMBOLE + "ContractIsFinished" + ERROR_CAPTION_SIMBOLE.
                switch (_meetingAssignUserResponse.Reason.ToString())
                {
                    case "ContractIsFinished":
                        errorCaption = ResourceManager.Instance.FindStringResource(string.Format("{0} - {1}{2}{3}", 1013, JOIN_TO_MEETING_ROOM_SIMBOLE, _meetingAssignUserResponse.Reason.ToString(), ERROR_CAPTION_SIMBOLE));
                        break;
                    case "NullInputParameters":
                        errorCaption = ResourceManager.Instance.FindStringResource(string.Format("{0} - {1}{2}{3}",1016, JOIN_TO_MEETING_ROOM_SIMBOLE,_meetingAssignUserResponse.Reason.ToString(),ERROR_CAPTION_SIMBOLE));
                        break;
                    case "NotMappedUser":
                        errorCaption = ResourceManager.Instance.FindStringResource(string.Format("{0} - {1}{2}{3}", 1017, JOIN_TO_MEETING_ROOM_SIMBOLE, _meetingAssignUserResponse.Reason.ToString(), ERROR_CAPTION_SIMBOLE));
                        break;
                    case "UserNotInMeeting":
                        errorCaption = ResourceManager.Instance.FindStringResource(string.Format("{0} - {1}{2}{3}", 1020, JOIN_TO_MEETING_ROOM_SIMBOLE, _meetingAssignUserResponse.Reason.ToString(), ERROR_CAPTION_SIMBOLE));
                        break;
                    case "NotFoundFreeDalmevelUser":
                        errorCaption = ResourceManager.Instance.FindStringResource(string.Format("{0} - {1}{2}{3}", 1018, JOIN_TO_MEETING_ROOM_SIMBOLE, _meetingAssignUserResponse.Reason.ToString(), ERROR_CAPTION_SIMBOLE));
                        break;
                    case "LocationTagNotFound":
                        errorCaption = ResourceManager.Instance.FindStringResource(string.Format("{0} - {1}{2}{3}", 1015, JOIN_TO_MEETING_ROOM_SIMBOLE, _meetingAssignUserResponse.Reason.ToString(), ERROR_CAPTION_SIMBOLE));
                        break;
                    case "Exception":
                        errorCaption = ResourceManager.Instance.FindStringResource(string.Format("{0} - {1}{2}{3}", 1019, JOIN_TO_MEETING_ROOM_SIMBOLE, _meetingAssignUserResponse.Reason.ToString(), ERROR_CAPTION_SIMBOLE));
                        break;
                }

                // Every failed assignment ends here with a dialog, whatever reason was returned.
                Host.ShowDialogMessageBox(errorCaption);
                return;
            }
            LogInfo("تخصیص کاربر با موفقیت انجام شد");
            // The mapped user id and room id are stored before LoginToVendor is called.
            CurrentMappedUserId = _meetingAssignUserResponse.AssignedUser.UserMapId;
            _meetingRoomIdentifier = roomId;
            LogInfo("اهراز هویت آغاز شد");
            // LoginToVendor also runs on a pool thread; its boolean result decides whether the
            // login timer starts.
            var loginRes = await Task.Factory.StartNew(() => LoginToVendor());
            if (loginRes)
            {
                LogInfo("اهراز هویت با موفقیت انجام شد");
                StartLoginToVendorTimer();
            }
            else
            {
                LogInfo("اهراز هویت ناموفق بود");
                // On a failed vendor login, the user goes back to Available and a fixed message is
                // shown.
                ChangeUserStatus(MemberStatus.Available);
                Host.ShowDialogMessageBox("کاربر ویدیو شناسایی نشد");
            }
        }
        #endregion

        #region "ورود به اتاق شخصی"
        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through
        /// IConferenceController. Unlike the other two joins, it does not check for Free before
        /// setting ReservingCoworker.
        /// </summary>
        async void IConferenceController.JoinToOwnRoom(long groupId)
        {
            LogInfo(string.Format("متد {0} صدا زده شد",
                         System.Reflection.MethodBase.GetCurrentMethod().Name));
            this.Status = ConferenceStatus.ReservingCoworker;
            // Built the same way as in JoinToMeetingRoom, with the same long.Parse rules.
            var mobile = string.Format("{0}-{1}", long.Parse(Minolor.Common.Context.ClientContext.Current.Session["AreaCode"].ToString()), long.Parse(Minolor.Common.Context.ClientContext.Current.Session["mobile"].ToString()));
            if (mobile.Length < 8 && mobile.Length > 18)
            {
                LogManager.Instance.LogInfo(
                            new LogData("conference", string.Format("اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.",
                            "ConferenceController , JoinToOwnRoom ",
                            "Empty",
                            mobile)));
                throw new System.Exception("شماره موبایل دارای طول مناسب نمی باشد");
            }
            var sessionId = long.Parse(Minolor.Common.Context.ClientContext.Current.Session["sessionId"].ToString());

            // The Busy status is set directly through the service cast to IUserProfileService,
            // keyed by the mobile string, and its boolean result is awaited.
            var statusChanged = await Task.Factory.StartNew(() => ((IUserProfileService)_vbsService).ChangeStatus(MemberStatus.Busy, mobile));
            // If the status cannot be changed, the join stops before any room call; Status returns
            // to Free and the failed callback fires.
            if (!statusChanged)
            {
                LogInfo("تغییر وضعیت ناموفق بود. وضعیت به قابل استفاده تغییر کرد");
                this.Status = ConferenceStatus.Free;
                FireLoginFailedCallback();
                Host.ShowDialogMessageBox("به دلیل عدم تغییر وضعیت کاربری شما قادر به ورود به اتاق نیستید");
                return;
            }

            LogInfo(String.Format("متد {0} از وی بی اس صدا زده شد", "JoinToOwnRoom"));
            // The room call needs the mobile string, the session id and the group id.
            var joinOwnRoomResponse = await Task.Factory.StartNew(() => _vbsService.JoinToOwnRoom(mobile, sessionId, groupId));

            // AssignedUser is checked as well as Success, because it is read at the line that
            // stores CurrentMappedUserId.
            if (joinOwnRoomResponse.Success == false || joinOwnRoomResponse.AssignedUser == null)
            {
                LogInfo("کاربر ویدیو تخصیص داده نشد");
                FireLoginFailedCallback();
                this.Status = ConferenceStatus.Free;
                ChangeUserStatus(MemberStatus.Available);
                // The key has no numeric prefix: JOIN_OWN_ROOM_SIMBOLE + Reason +
                // ERROR_CAPTION_SIMBOLE.
                var key = string.Format("{0}{1}{2}", JOIN_OWN_ROOM_SIMBOLE, joinOwnRoomResponse.Reason.ToString(), ERROR_CAPTION_SIMBOLE);
                var message = ResourceManager.Instance.FindStringResource(key);
                Host.ShowDialogMessageBox(message);
                return;
            }

            LogInfo("کاربر ویدیو تخصیص داده شد");
            // The whole response is kept in _joinToOwnRoomResponse, not only the assigned user.
            this._joinToOwnRoomResponse = joinOwnRoomResponse;
            this.CurrentMappedUserId = this._joinToOwnRoomResponse.AssignedUser.UserMapId;
            LogInfo("اهراز هویت کاربر ویدیو آغاز شد");
            // The vendor login follows the same pattern as the meeting-room path.
            var loginViaOwnRes = await Task.Factory.StartNew(() => LoginToVendor());
            if (loginViaOwnRes)
            {
                LogInfo("ارسال اطلاعات برای ورود کاربر ویدیو موفقیت آمیز بود");
                StartLoginToVendorTimer();
            }
            else
            {
                LogInfo("ارسال اطلاعات برای ورود کاربر ویدیو ناموفق بود بود");
                ChangeUserStatus(MemberStatus.Available);
                Host.ShowDialogMessageBox("کاربر ویدیو شناسایی نشد");
            }
        }

        #endregion

        #region "ورود به اتاق پشتیبانی"
        /// <summary>
        /// The optional success callback receives the assigned call-center room id once a user is
        /// assigned.
        /// </summary>
        public async void JoinToCallCenterRoom(long callCenterId, Action<long> success = null)
        {
            LogInfo(string.Format("متد {0} از کنفرانس صدا زده شد",
                         System.Reflection.MethodBase.GetCurrentMethod().Name));
            Log.SetInfolog(11111, string.Format("متد {0} از کنفرانس صدا زده شد",
                System.Reflection.MethodBase.GetCurrentMethod().Name), WhoisLog.ServerLog, CategoryLog.Error,
                string.Format("متد {0} از کنفرانس صدا زده شد", System.Reflection.MethodBase.GetCurrentMethod().Name));

            // When the conference is busy, this path hides the busy indicator and shows a retry
            // message instead of returning silently.
            if (this.Status != ConferenceStatus.Free)
            {
                LogInfo(string.Format("وضعیت جاری کنفرانس {0} می باشد", this.Status.ToString()));
                Host.HideBusyIndicator();
                Host.ShowDialogMessageBox("هم اکنون امکان ورود به اتاق وجود ندارد, لطفا مجددا تلاش کنید");
                return;
            }

            // ReservingCallCenter is set before the first await, so another call that comes in
            // meanwhile fails the Free check.
            this.Status = ConferenceStatus.ReservingCallCenter;
            var mobileNumber = string.Format("{0}-{1}", long.Parse(Minolor.Common.Context.ClientContext.Current.Session["AreaCode"].ToString()), long.Parse(Minolor.Common.Context.ClientContext.Current.Session["mobile"].ToString()));
            if (mobileNumber.Length < 8 && mobileNumber.Length > 18)
            {
                LogManager.Instance.LogInfo(
                            new LogData("conference", string.Format("اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.",
                            "ConferenceController , JoinToCallCenterRoom ",
                            "args",
                            mobileNumber)));
                throw new System.Exception("شماره موبایل دارای طول مناسب نمی باشد");
            }
            var sessionId = long.Parse(Minolor.Common.Context.ClientContext.Current.Session["sessionId"].ToString());

            // The same Busy status change as JoinToOwnRoom; _vbsService must implement
            // IUserProfileService, or the cast throws InvalidCastException.
            var statusChanged = await Task.Factory.StartNew(() => ((IUserProfileService)_vbsService).ChangeStatus(MemberStatus.Busy, mobileNumber));
            if (!statusChanged)
            {
                LogInfo("تغییر وضعیت ناموفق بود. وضعیت به قابل استفاده تغییر کرد");
                // The busy indicator is hidden before the dialog, and the failed callback fires
                // after it.
                this.Status = ConferenceStatus.Free;
                Host.HideBusyIndicator();
                Host.ShowDialogMessageBox("به دلیل عدم تغییر وضعیت کاربری شما قادر به ورود به اتاق نیستید");
                FireLoginFailedCallback();
                return;
            }

            // The operator assignment goes through the service cast to ICallCenterService, with
            // the mobile string, session id and call-center id.
            var assignCallUserRes = await Task.Factory.StartNew(() => ((ICallCenterService)_vbsService).AssignUserOperator(mobileNumber, sessionId, callCenterId));
            if (assignCallUserRes.Success == false)
            {
                LogInfo("تخصیص کاربر ناموفق بود");
                this.Status = ConferenceStatus.Free;
                ChangeUserStatus(MemberStatus.Available);
                // The key is JOIN_TO_CALLCENTER_ROOM_SIMBOLE + Reason + ERROR_CAPTION_SIMBOLE,
                // with no numeric prefix.
                var message = ResourceManager.Instance.FindStringResource(string.Format("{0}{1}{2}", JOIN_TO_CALLCENTER_ROOM_SIMBOLE, assignCallUserRes.Reason.ToString(), ERROR_CAPTION_SIMBOLE));
                Host.HideBusyIndicator();
                Host.ShowDialogMessageBox(message);
                FireLoginFailedCallback();
                return;
            }
            // The assigned user is kept in _callCenterAsignedUser; its UserMapId becomes
            // CurrentMappedUserId.
            this._callCenterAsignedUser = assignCallUserRes.AssignedUser;
            LogInfo("تخصیص کاربر با موفقیت انجام شد");
            CurrentMappedUserId = this._callCenterAsignedUser.UserMapId;

            // The callback runs before the vendor login, so the caller receives RoomId even if
            // that login later fails.
            if (success != null)
                success(this._callCenterAsignedUser.RoomId);

            LogInfo("اهراز هویتکاربر ویدیو آغاز شد");
            var loginRes = await Task.Factory.StartNew(() => LoginToVendor());

            if (loginRes)
            {
                LogInfo("اهراز هویت کاربر ویدیو با موفقیت انجام شد");
                StartLoginToVendorTimer();
            }
            else
            {
                // A failed vendor login sets the user back to Available and shows the same fixed
                // message as the other two paths.
                ChangeUserStatus(MemberStatus.Available);
                LogInfo("اهراز هویت کاربر ویدیو ناموفق بود");
                Host.ShowDialogMessageBox("کاربر ویدیو شناسایی نشد");
            }
        }
        #endregion
        #endregion
    }
}
