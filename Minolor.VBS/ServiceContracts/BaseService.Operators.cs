/*
 * Wraps calls to a remote VBS proxy for adding members, changing passwords, listing call-center
 * operators and schedule attendance, dequeuing a call center, joining a room, checking the app
 * version, logging in and listing groups, and turns each return code into a result. Most methods
 * reset the shared Counter to 0 and call GetVbsProxy(Counter). While the code is 20 and Counter is
 * below 5, they increment Counter and call again, so a request gets at most six attempts, on proxy
 * indexes 0 to 5. Codes 20 and 40 that remain after the loop get an extra log line, and then the
 * code is turned into a response. Exceptions are logged and replaced by failure values such as -1,
 * an empty sequence, null or a response with success false. The Async methods return tasks that
 * are already complete, built with TaskCompletionSource around synchronous calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading.Tasks;
using AutoMapper;
using Minolor.Common;
using Minolor.Common.Loggers;
using Minolor.Common.ServiceLocators;
using Minolor.Core.Exception;
using Minolor.VBS.Services.VBS;
using Minolor.VBS.DataContracts;


namespace Minolor.VBS.ServiceContracts
{
    /// <summary>
    /// Implementation of the VBS service
    /// </summary>
    public partial class BaseService : IBaseService
    {
        /// <summary>
        /// addMemberNew service, call the VBS service to add a new member to the specified tree group.
        /// </summary>
        /// <param name="mobile"> mobile is primary key of TL_V_USER table</param>
        /// <param name="groupId">GroupId is the id of specified tree group.</param>
        /// /// <param name="seat">Number of seat rooms to be reserved for this user.</param>
        /// <returns> Returns a bank response type.</returns>
        public AddMemberNewResponse AddMemberNew(string mobile, long groupId, int seat)
        {
            // Counter is instance state that GetVbsProxy reads. Resetting it first makes this
            // request start at proxy index 0, wherever an earlier call's retries stopped.
            Counter = 0;
            // The start time is taken once and passed to the later log calls, so those entries
            // cover every retry, not just the last attempt.
            var start = DateTime.Now;
            Log.SetInfolog(LogCode.AddMemberNewCodeDoingProccess, LogCode.VbsAddMemberNew, WhoisLog.VbsService, CategoryLog.VbsOut);
            try
            {
                // The first attempt goes to proxy index 0. Its integer code drives both the retry
                // loop and the response built below.
                var retCode = GetVbsProxy(Counter).addMemberNew(mobile, groupId, true, seat, true);

                // Only code 20 triggers a retry. Trace: if every attempt answers 20, Counter goes
                // 1, 2, 3, 4, 5 and the loop exits after the sixth call, which used
                // GetVbsProxy(5). Any other code, including 40, ends the loop at once.
                while (retCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    retCode = GetVbsProxy(Counter).addMemberNew(mobile, groupId, true, seat, true);
                    // Each retry is logged with its attempt number, so the log shows which proxy
                    // index gave which code.
                    Log.SetInfolog(LogCode.AddMemberNewCodeDoingProccess, start, "Result: " + retCode,
                        WhoisLog.VbsService, CategoryLog.VbsOut, "retCode : " + retCode + "Counter" + Counter);
                }
                // Past the loop, 20 means all six attempts were denied. The 20 and 40 branches
                // only add a log line and do not change the response built below.
                if (retCode.Equals(20))
                {
                    Log.SetInfolog(LogCode.AddMemberNewCodeDoingProccess, LogCode.VbsErrCodeAccessDenied,
                    WhoisLog.VbsService, CategoryLog.VbsOut, "retCode Access Denied");
                }
                else if (retCode.Equals(40))
                {
                    Log.SetInfolog(LogCode.AddMemberNewCodeDoingProccess, LogCode.VbsErrCodeRequestError,
                    WhoisLog.VbsService, CategoryLog.VbsOut, "retCode Exception");
                }
                Log.SetInfolog(LogCode.AddMemberNewCodeDoingProccess, start, "Result: " + retCode,
                        WhoisLog.VbsService, CategoryLog.VbsOut, "retCode : " + retCode);
                // Only code 1 counts as success. The raw code is cast straight to
                // AddMemberNewReason, so a code of 40, for example, becomes the enum value 40
                // whether or not a member carries that number.
                var success = retCode.Equals(1);
                var reason = (AddMemberNewReason)retCode;
                return new AddMemberNewResponse(success, reason);
            }
            catch (Exception e)
            {
                // Exceptions from the proxy or the logger are swallowed here. Callers get success
                // false with AddMemberNewThrowException instead of an exception.
                Log.SetException(LogCode.AddMemberNewExceptionCode, LogCode.VbsServiceAddMemberExceptionCode,
                    WhoisLog.VbsService, CategoryLog.VbsException, e.Message, e.StackTrace);
                return new AddMemberNewResponse(false, AddMemberNewReason.AddMemberNewThrowException);
            }
        }

        /// <summary>
        ///  This method returns the change password return code of the VBS service.
        /// </summary>
        /// <param name="emailAddress">email address of the user.</param>
        /// <param name="password">password for user.</param>
        /// <param name="customerId">customerId is the bank user code.</param>
        /// <returns></returns>
        public int ChangPassword(string emailAddress, string password, long customerId)
        {
            try
            {
                // Here the reset and the first log call sit inside the try, so a failure while
                // logging is also turned into -1.
                Counter = 0;
                var start = DateTime.Now;
                Log.SetInfolog(LogCode.ChangePasswordCodeDoingProccess, LogCode.VbsChangPassword, WhoisLog.VbsService, CategoryLog.VbsOut);
                int retCode;
                bool retCodeSpecified;
                // retCode and retCodeSpecified are filled by the proxy through out parameters. The
                // loop below only looks at retCode.
                GetVbsProxy(Counter).changPassword(emailAddress, password, customerId, true, out retCode, out retCodeSpecified);
                // The loop is the same as in AddMemberNew: up to five more calls, on proxy indexes
                // 1 to 5, while the out value retCode is 20.
                while (retCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    GetVbsProxy(Counter).changPassword(emailAddress, password, customerId, true, out retCode, out retCodeSpecified);
                    Log.SetInfolog(LogCode.ChangePasswordCodeDoingProccess, start, "Result: " + retCode,
                        WhoisLog.VbsService, CategoryLog.VbsOut, "retCode : " + retCode + "Counter" + Counter);
                }
                if (retCode.Equals(20))
                {
                    Log.SetInfolog(LogCode.ChangePasswordCodeDoingProccess, LogCode.VbsErrCodeAccessDenied, WhoisLog.VbsService, CategoryLog.VbsOut, "retCode Access Denied");
                }
                else if (retCode.Equals(40))
                {
                    Log.SetInfolog(LogCode.ChangePasswordCodeDoingProccess, LogCode.VbsErrCodeRequestError, WhoisLog.VbsService, CategoryLog.VbsOut, "retCode Exception");
                }
                Log.SetInfolog(LogCode.ChangePasswordCodeDoingProccess, start, "Result: " + retCode,
                        WhoisLog.VbsService, CategoryLog.VbsOut, "retCode : " + retCode);
                // The last attempt's raw code is returned unchanged, so the caller may receive 20
                // after the retries run out, or 40. Only the catch below produces -1.
                return retCode;
            }
            catch (Exception e)
            {
                Log.SetException(LogCode.ChangePasswordCodeException, LogCode.VbsServiceChangePasswordExceptionCode, WhoisLog.VbsService, CategoryLog.VbsException,
                    e.Message, e.StackTrace);
                return -1;
            }
        }

     
        /// <summary>
        /// callcenter operators is containing a list of admin contact.
        /// </summary>
        /// <param name="callCenterId"></param>
        /// <returns>User Call Center</returns>
        public IEnumerable<UserCallCenter> GetOperators(long callCenterId)
        {
            try
            {
                // Counter is reset so this request starts at proxy index 0.
                Counter = 0;
                var start = DateTime.Now;
                Log.SetInfolog(LogCode.GetOperatorsCodeDoingProccess, LogCode.VbsGetOperators, WhoisLog.VbsService, CategoryLog.VbsOut);
                var users = new List<UserCallCenter>();
                // The response carries a nullable retCode and the operator list. Both are checked
                // below before anything is mapped.
                var operators = GetVbsProxy(Counter).getOperators(callCenterId, true);
#pragma warning disable 4014
                // retCode is nullable here. Equals(20) on a null code is false, so a missing code
                // ends the loop instead of retrying.
                while (operators.retCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    operators = GetVbsProxy(Counter).getOperators(callCenterId, true);
                }
                if (operators.retCode.Equals(20))
                {
                    Log.SetInfolog(LogCode.GetBankTorvaraQuotaCodeDoingProccess,
                        LogCode.VbsErrCodeAccessDenied,
                        WhoisLog.VbsService, CategoryLog.VbsOut, "retCode Access Denied");
                }
                else if (operators.retCode.Equals(40))
                {
                    Log.SetInfolog(LogCode.GetBankTorvaraQuotaCodeDoingProccess,
                        LogCode.VbsErrCodeRequestError,
                        WhoisLog.VbsService, CategoryLog.VbsOut, "retCode Exception");
                }

                // A response with no code is treated as an empty result and logged as -1. It is
                // not treated as an exception.
                if (!operators.retCode.HasValue)
                {
                    Log.SetInfolog(LogCode.GetBankTorvaraQuotaCodeDoingProccess,
                        start,
                        "Result: -1",
                        WhoisLog.VbsService, CategoryLog.VbsOut, "retCode : " + -1);
                    return Enumerable.Empty<UserCallCenter>();
                }
                //codes 1 and 2 are accepted, all other codes are errors.
                if (!operators.retCode.Value.Equals(1) && !operators.retCode.Value.Equals(2))
                {
                    // This method's own catch takes this exception, so any code other than 1 or 2
                    // reaches the caller as an empty sequence plus an exception log entry.
                    throw new Exception("parameters is null or server throwed error, return code is : " + operators.retCode);
                }
                // A null or empty list returns an empty sequence before the closing info log, so
                // such calls leave no "Result" entry.
                if (operators.tlVUserCallCenterList == null || !operators.tlVUserCallCenterList.Any())
                {
                    return Enumerable.Empty<UserCallCenter>();
                }
                Log.SetInfolog(LogCode.GetOperatorsCodeDoingProccess, start,
                    "Result: " + operators.retCode,
                    WhoisLog.VbsService, CategoryLog.VbsOut, "retCode : " + operators.retCode);
                // AutoMapper's static Mapper needs a TlVUserCallCenter to UserCallCenter map in
                // its configuration. If Map throws, the catch below returns an empty sequence.
                return Mapper.Map<IEnumerable<TlVUserCallCenter>, IEnumerable<UserCallCenter>>(operators.tlVUserCallCenterList);
            }
            catch (Exception e)
            {
                Log.SetException(LogCode.GetOperatorsExceptionCode, LogCode.VbsServiceGetOperatorsExceptionCode, WhoisLog.VbsService, CategoryLog.VbsException,
                    e.Message, e.StackTrace);
                // Both a failure and a call center with no operators give an empty sequence, so
                // callers cannot tell them apart from the result alone.
                return Enumerable.Empty<UserCallCenter>();
            }
        }

        /// <summary>
        /// GetScheduleAttendance is a service for  getting list of users.
        /// </summary>
        /// <param name="scheduleId"></param>
        /// <returns></returns>
        public IEnumerable<ScheduleUserAttendance> GetScheduleAttendance(long scheduleId)

        {
            try
            {
                // Counter is reset so the schedule request starts at proxy index 0. The retries
                // below move through indexes 1 to 5.
                Counter = 0;
                var start = DateTime.Now;
                Log.SetInfolog(LogCode.GetScheduleAttendanceCodeDoingProccess, LogCode.VbsGetScheduleAttendance, WhoisLog.VbsService,
                    CategoryLog.VbsOut);

                // The proxy call is named getMinolorUserSchedule. Its list of TlVShurUrmp entries
                // becomes the result.
                var scheduleAttendance = GetVbsProxy(Counter).getMinolorUserSchedule(scheduleId, true);
                // Code 20 means access denied, and each one is retried on the next proxy. Any
                // other code ends the loop at once.
                while (scheduleAttendance.retCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    scheduleAttendance = GetVbsProxy(Counter).getMinolorUserSchedule(scheduleId, true);
                }
                if (scheduleAttendance.retCode.Equals(20))
                {
                    Log.SetInfolog(LogCode.GetBankTorvaraQuotaCodeDoingProccess,
                        LogCode.VbsErrCodeAccessDenied,
                        WhoisLog.VbsService, CategoryLog.VbsOut, "retCode Access Denied");
                }
                else if (scheduleAttendance.retCode.Equals(40))
                {
                    Log.SetInfolog(LogCode.GetBankTorvaraQuotaCodeDoingProccess,
                        LogCode.VbsErrCodeRequestError,
                        WhoisLog.VbsService, CategoryLog.VbsOut, "retCode Exception");
                }
                // retCode is not checked here: any response whose list has entries is mapped,
                // whatever its code. An empty list returns empty with a -1 log entry. A null list
                // makes Enumerable.Any throw ArgumentNullException, which the catch also turns
                // into an empty sequence.
                if (scheduleAttendance == null || !scheduleAttendance.tlVShurUrmpList.Any())
                {
                    Log.SetInfolog(LogCode.GetBankTorvaraQuotaCodeDoingProccess,
                        start,
                        "Result: -1",
                        WhoisLog.VbsService, CategoryLog.VbsOut, -1);
                    return Enumerable.Empty<ScheduleUserAttendance>();
                }

                // The entry count is logged in both the message and the trailing field, because
                // this method has no single code worth reporting on success.
                Log.SetInfolog(LogCode.GetScheduleAttendanceCodeDoingProccess, start,
                    "Result: " + scheduleAttendance.tlVShurUrmpList.Count(),
                     WhoisLog.VbsService, CategoryLog.VbsOut, "retCode : " + scheduleAttendance.tlVShurUrmpList.Count());
                // AutoMapper needs a TlVShurUrmp to ScheduleUserAttendance map. A failure during
                // mapping ends in the catch and an empty sequence.
                return Mapper.Map<IEnumerable<TlVShurUrmp>, IEnumerable<ScheduleUserAttendance>>(scheduleAttendance.tlVShurUrmpList);
            }
            catch (Exception e)
            {
                Log.SetException(LogCode.GetScheduleAttendanceException, LogCode.VbsServiceGetScheduleAttendanceExceptionCode,
                    WhoisLog.VbsService, CategoryLog.VbsException, e.Message, e.StackTrace);
                return Enumerable.Empty<ScheduleUserAttendance>();
            }
        }
        /// <summary>
        /// pull a waiting member from call center and make them host with specified apptId.
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="callCenterId"></param>
        /// <returns></returns>
        public DequeueCallCenterResponse DequeueCallCenter(long roomId, long callCenterId)
        {
            // Every path through the try or the catch assigns result. The method returns null only
            // if the catch's own logging throws, and then nothing is returned at all.
            DequeueCallCenterResponse result = null;
            try
            {
                Counter = 0;
                var start = DateTime.Now;
                Log.SetInfolog(LogCode.DequiueCallCenterDoingProccess, LogCode.VbsDequeueCallCenter,
                    WhoisLog.VbsService, CategoryLog.VbsOut);
                // apptId is always sent as 1, and roomId and callCenterId come from the arguments.
                // Each value is paired with its Specified flag set to true.
                var requestDeQueueOperator = new RequestDeQueueOperator
                {
                    apptId = 1,
                    apptIdSpecified = true,
                    roomId = roomId,
                    roomIdSpecified = true,
                    callCenterId = callCenterId,
                    callCenterIdSpecified = true,
                };
                // The same request object is reused on every retry, so all attempts send identical
                // values.
                var dequeueResponse = GetVbsProxy(Counter).deQueueCallCenter(requestDeQueueOperator);

#pragma warning disable 4014
                while (dequeueResponse.retCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    dequeueResponse = GetVbsProxy(Counter).deQueueCallCenter(requestDeQueueOperator);
                }
                if (dequeueResponse.retCode.Equals(20))
                {
                    Log.SetInfolog(LogCode.DequiueCallCenterDoingProccess,
                        LogCode.VbsErrCodeAccessDenied,
                        WhoisLog.VbsService, CategoryLog.VbsOut, "retCode Access Denied");
                }
                else if (dequeueResponse.retCode.Equals(40))
                {
                    Log.SetInfolog(LogCode.DequiueCallCenterDoingProccess,
                        LogCode.VbsErrCodeRequestError,
                        WhoisLog.VbsService, CategoryLog.VbsOut, "retCode Exception");
                }
                // Success needs code 1. A null code is mapped to
                // DequeueCallCenterReason.Exception, while the catch uses
                // DequeueCallCenterReason.DequeueCallCenterException, so the two failure paths
                // report different reasons.
                var success = dequeueResponse.retCode.HasValue && dequeueResponse.retCode.Value.Equals(1);
                var reason = (DequeueCallCenterReason)(dequeueResponse.retCode.HasValue ? dequeueResponse.retCode.Value : (int)DequeueCallCenterReason.Exception);
                if (success)
                {
                    // The mobile number is passed on only when the call succeeds. Otherwise the
                    // response carries an empty string.
                    result = new DequeueCallCenterResponse(success, reason, dequeueResponse.mobileNumber.ToString() ?? string.Empty);
                }
                else
                {
                    result = new DequeueCallCenterResponse(false, reason, string.Empty);
                }
                // The enum reason is logged, which prints its member name or, for an unnamed code,
                // the bare number.
                Log.SetInfolog(LogCode.DequiueCallCenterDoingProccess, start,
                    "Result: " + reason,
                    WhoisLog.VbsService, CategoryLog.VbsOut, "result : " + reason);
            }
            catch (Exception e)
            {
                Log.SetException(LogCode.DequiueCallCenterExceptionCode, LogCode.VbsServiceDequeueCallCenterExceptionCode,
                    WhoisLog.VbsService, CategoryLog.VbsException, e.Message, e.StackTrace);
                result = new DequeueCallCenterResponse(false, DequeueCallCenterReason.DequeueCallCenterException, string.Empty);
            }
            return result;
        }
        /// <summary>
        /// join own room and escape from call center queue.
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="sessionId"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public JoinOwnRoomResponse JoinToOwnRoom(string mobile, long sessionId, long groupId)
        {
            JoinOwnRoomResponse result = null;
            try
            {
                // Counter is reset so the room request starts at proxy index 0.
                Counter = 0;
                var start = DateTime.Now;
                Log.SetInfolog(LogCode.JoinToOwnRoomCodeDoin, LogCode.VbsJoinToOwnRoom,
                    WhoisLog.VbsService, CategoryLog.VbsOut);
                // The proxy returns one object that holds both the code and the room details. The
                // same object is later mapped as an AssignOwnUserModel.
                var activeRoom = GetVbsProxy(Counter).joinOwnRoom(mobile, sessionId, true, groupId, true);
#pragma warning disable 4014
                while (activeRoom.retCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    activeRoom = GetVbsProxy(Counter).joinOwnRoom(mobile, sessionId, true, groupId, true);
                }
                if (activeRoom.retCode.Equals(20))
                {
                    Log.SetInfolog(LogCode.JoinToOwnRoomCodeDoin,
                        LogCode.VbsErrCodeAccessDenied,
                        WhoisLog.VbsService, CategoryLog.VbsOut, "retCode Access Denied");
                }
                else if (activeRoom.retCode.Equals(40))
                {
                    Log.SetInfolog(LogCode.JoinToOwnRoomCodeDoin,
                        LogCode.VbsErrCodeRequestError,
                        WhoisLog.VbsService, CategoryLog.VbsOut, "retCode Exception");
                }
                // The pattern matches DequeueCallCenter. Here, though, a null code and the catch
                // both use JoinToMemberRoomException as the reason.
                var success = activeRoom.retCode.HasValue && activeRoom.retCode.Value.Equals(1);
                var reason = (JoinOwnRoomReason)(activeRoom.retCode.HasValue
                                         ? activeRoom.retCode.Value
                                         : (int)JoinOwnRoomReason.JoinToMemberRoomException);
                AssignUser assignUser = null;
                if (success)
                {
                    // The whole proxy response is mapped to AssignUser only on success. Otherwise
                    // assignUser stays null, so callers must check success before reading it.
                    assignUser = Mapper.Map<AssignOwnUserModel, AssignUser>(activeRoom);
                }
                result = new JoinOwnRoomResponse(success, reason, assignUser);
                Log.SetInfolog(LogCode.JoinToOwnRoomCodeDoin, start,
                    "Result: " + reason,
                    WhoisLog.VbsService, CategoryLog.VbsOut, "result : " + reason);
            }
            catch (Exception e)
            {
                // The catch logs under the JoinToMemberRoom codes, not the JoinToOwnRoom code used
                // by the info entries above.
                Log.SetException(LogCode.JoinToMemberRoomExceptionCode, LogCode.VbsServiceJoinToMemberRoomExceptionCode,
                    WhoisLog.VbsService, CategoryLog.VbsException, e.Message, e.StackTrace);
                result = new JoinOwnRoomResponse(false, JoinOwnRoomReason.JoinToMemberRoomException, null);
            }
            return result;
        }

        /// <summary>
        /// Asks the proxy for the latest version for ApplicationPlatform.WindowsPhone, given
        /// credentials and the current version. The proxy returns one string that can hold either a
        /// version or a numeric code as text, so codes are matched by comparing text.
        /// </summary>
        public string CheckVersion(string userName, string password, string currentVersion)
        {
            try
            {
                Counter = 0;
                var start = DateTime.Now;
                // Counter is reset so the version lookup starts at proxy index 0.
                Log.SetInfolog(LogCode.CheckVersionCodeDoining, LogCode.VbsCheckVersion, WhoisLog.VbsService,
                    CategoryLog.VbsOut);
                var version = GetVbsProxy(Counter).getLastVersion(userName, password, ApplicationPlatform.WindowsPhone, true,
                    currentVersion);

                // The access-denied enum value is turned into its decimal text and compared with
                // the returned string. The same six-attempt limit applies as in the methods that
                // use integer codes.
                while (version.Equals(((int)VBS_RetCode.Access_Denied).ToString()) && Counter < 5)
                {
                    Counter++;
                    version = GetVbsProxy(Counter)
                        .getLastVersion(userName, password, ApplicationPlatform.WindowsPhone, true, currentVersion);
                    Log.SetInfolog(LogCode.CheckVersionCodeDoining, start, "Result: " + version,
                        WhoisLog.VbsService, CategoryLog.VbsOut, "result : " + version + "Counter" + Counter);
                }
                // If the proxy returns null, version.Equals throws NullReferenceException, and the
                // catch turns it into an empty string.
                if (version.Equals(((int)VBS_RetCode.Access_Denied).ToString()))
                {
                    Log.SetInfolog(LogCode.CheckVersionCodeDoining, LogCode.VbsErrCodeAccessDenied, WhoisLog.VbsService,
                        CategoryLog.VbsOut, "retCode Access Denied");
                }
                else if (version.Equals(((int)VBS_RetCode.Request_Error).ToString()))
                {
                    Log.SetInfolog(LogCode.CheckVersionCodeDoining, LogCode.VbsErrCodeRequestError,
                        WhoisLog.VbsService, CategoryLog.VbsOut, "retCode Exception");
                }
                Log.SetInfolog(LogCode.CheckVersionCodeDoining, start, "Result: " + version,
                    WhoisLog.VbsService, CategoryLog.VbsOut, "result : " + version);
                // The string is returned as is, so after the retries run out it may hold the
                // access-denied or request-error code text instead of a version.
                return version;
            }
            catch (Exception e)
            {
                Log.SetException(LogCode.CheckVersionCodeException, LogCode.VbsServiceCheckVersionExceptionCode,
                    WhoisLog.VbsService,
                    CategoryLog.VbsException, e.Message, e.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// This method returns the Url and Notification for CallCenter Room.
        /// When user is in a room, we should get the Notification.
        /// When user has Call Center queue, we should get the Url.
        /// </summary>
        /// <param name="callCenterId"></param>
        /// <returns></returns>
        public CallCenterNotification GetUrlAndNotification(long callCenterId)
        {
            try
            {
                // Counter is reset so the request starts at proxy index 0.
                Counter = 0;
                var start = DateTime.Now;
                Log.SetInfolog(LogCode.GetUrlAndNotificationCodeDoingProccess, LogCode.VbsGetUrlAndNotification, WhoisLog.VbsService,
                    CategoryLog.VbsOut);

                // The result object is created before the call but is returned only when the code
                // is 1.
                var callCenterNotification = new CallCenterNotification();
                var urlAndNotification = GetVbsProxy(Counter).getUrlAndNotification(callCenterId, true);
                while (urlAndNotification.retCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    urlAndNotification = GetVbsProxy(Counter).getUrlAndNotification(callCenterId, true);
                }
                if (urlAndNotification.retCode.Equals(20))
                {
                    Log.SetInfolog(LogCode.GetUrlAndNotificationCodeDoingProccess, LogCode.VbsErrCodeAccessDenied,
                        WhoisLog.VbsService, CategoryLog.VbsOut, "retCode Access Denied");
                }
                else if (urlAndNotification.retCode.Equals(40))
                {
                    Log.SetInfolog(LogCode.GetUrlAndNotificationCodeDoingProccess, LogCode.VbsErrCodeRequestError,
                        WhoisLog.VbsService, CategoryLog.VbsOut, "retCode Exception");
                }
                // Any outcome other than code 1 returns null, including a missing code and a 20 or
                // 40 left after the loop. Callers must therefore check for null.
                if (!urlAndNotification.retCode.HasValue || !urlAndNotification.retCode.Value.Equals(1))
                {
                    Log.SetInfolog(LogCode.GetUrlAndNotificationCodeDoingProccess,
                        start,
                        "Result: -1",
                        WhoisLog.VbsService, CategoryLog.VbsOut,
                        "retCode : " + -1);
                    return null;
                }
                // url and notification are copied without checks, straight from the proxy
                // response.
                callCenterNotification.Url = urlAndNotification.url;
                callCenterNotification.Notification = urlAndNotification.notification;
                Log.SetInfolog(LogCode.GetUrlAndNotificationCodeDoingProccess, start,
                    "Result: " + urlAndNotification.retCode,
                     WhoisLog.VbsService, CategoryLog.VbsOut, "retCode : " + urlAndNotification.retCode);
                return callCenterNotification;
            }
            catch (Exception e)
            {
                Log.SetException(LogCode.GetUrlAndNotificationCodeException,
                    LogCode.VbsServiceGetUrlNotificationExceptionCode,
                    WhoisLog.VbsService, CategoryLog.VbsException, e.Message, e.StackTrace);
                // An exception also gives null, the same as a non-success code, so null alone does
                // not say which one happened.
                return null;
            }
        }

        /// <summary>
        /// Async call for GetRoles method.
        /// Gets list of roles of a user with the specified mobileNumber.
        /// </summary>
        /// <param name="mobileNumber"></param>
        /// <returns></returns>
        public Task<GetUserRolesResponse> GetUserRolesAsync(string mobileNumber)
        {
            // SetResult runs GetUserRoles synchronously on the caller's thread, so the returned
            // task is already complete. An exception from GetUserRoles is thrown from this method
            // directly instead of being stored in the task.
            var userRoles = new TaskCompletionSource<GetUserRolesResponse>();
            userRoles.SetResult((GetUserRoles(mobileNumber)));
            return userRoles.Task;
        }
#pragma warning disable 4014
        /// <summary>
        /// check required enterCode in a specified room
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="enterCode"></param>
        /// <returns></returns>
        public Task<int> CheckEnterCodeTaskAsync(string mobile, long appType, string enterCode)
        {
            // The task is completed inside this method, so the caller never waits on it.
            var check = new TaskCompletionSource<int>();
            try
            {
                // Counter is not reset and no retry on 20 follows. The proxy index is whatever
                // value the last method on this instance left in Counter, for example 5 after a
                // fully denied call.
                check.SetResult(GetVbsProxy(Counter).checkEnterCode(mobile, appType, true, enterCode));
            }
            catch (Exception e)
            {
                Log.SetException(LogCode.CheckForEnterCodeExceptionCode, LogCode.VbsServiceCheckEnterCodeExceptionCode,
                    WhoisLog.VbsService, CategoryLog.VbsException, e.Message, e.StackTrace);
                // TrySetResult(-1) completes the task first, so the TrySetException after it
                // returns false. Awaiting the task therefore yields -1 and does not rethrow e.
                check.TrySetResult(-1);
                check.TrySetException(e);
            }
            return check.Task;
        }
        /// <summary>
        /// Updates the macAddress of a Vbs Client or Conference Member.
        /// Currently always returns 0.
        /// </summary>
        /// <param name="mobileNumber"></param>
        /// <param name="macAddress"></param>
        /// <param name="apptId"></param>
        /// <param name="roomStatus"></param>
        /// <returns></returns>
        public int UpdateEid(string mobileNumber, string macAddress, long apptId, int roomStatus)
        {
            try
            {
                return 0;
            }
            catch (Exception e)
            {
                Log.SetException(LogCode.UpdateExceptionCode, LogCode.VbsServiceUpdateEidExceptionCode,
                    WhoisLog.VbsService, CategoryLog.VbsException, e.Message, e.StackTrace);
                return -1;
            }
        }
        /// <summary>
        /// Runs CheckApp synchronously and returns the result in a completed task. The catch below
        /// follows the same -1 rule as CheckEnterCodeTaskAsync.
        /// </summary>
        public Task<int> CheckAppAsync(string installationCode, long applicationId, long apptId)
        {
            var userRoles = new TaskCompletionSource<int>();
            try
            {
                var retVal = CheckApp(installationCode, applicationId, apptId);
                userRoles.SetResult((retVal));
            }
            catch (Exception e)
            {
                // This failure is logged under UnHandledCode, with the constant's own name as the
                // second code.
                Log.SetException(LogCode.UnHandledCode, nameof(LogCode.UnHandledCode),
                    WhoisLog.VbsService, CategoryLog.VbsException, e.Message, e.StackTrace);
                // The result -1 is set before the exception, so the exception is never attached to
                // the task and awaiting it gives -1.
                userRoles.TrySetResult(-1);
                userRoles.TrySetException(e);
            }
            return userRoles.Task;
        }
        /// <summary>
        /// Create a session point to point with admin contact.
        /// Login service is responsible for starting a new session for a new member for VBS and administrator in selected tree groups.
        /// This service if caller is Vbs member, starts a new session for a specific member on default tree group. the session opens on a room and
        /// all vbs user is able to identify Apptid and roles that  relevent to the tree groups had created by admin.
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="installationCode"></param>
        /// <param name="applicationId"></param>
        /// <param name="apptId"></param>
        /// <returns></returns>
        public long Login(string mobile, string installationCode, long applicationId, long apptId)
        {
            try
            {
                // Counter is reset so login starts at proxy index 0. The mobile number is passed
                // as extra data to the first info log entry.
                Counter = 0;
                var start = DateTime.Now;
                Log.SetInfolog(LogCode.LoginCodeDoingProccess, LogCode.VbsLogin, WhoisLog.VbsService, CategoryLog.VbsOut, mobile);
                // applicationId and apptId are each followed by a true flag. The response carries
                // retCode and a nullable returnId.
                var loginResponse = GetVbsProxy(Counter).responseLogin(mobile, installationCode, applicationId, true, apptId, true);

                while (loginResponse.retCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    loginResponse = GetVbsProxy(Counter).responseLogin(mobile, installationCode, applicationId, true, apptId, true);
                }
                if (loginResponse.retCode.Equals(20))
                {
                    Log.SetInfolog(LogCode.LoginCodeDoingProccess,
                        LogCode.VbsErrCodeAccessDenied,
                        WhoisLog.VbsService, CategoryLog.VbsOut, "retCode Access Denied");
                }
                else if (loginResponse.retCode.Equals(40))
                {
                    Log.SetInfolog(LogCode.LoginCodeDoingProccess,
                        LogCode.VbsErrCodeRequestError,
                        WhoisLog.VbsService, CategoryLog.VbsOut, "retCode Exception");
                }
                var retCode = loginResponse.retCode;
                var returnId = loginResponse.returnId;
                // Only a code of exactly 1 passes. A null code, an exhausted 20 or a 40 all throw
                // here.
                if (!retCode.HasValue || retCode.Value != 1)
                {
                    // These throws create plain System.Exception objects whose message is a
                    // log-code constant. The ExceptionBase catch cannot match them, so they land
                    // in the second catch. Both catches return -1.
                    throw new Exception(LogCode.VbsServiceSessionIdIsNotCreatedExceptionCode);
                }
                if (!returnId.HasValue)
                {
                    throw new Exception(LogCode.VbsServiceLoginFailedExceptionCode);
                }
                Log.SetInfolog(LogCode.LoginCodeDoingProccess, start, "Result: " + returnId,
                    WhoisLog.VbsService, CategoryLog.VbsOut, "result : " + returnId);
                // A successful login returns returnId. The value -1 from either catch is the
                // failure result.
                return returnId.Value;
            }
            catch (ExceptionBase e)
            {
                // Only exceptions of type ExceptionBase, or types derived from it, that are raised
                // inside the try reach this handler. They are logged under UnHandledCode instead
                // of the login codes.
                Log.SetException(LogCode.UnHandledCode, nameof(LogCode.UnHandledCode), WhoisLog.VbsService, CategoryLog.VbsException, e.Message, e.StackTrace);
                return -1;
            }
            catch (Exception e)
            {
                Log.SetException(LogCode.LoginUnHandledExceptinCode, LogCode.VbsServiceLoginUnHandledExceptionCode, WhoisLog.VbsService, CategoryLog.VbsException, e.Message, e.StackTrace);
                return -1;
            }
        }
        /// <summary>
        /// This method returns List of Organizational Groups.
        /// These Groups are on the First Layer of Group Tree 
        /// </summary>
        /// <returns></returns>
        public OrganizationGroupResponse GetOrganizationalGroups(string mobile)
        {
            OrganizationGroupResponse result = null;
            // groups starts as an empty sequence, so on every path that does not throw, the
            // response carries a sequence rather than null.
            var groups = Enumerable.Empty<OrganizationalGroup>();
            try
            {
                // Counter is reset so the groups request starts at proxy index 0.
                Counter = 0;
                var start = DateTime.Now;
                Log.SetInfolog(LogCode.GetGroupsCodeDoingProccess, LogCode.VbsGetOrganizationalGroups, WhoisLog.VbsService, CategoryLog.VbsOut);

                // getGroup takes only the mobile number, with no Specified flag, unlike most calls
                // in this class.
                var groupValue = GetVbsProxy(Counter).getGroup(mobile);
                while (groupValue.retCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    groupValue = GetVbsProxy(Counter).getGroup(mobile);
                }
                if (groupValue.retCode.Equals(20))
                {
                    Log.SetInfolog(LogCode.GetGroupsCodeDoingProccess, LogCode.VbsErrCodeAccessDenied, WhoisLog.VbsService, CategoryLog.VbsOut, "retCode Access Denied");
                }
                else if (groupValue.retCode.Equals(40))
                {
                    Log.SetInfolog(LogCode.GetGroupsCodeDoingProccess, LogCode.VbsErrCodeRequestError,
                        WhoisLog.VbsService, CategoryLog.VbsOut, "retCode Exception");
                }
                var success = groupValue.retCode.HasValue && groupValue.retCode.Value.Equals(1);
                // A null code gives GetGroupsException, while the catch uses
                // GetOrganizationalGroupException. The two reasons separate a missing code from an
                // exception.
                var reason = (OrganizationalGroupReason)(groupValue.retCode.HasValue
                                                   ? groupValue.retCode.Value
                                                   : (int)OrganizationalGroupReason.GetGroupsException);
                // Groups are mapped whenever the list is present, even when success is false. A
                // failed response can therefore still carry groups.
                if (groupValue.groupList != null)
                {
                    groups = Mapper.Map<IEnumerable<TlVGroup>, IEnumerable<OrganizationalGroup>>(groupValue.groupList);

                }
                result = new OrganizationGroupResponse(success, reason, groups);
                Log.SetInfolog(LogCode.GetGroupsCodeDoingProccess, start, "Result: " + reason,
                    WhoisLog.VbsService, CategoryLog.VbsOut, "result : " + reason);
            }
            catch (Exception e)
            {
                Log.SetException(LogCode.GetGroupsExceptionCode, LogCode.VbsServiceGetGroupsExceptionCode,
                    WhoisLog.VbsService, CategoryLog.VbsException, e.Message, e.StackTrace);
                result = new OrganizationGroupResponse(false, OrganizationalGroupReason.GetOrganizationalGroupException);
            }
            return result;
        }

        /// <summary>
        /// async call for getOperators method.
        /// callcenter operators is containing a list of admin connection.
        /// </summary>
        /// <param name="callCenterId"></param>
        /// <returns>User Call Center</returns>
        public Task<IEnumerable<UserCallCenter>> GetOperatorsAsync(long callCenterId)
        {
            // GetOperators turns its own failures into an empty sequence, so this
            // already-completed task holds a sequence even when the VBS call failed.
            var result = new TaskCompletionSource<IEnumerable<UserCallCenter>>();
            result.SetResult(GetOperators(callCenterId));
            return result.Task;
        }

        /// <summary>
        /// Async call for GetUrlAndNotification method
        /// This method returns the Url and Notification for CallCenter Room.
        /// When user is in a room, we should get the Notification.
        /// When user has Call Center queue, we should get the Url.
        /// </summary>
        /// <returns></returns>
        public Task<CallCenterNotification> GetUrlAndNotificationAsync(long callCenterId)
        {
            // The task is complete on return, and its result may be null, under the same rules as
            // GetUrlAndNotification.
            var result = new TaskCompletionSource<CallCenterNotification>();
            result.SetResult(GetUrlAndNotification(callCenterId));
            return result.Task;
        }

    }

}
