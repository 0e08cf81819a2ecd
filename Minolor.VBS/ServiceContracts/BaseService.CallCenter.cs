/*
 * Wraps calls to a remote service proxy for logout, session checks, login, saving users and
 * call-center queue operations, and turns its numeric return codes into logged results. Each
 * method that calls the proxy first resets the shared Counter to 0 and passes Counter to
 * GetVbsProxy on every attempt. In most of them, a code of 20 triggers a repeat call with Counter
 * incremented, for as long as Counter is below 5. Codes 20 and 40 left at the end are logged as
 * access denied and request error, and code 1 means success. Exceptions inside each try, including
 * ones the methods raise themselves for known failure codes, are logged with a numeric id and
 * become a failure value: false, -1, an empty sequence or a response carrying an error reason.
 */
namespace Minolor.VBS.ServiceContracts
{
    using Minolor.VBS.DataContracts;

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Minolor.Common;
    using Minolor.Common.Loggers;

    using Services.VBS;

    using Minolor.Common.ServiceLocators;

    using AutoMapper;

    public partial class BaseService : IBaseService, IZamanakService, IAuthenticationService, IAuthenticationServiceAsync,
        IUserProfileService, IGroupManagementService, IConferenceService, ICallCenterService, ICallCenterServiceAsync,
        IMeetginService, IVersionControlService, IVersionControlServiceAsync
    {
        #region IAuthenticationService

        /// <summary>
        /// Returns true only when the final code is 1. Codes 2 and 3 raise an ApplicationException
        /// inside the try, so they end in the catch and the caller sees false, the same as for a
        /// failed proxy call. Codes 20 and 40 only add a log entry before the method returns false.
        /// </summary>
        public async Task<bool> LogoutTaskAsync(string mobile, long sessionId)
        {
            try
            {
                // Counter is a member shared with the other methods, so it is reset here before it
                // is passed to GetVbsProxy as the attempt number.
                Counter = 0;
                var startDateTime = DateTime.Now;
                Log.SetInfolog(31, "VBS_LOGOUT_ASYNC", WhoisLog.Services, CategoryLog.DataAccess, null);
                // result needs an initial value because the compiler cannot see that the lambda
                // assigns it before the loop reads it. resultSpecified is never read afterwards,
                // so it needs none.
                int result = 0;
                bool resultSpecified;
                // The proxy call is synchronous with out parameters, so it runs on a pool thread
                // and writes result and resultSpecified through the captured locals.
                await Task.Factory.StartNew(() =>
                               GetVbsProxy(Counter).Logout(mobile, sessionId, true, out result, out resultSpecified));
                // As Counter rises from 0 to 5, code 20 allows at most five repeat calls, six in
                // all. Each repeat is awaited before the next one starts and is logged with its
                // attempt number.
                while (result.Equals(20) && Counter < 5)
                {
                    Counter++;
                    await Task.Factory.StartNew(() =>
                               GetVbsProxy(Counter).Logout(mobile, sessionId, true, out result, out resultSpecified));
                    Log.SetInfolog(31, startDateTime, "Result: " + result, WhoisLog.Services, CategoryLog.DataAccess,
                                   "Result : " + result + "Counter" + Counter);
                }
                if (result.Equals(20))
                {
                    Log.SetInfolog(31, "VBS_Access_Denied", WhoisLog.Services, CategoryLog.DataAccess,
                                   "retCode Access Denied");
                }
                else if (result.Equals(40))
                {

                    Log.SetInfolog(31, "VBS_Request_Error", WhoisLog.Services, CategoryLog.DataAccess,
                                   "retCode Exception");
                }
                // These checks run after the log lines above. Throwing here sends control to the
                // catch, which records the message under exception id 98014 and returns false.
                if (result.Equals(2))
                {
                    throw new ApplicationException("vbs service session cannot be deleted, result is 2");
                }

                if (result.Equals(3))
                {
                    throw new ApplicationException("logout parameters are null, result is 3");
                }
                Log.SetInfolog(31, startDateTime, "Result: " + result, WhoisLog.Services, CategoryLog.DataAccess,
                               "Result : " + result);
                return result.Equals(1);

            }
            catch (Exception ex)
            {
                Log.SetException(98014, "VBS_SERVICE_LOGOUT_EXCEPTION_CODE", WhoisLog.Services, CategoryLog.Management, ex.Message, ex.StackTrace);

                return false;
            }
        }

        /// <summary>
        /// Returns the back end's code unchanged after logging it, or -1 when an exception is
        /// caught. Unlike logout and login, it raises nothing for codes 2 or 3.
        /// </summary>
        public int CheckSession(string mobile, string installationCode,
            long applicationId, long apptId, long sessionId)
        {

            try
            {
                Counter = 0;
                var startDateTime = DateTime.Now;
                Log.SetInfolog(61, "VBS_CHECK_SESSION", WhoisLog.Services, CategoryLog.DataAccess, null);

                int result;
                bool resultSpecified;
                // checkSession writes its code through out parameters. Each true after an id is
                // that id's paired Specified flag, as with apptIdSpecified in the dequeue request
                // further down.
                GetVbsProxy(Counter).checkSession(mobile, installationCode, applicationId, true, apptId, true, sessionId, true, out result, out resultSpecified);
                while (result.Equals(20) && Counter < 0)
                {
                    Counter++;
                    GetVbsProxy(Counter).checkSession(mobile, installationCode, applicationId, true, apptId, true, sessionId, true, out result, out resultSpecified);
                    Log.SetInfolog(61, startDateTime, "Result: " + result, WhoisLog.Services, CategoryLog.DataAccess,
                                   "Result : " + result + "counter" + Counter);
                }
                if (result.Equals(20))
                {
                    Log.SetInfolog(61, "VBS_Access_Denied", WhoisLog.Services, CategoryLog.DataAccess,
                                   "retCode Access Denied");
                }
                else if (result.Equals(40))
                {

                    Log.SetInfolog(61, "VBS_Request_Error", WhoisLog.Services, CategoryLog.DataAccess,
                                   "retCode Exception");
                }
                Log.SetInfolog(61, startDateTime, "Result: " + result, WhoisLog.Services, CategoryLog.DataAccess,
                               "Result : " + result);
                return result;

            }
            catch (Exception ex)
            {
                Log.SetException(98016, "VBS_SERVICE_CHECK_SESSION_EXCEPTION_CODE", WhoisLog.Services, CategoryLog.Management, ex.Message,
                                 ex.StackTrace);
                return -1;
            }
        }

        /// <summary>
        /// Returns the final code as a long. Codes 2 and 3 throw inside the try and so come back as
        /// -1, the same value as a failed call. Every other code, including 20 after the retries
        /// and 40, is returned as it stands.
        /// </summary>
        public async Task<long> LoginTaskAsync(string mobile, string installationCode,
            long applicationId, long apptId)
        {
            try
            {
                Counter = 0;
                var startDateTime = DateTime.Now;
                Log.SetInfolog(33, LogEvent.Info_VBS_LOGIN_ASYNC, WhoisLog.Services, CategoryLog.DataAccess,
                               "mobile is : " + mobile + "installationcode is : " + installationCode + "applicationid is : " + applicationId + "apptId is : " + apptId);
                // The login result is the response's code; a response without one counts as 0.
                long result = (await Task.Factory.StartNew(() =>
                               GetVbsProxy(Counter).responseLogin(mobile, installationCode, applicationId,
                                                      true, apptId, true))).retCode ?? 0;
                // Each retry awaits a fresh call and reads its retCode with the same fallback to
                // 0, so a response without a code stops the retries.
                while (result.Equals(20) && Counter < 5)
                {
                    Counter++;
                    result = (await Task.Factory.StartNew(() =>
                               GetVbsProxy(Counter).responseLogin(mobile, installationCode, applicationId,
                                                      true, apptId, true))).retCode ?? 0;
                    Log.SetInfolog(33, startDateTime, "Result: " + result, WhoisLog.Services, CategoryLog.DataAccess,
                                   "Result : " + result + "Counter" + Counter);
                }
                if (result.Equals(20))
                {
                    Log.SetInfolog(33, LogEvent.Info_VBS_Access_Denied, WhoisLog.Services, CategoryLog.DataAccess,
                                   "retCode Access Denied");
                }
                else if (result.Equals(40))
                {

                    Log.SetInfolog(33, LogEvent.Info_VBS_Request_Error, WhoisLog.Services, CategoryLog.DataAccess,
                                   "retCode Exception");
                }
                if (result.Equals(2))
                {
                    throw new ApplicationException("vbs service login, security exception, result is 2");
                }

                if (result.Equals(3))
                {
                    throw new ApplicationException("vbs service, login : parameters are null, result is 3");
                }
                Log.SetInfolog(33, startDateTime, "Result: " + result, WhoisLog.Services, CategoryLog.DataAccess,
                               "Result : " + result);
                return result;
            }
            catch (Exception ex)
            {
                Log.SetException(98015, LogEvent.EXP_VBS_SERVICE_LOGIN, WhoisLog.Services, CategoryLog.Management, ex.Message,
                                 ex.StackTrace);
                return -1;
            }
        }

        #endregion

        #region IUser Profile Service
        /// <summary>
        /// Returns the raw code from saveUSer and retries on 20 up to five more times, while -1
        /// means an exception was caught. Unlike logout and login, it does not throw on codes 2 or
        /// 3, so callers receive those codes directly.
        /// </summary>
        public int SaveUSer(string mobile, string emailAddress, string firstName, string lastName, string birthDate,
                                                                             int sex, string password)
        {
            try
            {
                Counter = 0;
                var startDateTime = DateTime.Now;
                Log.SetInfolog(65, "VBS_SAVE_USER", WhoisLog.Services, CategoryLog.DataAccess, null);
                // sex is followed by true, its Specified flag, while the string arguments have
                // none.
                int result = GetVbsProxy(Counter).saveUSer(mobile, emailAddress, firstName, lastName, birthDate,
                                              sex, true, password);
                while (result.Equals(20) && Counter < 5)
                {
                    Counter++;
                    result = GetVbsProxy(Counter).saveUSer(mobile, emailAddress, firstName, lastName, birthDate,
                                                  sex, true, password);
                    Log.SetInfolog(65, startDateTime, "Result: " + result, WhoisLog.Services, CategoryLog.DataAccess,
                                   "Result : " + result + "Counter" + Counter);
                }
                if (result.Equals(20))
                {
                    Log.SetInfolog(65, "VBS_Access_Denied", WhoisLog.Services, CategoryLog.DataAccess,
                                   "retCode Access Denied");
                }
                else if (result.Equals(40))
                {

                    Log.SetInfolog(65, "VBS_Request_Error", WhoisLog.Services, CategoryLog.DataAccess,
                                   "retCode Exception");
                }
                Log.SetInfolog(65, startDateTime, "Result: " + result, WhoisLog.Services, CategoryLog.DataAccess,
                               "Result : " + result);
                return result;
            }
            catch (Exception ex)
            {
                Log.SetException
                    (98025, "VBS_SERVICE_SAVE_USER_EXCEPTION_CODE", WhoisLog.Services, CategoryLog.Management, ex.Message, ex.StackTrace);
                return -1;
            }
        }

        public int SaveUserMinolor(string mobile, string firstName, string lastName, string userName, string password, long customerId)
        {
            return -1;
        }

        /// <summary>
        /// Builds its response from the final code: success only for 1, with the code itself used
        /// as the reason. Any exception, from the proxy or from logging, yields failure with
        /// InvalidOperation.
        /// </summary>
        public SaveMinolorUserResponse SaveMinolorUser(string name, string family, string mobile, string emailAddress, long groupId, int roomStatus)
        {
            try
            {
                Counter = 0;
                var startDateTime = DateTime.Now;
                Log.SetInfolog(64, "VBS_SAVE_MINOLOR_USER", WhoisLog.Services, CategoryLog.DataAccess, null);
                
                var result = GetVbsProxy(Counter).saveMinolorUser(name, family, mobile, emailAddress, groupId, true,
                                                  roomStatus, true);
                // Retries are not logged one by one here; only the final reason is logged below.
                while (result.Equals(20) && Counter < 5)
                {
                    Counter++;
                    result = GetVbsProxy(Counter).saveMinolorUser(name, family, mobile, emailAddress, groupId, true,
                                                  roomStatus, true);
                }
                if (result.Equals(20))
                {
                    Log.SetInfolog(63, "VBS_Access_Denied", WhoisLog.Services, CategoryLog.DataAccess,
                                   "retCode Access Denied");
                }
                else if (result.Equals(40))
                {

                    Log.SetInfolog(63, "VBS_Request_Error", WhoisLog.Services, CategoryLog.DataAccess,
                                   "retCode Exception");
                }
                // success is decided before the cast. For example, a result of 1 gives success
                // true with reason (SaveMinolorUserReason)1, and a result of 40 gives false with
                // reason (SaveMinolorUserReason)40.
                bool success = result.Equals(1);
                // A plain cast keeps any code the back end returns, even one with no named member
                // in SaveMinolorUserReason.
                var reason = (SaveMinolorUserReason)result;

                Log.SetInfolog(64, startDateTime, "Result: " + reason, WhoisLog.Services, CategoryLog.DataAccess,
                               "Result : " + reason);
                return new SaveMinolorUserResponse(success, reason);
            }
            catch (Exception ex)
            {
                Log.SetException(98023, "VBS_SERVICE_SAVE_MINOLOR_USER_EXCEPTION_CODE", WhoisLog.Services, CategoryLog.Management, ex.Message, ex.StackTrace);
                return new SaveMinolorUserResponse(false, SaveMinolorUserReason.InvalidOperation);
            }
        }
        #endregion
        #region IGroupManagementService
        #endregion
        #region IConferenceService
        #endregion
        #region ICallCenterService

        /// <summary>
        /// Asks the back end to take the next entry from a call-center queue for the given room and
        /// center, with apptId fixed at 1. On code 1 the response carries the mobile number the
        /// back end returns; otherwise it carries an empty string.
        /// </summary>
        public DequeueCallCenterResponse DequeueCallCenter
            (long roomId, long callCenterId, string mobileNumber, string mobileNumberCaller)
        {
            DequeueCallCenterResponse response = null;
            try
            {
                Counter = 0;
                var startDateTime = DateTime.Now;
                Log.SetInfolog(59, "VBS_DEQUQUE_CALL_CENTER", WhoisLog.Services, CategoryLog.DataAccess, null);

                // The request object sets each numeric field together with its Specified flag,
                // while the caller's number travels separately as the second argument.
                ResponseDeQueue result = GetVbsProxy(Counter).deQueueCallCenterPriority(new RequestDeQueueOperatorUnique()
                {
                    apptId = 1,
                    apptIdSpecified = true,
                    roomId = roomId,
                    roomIdSpecified = true,
                    callCenterId = callCenterId,
                    callCenterIdSpecified = true,
                    mobileNumber = mobileNumber
                }, mobileNumberCaller);
                // retCode is nullable, and a null code does not equal 20, so it ends the loop at
                // once. A null result itself would throw here and land in the catch.
                while (result.retCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    result = GetVbsProxy(Counter).deQueueCallCenterPriority(new RequestDeQueueOperatorUnique()
                    {
                        apptId = 1,
                        apptIdSpecified = true,
                        roomId = roomId,
                        roomIdSpecified = true,
                        callCenterId = callCenterId,
                        callCenterIdSpecified = true,
                        mobileNumber = mobileNumber
                    }, mobileNumberCaller);
                }
                if (result.retCode.Equals(20))
                {
                    Log.SetInfolog(59, "VBS_Access_Denied", WhoisLog.Services, CategoryLog.DataAccess,
                                   "retCode Access Denied");
                }
                else if (result.retCode.Equals(40))
                {

                    Log.SetInfolog(59, "VBS_Request_Error", WhoisLog.Services, CategoryLog.DataAccess,
                                   "retCode Exception");
                }
                bool success = result.retCode != null && result.retCode.Value.Equals(1);
                // Two reasons mark failures that have no code. A missing retCode becomes
                // DequeueCallCenterReason.Exception here, while a thrown exception becomes
                // ExceptionOccurred in the catch. For example, retCode 1 gives success with reason
                // (DequeueCallCenterReason)1, and a null retCode gives failure with Exception.
                var reason = (DequeueCallCenterReason)(result.retCode != null ? result.retCode.Value : (int)DequeueCallCenterReason.Exception);
                Log.SetInfolog(59, startDateTime, "Result: " + reason, WhoisLog.Services, CategoryLog.DataAccess,
                               "Result : " + reason);
                if (success)
                {
                    response = new DequeueCallCenterResponse(success, reason,
                                                 result.mobileNumber.ToString());
                }
                else
                {
                    response = new DequeueCallCenterResponse(success, reason, string.Empty);
                }
            }
            catch (Exception ex)
            {
                Log.SetException(98067,
                    "VBS_SERVICE_DEQUEUE_CALL_CENTER_PRIORITY_EXCEPTION_CODE", WhoisLog.Services, CategoryLog.Management, ex.Message,
                                                                                                  ex.StackTrace);
                response = new DequeueCallCenterResponse(false, DequeueCallCenterReason.ExceptionOccurred, string.Empty);
            }
            return response;
        }

        /// <summary>
        /// Lists the call centers tied to a mobile number for a role, passing the role's enum value
        /// as a long. An empty sequence is returned both when there are no call centers and on
        /// every failure path, so only the log tells these cases apart.
        /// </summary>
        public IEnumerable<CallCenter> GetOperatorCallCenters(string mobileNumber, UserCallCenterRole role)
        {
            try
            {
                Counter = 0;
                var startDateTime = DateTime.Now;
                Log.SetInfolog(62, "VBS_GET_OPERATOR_CALL_CENTERS", WhoisLog.Services, CategoryLog.DataAccess, null);

                // A null retCode does not equal 20, so it skips the retries and reaches the null
                // check below.
                ResponseGetCallCenterOperator result = GetVbsProxy(Counter).getCallCenterOperator(mobileNumber, (long)role, true);
                while (result.retCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    result = GetVbsProxy(Counter).getCallCenterOperator(mobileNumber, (long)role, true);
                }
                if (result.retCode.Equals(20))
                {
                    Log.SetInfolog(62, "VBS_Access_Denied", WhoisLog.Services, CategoryLog.DataAccess,
                                   "retCode Access Denied");
                }
                else if (result.retCode.Equals(40))
                {

                    Log.SetInfolog(62, "VBS_Request_Error", WhoisLog.Services, CategoryLog.DataAccess,
                                   "retCode Exception");
                }
                // A missing code is logged as -1 and returns empty without raising an exception.
                if (result.retCode == null)
                {
                    Log.SetInfolog(62, startDateTime, "Result: -1", WhoisLog.Services,
                                  CategoryLog.DataAccess, "Result : " + -1);
                    return Enumerable.Empty<CallCenter>();
                }
                // Only codes 1 and 2 go on to read the list. Any other code, such as 20 left after
                // the retries or 40, throws; the catch logs it under 98042 and returns an empty
                // sequence.
                if (!result.retCode.Value.Equals(1) && !result.retCode.Value.Equals(2))
                {
                    {
                        throw new Exception("parameters is null or server was throw error, return code is : " +
                                            result.retCode);
                    }
                }
                // A null or empty list returns empty before the count is logged, so only non-empty
                // results reach the mapping.
                if (result.tlVUserCallCenterList == null ||
                    !result.tlVUserCallCenterList.Any())
                {
                    return Enumerable.Empty<CallCenter>();
                }

                Log.SetInfolog(62, startDateTime,"Result: " + result.tlVUserCallCenterList.Count(), WhoisLog.Services, CategoryLog.DataAccess,
                         "Result : " + result.tlVUserCallCenterList.Count());
                // The conversion uses AutoMapper's static Mapper, so a map from TlVUserCallCenter
                // to CallCenter must be configured before this runs.
                return
                    Mapper.Map<IEnumerable<TlVUserCallCenter>, IEnumerable<CallCenter>>
                        (result.tlVUserCallCenterList);
            }
            catch (Exception ex)
            {
                Log.SetException(98042, "VBS_SERVICE_GET_OPERATOR_CALL_CENTERS_EXCEPTION_CODE", WhoisLog.Services,
                                 CategoryLog.Management, ex.Message, ex.StackTrace);
                return Enumerable.Empty<CallCenter>();
            }
        }

        /// <summary>
        /// Asks the back end to create a queue for the session on the given call center, passing 1
        /// as the last numeric argument. It returns the new queue id on success, or 0 otherwise.
        /// </summary>
        public CreateCallCenterQueueResponse CreateCallCenterQueue(string mobileNumber, long sessionId,
            long callCenterId)
        {
            CreateCallCenterQueueResponse response = null;
            try
            {
                Counter = 0;
                var startDateTime = DateTime.Now;
                Log.SetInfolog(63, "VBS_CREATE_CALL_CENTER_QUEUE", WhoisLog.Services, CategoryLog.DataAccess, null);

                // The true after sessionId, callCenterId and the constant 1 is each value's
                // Specified flag.
                ResponseCallCenterQueue result = GetVbsProxy(Counter).createCallCenterQueue(mobileNumber, sessionId,
                                                                          true, callCenterId, true, 1, true);
                while (result.retCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    result = GetVbsProxy(Counter).createCallCenterQueue(mobileNumber, sessionId,
                                                                          true, callCenterId, true, 1, true);
                }
                if (result.retCode.Equals(20))
                {
                    Log.SetInfolog(63, "VBS_Access_Denied", WhoisLog.Services, CategoryLog.DataAccess,
                                   "retCode Access Denied");
                }
                else if (result.retCode.Equals(40))
                {

                    Log.SetInfolog(63, "VBS_Request_Error", WhoisLog.Services, CategoryLog.DataAccess,
                                   "retCode Exception");
                }
                // A null retCode gives CreateCallCenterQueueReason.Exception, while a thrown
                // exception gives ExceptionOccurred in the catch.
                bool success = result.retCode != null && result.retCode.Value.Equals(1);
                var reason = (CreateCallCenterQueueReason)
                             (result.retCode != null ? result.retCode.Value : (int)CreateCallCenterQueueReason.Exception);
                if (success)
                {
                    // If the code is 1 but callCenterQueueId is null, reading Value throws
                    // InvalidOperationException. The catch turns that into a failure with
                    // ExceptionOccurred and queue id 0.
                    response = new CreateCallCenterQueueResponse(success, reason, result.callCenterQueueId.Value);
                }
                else
                {
                    response = new CreateCallCenterQueueResponse(false, reason, 0);
                }
                // This log line is written only after the response is built, so it reports the
                // same reason the caller receives.
                Log.SetInfolog(63, startDateTime, "Result: " + reason, WhoisLog.Services, CategoryLog.DataAccess,
                               "Result : " + reason);
            }
            catch (Exception ex)
            {
                Log.SetException(98033, "VBS_SERVICE_CREATE_CALL_CENTER_QUEUE_EXCEPTION_CODE", WhoisLog.Services, CategoryLog.Management,
                                 ex.Message, ex.StackTrace);
                response = new CreateCallCenterQueueResponse(false, CreateCallCenterQueueReason.ExceptionOccurred, 0);
            }
            return response;
        }

        #endregion

        #region IMeetginService

        #endregion

        #region IVersionControlService

        #endregion
    }
}
