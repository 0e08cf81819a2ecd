/*
 * Wraps calls to a remote service for member status, MAC address, application, enter-code,
 * schedule, role, group and conference operations. Most methods follow one pattern: reset the
 * shared Counter, log a start entry, call the proxy from GetVbsProxy(Counter), and repeat the call
 * while the code is 20, raising Counter each time up to 5. After the loop, a final 20 is logged as
 * access denied and 40 as a request error. The method then returns the raw code, a flag or a
 * response built from it, or data mapped with AutoMapper. Caught exceptions are logged with a
 * per-method code and turned into a failure value such as false, -1, null, an empty sequence or a
 * response with an Exception reason.
 */
namespace Minolor.VBS.ServiceContracts
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Minolor.VBS.DataContracts;
    using global::AutoMapper;
    using System.Threading.Tasks;

    #region Inherits

    public partial class BaseService : IBaseService
    {
        /// <summary>
        /// Reports whether the remote status change ended with code 1. Any other final code,
        /// including 20 after retries and 40, and any exception give false. The enum value is sent
        /// as its underlying int.
        /// </summary>
        public bool ChangeStatus(MemberStatus status, string mobileNumber)
        {
            try
            {
                // Counter is both the retry count and the index passed to GetVbsProxy, so it must
                // be reset before the first call. The first attempt therefore always uses index 0.
                Counter = 0;
                DateTime startTime = System.DateTime.Now;
                Minolor.Common.Loggers.Log.SetInfolog(29, "VBS_CHANGE_STATUS", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, null);
                int result;
                bool resultSpecified;
                GetVbsProxy(Counter).changeStatus((int)status, true, mobileNumber, out result, out resultSpecified);

                // Code 20 triggers a retry. Trace: the first call at Counter 0 returns 20, the
                // loop raises Counter to 1, 2 and on to 5, and it stops once Counter is 5. That
                // makes at most six calls in total, the last with index 5. Any other code ends the
                // loop at once.
                while (result.Equals(20) & Counter < 5)
                {
                    Counter++;
                    GetVbsProxy(Counter).changeStatus((int)status, true, mobileNumber, out result, out resultSpecified);
                    // Each retry writes its own entry with the original startTime, the code just
                    // received and the current Counter.
                    Minolor.Common.Loggers.Log.SetInfolog(29, startTime, "Result: " + result, Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode : " + result + "Counter" + Counter);
                }

                // Only the code left after the retries is classified here. A 20 at this point
                // means all six attempts were refused, and 40 is logged as a request error. These
                // entries only log and do not change what is returned.
                if (result.Equals(20))
                   Minolor.Common.Loggers.Log.SetInfolog(29, "VBS_Access_Denied", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Access Denied");
                else if (result.Equals(40))
                   Minolor.Common.Loggers.Log.SetInfolog(29, "VBS_Request_Error", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Exception");
                Minolor.Common.Loggers.Log.SetInfolog(29, startTime, "Result: " + result, Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode : " + result);
                // Example: a final code 1 gives true, while 20, 40 or any other value gives false,
                // so the caller cannot tell a refusal from a request error.
                return result.Equals(1);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, and the caller only sees false.
                Minolor.Common.Loggers.Log.SetException(98020, "VBS_SERVICE_CHANGE_STATUS_EXCEPTION_CODE", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.EXCEPTION, ex.Message, ex.StackTrace);
                return false;
            }        
        }

        /// <summary>
        /// Returns the final raw code from the proxy, or -1 when an exception is thrown, so callers
        /// must tell -1 apart from codes the proxy returns such as 20 and 40.
        /// </summary>
        public int UpdateMacAddress(string phoneNumber, string macAddress)
        {
            try
            {
                Counter = 0;
                DateTime startTime = System.DateTime.Now;
                Minolor.Common.Loggers.Log.SetInfolog(30, "VBS_UPDATE_MAC_ADDRESS", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, null);
                int result;
                bool resultSpecified;
                // Besides the phone number and MAC address, it always sends the constants 1 and 1,
                // each followed by true, in the same value-then-flag order as the out pair result
                // and resultSpecified. resultSpecified is filled but not read.
                GetVbsProxy(Counter).updateMacAddress(phoneNumber, macAddress, 1, true, 1, true, out result, out resultSpecified);

                // Same retry rule as ChangeStatus: up to five more calls while the code stays 20,
                // with Counter as the proxy index.
                while (result.Equals(20) & Counter < 5)
                {
                    Counter++;
                    GetVbsProxy(Counter).updateMacAddress(phoneNumber, macAddress, 1, true, 1, true, out result, out resultSpecified);
                    Minolor.Common.Loggers.Log.SetInfolog(30, startTime, "Result: " + result, Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode : " + result + "counter" + Counter);
                }
                if (result.Equals(20))
                   Minolor.Common.Loggers.Log.SetInfolog(30, "VBS_Access_Denied", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Access Denied");
                else if (result.Equals(40))
                    Minolor.Common.Loggers.Log.SetInfolog(30, "VBS_Request_Error", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Exception");
                Minolor.Common.Loggers.Log.SetInfolog(30, startTime, "Result: " + result, Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode : " + result);
                // The code is returned unchanged, so 20 here means access was still denied after
                // six attempts.
                return result;
            }
            catch (Exception ex)
            {
                Minolor.Common.Loggers.Log.SetException(98064, "VBS_SERVICE_UPDATE_MAC_ADDRESS_EXCEPTION_CODE", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.EXCEPTION, ex.Message, ex.StackTrace);
                return -1;
            }
        }

        public int ServiceActivation(long agreementId, string customerName)
        {
            try
            {
                return -1;
            }
            catch (Exception ex)
            {
                Minolor.Common.Loggers.Log.SetException(98006, "VBS_SERVICE_SERVICE_ACTIVATION_EXCEPTION_CODE", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.EXCEPTION, ex.Message, ex.StackTrace);
                return -1;
            }
        }

        public int SaveEid(string mobileNumber, string macAddress, long apptId)
        {
            try
            {
                return 0;
            }
            catch (Exception ex)
            {
                Minolor.Common.Loggers.Log.SetException(98007, "VBS_SERVICE_SAVE_EID_EXCEPTION_CODE", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.EXCEPTION, ex.Message, ex.StackTrace);
                return -1;
            }
        }

        public int CheckEid(string mobileNumber, string macAddress, long apptId)
        {
            try
            {
                return 0;
            }
            catch (Exception ex)
            {
                Minolor.Common.Loggers.Log.SetException(98008, "VBS_SERVICE_CHECK_EID_EXCEPTION_CODE", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.EXCEPTION, ex.Message, ex.StackTrace);
                return -1;
            }
        }

        /// <summary>
        /// checkEnterCode returns the code directly instead of through out parameters, so result is
        /// reassigned on each retry. The final code is returned unchanged, or -1 on exception.
        /// </summary>
        public int CheckEnterCode(string mobile, long appType, string enterCode)
        {
            try
            {
                Counter = 0;
                DateTime startTime = System.DateTime.Now;
                Minolor.Common.Loggers.Log.SetInfolog(32, "VBS_CHECK_ENTER_CODE", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, null);
                int result = GetVbsProxy(Counter).checkEnterCode(mobile, appType, true, enterCode);
                while (result.Equals(20) & Counter < 5)
                {
                    Counter++;
                    result = GetVbsProxy(Counter).checkEnterCode(mobile, appType, true, enterCode);
                    Minolor.Common.Loggers.Log.SetInfolog(32, startTime, "Result: " + result, Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "Result : " + result + "Counter" + Counter);
                }
                if (result.Equals(20))
                   Minolor.Common.Loggers.Log.SetInfolog(32, "VBS_Access_Denied", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Access Denied");
                else if (result.Equals(40))
                    Minolor.Common.Loggers.Log.SetInfolog(32, "VBS_Request_Error", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Exception");
                Minolor.Common.Loggers.Log.SetInfolog(32, startTime, "Result: " + result, Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "Result : " + result);
                return result;
            }
            catch (Exception ex)
            {
                Minolor.Common.Loggers.Log.SetException(98015, "VBS_SERVICE_CHECK_ENTER_CODE_EXCEPTION_CODE", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.EXCEPTION, ex.Message, ex.StackTrace);
                return -1;
            }
        }

        /// <summary>
        /// Returns the id from the proxy response only when its retCode is 1. Any other code, a
        /// missing code or an exception yields null, so null alone does not say which case
        /// happened.
        /// </summary>
        public long? SaveApp(long apptId, string installationCode, string mobile)
        {
            try
            {
                Counter = 0;
                DateTime startTime = System.DateTime.Now;
                Minolor.Common.Loggers.Log.SetInfolog(33, "VBS_SAVE_APP", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, null);

                Minolor.VBS.Services.VBS.RetGeneralModel result = GetVbsProxy(Counter).saveApp(apptId, true, installationCode, mobile);
                // retCode is nullable, and Equals(20) on a null value is false, so a response with
                // no code ends the retries instead of throwing. Retries here are not logged one by
                // one.
                while (result.retCode.Equals(20) & Counter < 5)
                {
                    Counter++;
                    result = GetVbsProxy(Counter).saveApp(apptId, true, installationCode, mobile);
                }
                if (result.retCode.Equals(20))
                    Minolor.Common.Loggers.Log.SetInfolog(33, "VBS_Access_Denied", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Access Denied");
                else if (result.retCode.Equals(40))
                    Minolor.Common.Loggers.Log.SetInfolog(33, "VBS_Request_Error", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Exception");
                // A missing code is logged as -1. This value only feeds the log entry, not the
                // return.
                int _result = result.retCode.HasValue ? result.retCode.Value : -1;
                Minolor.Common.Loggers.Log.SetInfolog(33, startTime, "Result: " + _result, Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "Result : " + _result);
                // Example: retCode 1 with returnId 42 returns 42, while retCode 5 returns null
                // even if returnId is set.
                return result.retCode.Equals(1) ? result.returnId : null;
            }
            catch (Exception ex)
            {
                Minolor.Common.Loggers.Log.SetException(98034, "VBS_SERVICE_SAVE_APP_EXCEPTION_CODE", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.EXCEPTION, ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Wraps the final code in an UpdateMemberNewResponse. Success is true only for code 1, and
        /// the reason is the code cast straight to UpdateMemberNewReason.
        /// </summary>
        public UpdateMemberNewResponse UpdateMemberNew(long memberId, int seat)
        {
            try
            {
                Counter = 0;
                DateTime startTime = System.DateTime.Now;
                Minolor.Common.Loggers.Log.SetInfolog(34, "VBS_UPDATE_MEMBER_NEW", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, null);
                int result;
                bool resultSpecified;
                // memberId and seat are each followed by true, the same value-then-flag order used
                // by the other proxy calls.
                GetVbsProxy(Counter).updateMemberNew(memberId, true, seat, true, out result, out  resultSpecified);
                while (result.Equals(20) & Counter < 5)
                {
                    Counter++;
                    GetVbsProxy(Counter).updateMemberNew(memberId, true, seat, true, out result, out  resultSpecified);
                }
                if (result.Equals(20))
                   Minolor.Common.Loggers.Log.SetInfolog(34, "VBS_Access_Denied", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Access Denied");
                else if (result.Equals(40))
                    Minolor.Common.Loggers.Log.SetInfolog(34, "VBS_Request_Error", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Exception");

                bool retValue = result.Equals(1);
                // The cast accepts any int, so a code with no matching enum member still yields a
                // reason holding that number, and it is logged as that number. Example: code 20
                // after all retries gives success false and reason (UpdateMemberNewReason)20.
                UpdateMemberNewReason reason = (UpdateMemberNewReason)result;
                var resUpdateMemberNew = new UpdateMemberNewResponse(retValue, reason);
                Minolor.Common.Loggers.Log.SetInfolog(34, startTime, "Result: " + reason, Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "Result : " + reason);
                return resUpdateMemberNew;
            }
            catch (Exception ex)
            {
                Minolor.Common.Loggers.Log.SetException(98030, "VBS_SERVICE_UPDATE_MEMBER_EXCEPTION_CODE", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.EXCEPTION, ex.Message, ex.StackTrace);
                // On exception the reason is the named Exception member rather than a cast code.
                return new UpdateMemberNewResponse(false, UpdateMemberNewReason.Exception);
            }
        }

        /// <summary>
        /// Returns the users of a schedule mapped to UserMeetingSchdule. It returns an empty
        /// sequence when the proxy gives no array or an empty one, or when an exception is thrown.
        /// </summary>
        public IEnumerable<UserMeetingSchdule> GetScheduleUsers(long scheduleId)
        {
            try
            {
                Counter = 0;
                DateTime startTime = System.DateTime.Now;
                Minolor.Common.Loggers.Log.SetInfolog(35, "VBS_GET_SCHEDULE_USERS", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, null);
                Minolor.VBS.Services.VBS.UserScheduleStatus[] resUserScheduleUsers = GetVbsProxy(Counter).usersOfScheduleStatus(scheduleId, true);
                // The status of the whole call is read from the retCode of the first array
                // element. Otherwise the retry rule is the same as elsewhere, at most six calls.
                while (resUserScheduleUsers[0].retCode.Equals(20) & Counter < 5)
                {
                    Counter++;
                    resUserScheduleUsers = GetVbsProxy(Counter).usersOfScheduleStatus(scheduleId, true);
                    Minolor.Common.Loggers.Log.SetInfolog(35, startTime, "Result: " + resUserScheduleUsers, Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "Result : " + resUserScheduleUsers + "Counter" + Counter);
                }
                if (resUserScheduleUsers[0].retCode.Equals(20))
                        Minolor.Common.Loggers.Log.SetInfolog(35, "VBS_Access_Denied", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Access Denied");
                else if (resUserScheduleUsers[0].retCode.Equals(40))
                        Minolor.Common.Loggers.Log.SetInfolog(35, "VBS_Request_Error", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Exception");
                if (resUserScheduleUsers == null)
                    return Enumerable.Empty<UserMeetingSchdule>();
                if (resUserScheduleUsers == null || !resUserScheduleUsers.Any())
                    return Enumerable.Empty<UserMeetingSchdule>();
                Minolor.Common.Loggers.Log.SetInfolog(35, startTime, "Result: " + resUserScheduleUsers[0].retCode, Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "Result : " + resUserScheduleUsers[0].retCode);
                // AutoMapper maps every element, including the first one whose retCode carried the
                // status. The array is mapped whatever that retCode is, so a final 20 or 40 still
                // returns the mapped items.
                return Mapper.Map<IEnumerable<Minolor.VBS.Services.VBS.UserScheduleStatus>, IEnumerable<UserMeetingSchdule>>(resUserScheduleUsers);
            }
            catch (Exception ex)
            {
                Minolor.Common.Loggers.Log.SetException(98054, "VBS_SERVICE_GET_SCHEDULE__USERS_EXCEPTION_CODE", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.EXCEPTION, ex.Message, ex.StackTrace);
                return Enumerable.Empty<UserMeetingSchdule>();
            }
        }
        
        /// <summary>
        /// Calls checkUser and builds a GetUserRolesResponse from its retCode and its role list.
        /// </summary>
        public GetUserRolesResponse GetUserRoles(String mobileNumber)
        {
            try
            {
                Counter = 0;
                DateTime startTime = System.DateTime.Now;
                Minolor.Common.Loggers.Log.SetInfolog(36, "VBS_GET_USER_ROLES", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, null);
                // checkUser takes only the mobile number, and its response carries both the
                // retCode and the role list used below.
                Minolor.VBS.Services.VBS.ResponseCheckUser resGetUserRoles = GetVbsProxy(Counter).checkUser(mobileNumber);
                while (resGetUserRoles.retCode.Equals(20) & Counter < 5)
                {
                    Counter++;
                    resGetUserRoles = GetVbsProxy(Counter).checkUser(mobileNumber);
                }
                if (resGetUserRoles.retCode.Equals(20))
                    Minolor.Common.Loggers.Log.SetInfolog(36, "VBS_Access_Denied", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Access Denied");
                else if (resGetUserRoles.retCode.Equals(40))
                    Minolor.Common.Loggers.Log.SetInfolog(36, "VBS_Request_Error", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Exception");
                // Success is true for code 1 or code 4, so a caller sees both as a successful
                // lookup. Example: code 4 with two roles gives success true, reason
                // (GetUserRolesReason)4 and the two mapped roles.
                var retValue = (resGetUserRoles.retCode.HasValue && resGetUserRoles.retCode.Value.Equals(1)) || resGetUserRoles.retCode.Value.Equals(4);
                var reason = (GetUserRolesReason)(resGetUserRoles.retCode.HasValue ? resGetUserRoles.retCode.Value : (int)GetUserRolesReason.ServerException);
                // A null role list becomes an empty sequence, so this path never hands a null role
                // collection to the response. Otherwise AutoMapper maps each TlVRole to UserRole.
                var roles = resGetUserRoles.tlVRoleList == null
                    ? Enumerable.Empty<UserRole>()
                    : Mapper.Map<IEnumerable<Minolor.VBS.Services.VBS.TlVRole>, IEnumerable<UserRole>>(resGetUserRoles.tlVRoleList);
                Minolor.Common.Loggers.Log.SetInfolog(36, startTime, "Result: " + reason, Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "Result : " + reason);
                return new GetUserRolesResponse(retValue, reason, roles);
            }
            catch (Exception ex)
            {
                Minolor.Common.Loggers.Log.SetException(98049, "VBS_SERVICE_CHECK_USER_ROLE_EXCEPTION_CODE", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.EXCEPTION, ex.Message, ex.StackTrace);
                // The exception path uses the two-argument constructor, so the roles are whatever
                // that constructor sets.
                return new GetUserRolesResponse(false, GetUserRolesReason.Exception);
            }
        }

        /// <summary>
        /// Returns the final code from leaveConference unchanged, or -1 on exception. The retry
        /// rule is the same as in ChangeStatus.
        /// </summary>
        public int LeaveConference(string mobile, long scheduleId, int participantId)
        {
            try
            {
                Counter = 0;
                DateTime startTime = System.DateTime.Now;
                Minolor.Common.Loggers.Log.SetInfolog(37, "VBS_LEAVE_CONFERENCE", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, null);
                int result;
                bool resultSpecified;
                GetVbsProxy(Counter).leaveConference(mobile, scheduleId, true, participantId, true, out result, out  resultSpecified);
                while (result.Equals(20) & Counter < 5)
                {
                    Counter++;
                    GetVbsProxy(Counter).leaveConference(mobile, scheduleId, true, participantId, true, out result, out  resultSpecified);
                    Minolor.Common.Loggers.Log.SetInfolog(37, startTime, "Result: " + result, Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "Result" + result + "Counter" + Counter);
                }
                if (result.Equals(20))
                    Minolor.Common.Loggers.Log.SetInfolog(37, "VBS_Access_Denied", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Access Denied");
                else if (result.Equals(40))
                    Minolor.Common.Loggers.Log.SetInfolog(37, "VBS_Request_Error", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Exception");
                // The last argument here is the int code itself, where most other methods pass a
                // formatted string.
                Minolor.Common.Loggers.Log.SetInfolog(37, startTime, "Result: " + result, Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, result);
                return result;
            }
            catch (Exception ex)
            {
                Minolor.Common.Loggers.Log.SetException(98031, "VBS_SERVICE_LEAVE_CONFERENCE_EXCEPTION_CODE", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.EXCEPTION, ex.Message, ex.StackTrace);
                return -1;
            }
        }

        /// <summary>
        /// Returns the members of a group only when the final retCode is exactly 1. Any other code,
        /// a missing code, a null or empty list, or an exception gives an empty sequence.
        /// </summary>
        public IEnumerable<OrganizationalGroupMember> GetGroupMembers(long groupId)
        {
            try
            {
                Counter = 0;
                DateTime startTime = System.DateTime.Now;
                Minolor.Common.Loggers.Log.SetInfolog(38, "VBS_GET_GROUP_MEMBERS", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, null);
                Minolor.VBS.Services.VBS.MemberGroupModel resGetGroupMembers = GetVbsProxy(Counter).getGroupOfMembers(groupId, true);
                while (resGetGroupMembers.retCode.Equals(20) & Counter < 5)
                {
                    Counter++;
                    resGetGroupMembers = GetVbsProxy(Counter).getGroupOfMembers(groupId, true);
                    Minolor.Common.Loggers.Log.SetInfolog(38, startTime, "Result: " + resGetGroupMembers.retCode, Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode : " + resGetGroupMembers.retCode + "Counter" + Counter);
                }

                if (resGetGroupMembers.retCode.Equals(20))
                    Minolor.Common.Loggers.Log.SetInfolog(38, "VBS_Access_Denied", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Access Denied");
                else if (resGetGroupMembers.retCode.Equals(40))
                    Minolor.Common.Loggers.Log.SetInfolog(38, "VBS_Request_Error", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Exception");

                // The null test comes first so that .Value is only read when a code is present. A
                // failure is logged as -1 whatever the actual code was; codes 20 and 40 were
                // already logged by the checks above.
                if (resGetGroupMembers.retCode == null || !resGetGroupMembers.retCode.Value.Equals(1))
                {
                    Minolor.Common.Loggers.Log.SetInfolog(38, startTime, "Result: " + -1, Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "Result : " + -1);
                    return Enumerable.Empty<OrganizationalGroupMember>(); }
                Minolor.Common.Loggers.Log.SetInfolog(38, startTime, "Result: " + resGetGroupMembers.retCode, Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode : " + resGetGroupMembers.retCode);
                // Success with no members also gives an empty sequence, so callers cannot tell it
                // from a failure by the result alone.
                if (resGetGroupMembers.groupList == null || !resGetGroupMembers.groupList.Any())
                    return Enumerable.Empty<OrganizationalGroupMember>();
                return Mapper.Map<IEnumerable<Minolor.VBS.Services.VBS.TlVMemberGroup>, IEnumerable<OrganizationalGroupMember>>(resGetGroupMembers.groupList);
            }
            catch (Exception ex)
            {
                Minolor.Common.Loggers.Log.SetException(98048, "VBS_SERVICE_GET_GROUPS_EXCEPTION_CODE", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.EXCEPTION, ex.Message, ex.StackTrace);
                return Enumerable.Empty<OrganizationalGroupMember>();
            }
        }

        /// <summary>
        /// GetCallCenterList runs on the calling thread, and the returned task is already complete.
        /// An exception thrown by GetCallCenterList leaves this method directly instead of being
        /// stored in the task.
        /// </summary>
        public Task<IEnumerable<CallCenter>> GetCallCenterListAsync()
        {
            var myTask = new TaskCompletionSource<IEnumerable<CallCenter>>();            
                myTask.SetResult(GetCallCenterList());
            return myTask.Task;
        }

        /// <summary>
        /// Returns the final code from checkApp unchanged, or -1 on exception. The second out
        /// value, lastStatus, is overwritten on each call and not read.
        /// </summary>
        public int CheckApp(string installationCode, long applicationId, long apptId)
        {
            try
            {
                Counter = 0;
                DateTime startTime = System.DateTime.Now;
                Minolor.Common.Loggers.Log.SetInfolog(39, "VBS_CHECK_APP", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, null);
                int result;
                bool lastStatus;
                GetVbsProxy(Counter).checkApp(installationCode, applicationId, true, apptId, true, out result, out lastStatus);
                while (result.Equals(20) & Counter < 5)
                {
                    Counter++;
                    GetVbsProxy(Counter).checkApp(installationCode, applicationId, true, apptId, true, out result, out lastStatus);
                    Minolor.Common.Loggers.Log.SetInfolog(39, startTime, "Result: " + result, Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "Result : " + result + "counter" + Counter);
                }
                if (result.Equals(20))
                    Minolor.Common.Loggers.Log.SetInfolog(39, "VBS_Access_Denied", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Access Denied");
                else if (result.Equals(40))
                    Minolor.Common.Loggers.Log.SetInfolog(39, "VBS_Request_Error", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Exception");
                Minolor.Common.Loggers.Log.SetInfolog(39, startTime, "Result: " + result, Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "Result : " + result);
                return result;
            }
            catch (Exception ex)
            {
                Minolor.Common.Loggers.Log.SetException(98001, "VBS_SERVICE_CHECK_APP_EXCEPTION_CODE", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.EXCEPTION, ex.Message, ex.StackTrace);
                return -1;
            }
        }


        /// <summary>
        /// Turns the final addMember code into an AddMemberResponse with a success flag and, on
        /// failure, an AddMemberReason.
        /// </summary>
        public AddMemberResponse AddMember(string mobile, long groupId, int roomStatus)
        {
            // These three steps run outside the try, so an exception from them does not become an
            // Exception reason. Only failures from the proxy call onward are caught below.
            Counter = 0;
            DateTime startTime = System.DateTime.Now;
            Minolor.Common.Loggers.Log.SetInfolog(40, "VBS_ADD_MEMBER", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, null);
            try
            {
                int result = GetVbsProxy(Counter).addMember(mobile, groupId, true, roomStatus, true);
                while (result.Equals(20) & Counter < 5)
                {
                    Counter++;
                    // addMember returns the code directly, so result is reassigned on each retry.
                    result = GetVbsProxy(Counter).addMember(mobile, groupId, true, roomStatus, true);
                    Minolor.Common.Loggers.Log.SetInfolog(40, startTime, "Result: " + result, Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode : " + result + "Counter" + Counter);
                }
                if (result.Equals(20))
                    Minolor.Common.Loggers.Log.SetInfolog(40, "VBS_Access_Denied", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Access Denied");
                else if (result.Equals(40))
                    Minolor.Common.Loggers.Log.SetInfolog(40, "VBS_Request_Error", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode Exception");

                Minolor.Common.Loggers.Log.SetInfolog(40, startTime, "Result: " + result, Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.INFO, "retCode : " + result);
                // Code 2 means the conference has not started. Codes 3 and 4, and the request
                // error 40, map to Exception, code 5 means the conference is unavailable, and code
                // 6, or 20 after all retries, means access denied.
                if (result.Equals(2)) return new AddMemberResponse(false, AddMemberReason.ConferenceNotStarted);
                if (result.Equals(3) || result.Equals(4) || result.Equals(40)) return new AddMemberResponse(false, AddMemberReason.Exception);
                if (result.Equals(5)) return new AddMemberResponse(false, AddMemberReason.ConferenceUnavailable);
                if (result.Equals(6) || result.Equals(20)) return new AddMemberResponse(false, AddMemberReason.AccessDenied);
                // Every other code counts as success with no reason. Adding a new failure code
                // means adding a check above this line.
                return new AddMemberResponse(true, null);
            }
            catch (Exception ex)
            {
                Minolor.Common.Loggers.Log.SetException(98029, "VBS_SERVICE_ADD_MEMBER_EXCEPTION_CODE", Minolor.Common.WhoisLog.VBS_WEB, Minolor.Common.CategoryLog.EXCEPTION, ex.Message, ex.StackTrace);
                // A thrown exception and the codes 3, 4 and 40 all produce the same Exception
                // reason, so the response does not tell them apart.
                return new AddMemberResponse(false, AddMemberReason.Exception);
            }
        }
    }
    #endregion
}
