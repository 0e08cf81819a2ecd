/*
 * Wraps remote VBS calls for call-center queues, meeting assignment, joining rooms, schedules,
 * direct calls, invites, operator assignment and dequeueing. Each call's raw reply becomes a
 * response object with a success flag and a reason enum. Most methods share one pattern: reset the
 * shared Counter field, write a start log entry, call the proxy returned by GetVbsProxy(Counter),
 * and repeat that call while the reply's retCode is 20, at most five more times. Codes 20 and 40
 * (and a few others) are logged, and a successful reply is mapped with AutoMapper's static Mapper.
 * Exceptions inside the try blocks are logged and turned into an InternalServerError response or
 * an empty result, so callers get a value instead of an exception.
 */
using System;
using Minolor.VBS.DataContracts;
using Minolor.VBS.Services.VBS;
using Minolor.Common;
using Minolor.Common.ServiceLocators;
using Minolor.Common.Collections;
using System.Linq;
using AutoMapper;
using System.Collections.Generic;
using Minolor.Common.Loggers;
using System.Threading.Tasks;
using System.Xml.Serialization;
namespace Minolor.VBS.ServiceContracts
{
    public partial class BaseService : IBaseService, IZamanakService, IAuthenticationService, IAuthenticationServiceAsync, IUserProfileService, IGroupManagementService, IConferenceService, ICallCenterService, ICallCenterServiceAsync, IMeetginService, IVersionControlService, IVersionControlServiceAsync
    {
        #region Call Center

        /// <summary>
        /// Returns the callers queued at callCenterId, passing count (default 5) and mobileNumber
        /// straight to getCallCenterQueue. Only the first element's retCode drives the retries and
        /// the log entries. After the loop the whole array is mapped and returned with Success
        /// whatever that code is, so codes 20 and 40 show up only in the log, not in the response.
        /// </summary>
        public CallersQueueResponse GetCallersQueue(long callCenterId,string mobileNumber, int count=5)
        {
            try
            {
                // Counter is class state, not a local. Every method in this file resets it before
                // its first proxy call, so the first attempt always uses GetVbsProxy(0) and each
                // retry passes the next attempt number.
                Counter = 0;

                // Captured before the first call and passed to the closing log entry together with
                // the result.
                var startDateTime = DateTime.Now;
                Log.SetInfolog(51, "VBS_GET_CALLERS_QUEUE", WhoisLog.Support, CategoryLog.VBS_Web_Service, null);

                // A null reply is replaced by an empty array, so the Length check and the mapping
                // below always see an array.
                ResponseCallCenterQueueModel[] callCenterResult = GetVbsProxy(Counter).getCallCenterQueue(callCenterId,true, count,true, mobileNumber) ?? new ResponseCallCenterQueueModel[0];
                if (callCenterResult.Length > 0)
                {
                    // Retries only while the first element reports 20 and fewer than five retries
                    // have run. Counter goes 0, 1 … 5, so there are six calls at most. If the
                    // sixth still returns 20, the loop exits with Counter at 5. If a retry returns
                    // an empty array, indexing [0] throws and the catch block handles it.
                    while (callCenterResult[0].retCode.Equals(20) && Counter < 5)
                    {
                        Counter += 1;
                        callCenterResult = GetVbsProxy(Counter).getCallCenterQueue(callCenterId, true, count, true, mobileNumber) ?? new ResponseCallCenterQueueModel[0];
                    }
                    // Checked after the loop, so 20 here means every attempt was refused.
                    if (callCenterResult[0].retCode.Equals(20))
                    {
                        Log.SetInfolog(51, "VBS_Access_Denied", WhoisLog.Support, CategoryLog.VBS_Web_Service,"retCode Access Denied");
                    }
                    if (callCenterResult[0].retCode.Equals(40))
                    {
                        Log.SetInfolog(51, "VBS_Request_Error", WhoisLog.Support, CategoryLog.VBS_Web_Service,"retCode Exception");
                    }
                }

                // Starts empty, so an empty reply still gives a Success response with zero callers
                // rather than a null list.
                var result = new ObservableCollection<CallerInfo>();

                if (callCenterResult != null && callCenterResult.Any())
                {
                    // Maps every returned element, including one whose retCode is 20 or 40.
                    result = Mapper.Map<IEnumerable<ResponseCallCenterQueueModel>, ObservableCollection<CallerInfo>>(callCenterResult);
                }

                Log.SetInfolog(51, startDateTime, "Result: " + result.Count, WhoisLog.Support, CategoryLog.VBS_Web_Service, "Result : " + result.Count);
                return new CallersQueueResponse(true, CallersQueueReason.Success, result);
            }
            catch (Exception ex)
            {
                // Any failure, whether from the proxy, indexing or mapping, is logged with this
                // exception code. The caller then gets a failure response with a null list.
                Log.SetException(98065, "VBS_SERVICE_GET_CALL_CENTER_CALLERS_QUEUE_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                return new CallersQueueResponse(false, CallersQueueReason.InternalServerError, null);
            }
        }
        #endregion

        #region Meeting

        #region For mobile

        /// <summary>
        /// Asks the VBS service to assign the mobile user holding sessionId to scheduleId. Success
        /// means retCode 1. Only then is the reply mapped to AssignUser and the moderator flag
        /// copied, with a missing flag counted as false.
        /// </summary>
        public MeetingAssignUserResponse AssignMeetingUser(long scheduleId, string mobile, long sessionId)
        {
            // Starts null; both the try and the catch paths assign it before it is returned.
            MeetingAssignUserResponse result = null;
            try
            {
                Counter = 0;


                var startDateTime = DateTime.Now;
                Log.SetInfolog(52, "VBS_ASSIGN_MEETING_USER", WhoisLog.Support, CategoryLog.VBS_Web_Service, null);
                AssignUserModel response = GetVbsProxy(Counter).assignUser(scheduleId, true, mobile, sessionId, true);
                // Equals on the nullable retCode is false when the code has no value. A reply
                // without a code therefore leaves the loop at once and skips both log checks.
                while (response.retCode.Equals(20) && Counter < 5)
                {
                    Counter += 1;
                    response = GetVbsProxy(Counter).assignUser(scheduleId, true, mobile, sessionId, true);
                }
                if (response.retCode.Equals(20))
                {
                    Log.SetInfolog(52, "VBS_Access_Denied", WhoisLog.Support, CategoryLog.VBS_Web_Service,"retCode Access Denied");
                }
                if (response.retCode.Equals(40))
                {
                    Log.SetInfolog(52, "VBS_Request_Error", WhoisLog.Support, CategoryLog.VBS_Web_Service,"retCode Exception");
                }
                AssignUser assignedUser = null;
                // Only code 1 counts as success. A missing code is never success.
                var isSuccess = response.retCode.HasValue && response.retCode.Value.Equals(1);
                // The raw code is cast to the enum without a range check, and a missing code
                // becomes InternalServerError. Example: code 3 gives (MeetingAssignUserReason)3
                // with isSuccess false.
                var reason = response.retCode.HasValue
                                 ? (MeetingAssignUserReason)(response.retCode.Value)
                                 : MeetingAssignUserReason.InternalServerError;

                if (isSuccess)
                {
                    // The mapped user and the moderator flag come from the same reply, so they
                    // always describe the same assignment.
                    assignedUser = Mapper.Map<AssignUserModel, AssignUser>(response);
                    result = new MeetingAssignUserResponse(isSuccess, reason, assignedUser, response.moderator.HasValue ? response.moderator.Value : false);
                }
                else
                {
                    // Any code other than 1 is reported as InternalServerError instead of the
                    // computed reason. The specific server code is therefore visible only in the
                    // result log entry below.
                    result = new MeetingAssignUserResponse(false, MeetingAssignUserReason.InternalServerError, null, false);
                }

                // Logs the computed reason, not the one stored in the response, so a failed call
                // still shows its real server code here.
                Log.SetInfolog(52, startDateTime, "Result: " + reason, WhoisLog.Support, CategoryLog.VBS_Web_Service, "Result : " + reason);
            }
            catch (Exception ex)
            {
                Log.SetException(98053, "VBS_SERVICE_ASSIGN_MEETING_USER_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                result = new MeetingAssignUserResponse(false, MeetingAssignUserReason.InternalServerError, null, false);
            }

            return result;
        }

        #endregion
        #region For Host

        /// <summary>
        /// Joins participantNumber to the room of roomOwner in groupId through joinToConference. It
        /// uses the same retry and code handling as AssignMeetingUser, but the response carries no
        /// moderator flag.
        /// </summary>
        public JoinToRoomResponse JoinToMemberRoom(string roomOwner, string participantNumber
                                             , long groupId)
        {
            JoinToRoomResponse result = null;
            try
            {
                Counter = 0;


                var startDateTime = DateTime.Now;
                Log.SetInfolog(53, "VBS_JOIN_TO_MEMBER_ROOM", WhoisLog.Support, CategoryLog.VBS_Web_Service, null);
                AssignOwnUserModel response = GetVbsProxy(Counter).joinToConference(roomOwner, participantNumber, groupId, true);
                while (response.retCode.Equals(20) && Counter < 5)
                {
                    Counter += 1;
                    response = GetVbsProxy(Counter).joinToConference(roomOwner, participantNumber, groupId, true);
                }
                if (response.retCode.Equals(20))
                {
                    Log.SetInfolog(53, "VBS_Access_Denied", WhoisLog.Support, CategoryLog.VBS_Web_Service,"retCode Access Denied");
                }
                if (response.retCode.Equals(40))
                {
                    Log.SetInfolog(53, "VBS_Request_Error", WhoisLog.Support, CategoryLog.VBS_Web_Service,"retCode Exception");
                }

                AssignUser assignedUser = null;
                // Same rule as the other assign calls: only code 1 is success.
                var isSuccess = response.retCode.HasValue && response.retCode.Value.Equals(1);
                var reason = response.retCode.HasValue
                                 ? (JoinToMemberRoomReason)(response.retCode.Value)
                                 : JoinToMemberRoomReason.InternalServerError;

                if (isSuccess)
                {
                    assignedUser = Mapper.Map<AssignOwnUserModel, AssignUser>(response);
                    result = new JoinToRoomResponse(isSuccess, reason, assignedUser);
                }
                else
                {
                    // As in AssignMeetingUser, every failure is reported as InternalServerError.
                    result = new JoinToRoomResponse(false, JoinToMemberRoomReason.InternalServerError, null);
                }
                // Logs result.Reason rather than the computed reason. A failure is therefore
                // logged as InternalServerError, not as the server's own code.
                Log.SetInfolog(53, startDateTime, "Result: " + result.Reason, WhoisLog.Support, CategoryLog.VBS_Web_Service, "Result : " + result.Reason);
            }
            catch (Exception ex)
            {
                Log.SetException(98058, "VBS_SERVICE_JOIN_TO_MEMBER_ROOM_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                result = new JoinToRoomResponse(false, JoinToMemberRoomReason.InternalServerError, null);
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Returns the schedules for mobileNumber between startDate and toDate; both dates are
        /// passed to the service as the given strings. Anything other than code 1 with a non-empty
        /// list ends in an empty sequence. Code 2 returns it directly; a missing or other code
        /// reaches it through an exception caught below. Callers therefore cannot tell "no
        /// schedules" apart from a failure.
        /// </summary>
        public IEnumerable<MeetingSchdule> GetSchedules(string mobileNumber, string startDate, string toDate)
        {
            try
            {
                Counter = 0;
                var startDateTime = DateTime.Now;
                Log.SetInfolog(54, "VBS_GET_SCHEDULES", WhoisLog.Support, CategoryLog.VBS_Web_Service, null);
                // The retry rule is the same as elsewhere: up to five repeats while retCode is 20,
                // with Counter passed on each attempt.
                SchedulModel response = GetVbsProxy(Counter).getSchedule(mobileNumber, startDate, toDate);
                while (response.retCode.Equals(20) && Counter < 5)
                {
                    Counter += 1;
                    response = GetVbsProxy(Counter).getSchedule(mobileNumber, startDate, toDate);
                }
                if (response.retCode.Equals(20))
                {
                    Log.SetInfolog(54, "VBS_Access_Denied", WhoisLog.Support, CategoryLog.VBS_Web_Service,"retCode Access Denied");
                }
                if (response.retCode.Equals(40))
                {
                    Log.SetInfolog(54, "VBS_Request_Error", WhoisLog.Support, CategoryLog.VBS_Web_Service,"retCode Exception");
                }

                // Throwing sends this case through the catch block, which logs it under the
                // exception code before returning the empty result.
                if (!response.retCode.HasValue)
                {
                    throw new Exception("get schedule retured with null return code");
                }
                // Code 2 ends with an empty result without writing an exception entry.
                if (response.retCode.Value.Equals(2))
                {
                    return Enumerable.Empty<MeetingSchdule>();
                }
                // Any code other than 1 or 2, including 20 after all retries and 40, is turned
                // into an exception that carries the number.
                if (!response.retCode.Value.Equals(1))
                {
                    throw new Exception("get schedule retured with return code : " + response.retCode.Value);
                }
                if (response.scheduleList == null || !response.scheduleList.Any())
                {
                    // The value -1 in this entry marks a code-1 reply whose list was null or
                    // empty.
                    Log.SetInfolog(54, startDateTime, "Result: -1", WhoisLog.Support, CategoryLog.VBS_Web_Service, "retCode : " + -1);
                    return Enumerable.Empty<MeetingSchdule>();
                }
                Log.SetInfolog(54, startDateTime, "Result: " + response.scheduleList.Count(), WhoisLog.Support, CategoryLog.VBS_Web_Service, "Result : " + response.scheduleList.Count());
                // Maps the whole list with AutoMapper.
                return Mapper.Map<IEnumerable<TlVSchedule>, IEnumerable<MeetingSchdule>>(response.scheduleList);
            }
            catch (Exception ex)
            {
                // Exceptions thrown above and errors from the proxy or the mapping all end here,
                // and the caller gets an empty sequence.
                Log.SetException(98052, "VBS_SERVICE_GET_SCHEDULES_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                return Enumerable.Empty<MeetingSchdule>();
            }
        }
        #endregion

        /// <summary>
        /// The direct call as the conference controller asks for it: the caller's number and
        /// session, the callee's number and the group, on the same assignUserConference operation.
        /// </summary>
        public AssignUserDirectCallResponse DirectCallToMember(AssignUserDirectCallRequest request)
        {
            // Reads the four fields outside any try block, so a null request throws to the caller
            // instead of becoming an InternalServerError response.
            return DirectCall(request.CallerMobileNo, request.CalleeMemberMobile, request.CallerUserSessionId, request.CalleeConferenceId);
        }

        /// <summary>
        /// Asks assignUserConference to connect caller to callee in groupId, using the caller's
        /// sessionId. Unlike AssignMeetingUser and JoinToMemberRoom, a failed call keeps the
        /// server's own reason in the response.
        /// </summary>
        public AssignUserDirectCallResponse DirectCall(string caller, string callee, long sessionId,long groupId)
        {
            AssignUserDirectCallResponse result = null;
            try
            {
                Counter = 0;


                var startDateTime = DateTime.Now;
                Log.SetInfolog(55, "VBS_DIRECT_CALL", WhoisLog.Support, CategoryLog.VBS_Web_Service, null);
                 AssignUserConferenceModel response = GetVbsProxy(Counter).assignUserConference(caller, callee
                                                                                               , sessionId,true
                                                                                               ,groupId,true);

                 // Up to five retries while the code is 20, each using the next Counter value.
                 while (response.retCode.Equals(20) && Counter < 5)
                 {
                     Counter += 1;
                     response = GetVbsProxy(Counter).assignUserConference(caller, callee
                                                                                               , sessionId, true
                                                                                               , groupId, true);
                 }
                 if (response.retCode.Equals(20))
                 {
                     Log.SetInfolog(55, "VBS_Access_Denied", WhoisLog.Support, CategoryLog.VBS_Web_Service,"retCode Access Denied");
                 }
                 if (response.retCode.Equals(40))
                 {
                     Log.SetInfolog(55, "VBS_Request_Error", WhoisLog.Support, CategoryLog.VBS_Web_Service,"retCode Exception");
                 }

                AssignUser assignedUser = null;
                // Only code 1 is success; a missing code gives InternalServerError below.
                var isSuccess = response.retCode.HasValue && response.retCode.Value.Equals(1);
                var reason = response.retCode.HasValue
                                 ? (AssignUserDirectCallReason)(response.retCode.Value)
                                 : AssignUserDirectCallReason.InternalServerError;
                if(isSuccess)
                {
                    assignedUser = Mapper.Map<AssignUserConferenceModel,AssignUser>(response);
                    // Writes a second entry, with its own id and the Information category, pairing
                    // the caller with the realUserName carried in the reply.
                    Log.SetInfolog(66, "VBS_assign_User_Conference", WhoisLog.Support, CategoryLog.Information, string.Format("assign User caller --> {0} = User : {1}", caller, response.realUserName));
                }
                
                // assignedUser stays null on failure. The reason is the raw server code cast to the
                // enum, so undefined codes pass through as numbers.
                result = new AssignUserDirectCallResponse(isSuccess, reason, assignedUser);
                // Because the response keeps the raw reason, this entry shows the real server code
                // for failures too.
                Log.SetInfolog(55, startDateTime, "Result: " + result.Reason, WhoisLog.Support, CategoryLog.VBS_Web_Service, "Result : " + result.Reason);
            }
            catch (Exception ex)
            {
                Log.SetException(98059, "VBS_SERVICE_DIRECT_CALL_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                // Only the catch path forces InternalServerError.
                result = new AssignUserDirectCallResponse(false, AssignUserDirectCallReason.InternalServerError, null);
            }

            return result;
        }
        /// <summary>
        /// Runs the synchronous dequeue on a thread-pool task with Task.Run. No mobile number is
        /// passed, so the call is not filtered by caller.
        /// </summary>
        public async Task<DequeueCallCenterResponse> DequeueCallCenterTaskAsync(long roomId, long callCenterId)
        {
            return await Task.Run(() => DequeueCallCenter(roomId, callCenterId, null));
        }

        /// <summary>
        /// Runs CheckVersion on a thread-pool task with Task.Run and returns its string. An
        /// exception from it is not caught here and surfaces when the task is awaited.
        /// </summary>
        public async Task<string> CheckVersionTaskAsync(string userName, string password, string currentVersion)
        {
            return await Task.Run(() => CheckVersion(userName, password, currentVersion));
        }

        /// <summary>
        /// Invites every number in mobileNumberList into the room of mobileNumberOwnRoom in
        /// groupId. The list is copied to an array once and the same array is sent on every retry.
        /// A null list makes ToArray throw, and the catch block turns that into
        /// InternalServerError.
        /// </summary>
        public InviteResponse Invite(IEnumerable<string> mobileNumberList, string mobileNumberOwnRoom, long groupId)
        {
            InviteResponse result = null;
            try
            {
                Counter = 0;


                var startDateTime = DateTime.Now;
                Log.SetInfolog(57, "VBS_INVITE", WhoisLog.Support, CategoryLog.VBS_Web_Service, null);
                string[] arrayMobileNumber = mobileNumberList.ToArray();
                int retCode;
                bool retCodeSpecified;
                // This operation returns its code through out parameters rather than a reply
                // object, so the loop tests the plain int retCode.
                GetVbsProxy(Counter).invite(arrayMobileNumber, mobileNumberOwnRoom,groupId, true, out retCode, out retCodeSpecified);
                while (retCode.Equals(20) && Counter < 5)
                {
                    Counter += 1;
                    GetVbsProxy(Counter).invite(arrayMobileNumber, mobileNumberOwnRoom, groupId, true, out retCode, out retCodeSpecified);
                }
                if (retCode.Equals(20))
                {
                    Log.SetInfolog(57, "VBS_Access_Denied", WhoisLog.Support, CategoryLog.VBS_Web_Service,"retCode Access Denied");
                }
                if (retCode.Equals(40))
                {
                    Log.SetInfolog(57, "VBS_Request_Error", WhoisLog.Support, CategoryLog.VBS_Web_Service,"retCode Exception");
                }
                // The code is cast to InviteReason without a range check. Success is decided by
                // comparing it with InviteReason.Success, not by testing for 1 as the other
                // methods do.
                var reason = (InviteReason)retCode;
                result = new InviteResponse(reason == InviteReason.Success, reason);
                Log.SetInfolog(57, startDateTime, "Result: " + reason, WhoisLog.Support, CategoryLog.VBS_Web_Service, "Result : " + reason);
            }
            catch (Exception ex)
            {
                Log.SetException(98009, "VBS_SERVICE_INVITE_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                result = new InviteResponse(false, InviteReason.InternalServerError);
            }

            return result;
        }

        /// <summary>
        /// Assigns the mobile user holding sessionId to an operator of callCenterId through
        /// assignUserOperator. The request object is rebuilt on every attempt with the same values.
        /// </summary>
        public AssignUserOperatorResponse AssignUserOperator(string mobileNumber, long sessionId, long callCenterId)
        {
            AssignUserOperatorResponse result = null;
            try
            {
                Counter = 0;


                var startDateTime = DateTime.Now;
                Log.SetInfolog(58, "VBS_ASSIGN_USER_OPERATOR", WhoisLog.Support, CategoryLog.VBS_Web_Service, null);
                AssignUser assignedUser = null;
                ResponseAssignUserOperator response = GetVbsProxy(Counter).assignUserOperator(new RequestAssignUserOperator
                                                                                                  {
                                                                                                      sessionId
                                                                                                          = sessionId,
                                                                                                      sessionIdSpecified =true,
                                                                                                      mobileNumber
                                                                                                          = mobileNumber,
                                                                                                      callCenterId =callCenterId,
                                                                                                      callCenterIdSpecified = true
                                                                                                  });
                // Retries up to five times while the code is 20.
                while (response.retCode.Equals(20) && Counter < 5)
                {
                    Counter += 1;
                    response = GetVbsProxy(Counter).assignUserOperator(new RequestAssignUserOperator
                                                                           {
                                                                               sessionId
                                                                                   = sessionId,
                                                                               sessionIdSpecified = true,
                                                                               mobileNumber
                                                                                   = mobileNumber,
                                                                               callCenterId = callCenterId,
                                                                               callCenterIdSpecified = true
                                                                           });
                }
                // Codes 6, 7, 20 and 40 each get their own log message. The chain is exclusive, so
                // at most one of these entries is written.
                if (response.retCode.Equals(6))
                {
                    Log.SetInfolog(58, "dont defined Location Tag for this contract ", WhoisLog.Support, CategoryLog.VBS_Web_Service,
                        "dont defined Location Tag for this contract ");
                }
                else if (response.retCode.Equals(7))
                {
                    Log.SetInfolog(58, "The contract for directCall is finished", WhoisLog.Support, CategoryLog.VBS_Web_Service,
                        "The contract for directCall is finished");
                }
                else if (response.retCode.Equals(20))
                {
                    Log.SetInfolog(58, "VBS_Access_Denied", WhoisLog.Support, CategoryLog.VBS_Web_Service,"retCode Access Denied");
                }
                else if (response.retCode.Equals(40))
                {
                    Log.SetInfolog(58, "VBS_Request_Error", WhoisLog.Support, CategoryLog.VBS_Web_Service,"retCode Exception");
                }


                // Only code 1 is success.
                var isSuccess = response.retCode.HasValue && response.retCode.Value.Equals(1);
                
                // A missing code becomes the enum's zero value, not InternalServerError as in the
                // other methods. A present code is cast without a range check.
                var reason = response.retCode.HasValue ? (AssignUserOperatorReason)(response.retCode.Value) : 0;
                if (isSuccess)
                {
                    assignedUser = Mapper.Map<ResponseAssignUserOperator, AssignUser>(response);
                    result = new AssignUserOperatorResponse(isSuccess, assignedUser, reason);
                }
                else
                {
                    // A failed call keeps the server's reason, so codes such as 6 or 7 reach the
                    // caller.
                    result = new AssignUserOperatorResponse(false, null, reason);
                }
                Log.SetInfolog(58, startDateTime, "Result: " + reason, WhoisLog.Support, CategoryLog.VBS_Web_Service, "Result : " + reason);
            }
            catch (Exception ex)
            {
                Log.SetException(98043, "VBS_SERVICE_ASSIGN_USER_OPERATOR_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                // Only an exception produces InternalServerError here.
                result = new AssignUserOperatorResponse(false, null, AssignUserOperatorReason.InternalServerError);
            }

            return result;
        }


        /// <summary>
        /// Dequeues through deQueueCallCenterUniqueId for roomId and callCenterId, with apptId
        /// always sent as 1. mobileNumber is forwarded as given and may be null, which is what
        /// DequeueCallCenterTaskAsync passes.
        /// </summary>
        public DequeueCallCenterResponse DequeueCallCenter(long roomId, long callCenterId,string mobileNumber)
        {
            DequeueCallCenterResponse result = null;
            try
            {
                Counter = 0;

                var startDateTime = DateTime.Now;
                Log.SetInfolog(59, "VBS_DEQUQUE_CALL_CENTER", WhoisLog.Support, CategoryLog.VBS_Web_Service, null);

                ResponseDeQueue response = GetVbsProxy(Counter).deQueueCallCenterUniqueId(new RequestDeQueueOperatorUnique
                                                                                              {
                                                                                                  apptId =1,
                                                                                                  apptIdSpecified =true,
                                                                                                  roomId =roomId,
                                                                                                  roomIdSpecified =true,
                                                                                                  callCenterId =callCenterId,
                                                                                                  callCenterIdSpecified=true,
                                                                                                  mobileNumber=mobileNumber
                                                                                              });
               
                // The same retry rule as the other calls: at most five repeats while the code is
                // 20.
                while (response.retCode.Equals(20) && Counter < 5)
                {
                    Counter += 1;
                    response = GetVbsProxy(Counter).deQueueCallCenterUniqueId(new RequestDeQueueOperatorUnique
                                                                                  {
                                                                                      
                                                                                  apptId =1,
                                                                                  apptIdSpecified =true,
                                                                                  roomId =roomId,
                                                                                  roomIdSpecified =true,
                                                                                  callCenterId =callCenterId,
                                                                                  callCenterIdSpecified=true,
                                                                                  mobileNumber=mobileNumber
                                                                              });
                }

                // In this method codes 7 and 8 carry the two messages that AssignUserOperator
                // writes for codes 6 and 7.
                if (response.retCode.Equals(7))
                {
                    Log.SetInfolog(59, "dont defined Location Tag for this contract ", WhoisLog.Support, CategoryLog.VBS_Web_Service,
                        "dont defined Location Tag for this contract ");
                }
                else if (response.retCode.Equals(8))
                {
                    Log.SetInfolog(59, "The contract for directCall is finished", WhoisLog.Support, CategoryLog.VBS_Web_Service,
                        "The contract for directCall is finished");
                }
                else if (response.retCode.Equals(20))
                {
                    Log.SetInfolog(59, "VBS_Access_Denied", WhoisLog.Support, CategoryLog.VBS_Web_Service,"retCode Access Denied");
                }
                else if (response.retCode.Equals(40))
                {
                    Log.SetInfolog(59, "VBS_Request_Error", WhoisLog.Support, CategoryLog.VBS_Web_Service,"retCode Exception");
                }


                // Only code 1 is success; a missing code gives InternalServerError as the reason.
                var isSuccess = response.retCode.HasValue && response.retCode.Value.Equals(1);
               
                var reason = response.retCode.HasValue
                                 ? (DequeueCallCenterReason)(response.retCode.Value)
                                 : DequeueCallCenterReason.InternalServerError;
                // The result entry is written before the response is built, so it is logged even
                // if building the response then throws.
                Log.SetInfolog(59, startDateTime, "Result: " + reason, WhoisLog.Support, CategoryLog.VBS_Web_Service, "Result : " + reason);
               
                if (isSuccess)
                {
                    // On success the returned number comes from the reply's mobileNumber, not from
                    // the argument, which may have been null.
                    result = new DequeueCallCenterResponse(isSuccess, reason,response.mobileNumber.ToString());
                }
                else
                {
                    // A failed call returns an empty string instead of null, together with the
                    // server's reason.
                    result = new DequeueCallCenterResponse(isSuccess, reason, string.Empty);
                }
            }
            catch (Exception ex)
            {
                Log.SetException(98060, "VBS_SERVICE_DEQUEUE_CALL_CENTER_UNIQUE_ID_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                // Exceptions produce InternalServerError with an empty number, the same shape as a
                // failed reply.
                result = new DequeueCallCenterResponse(false, DequeueCallCenterReason.InternalServerError,string.Empty);
            }

            return result;
        }
    }
}
