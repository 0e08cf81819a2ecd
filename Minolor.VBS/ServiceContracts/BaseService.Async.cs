/*
 * Asynchronous entry points of the VBS-facing service: each wraps a blocking call in
 * Task.Factory.StartNew so callers can await it. Login and call-center dequeue talk to the VBS
 * proxy directly. They share the Counter member, which picks the proxy from GetVbsProxy and drives
 * a retry loop that repeats the request while the remote side answers Access_Denied. Both methods
 * log their start and outcome through Log.SetInfolog. Failures come back as sentinel values, -1
 * for login and null for dequeue, rather than as thrown exceptions.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AutoMapper;
using Minolor.Common;
using Minolor.Common.Loggers;
using Minolor.Core.Exception;
using Minolor.VBS.DataContracts;

namespace Minolor.VBS.ServiceContracts
{
    using VBS = Minolor.VBS.Services.VBS;

    public partial class BaseService : IBaseService, IZamanakService, IAuthenticationService, IAuthenticationServiceAsync, IUserProfileService, IGroupManagementService, IConferenceService, ICallCenterService, ICallCenterServiceAsync, IMeetginService, IVersionControlService, IVersionControlServiceAsync
    {
        #region public Method
        #region Version

        /// <summary>
        /// Runs the synchronous CheckVersion on a pool task and hands back its string unchanged.
        /// </summary>
        public async Task<string> CheckVersionAsync(string userName, string password, string currentVersion)
        {
            return await Task.Factory.StartNew<string>(() => CheckVersion(userName, password, currentVersion));
        }

        #endregion Version
      
        #region Login

        public async Task<long> LoginAsync(string mobile, string installationCode, long applicationId, long apptId)
        {
            try
            {
                // Counter must be reset before the first call, because the lambda reads Counter
                // when it runs and passes it to GetVbsProxy to choose the proxy.
                Counter = 0;
                var startTime = DateTime.Now;
                Log.SetInfolog(60, "VBS_LOGIN_ASYNC", WhoisLog.VBSService, CategoryLog.Function, null);

                VBS.RetGeneralModel loginResponse = await Task.Factory.StartNew(() => GetVbsProxy(Counter).responseLogin(mobile, installationCode, applicationId, true, apptId, true));
                // Retry trace: the first call uses Counter 0; on each Access_Denied, Counter rises
                // and the call repeats, stopping at Counter 5, so at most six calls in total. A
                // null retCode makes Equals false and ends the loop.
                while (loginResponse.retCode.Equals((int)VBS_RetCode.Access_Denied) && Counter < 5)
                {
                    Counter = Counter + 1;
                    loginResponse = await Task.Factory.StartNew(() => GetVbsProxy(Counter).responseLogin(mobile, installationCode, applicationId, true, apptId, true));
                }

                // These branches only log; the retCode is judged again below.
                if (loginResponse.retCode.Equals((int)VBS_RetCode.Access_Denied))
                {
                    Log.SetInfolog(60, "VBS_Access_Denied", WhoisLog.VBSService, CategoryLog.Function, "retCode Access Denied");

                }
                else if (loginResponse.retCode.Equals((int)VBS_RetCode.Request_Error))
                {
                    Log.SetInfolog(60, "VBS_Request_Error", WhoisLog.VBSService, CategoryLog.Function, "retCode Exception");
                }

                var result = loginResponse.retCode;
                var vbsSessionId = loginResponse.returnId;
                // Only a retCode of exactly 1 counts as success; a null code or any other value
                // throws, and the catch turns that into -1.
                if (result == null || result.Value != 1)
                {
                    throw new System.Exception("VBS_SERVICE_SESSION_ID_IS_NOT_CREATED_EXCEPTION_CODE");
                }

                // Even with retCode 1, a missing returnId means no session id can be returned.
                if (vbsSessionId == null)
                {
                    throw new System.Exception("VBS_SERVICE_LOGIN_FAILED_EXCEPTION_CODE");
                }

                Log.SetInfolog(60, startTime, "Result: " + result, WhoisLog.VBSService, CategoryLog.Function, "Result : " + result);
                return vbsSessionId.Value;
            }
            catch (ExceptionBase exceptionBase)
            {
                // -1 is the failure value for every caught exception, including the two thrown
                // above.
                return -1;
            }
            catch (System.Exception exception)
            {
                return -1;
            }
        } 
        #endregion Login

        #region CallCenter

        public async Task<DequeueCallCenterResponse> DequConferenceCallCenterAsync(long sessionId, long roomId,
            long callCenterId)
        {
            try
            {
                Counter = 0;
                 
                Log.SetInfolog(56, "VBS_DEQUEUE_CALL_CENTER_ASYNC", WhoisLog.VBSService, CategoryLog.Function, null);
                var startTime = DateTime.Now;
                VBS.ResponseDeQueue dequeueResponse = await Task.Factory.StartNew(() => GetVbsProxy(Counter)
           .responseDequeueCallCenter(sessionId, roomId, callCenterId));
                // Same retry rule as login: up to five extra calls while Access_Denied persists,
                // each using the proxy picked by the new Counter value.
                while (dequeueResponse.retCode.Equals((int)VBS_RetCode.Access_Denied) && Counter < 5)
                {
                    Counter = Counter + 1;
                    dequeueResponse = await Task.Factory.StartNew(() => GetVbsProxy(Counter)
           .responseDequeueCallCenter(sessionId, roomId, callCenterId));
                }
                if (dequeueResponse.retCode.Equals((int)VBS_RetCode.Access_Denied))
                {
                    Log.SetInfolog(56, "VBS_Access_Denied", WhoisLog.VBSService, CategoryLog.Function, "retCode Access Denied");

                }
                else if (dequeueResponse.retCode.Equals((int)VBS_RetCode.Request_Error))
                {
                    Log.SetInfolog(56, "VBS_Request_Error", WhoisLog.VBSService, CategoryLog.Function, "retCode Exception");
                }
                // A response with no retCode is logged as result -1 and yields null.
                if (!(dequeueResponse.retCode.HasValue))
                {
                    Log.SetInfolog(56, startTime, "Result: -1", WhoisLog.VBSService, CategoryLog.Function, "Result : " + -1);
                    return null;
                }
                // Any code other than 1, including Access_Denied left after the retries, is logged
                // with its value and yields null.
                if (!dequeueResponse.retCode.Value.Equals(1))
                {
                    Log.SetInfolog(56, startTime, "Result: " + dequeueResponse.retCode.Value, WhoisLog.VBSService, CategoryLog.Function, "Result : " + dequeueResponse.retCode.Value);
                    return null;
                }
                Log.SetInfolog(30, startTime, "Result: 1", WhoisLog.VBSService, CategoryLog.Function, "Result : " + dequeueResponse.retCode.Value);
                // AutoMapper copies the successful VBS response into the DequeueCallCenterResponse
                // data contract.
                return Mapper.Map<VBS.ResponseDeQueue, DequeueCallCenterResponse>(dequeueResponse);
            }


            catch (System.Exception exception)
            {
                Log.SetException(98045, "VBS_SERVICE_DEQUEUE_CALL_CENTER_EXCEPTION_CODE", WhoisLog.VBSService, CategoryLog.Request,
                    exception.Message, exception.StackTrace);
                // Exceptions are logged with message and stack trace, and callers get null, the
                // same value as a failed retCode.
                return null;
            }

        }

        /// <summary>
        /// return list of call center of specefic user for query
        /// </summary>
        /// <param name="mobileNumber">user mobile number for query</param>
        /// <param name="role">user roll</param>
        /// <returns>IEnumrable of callcenter</returns>

        public async Task<IEnumerable<CallCenter>> GetOperatorCallCentersAsync(string mobileNumber, UserCallCenterRole role)
        {
            // Runs the synchronous GetOperatorCallCenters on a pool task and returns its sequence
            // as is.
            return await Task.Factory.StartNew(() => GetOperatorCallCenters(mobileNumber, role));
        }

        #endregion CallCenter
        #endregion Public Method
    }
}
