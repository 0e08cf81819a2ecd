/*
 * Wraps one shared web-service proxy behind many service interfaces, so that each remote operation
 * becomes a logged call with a simple return value. Most operations set the instance Counter to 0,
 * call the proxy through GetVbsProxy, and loop while the code is 20 and Counter is below 5.
 * Counter is raised before each repeat, so every repeat first logs in again through altLogin.
 * After the loop, codes 20 and 40 get their own log entries, and the final code is returned as is,
 * reduced to a bool, mapped to a data contract or wrapped in a response type. Exceptions,
 * including the one raised when a failed login leaves the proxy null, are logged under a
 * per-method code and turned into a failure value such as -1, false, null or an empty string.
 */
using System;
using AutoMapper;
using Minolor.Common.Loggers;
using Minolor.Common.ServiceLocators;
using Minolor.VBS.DataContracts;
using Minolor.VBS.Services;
using Minolor.VBS.Services.VBS;

namespace Minolor.VBS.ServiceContracts
{
    [Dependency(typeof (IBaseService), typeof (BaseService))]
    public partial class BaseService : IBaseService, IZamanakService, IAuthenticationService, IAuthenticationServiceAsync,
        IUserProfileService, IGroupManagementService, IConferenceService, ICallCenterService, ICallCenterServiceAsync,
        IMeetginService, IVersionControlService, IVersionControlServiceAsync
    {
        #region Fields


        /// <summary>
        /// Attempt number for the retry loops. It is reset to 0 at the start of each public call
        /// and read by GetVbsProxy to decide whether to log in again. Because it is an instance
        /// field, concurrent calls on the same instance share it.
        /// </summary>
        private int Counter;

        #endregion

        /// <summary>
        /// Static, so every instance shares the same endpoint URL, login state and abort state.
        /// </summary>
        private static VBSService vbsService;

        /// <summary>
        /// Runs once per AppDomain, before any instance exists. Mapper configuration has to be in
        /// place before SearchMinolorUser calls Mapper.Map. The single proxy created here is
        /// shared by every BaseService instance.
        /// </summary>
        static BaseService()
        {
            AutoMapperConfig.Configure();
            // If either statement in this constructor throws, the type initializer fails, and
            // every later use of BaseService throws TypeInitializationException instead of
            // reaching these methods.
            vbsService = new VBSService();
        }

        /// <summary>
        /// This assembly's own maps (AutoMapperConfig), read by every Mapper.Map call of this class.
        /// </summary>
        private static IMapper Mapper
        {
            // Mapper is read again on every access, so it always returns whatever AutoMapperConfig
            // holds at that moment.
            get { return AutoMapperConfig.Mapper; }
        }

        /// <summary>
        /// Builds the endpoint from a host and a port and stores it on the static proxy, so the
        /// change applies to every instance. For example, PortalUrl portal with port 8080 gives the
        /// http scheme, then portal:8080, then the fixed admin service path. The port is always
        /// written out, even for 443.
        /// </summary>
        public void SetURL(string PortalUrl, int PortalPort)
        {
            var httpProtocol = "http://";
            // Only port 443 switches the scheme to https. Any other port, including 80 and 8443,
            // keeps plain http.
            if (PortalPort == 443)
                httpProtocol = "https://";
            // No validation is done here. An empty PortalUrl still produces a URL that begins with
            // the protocol followed directly by ":".
            vbsService.Url = httpProtocol + PortalUrl + ":" +
                             PortalPort + "/admin/services/BaseServiceWebService";
        }

        /// <summary>
        /// Aborts the shared static proxy, which affects calls made through any BaseService
        /// instance, not just this one.
        /// </summary>
        public void AbortProxy()
        {
            vbsService.Abort();
        }

        /// <summary>
        /// Attempt 0 returns the shared proxy as is, with no login. Any attempt above 0 first calls
        /// altLogin and hands back the proxy only when the login result is 200. Otherwise it
        /// returns null, so the caller's next member access throws and that method's catch block
        /// returns its failure value.
        /// </summary>
        VBSService GetVbsProxy(int count)
        {
            // The retry loops raise Counter before each call, so they pass the values 1 through 5
            // here. That means every repeated call logs in first, while the opening call of each
            // method (count 0) does not.
            if (count > 0)
            {
                // The start time is taken before the login and passed to the closing log entry
                // together with the login result.
                DateTime startDateTime = DateTime.Now;
                Log.SetInfolog(1,
                    "VBS_ALT_LOGIN",
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    null);
                // Only the integer result of the login is checked below. An exception thrown by
                // altLogin is not caught here and goes up to the calling method's catch block.
                int result = vbsService.altLogin("User", "<ALT_LOGIN_PASSWORD>");
                Log.SetInfolog(1, startDateTime,
                    "Result: " + result,
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    "result : " + result);
                // 200 is the only login result that releases the proxy. Any other value leads to
                // the null return.
                if (result.Equals(200))
                    return vbsService;
                return null;
            }
            return vbsService;
        }
        /// <summary>
        /// Returns true only when the proxy's altLogout call returns 1. Every other outcome,
        /// including an exception, gives false.
        /// </summary>
        public bool AltLogout()
        {
            try
            {
                // Resets the attempt count, so the first logout goes through the shared proxy
                // without logging in.
                Counter = 0;
                DateTime startDateTime = DateTime.Now;
                Log.SetInfolog(2,
                    "VBS_ALT_LOGOUT",
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    null);
                // Counter is 0 here, so this goes straight to the shared proxy. Equals(1) turns
                // the returned code into the bool, and any other code leads to the second attempt
                // below.
                bool result = GetVbsProxy(Counter).altLogout().Equals(1);

                // Allows one extra logout attempt when the first one does not return 1.
                if (Counter < 5 && !result)
                {
                    Log.SetInfolog(2, string.Format("LEVEL {0} Result: {1}", Counter, result),
                        LoggerUtil.WHOIS,
                        LoggerUtil.SERVICE,
                        string.Format("LEVEL {0} Result: {1}", Counter, result));
                    // Counter is still 0, so GetVbsProxy again skips altLogin. The second attempt
                    // therefore uses the same proxy state as the first, and its result replaces
                    // the first one.
                    result = GetVbsProxy(Counter).altLogout().Equals(1);
                }

                // This closing entry receives the start time taken before the first attempt and
                // logs the final bool only.
                Log.SetInfolog(2, startDateTime,
                    "Result: " + result,
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    "Result : " + result);
                return result;

            }
            catch (Exception ex)
            {
                Log.SetException(98002, "VBS_SERVICE_GET_CURRENT_DATE_EXCEPTION_CODE",
                    LoggerUtil.WHOIS,
                    LoggerUtil.EXCEPTION,
                    ex.Message, ex.StackTrace);
                // False covers both a failed logout and any exception.
                return false;
            }
        }

        /// <summary>
        /// The service reports both the date and its status codes through the same string. A caller
        /// can therefore get back "20" or "40" in place of a date, and must check for those values
        /// itself. An empty string means an exception was caught.
        /// </summary>
        public string GetCurrentDate()
        {
            try
            {
                Counter = 0;
                DateTime startDateTime = DateTime.Now;
                Log.SetInfolog(4,
                    "VBS_GET_CURRENT_DATE",
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    null);
                // If the proxy returns null, the Equals call on the next line throws, and the
                // catch block returns an empty string.
                string result = GetVbsProxy(Counter).getCurrentDate();

                // Retries while the service answers 20, which the logs below treat as access
                // denied. Each retry re-logs in through GetVbsProxy. The loop makes at most 5
                // retries after the first call, so there are at most 6 calls in total.
                while (result.Equals("20") && Counter < 5)
                {
                    // Raising Counter before the call is what makes GetVbsProxy log in again. For
                    // example, if the first call and the first two retries return 20 and the third
                    // retry returns a date, Counter ends at 3 after three logins, and the date is
                    // returned.
                    Counter++;
                    // A failed login makes GetVbsProxy return null, so this call throws. Control
                    // then goes to the catch block and skips the remaining retries and the code
                    // logs.
                    result = GetVbsProxy(Counter).getCurrentDate();
                    // The per-attempt entry is written after the call, so an attempt that throws
                    // leaves only the exception entry from the catch block.
                    Log.SetInfolog(4, startDateTime,
                        "Result: " + result,
                        LoggerUtil.WHOIS,
                        LoggerUtil.SERVICE,
                        "Result : " + result + "Counter" + Counter);
                }

                // The codes are checked only after retries are exhausted. A 20 here means every
                // re-login attempt still got access denied, and 40 is logged as a request error.
                // Any other value passes through unchanged.
                if (result.Equals("20"))
                {
                    Log.SetInfolog(502, "VBS_Access_Denied",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Access Denied ");
                }
                else if (result.Equals("40"))
                {
                    Log.SetInfolog(503, "VBS_Request_Error",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Exception ");
                }


                // The closing entry receives the same startDateTime as the per-attempt entries,
                // together with the final string.
                Log.SetInfolog(4, startDateTime,
                    "Result: " + result,
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    "Result : " + result);
                return result;

            }
            catch (Exception ex)
            {
                Log.SetException(98002, "VBS_SERVICE_GET_CURRENT_DATE_EXCEPTION_CODE",
                    LoggerUtil.WHOIS,
                    LoggerUtil.EXCEPTION,
                    ex.Message, ex.StackTrace);
                // An empty string is the failure value for exceptions, including the one thrown
                // when a re-login fails and the proxy comes back null.
                return string.Empty;
            }
        }


        /// <summary>
        /// Follows the same flow as GetCurrentDate, but calls getCurrentTime and logs under its own
        /// info and exception numbers. A "20" or "40" comes back unchanged, and an exception,
        /// including one from a null proxy, gives an empty string.
        /// </summary>
        public string GetCurrentTime()
        {
            try
            {
                Counter = 0;
                DateTime startDateTime = DateTime.Now;
                Log.SetInfolog(5,
                    "VBS_GET_CURRENT_TIME",
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    null);
                string result = GetVbsProxy(Counter).getCurrentTime();

                // The loop runs at most five times after the first call. Each pass logs in again,
                // and it stops as soon as the answer is anything other than "20".
                while (result.Equals("20") && Counter < 5)
                {
                    Counter++;
                    result = GetVbsProxy(Counter).getCurrentTime();
                    Log.SetInfolog(5, startDateTime,
                        "Result: " + result,
                        LoggerUtil.WHOIS,
                        LoggerUtil.SERVICE,
                        "Result : " + result + "Counter" + Counter);
                }

                // These checks only add log entries. The result string itself is returned
                // unchanged below.
                if (result.Equals("20"))
                {
                    Log.SetInfolog(502, "VBS_Access_Denied",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Access Denied ");
                }
                else if (result.Equals("40"))
                {
                    Log.SetInfolog(503, "VBS_Request_Error",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Exception ");
                }


                Log.SetInfolog(5, startDateTime,
                    "Result: " + result,
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    "Result : " + result);
                return result;

            }
            catch (Exception ex)
            {
                Log.SetException(98003, "VBS_SERVICE_GET_CURRENT_TIME_EXCEPTION_CODE",
                    LoggerUtil.WHOIS,
                    LoggerUtil.EXCEPTION,
                    ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }


        /// <summary>
        /// Asks the service whether a user exists for mobile and returns the raw code after the
        /// same retry on 20. A caller gets -1 only when an exception is caught, so -1 never comes
        /// from the service through this path.
        /// </summary>
        public int UserExist(string mobile)
        {
            try
            {
                Counter = 0;
                DateTime startDateTime = DateTime.Now;
                Log.SetInfolog(6,
                    "VBS_USER_EXIST",
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    null);
                int resultCode;
                bool resultCodeSpecified;
                // This call reports its code through an out parameter rather than a return value.
                GetVbsProxy(Counter).userExist(mobile, out resultCode, out resultCodeSpecified);

                // Only resultCode controls the retries. The boolean out value is filled in but
                // never read.
                while (resultCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    // Each retry overwrites both out values, so only the last attempt's code
                    // survives the loop.
                    GetVbsProxy(Counter).userExist(mobile, out resultCode, out resultCodeSpecified);
                    Log.SetInfolog(6, startDateTime,
                        "Result: " + resultCode,
                        LoggerUtil.WHOIS,
                        LoggerUtil.SERVICE,
                        "Result : " + resultCode + "Counter" + Counter);
                }

                if (resultCode.Equals(20))
                {
                    Log.SetInfolog(502, "VBS_Access_Denied",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Access Denied ");
                }
                else if (resultCode.Equals(40))
                {
                    Log.SetInfolog(503, "VBS_Request_Error",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Exception ");
                }


                Log.SetInfolog(6, startDateTime,
                    "Result: " + resultCode,
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    "Result : " + resultCode);
                // Codes 20 and 40 are not converted, so a caller must treat them as failures
                // itself.
                return resultCode;

            }
            catch (Exception ex)
            {
                Log.SetException(98017, "VBS_SERVICE_USER_EXIST_EXCEPTION_CODE",
                    LoggerUtil.WHOIS,
                    LoggerUtil.EXCEPTION,
                    ex.Message, ex.StackTrace);
                // -1 signals an exception to the caller, as distinct from a code returned by the
                // service.
                return -1;
            }
        }

        /// <summary>
        /// Same flow as UserExist, calling profileExist for mobile. It returns the service code
        /// unchanged after the retries, or -1 when an exception is caught.
        /// </summary>
        public int ProfileExist(string mobile)
        {
            try
            {
                Counter = 0;
                DateTime startDateTime = DateTime.Now;
                Log.SetInfolog(7,
                    "VBS_PROFILE_EXIST",
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    null);
                int resultCode;
                bool resultCodeSpecified;
                GetVbsProxy(Counter).profileExist(mobile, out resultCode, out resultCodeSpecified);

                // A null proxy after a failed login throws on the first retry, which ends the
                // method with -1.
                while (resultCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    GetVbsProxy(Counter).profileExist(mobile, out resultCode, out resultCodeSpecified);
                    Log.SetInfolog(7, startDateTime,
                        "Result: " + resultCode,
                        LoggerUtil.WHOIS,
                        LoggerUtil.SERVICE,
                        "Result : " + resultCode + "Counter" + Counter);
                }

                if (resultCode.Equals(20))
                {
                    // Access denied here is logged under this method's own number 7, while the
                    // request-error entry below uses 503.
                    Log.SetInfolog(7, "VBS_Access_Denied",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Access Denied");
                }
                else if (resultCode.Equals(40))
                {
                    Log.SetInfolog(503, "VBS_Request_Error",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Exception");
                }


                Log.SetInfolog(7, startDateTime,
                    "Result: " + resultCode,
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    "Result : " + resultCode);
                return resultCode;

            }
            catch (Exception ex)
            {
                Log.SetException(98018, "VBS_SERVICE_PROFILE_EXIST_EXCEPTION_CODE",
                    LoggerUtil.WHOIS,
                    LoggerUtil.EXCEPTION,
                    ex.Message, ex.StackTrace);
                return -1;
            }
        }

        /// <summary>
        /// Asks the service to update the user map entry with the given id and reduces the outcome
        /// to a bool. Both an exception and every code other than 1 give false, so the caller
        /// cannot tell them apart.
        /// </summary>
        public bool UpdateUserMap(long userMapId)
        {
            try
            {
                Counter = 0;
                DateTime startDateTime = DateTime.Now;
                Log.SetInfolog(8,
                    "VBS_UPDATE_USER_MAP",
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    null);
                int resultCode;
                bool resultCodeSpecified;
                // The second argument is always passed as true.
                GetVbsProxy(Counter).updateUserMap(userMapId, true, out resultCode, out resultCodeSpecified);

                // Each retry repeats the same update with the same id and the same fixed true
                // argument, after a fresh login.
                while (resultCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    GetVbsProxy(Counter).updateUserMap(userMapId, true, out resultCode, out resultCodeSpecified);
                    Log.SetInfolog(8, startDateTime,
                        "Result: " + resultCode,
                        LoggerUtil.WHOIS,
                        LoggerUtil.SERVICE,
                        "Result : " + resultCode + "Counter" + Counter);
                }

                // Both code entries in this method are logged under its own number 8.
                if (resultCode.Equals(20))
                {
                    Log.SetInfolog(8, "VBS_Access_Denied",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Access Denied");
                }
                else if (resultCode.Equals(40))
                {
                    Log.SetInfolog(8, "VBS_Request_Error",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Exception");
                }


                Log.SetInfolog(8, startDateTime,
                    "Result: " + resultCode,
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    "Result : " + resultCode);
                // Only code 1 counts as success. Codes 20, 40 and anything else all become false.
                return resultCode.Equals(1);

            }
            catch (Exception ex)
            {
                Log.SetException(98044, "VBS_SERVICE_UPDATE_USER_MAP_EXCEPTION_CODE",
                    LoggerUtil.WHOIS,
                    LoggerUtil.EXCEPTION,
                    ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Passes emailAddress to the service's email check unchanged, with no format or null check
        /// of its own. It returns the raw code after the retries, or -1 when an exception is
        /// caught.
        /// </summary>
        public int CheckEmail(string emailAddress)
        {
            try
            {
                Counter = 0;
                DateTime startDateTime = DateTime.Now;
                Log.SetInfolog(9,
                    "VBS_CHECK_EMAIL",
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    null);
                int resultCode;
                bool resultCodeSpecified;
                GetVbsProxy(Counter).checkEmail(emailAddress, out resultCode, out resultCodeSpecified);

                // The loop stops on any code other than 20, including 40, which is then only
                // logged.
                while (resultCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    GetVbsProxy(Counter).checkEmail(emailAddress, out resultCode, out resultCodeSpecified);
                    Log.SetInfolog(9, startDateTime,
                        "Result: " + resultCode,
                        LoggerUtil.WHOIS,
                        LoggerUtil.SERVICE,
                        "Result : " + resultCode + "Counter" + Counter);
                }

                if (resultCode.Equals(20))
                {
                    Log.SetInfolog(9, "VBS_Access_Denied",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Access Denied ");
                }
                else if (resultCode.Equals(40))
                {
                    Log.SetInfolog(9, "VBS_Request_Error",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Exception ");
                }


                Log.SetInfolog(9, startDateTime,
                    "Result: " + resultCode,
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    "Result : " + resultCode);
                return resultCode;

            }
            catch (Exception ex)
            {
                Log.SetException(98021, "VBS_SERVICE_CHECK_EMAIL_EXCEPTION_CODE",
                    LoggerUtil.WHOIS,
                    LoggerUtil.EXCEPTION,
                    ex.Message, ex.StackTrace);
                return -1;
            }
        }

        /// <summary>
        /// Sends an SMS request for mobile and wraps the final code in a SendSmsResponse. Unlike
        /// the int methods in this class, failures come back as a response object with a reason,
        /// not as -1.
        /// </summary>
        public SendSmsResponse SendSms(string mobile)
        {
            // dto is assigned on both the success path and the exception path before it is
            // returned.
            SendSmsResponse dto = null;
            // Counter is reset before the try block here, while the other methods reset it inside
            // it.
            Counter = 0;
            try
            {
                DateTime startDateTime = DateTime.Now;
                Log.SetInfolog(10,
                    "VBS_SEND_SMS",
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    null);
                // sendSms returns its code directly, and the arguments 1 and true are the same on
                // every call and every retry.
                int resultCode = GetVbsProxy(Counter).sendSms(mobile, 1, true);
                // Same bounded re-login retry as the other calls, except that nothing is logged
                // per attempt here.
                while (resultCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    resultCode = GetVbsProxy(Counter).sendSms(mobile, 1, true);
                }

                if (resultCode.Equals(20))
                {
                    // Both code entries here are logged under this method's own number 10.
                    Log.SetInfolog(10, "VBS_Access_Denied",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Access Denied ");
                }
                else if (resultCode.Equals(40))
                {
                    Log.SetInfolog(10, "VBS_Request_Error",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Exception ");
                }

                // Both 1 and 2 count as success. Every raw code, including 20 and 40, is cast to
                // SendSmsReason as is, so a value with no named member still ends up in the
                // response.
                var isSuccessful = resultCode.Equals(1) || resultCode.Equals(2);
                var reason = (SendSmsReason)resultCode;
                dto = new SendSmsResponse(isSuccessful, reason);

                Log.SetInfolog(10, startDateTime,
                    "Result: " + reason,
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    "Result : reason");
                return dto;

            }
            catch (Exception ex)
            {
                Log.SetException(98012, "VBS_SERVICE_SEND_SMS_EXCEPTION_CODE",
                    LoggerUtil.WHOIS,
                    LoggerUtil.EXCEPTION,
                    ex.Message, ex.StackTrace);
                // The response is built here instead of being returned directly, so the single
                // return below covers both paths.
                dto = new SendSmsResponse(false, SendSmsReason.Exception);
            }
            // Reached only after the catch block, because the try block returns dto on its own.
            return dto;
        }

        /// <summary>
        /// Ends the session identified by mobile and sessionId. It returns true only when the final
        /// code is 1, and false for any other code or any exception.
        /// </summary>
        public bool Logout(string mobile, long sessionId)
        {
            try
            {
                Counter = 0;
                DateTime startDateTime = DateTime.Now;
                // Unlike the other opening entries in this class, this one carries the session id
                // and the mobile in its last argument.
                Log.SetInfolog(11,
                    "VBS_LOGOUT",
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    "SessionID: " + sessionId + " Mobile: " + mobile);
                int resultCode;
                bool resultCodeSpecified;
                // The fixed true argument and both out values are the same as in the retry call
                // below, so a retry repeats the same request after a fresh login.
                GetVbsProxy(Counter).Logout(mobile, sessionId, true, out resultCode, out resultCodeSpecified);

                // Codes 2 and 3 also end the loop, because only 20 repeats it. They are handled
                // after the code logs.
                while (resultCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    GetVbsProxy(Counter).Logout(mobile, sessionId, true, out resultCode, out resultCodeSpecified);
                    Log.SetInfolog(11, startDateTime,
                        "Result: " + resultCode,
                        LoggerUtil.WHOIS,
                        LoggerUtil.SERVICE,
                        "Result : " + resultCode + "Counter" + Counter);
                }

                if (resultCode.Equals(20))
                {
                    Log.SetInfolog(11, "VBS_Access_Denied",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Access Denied");
                }
                else if (resultCode.Equals(40))
                {
                    Log.SetInfolog(11, "VBS_Request_Error",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Exception");
                }
                // Codes 2 and 3 are raised as exceptions so that they are logged under the logout
                // exception code. The catch block turns them into a false result.
                if (resultCode.Equals(2))
                {
                    throw new ApplicationException("vbs service session cannot be deleted, result is 2");
                }
                if (resultCode.Equals(3))
                {
                    throw new ApplicationException("logout parameters are null, result is 3");
                }
                // Any code other than 2 or 3, including 20 and 40, reaches this entry and then the
                // bool conversion.
                Log.SetInfolog(11, startDateTime,
                    "Result: " + resultCode,
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    "Result : " + resultCode);
                // The finishing log entry is written only when neither 2 nor 3 was thrown.
                return resultCode.Equals(1);

            }
            catch (Exception ex)
            {
                Log.SetException(98014, "VBS_SERVICE_LOGOUT_EXCEPTION_CODE",
                    LoggerUtil.WHOIS,
                    LoggerUtil.EXCEPTION,
                    ex.Message, ex.StackTrace);
                return false;
            }
        }

        public int CheckMobileNumber(string mobileNumber)
        {
            try
            {
                return -1;
            }
            catch (Exception ex)
            {
                Log.SetException(98019, "VBS_SERVICE_CHECK_MOBILE_NUMBER_EXCEPTION_CODE",
                    LoggerUtil.WHOIS,
                    LoggerUtil.EXCEPTION,
                    ex.Message, ex.StackTrace);
                return -1;
            }
        }

        /// <summary>
        /// Looks up one user record by mobile and maps it to the MinolorUser data contract. Null is
        /// returned when the code is not 1, when the record is missing, or when an exception is
        /// caught.
        /// </summary>
        public MinolorUser SearchMinolorUser(string mobile)
        {
            try
            {
                Counter = 0;
                DateTime startDateTime = DateTime.Now;
                Log.SetInfolog(12,
                    "VBS_SEARCH_MINOLOR_USER",
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    null);
                // The result carries both retCode and tlMinolorUsers. If the proxy returns null,
                // reading retCode throws, and the catch block returns null.
                var result = GetVbsProxy(Counter).getMinolorUser(mobile);

                // The loop reassigns result each time, so the record checked after it always comes
                // from the last attempt.
                while (result.retCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    result = GetVbsProxy(Counter).getMinolorUser(mobile);
                    Log.SetInfolog(12, startDateTime,
                        "Result: " + result.retCode,
                        LoggerUtil.WHOIS,
                        LoggerUtil.SERVICE,
                        "retCode : " + result.retCode + "Counter" + Counter);
                }

                if (result.retCode.Equals(20))
                {
                    Log.SetInfolog(12, "VBS_Access_Denied",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Access Denied");
                }
                else if (result.retCode.Equals(40))
                {
                    Log.SetInfolog(12, "VBS_Request_Error",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Exception");
                }


                // The closing entry logs only retCode and not the user data.
                Log.SetInfolog(12, startDateTime,
                    "Result: " + result.retCode,
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    "retCode : " + result.retCode);
                // Null is returned for any non-1 code, for a missing user list and for exceptions
                // alike, so callers cannot tell these cases apart.
                if (!result.retCode.Equals(1))
                    return null;
                // Mapping happens only when the code is 1 and a record is present.
                if (result.tlMinolorUsers == null)
                    return null;
                // This depends on the TlMinolorUsers to MinolorUser map registered by
                // AutoMapperConfig.Configure in the static constructor.
                return Mapper.Map<TlMinolorUsers, MinolorUser>(result.tlMinolorUsers);

            }
            catch (Exception ex)
            {
                Log.SetException(98057, "VBS_SERVICE_SEARCH_MINOLOR_USER_XCEPTION_CODE",
                    LoggerUtil.WHOIS,
                    LoggerUtil.EXCEPTION,
                    ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Passes mobileNumberCallee to the proxy's matching send call and returns its raw code
        /// after the retries, or -1 when an exception is caught.
        /// </summary>
        public int SendRabbitMQ(string mobileNumberCallee)
        {
            try
            {
                Counter = 0;
                DateTime startDateTime = DateTime.Now;
                Log.SetInfolog(13,
                    "VBS_SEND_RABBIT_MQ",
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    null);
                int resultCode;
                bool resultCodeSpecified;
                GetVbsProxy(Counter).sendRabbitMQ(mobileNumberCallee, out resultCode, out resultCodeSpecified);

                // The code comes back through an out parameter, so each retry overwrites it, along
                // with the unused boolean.
                while (resultCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    GetVbsProxy(Counter).sendRabbitMQ(mobileNumberCallee, out resultCode, out resultCodeSpecified);
                    Log.SetInfolog(13, startDateTime,
                        "Result: " + resultCode,
                        LoggerUtil.WHOIS,
                        LoggerUtil.SERVICE,
                        "Result : " + resultCode + "Counter" + Counter);
                }

                // Both code entries here are logged under this method's own number 13.
                if (resultCode.Equals(20))
                {
                    Log.SetInfolog(13, "VBS_Access_Denied",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Access Denied");
                }
                else if (resultCode.Equals(40))
                {
                    Log.SetInfolog(13, "VBS_Request_Error",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Exception");
                }

                Log.SetInfolog(13, startDateTime,
                    "Result: " + resultCode,
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    "Result : " + resultCode);
                return resultCode;

            }
            catch (Exception ex)
            {
                Log.SetException(98004, "VBS_SERVICE_SEND_RABBITMQ_EXCEPTION_CODE",
                    LoggerUtil.WHOIS,
                    LoggerUtil.EXCEPTION,
                    ex.Message, ex.StackTrace);
                return -1;
            }
        }


        public int SendZamanak(string mobile, long apptId)
        {
            try
            {
                return -1;

            }
            catch (Exception ex)
            {
                Log.SetException(98011, "VBS_SERVICE_SEND_ZAMANAK_EXCEPTION_CODE",
                    LoggerUtil.WHOIS,
                    LoggerUtil.EXCEPTION,
                    ex.Message, ex.StackTrace);
                return -1;
            }
        }

        /// <summary>
        /// Asks the service to update the private room with the given id, passing true as a fixed
        /// second argument on every attempt. It returns the raw code after the retries, or -1 when
        /// an exception is caught.
        /// </summary>
        public int UpdatePrivateRoom(long privateRoomId)
        {
            try
            {
                Counter = 0;
                DateTime startDateTime = DateTime.Now;
                Log.SetInfolog(14,
                    "VBS_UPDATE_PRIVATE_ROOM",
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    null);

                int resultCode;
                bool resultCodeSpecified;
                GetVbsProxy(Counter).updatePrivateRoom(privateRoomId, true, out resultCode, out resultCodeSpecified);

                // The code comes back through an out parameter and is overwritten by each retry.
                // Only the last attempt's value reaches the checks below.
                while (resultCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    GetVbsProxy(Counter).updatePrivateRoom(privateRoomId, true, out resultCode, out resultCodeSpecified);
                    Log.SetInfolog(14, startDateTime,
                        "Result: " + resultCode,
                        LoggerUtil.WHOIS,
                        LoggerUtil.SERVICE,
                        "Result : " + resultCode + "Counter" + Counter);
                }

                // Both code entries here are logged under this method's own number 14.
                if (resultCode.Equals(20))
                {
                    Log.SetInfolog(14, "VBS_Access_Denied",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Access Denied");
                }
                else if (resultCode.Equals(40))
                {
                    Log.SetInfolog(14, "VBS_Request_Error",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Exception");
                }


                Log.SetInfolog(14, startDateTime,
                    "Result: " + resultCode,
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    "Result : " + resultCode);
                return resultCode;

            }
            catch (Exception ex)
            {
                Log.SetException(98026, "VBS_SERVICE_UPDATE_PRIVATE_ROOM_EXCEPTION_CODE",
                    LoggerUtil.WHOIS,
                    LoggerUtil.EXCEPTION,
                    ex.Message, ex.StackTrace);
                return -1;
            }
        }

        public int UpdateEndTimeForConference(long shurId)
        {
            return 0;
        }

        /// <summary>
        /// Asks the service how much time a schedule has left and builds an IsExpiredResponse from
        /// the final code and the returned seconds. Nothing is logged per attempt inside the retry
        /// loop.
        /// </summary>
        public IsExpiredResponse IsExpired(long scheduleId)
        {
            try
            {
                Counter = 0;
                DateTime startDateTime = DateTime.Now;
                Log.SetInfolog(15,
                    "VBS_IS_EXPIRED",
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    null);

                // The result is a structure with a nullable retCode and returnId. Its retCode is
                // compared with 20 through Equals on the nullable value, so a null code ends the
                // retry loop.
                var result = GetVbsProxy(Counter).scheduleRemainingTime(scheduleId, true);
                // The loop condition and the code checks below both go through Nullable Equals, so
                // a null retCode is neither 20 nor 40 and skips both code logs.
                while (result.retCode.Equals(20) && Counter < 5)
                {
                    Counter++;
                    result = GetVbsProxy(Counter).scheduleRemainingTime(scheduleId, true);
                }
                // The access-denied and request-error entries here use this method's own number
                // 15.
                if (result.retCode.Equals(20))
                {
                    Log.SetInfolog(15, "VBS_Access_Denied",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Access Denied");
                }
                else if (result.retCode.Equals(40))
                {
                    Log.SetInfolog(15, "VBS_Request_Error",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Exception");
                }
                // A null retCode counts as unsuccessful.
                var isSuccessful = result.retCode.HasValue && result.retCode.Value.Equals(1);
                // returnId is read as a number of seconds, and null becomes 0. For example,
                // returnId 90 gives 00:01:30. A null or non-positive value makes the expired flag
                // below true.
                var remainingTime = TimeSpan.FromSeconds(result.returnId.HasValue ? result.returnId.Value : 0);

                // The remaining time logged here is the converted TimeSpan, not the raw returnId.
                Log.SetInfolog(15, startDateTime,
                    "RemainingTime: " + remainingTime,
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    "Result : " + remainingTime);
                // The expired flag depends only on remaining time being 0 or less. The reason
                // argument depends only on isSuccessful.
                return new IsExpiredResponse(isSuccessful, remainingTime.TotalSeconds <= 0, remainingTime, isSuccessful ? IsExpiredReason.Expired : IsExpiredReason.NothExpired);

            }
            catch (Exception ex)
            {
                Log.SetException(98055, "VBS_SERVICE_IS_EXPIRED_EXCEPTION_CODE",
                    LoggerUtil.WHOIS,
                    LoggerUtil.EXCEPTION,
                    ex.Message, ex.StackTrace);
                // On an exception the response reports not successful and not expired, with zero
                // remaining time.
                return new IsExpiredResponse(false, false, TimeSpan.Zero, IsExpiredReason.Exception);
            }
        }

        /// <summary>
        /// Removes mobile from the group groupId and returns a RemoveMemberResponse built from the
        /// final code. No per-attempt entries are written during the retries.
        /// </summary>
        public RemoveMemberResponse RemoveMember(string mobile, long groupId)
        {
            try
            {
                Counter = 0;
                DateTime startDateTime = DateTime.Now;
                Log.SetInfolog(16,
                    "VBS_REMOVE_MEMBER",
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    null);

                // removeMember returns a plain code that is compared directly, with no retCode
                // wrapper.
                var result = GetVbsProxy(Counter).removeMember(mobile, groupId, true);

                // A failed login returns a null proxy, so the next removeMember call throws, and
                // the catch block's Exception reason is returned.
                while (result.Equals(20) && Counter < 5)
                {
                    Counter++;
                    result = GetVbsProxy(Counter).removeMember(mobile, groupId, true);
                }

                // Both code entries here use this method's own number 16, and the code itself is
                // still passed into the response below.
                if (result.Equals(20))
                {
                    Log.SetInfolog(16, "VBS_Access_Denied",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Access Denied ");
                }
                else if (result.Equals(40))
                {
                    Log.SetInfolog(16, "VBS_Request_Error",
                                   LoggerUtil.WHOIS,
                                   LoggerUtil.SERVICE,
                                   "retCode Exception ");
                }
                // Only 1 counts as success. The raw code is cast to RemoveMemberReason unchanged,
                // so unnamed values pass through as they are.
                var isSuccessful = result.Equals(1);
                var reason = (RemoveMemberReason)result;

                Log.SetInfolog(16, startDateTime,
                    "Result: " + reason,
                    LoggerUtil.WHOIS,
                    LoggerUtil.SERVICE,
                    "Result : " + reason);
                // Both fields of the response come from the same final code, so a code of 1 always
                // pairs success with the reason cast from 1.
                return new RemoveMemberResponse(isSuccessful, reason);
            }
            catch (Exception ex)
            {
                Log.SetException(98028, "VBS_SERVICE_REMOVE_MEMBER_EXCEPTION_CODE",
                    LoggerUtil.WHOIS,
                    LoggerUtil.EXCEPTION,
                    ex.Message, ex.StackTrace);
                // An exception always gives the Exception reason, so a caller can tell it apart
                // from the service codes cast in the try block.
                return new RemoveMemberResponse(false, RemoveMemberReason.Exception);
            }
        }

    }
}
