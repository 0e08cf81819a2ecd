using System;
using System.Collections.Generic;
using System.Linq;
using Minolor.Common;
using Minolor.Common.Loggers;
using Minolor.VBS.DataContracts;
using Minolor.VBS.Services.VBS;

namespace Minolor.VBS.ServiceContracts
{
    public partial class BaseService : IBaseService, IZamanakService, IAuthenticationService, IAuthenticationServiceAsync, IUserProfileService, IGroupManagementService, IConferenceService, ICallCenterService, ICallCenterServiceAsync, IMeetginService, IVersionControlService, IVersionControlServiceAsync
	{
		/// <summary>
		/// Converts a date string through the remote service and returns whatever text comes back,
		/// retrying while the reply is the access-denied code "20". A caller gets "20" or "40" as
		/// the return value when the service ends on an error code, so those two strings must be
		/// checked before the result is treated as a date.
		/// </summary>
		public string ChangeMiladiToFarsi(string miladiDate)
		{
			try
			{
				// Counter is shared state that every method here resets before its first call and
				// passes to GetVbsProxy, so each method starts again from attempt 0.
				Counter = 0;
				DateTime time = DateTime.Now;
				Log.SetInfolog(17, "VBS_CHANGE_MILADI_TO_FARSI");
				// The server returns the converted date as a string, or the code 20 or 40 as its
				// text.
				string result = GetVbsProxy(Counter).changeMiladiToFarsi(miladiDate);
				// At most five retries follow the first call: Counter goes 0, 1, 2, 3, 4, 5 and
				// the loop stops once it reaches 5. That makes up to six calls in total when every
				// reply is "20".
				while (result.Equals("20") && Counter < 5)
				{
					Counter++;
					result = GetVbsProxy(Counter).changeMiladiToFarsi(miladiDate);
					Log.SetInfolog(17,time, "Result: "+result, WhoisLog.Server, CategoryLog.VbsService, "Result : " + result + "Counter" + Counter);
				}
				// Logging is the only reaction to codes "20" and "40"; they are still returned to
				// the caller unchanged.
				if (result.Equals("20")) Log.SetInfolog(17, "VBS_Access_Denied", WhoisLog.Server, CategoryLog.VbsService, "retCode Access Denied ");
				else if (result.Equals("40")) Log.SetInfolog(17, "VBS_Request_Error", WhoisLog.Server, CategoryLog.VbsService, "retCode Exception ");
				Log.SetInfolog(17, time, "Result: " + result, WhoisLog.Server, CategoryLog.VbsService, "Result : " + result);
				// A null reply from the proxy makes result.Equals throw, which lands in the catch
				// block and returns an empty string.
				return result;
			}
			catch (Exception ex)
			{
				Log.SetException(98005, "VBS_SERVICE_CHANGE_MILADI_TO_FARSI_EXCEPTION_CODE", WhoisLog.Server, CategoryLog.Exception, ex.Message, ex.StackTrace);
				// An empty string is the exception result, and callers can tell it apart from a
				// date or from the code strings "20" and "40".
				return string.Empty;
			}
		}
		/// <summary>
		/// Returns the duringQueue count for a call center, or -1 when the service does not answer
		/// with code 1 or when an exception is raised.
		/// </summary>
		public int GetDuringQueueOperator(long callCenterId)
		{
			try
			{
				Counter = 0;
				DateTime time = DateTime.Now;
				Log.SetInfolog(18, "VBS_GET_DURING_QUEUE_OPERATOR");
				ResponseDuringQueue result = GetVbsProxy(Counter).getDuringQueueOperator(callCenterId, true);
				// retCode is a nullable int, and Equals(20) on it is false when it holds no value,
				// so a reply without a code ends the retry loop immediately.
				while (result.retCode.Equals(20) && Counter < 5)
				{
					Counter++;
					result = GetVbsProxy(Counter).getDuringQueueOperator(callCenterId, true);
				}
				if (result.retCode.Equals(20)) Log.SetInfolog(18, "VBS_Access_Denied", WhoisLog.Server, CategoryLog.VbsService, "retCode Access Denied ");
				else
				{
					if (result.retCode.Equals(40))
						Log.SetInfolog(18, "VBS_Request_Error", WhoisLog.Server, CategoryLog.VbsService, "retCode Exception ");
				}
				// Only code 1 counts as success. A missing code and every other code, including 20
				// after all retries and 40, give -1.
				if (!result.retCode.HasValue || !result.retCode.Value.Equals(1))
				{
					Log.SetInfolog(18, time,"Result: -1", WhoisLog.Server, CategoryLog.VbsService, -1);
					return -1;
				}
				Log.SetInfolog(18, time,"Result: " + result.retCode, WhoisLog.Server, CategoryLog.VbsService, "Result : " + result.retCode);
				// duringQueue is read only after success has been confirmed; any exception thrown
				// here is caught below and also turns into -1.
				return (int)result.duringQueue;
			}
			catch (Exception ex)
			{
				Log.SetException(98037, "VBS_SERVICE_GET_DURING_QUEUE_OPERATOR_EXCEPTION_CODE", WhoisLog.Server, CategoryLog.Exception, ex.Message, ex.StackTrace);
				return -1;
			}
		}
		/// <summary>
		/// Fetches the number of online operators for a call center using the same retry-on-20 loop
		/// as the other calls. Every loop pass is logged together with the current Counter.
		/// </summary>
		public int GetOnlineOperatorCount(long callCenterId)
		{
			try
			{
				Counter = 0;
				DateTime time = DateTime.Now;
				Log.SetInfolog(19, "VBS_GET_ONLINE_OPERATOR_COUNT");
				var result = GetVbsProxy(Counter).getOperatorOnline(callCenterId, true);
				while (result.retCode.Equals(20) && Counter<5)
				{
					Counter++;
					result = GetVbsProxy(Counter).getOperatorOnline(callCenterId,true);
					Log.SetInfolog(19,time, "Result: " + result.retCode, WhoisLog.Server, CategoryLog.VbsService, "Result : " + result.retCode + "Counter" + Counter);
				}
				if (result.retCode.Equals(20)) Log.SetInfolog(19, "VBS_Access_Denied", WhoisLog.Server, CategoryLog.VbsService, "retCode Access Denied");
				else
				{
					if (result.retCode.Equals(40))
						Log.SetInfolog(19, "VBS_Request_Error", WhoisLog.Server, CategoryLog.VbsService, "retCode Exception");
				}
				// Any reply other than code 1 makes the method return 0, while an exception
				// returns -1. A caller can use this to tell a failed reply from a failed call.
				if (!result.retCode.HasValue || !result.retCode.Value.Equals(1))
				{
					Log.SetInfolog(19, time, "Result: " + -1, WhoisLog.Server, CategoryLog.VbsService, -1);
					return 0;
				}
				Log.SetInfolog(19,time, "Result: " + result.retCode, WhoisLog.Server, CategoryLog.VbsService, "Result : " + result.retCode);
				return (int)result.countOnlineOperator;
			}
			catch (Exception ex)
			{
				// Exception path; the -1 here is distinct from the 0 that a non-success reply
				// gives.
				Log.SetException(98039, "VBS_SERVICE_GET_ONLINE_OPERATOR_COUNT_EXCEPTION_CODE", WhoisLog.Server, CategoryLog.Exception, ex.Message, ex.StackTrace);
				return -1;
			}
		}
		public int UpdateEndTimeForDirectCall(long memberId)
		{
			return 0;
		}
        public int UpdatePrivateRoomPlus(long privateRoomId)
        {
            try
            {
	            Counter = 0;
	            DateTime time = DateTime.Now;
	            Log.SetInfolog(20, "VBS_UPDATE_PRIVATE_ROOM_PLUS");
                int retCode;
                bool retCodeSpecified;
                // The proxy hands back its status through out parameters rather than a reply
                // object. retCode is therefore a plain int and is definitely assigned after each
                // call.
                GetVbsProxy(Counter).updatePrivateRoomPlus(privateRoomId, true, out retCode, out retCodeSpecified);
                while (retCode.Equals(20) && Counter < 5)
                {
	                Counter++;
                    GetVbsProxy(Counter).updatePrivateRoomPlus(privateRoomId,true, out retCode, out retCodeSpecified);
                    Log.SetInfolog(20,time,"Result: "+retCode, WhoisLog.Server, CategoryLog.VbsService, "Result : " + retCode + "Counter" + Counter);
                }
                if (retCode.Equals(20)) Log.SetInfolog(20, "VBS_Access_Denied", WhoisLog.Server, CategoryLog.VbsService, "retCode Access Denied");
                else if (retCode.Equals(40))
	                Log.SetInfolog(20, "VBS_Request_Error", WhoisLog.Server, CategoryLog.VbsService, "retCode Exception");
                Log.SetInfolog(20,time,"Result: "+retCode, WhoisLog.Server, CategoryLog.VbsService, "Result : " + retCode);
				// The raw service code is passed straight to the caller: 1 for success, 20 or 40
				// for the logged errors, or any other value the service sends. Only the exception
				// path gives -1.
				return retCode;
            }
            catch (Exception ex)
            {
                Log.SetException(98027, "VBS_SERVICE_UPDATE_PRIVATE_ROOM_PLUS_EXCEPTION_CODE", WhoisLog.Server, CategoryLog.Exception, ex.Message, ex.StackTrace);
                return -1;
            }
        }
        /// <summary>
        /// Wraps the remote room-group lookup in a GetRoomGroupResponse that carries a success
        /// flag, a reason and, only on success, the mapped groups.
        /// </summary>
        public GetRoomGroupResponse GetRoomGroup(long groupId)
        {
            GetRoomGroupResponse roomGroupResponse;
            try
            {
	            Counter = 0;
	            DateTime time = DateTime.Now;
	            Log.SetInfolog(21, "VBS_GET_ROOM_GROUP");
                ResponseRoomGroup response = GetVbsProxy(Counter).getRoomGroup(groupId, true);
                while (response.retCode.Equals(20) && Counter < 5)
                {
	                Counter++;
                    response = GetVbsProxy(Counter).getRoomGroup(groupId, true);
                }
                if (response.retCode.Equals(20)) Log.SetInfolog(21, "VBS_Access_Denied", WhoisLog.Server, CategoryLog.VbsService, "retCode Access Denied");
                else if (response.retCode.Equals(40))
	                Log.SetInfolog(21, "VBS_Request_Error", WhoisLog.Server, CategoryLog.VbsService, "retCode Exception");
				// Success means a code is present and equals 1; the reason and the list below are
				// both derived from this flag.
				bool isSuceess = response.retCode.HasValue && response.retCode.Value.Equals(1);
                // The reason is Success for code 1, a direct cast of any other code to
                // GetRoomGroupReason, or Failure when no code came back. For example, code 40
                // becomes (GetRoomGroupReason)40, whether or not the enum names that value.
                GetRoomGroupReason reason =
					isSuceess ? GetRoomGroupReason.Success :
					(response.retCode.HasValue ? (GetRoomGroupReason)response.retCode.Value
						: GetRoomGroupReason.Failure);
                // The list stays null on failure, so callers must check the success flag before
                // they enumerate it.
                IEnumerable<RoomGroup> roomGroupList = null;
                if (isSuceess)
                {
                    if (response.tlRoomGroupList != null)
                    {
	                    roomGroupList = Mapper.Map<IEnumerable<Services.VBS.TlRoomGroup>, IEnumerable<RoomGroup>>(response.tlRoomGroupList);
                    }
                    else
                    {
	                    // When the reply succeeds but carries no list, an empty sequence is used
	                    // so that success never comes with a null list.
	                    roomGroupList = Enumerable.Empty<RoomGroup>();
                    }
                }
				Log.SetInfolog(21, time, "Result: " + reason, WhoisLog.Server, CategoryLog.VbsService, "Result : " + reason);
	            roomGroupResponse = new GetRoomGroupResponse(isSuceess, reason, roomGroupList);
            }
            catch (Exception ex)
            {
                Log.SetException(98066, "VBS_SERVICE_GET_ROOM_GROUP_EXCEPTION_CODE", WhoisLog.Server, CategoryLog.VbsService, ex.Message, ex.StackTrace);
				// Exceptions still produce a response object rather than null, marked failed with
				// reason Exception and built through the two-argument constructor.
				roomGroupResponse = new GetRoomGroupResponse(false,GetRoomGroupReason.Exception);
            }
			return roomGroupResponse;
        }
        /// <summary>
        /// Sends a member's roomStatus to the service and returns the service code, retrying while
        /// the code is 20, the same way UpdatePrivateRoomPlus does.
        /// </summary>
        public int UpdateMember(long memberId, int roomStatus)
        {
            try
            {
	            Counter = 0;
	            DateTime time = DateTime.Now;
	            Log.SetInfolog(22, "VBS_UPDATE_MEMBER");
                int retCode;
                bool retCodeSpecified;
                // Each value argument is followed by true, in the same pattern as the out pair
                // retCode and retCodeSpecified.
                GetVbsProxy(Counter).updateMember(memberId,true,roomStatus,true,out retCode, out retCodeSpecified);
                while (retCode.Equals(20) && Counter < 5)
                {
	                Counter++;
                    GetVbsProxy(Counter).updateMember(memberId,true,roomStatus,true, out retCode, out retCodeSpecified);
                    Log.SetInfolog(22,time,"Result: "+retCode, WhoisLog.Server, CategoryLog.VbsService, "Result : " + retCode + "Counter" + Counter);
                }
                if (retCode.Equals(20)) Log.SetInfolog(22, "VBS_Access_Denied", WhoisLog.Server, CategoryLog.VbsService, "retCode Access Denied");
                else if (retCode.Equals(40))
	                Log.SetInfolog(22, "VBS_Request_Error", WhoisLog.Server, CategoryLog.VbsService, "retCode Exception");
				Log.SetInfolog(22,time,"Result: "+retCode, WhoisLog.Server, CategoryLog.VbsService, "Result : " + retCode);
				// Returns the raw code; -1 appears only when an exception is caught.
				return retCode;
            }
            catch (Exception ex)
            {
                Log.SetException(98030, "VBS_SERVICE_UPDATE_MEMBER_EXCEPTION_CODE", WhoisLog.Server, CategoryLog.VbsService,ex.Message, ex.StackTrace);
                return -1;
            }
        }
		public int UpdateEndTimeForMeeting(long userScheduleId)
		{
			return 0;
		}
		/// <summary>
		/// Counterpart of GetDuringQueueOperator that takes a queue id instead of a call-center id,
		/// with the same -1 result for any non-success reply or exception.
		/// </summary>
		public int GetDuringQueueCustomer(long callCenterQueueId)
		{
			try
			{
				Counter = 0;
				DateTime time = DateTime.Now;
				Log.SetInfolog(23, "VBS_GET_DURING_QUEUE_CUSTOMER");
				ResponseDuringQueue result = GetVbsProxy(Counter).getDuringQueueCustomer(callCenterQueueId, true);
				while (result.retCode.Equals(20) && Counter<5)
				{
					Counter++;
					result = GetVbsProxy(Counter).getDuringQueueCustomer(callCenterQueueId,true);
					Log.SetInfolog(23, time, "Result: " + result.retCode, WhoisLog.Server, CategoryLog.VbsService, "Result : " + result.retCode + "Counter" + Counter);
				}
				if (result.retCode.Equals(20))
					Log.SetInfolog(23, "VBS_Access_Denied", WhoisLog.Server, CategoryLog.VbsService, "retCode Access Denied");
				else if (result.retCode.Equals(40))
					Log.SetInfolog(23, "VBS_Request_Error", WhoisLog.Server, CategoryLog.VbsService, "retCode Exception");
				// A missing code or any code other than 1 gives -1, including a code of 20 that is
				// still present after six attempts.
				if (!result.retCode.HasValue || !result.retCode.Value.Equals(1))
				{
					Log.SetInfolog(23, time,"Result: -1" +result.retCode, WhoisLog.Server, CategoryLog.VbsService, -1);
					return -1;
				}
				Log.SetInfolog(23,time,"Result: "+result.retCode, WhoisLog.Server, CategoryLog.VbsService, "Result : " + result.retCode);
				return (int)result.duringQueue;
			}
			catch (Exception ex)
			{
				Log.SetException(98036, "VBS_SERVICE_GET_DURING_QUEUE_CUSTOMER_EXCEPTION_CODE", WhoisLog.Server, CategoryLog.VbsService, ex.Message, ex.StackTrace);
				return -1;
			}
		}
        /// <summary>
        /// Asks the service to refuse a queued customer. It returns true only for code 1, and false
        /// for any other code or any exception.
        /// </summary>
        public bool RequestRefuseCustomer(long callCenterQueueId)
		{
			try
			{
				Counter = 0;
				DateTime time = DateTime.Now;
				Log.SetInfolog(24, "VBS_REQUEST_REFUSE_CUSTOMER");
				int retCode;
				bool retCodeSpecified;
                GetVbsProxy(Counter).requestRefuseCustomer(callCenterQueueId, true, out retCode, out retCodeSpecified);
				while (retCode.Equals(20)&& Counter<5)
				{
					Counter++;
                    GetVbsProxy(Counter).requestRefuseCustomer(callCenterQueueId,true,out retCode, out retCodeSpecified);
					Log.SetInfolog(24, time, "Result: " + retCode, WhoisLog.Server, CategoryLog.VbsService, "Result : " + retCode + "Counter" + Counter);
				}
                if (retCode.Equals(20)) Log.SetInfolog(24, "VBS_Access_Denied", WhoisLog.Server, CategoryLog.VbsService, "retCode Access Denied");
                else if (retCode.Equals(40))
					Log.SetInfolog(24, "VBS_Request_Error", WhoisLog.Server, CategoryLog.VbsService, "retCode Exception");
                // Codes 2, 3 and 4 are turned into exceptions so that they go through the catch
                // block. For example, code 2 throws "queue not found", is logged under 98040 and
                // makes the method return false.
                if (retCode.Equals(2)) throw new Exception("queue not found");
                if (retCode.Equals(3) || retCode.Equals(4)) throw new Exception("parameters is null or request refused by server");
				Log.SetInfolog(24,time,"Result: "+retCode, WhoisLog.Server, CategoryLog.VbsService, "Result : " + retCode);
				// Codes not handled above, such as 20 after the retries or 40, reach this line and
				// give false without an exception being logged.
				return retCode.Equals(1);
			}
			catch (Exception ex)
			{
				Log.SetException(98040, "VBS_SERVICE_REQUEST_REFUSE_CUSTOMER_EXCEPTION_CODE", WhoisLog.Server, CategoryLog.Exception, ex.Message, ex.StackTrace);
				return false;
			}
        }
        /// <summary>
        /// Looks up a user profile by mobile number and returns null unless the service answers
        /// with code 1 and includes a user record.
        /// </summary>
        public UserProfile GetUserProfile(string mobile)
        {
            try
            {
	            Counter = 0;
	            UserProfile  userProfile=null;
	            DateTime time = DateTime.Now;
	            Log.SetInfolog(25, "VBS_GET_USER_PROFILE");
                MinolorUserModel result =GetVbsProxy(Counter).getProfile(mobile);
                while (result.retCode.Equals(20) && Counter < 5)
                {
	                Counter++;
	                result = GetVbsProxy(Counter).getProfile(mobile);
                    Log.SetInfolog(25,time,"Result: "+result.retCode, WhoisLog.Server, CategoryLog.VbsService, "retCode : " + result.retCode + "Counter" + Counter);
                }
                if (result.retCode.Equals(20)) Log.SetInfolog(25, "VBS_Access_Denied", WhoisLog.Server, CategoryLog.VbsService, "retCode Access Denied");
                else if (result.retCode.Equals(40))
	                Log.SetInfolog(25, "VBS_Request_Error", WhoisLog.Server, CategoryLog.VbsService, "retCode Exception");
				Log.SetInfolog(25,time,"Result: "+result.retCode, WhoisLog.Server, CategoryLog.VbsService, "retCode : " + result.retCode);
				// Mapping runs only on code 1 with a non-null record; every other outcome leaves
				// userProfile at its initial null.
				if (result.retCode.Equals(1))
                {
					if (result.tlMinolorUsers!=null)
					userProfile = Mapper.Map<Services.VBS.TlMinolorUsers, UserProfile>(result.tlMinolorUsers);
                }
                return userProfile;
            }
            catch (Exception ex)
            {
                Log.SetException(98035, "VBS_SERVICE_GET_USER_PROFILE_EXCEPTION_CODE", WhoisLog.Server, CategoryLog.VbsService, ex.Message, ex.StackTrace);
                return null;
            }
        }
        public int SendEmail(string mobile, long apptId, string email)
        {
            try
            {
	            return -1;
            }
            catch (Exception ex)
            {
                Log.SetException(98013, "VBS_SERVICE_SEND_EMAIL_EXCEPTION_CODE", WhoisLog.Server, CategoryLog.VbsService,ex.Message, ex.StackTrace);
                return -1;
            }

        }
        public int UpdateEndTimeForOwnRoom(long shurId,long memberId)
        {
            return 0;
        }

        /// <summary>
        /// Stores a MAC address for a phone number, passing the fixed value 1 with its flag, and
        /// returns the service code after the usual retry-on-20 loop.
        /// </summary>
        public int SaveMacAddress(string phoneNumber, string macAddress)
        {
            try
            {
                Counter = 0;
                DateTime time = DateTime.Now;
                Log.SetInfolog(26, "VBS_SAVE_MAC_ADDRESS");
                int retCode;
                bool retCodeSpecified;
                // The literal 1 is sent on every attempt, so retries repeat exactly the same
                // request.
                GetVbsProxy(Counter).saveMacAddress(phoneNumber, macAddress, 1, true, out retCode, out retCodeSpecified);
                while (retCode.Equals(20) && Counter < 5)
                {
	                Counter++;
                    GetVbsProxy(Counter).saveMacAddress(phoneNumber, macAddress, 1, true, out retCode, out retCodeSpecified);
                    Log.SetInfolog(26, time, "Result: " + retCode, WhoisLog.Server, CategoryLog.VbsService, "retCode : " + retCode + "Counter" + Counter);
                }
                if (retCode.Equals(20)) Log.SetInfolog(26, "VBS_Access_Denied", WhoisLog.Server, CategoryLog.VbsService, "retCode Access Denied");
                else if (retCode.Equals(40))
	                Log.SetInfolog(26, "VBS_Request_Error", WhoisLog.Server, CategoryLog.VbsService, "retCode Exception");
                Log.SetInfolog(26, time, "Result: " + retCode, WhoisLog.Server, CategoryLog.VbsService, "retCode : " + retCode);
				// The raw code is returned; -1 comes only from the exception path.
				return retCode;
            }
            catch (Exception ex)
            {
                Log.SetException(98062, "VBS_SERVICE_SAVE_MAC_ADDRESS_EXCEPTION_CODE", WhoisLog.Server, CategoryLog.Exception, ex.Message, ex.StackTrace);
                return -1;
            }
        }

        /// <summary>
        /// Same request shape and retry loop as SaveMacAddress, but against checkMacAddress. The
        /// caller interprets the returned code, and -1 is reserved for exceptions.
        /// </summary>
        public int CheckMacAddress(string phoneNumber, string macAddress)
        {
            try
            {
                Counter = 0;
                DateTime time = DateTime.Now;
                Log.SetInfolog(27, "VBS_CHECK_MAC_ADDRESS");
                int retCode;
                bool retCodeSpecified;
                GetVbsProxy(Counter).checkMacAddress(phoneNumber, macAddress,1,true, out retCode, out retCodeSpecified);
                while (retCode.Equals(20) && Counter < 5)
                {
	                Counter++;
                    GetVbsProxy(Counter).checkMacAddress(phoneNumber, macAddress,1,true, out retCode, out retCodeSpecified);
					Log.SetInfolog(27,time,"Result: "+retCode, WhoisLog.Server, CategoryLog.VbsService, "retCode : " + retCode + "Counter" + Counter);
                }
                if (retCode.Equals(20)) Log.SetInfolog(27, "VBS_Access_Denied", WhoisLog.Server, CategoryLog.VbsService, "retCode Access Denied");
                else if (retCode.Equals(40))
	                Log.SetInfolog(27, "VBS_Request_Error", WhoisLog.Server, CategoryLog.VbsService, "retCode Exception");
				Log.SetInfolog(27,time,"Result: "+retCode, WhoisLog.Server, CategoryLog.VbsService, "retCode : " + retCode);
				return retCode;
            }
            catch (Exception ex)
            {
                Log.SetException(98063, "VBS_SERVICE_CHECK_MAC_ADDRESS_EXCEPTION_CODE", WhoisLog.Server, CategoryLog.Exception, ex.Message, ex.StackTrace);
                return -1;
            }

        }
        /// <summary>
        /// Fetches every call center and maps them to CallCenter. On exceptions, and on a
        /// successful reply without a list, it returns an empty sequence.
        /// </summary>
        public IEnumerable<CallCenter> GetCallCenterList()
        {
            try
            {
				// Counter is declared as a local variable here, so this method neither reads nor
				// resets the shared Counter field.
				int Counter = 0;
				DateTime time = DateTime.Now;
				Log.SetInfolog(28, "VBS_GET_CALL_CENTER_LIST");
                ResponseGetCallCenter resp = GetVbsProxy(Counter).getCallCenterList();
                // The non-success branch makes at most one more attempt, when the code is 20. It
                // then logs and maps whatever list the last reply holds.
                if (!resp.retCode.HasValue || !resp.retCode.Equals(1))
                {
	                if (resp.retCode.Equals(20) && Counter < 5)
	                {
						Counter++;
		                resp = GetVbsProxy(Counter).getCallCenterList();
	                }
	                if (resp.retCode.Equals(20)) Log.SetInfolog(28, "VBS_Access_Denied", WhoisLog.Server, CategoryLog.VbsService, "retCode Access Denied");
	                else if (resp.retCode.Equals(40))
		                Log.SetInfolog(28, "VBS_Request_Error", WhoisLog.Server, CategoryLog.VbsService, "retCode Exception");
					Log.SetInfolog(28,time,"retCode : "+resp.retCode, WhoisLog.Server, CategoryLog.VbsService, "retCode : " + resp.retCode);
	                return Mapper.Map<IEnumerable<Services.VBS.TlVCallCenter>, IEnumerable<CallCenter>>(resp.tlVCallCenterList);
                }
				Log.SetInfolog(28,time,"Result: "+resp.retCode, WhoisLog.Server, CategoryLog.VbsService, "retCode : " + resp.retCode);
                // A successful reply with no list gives an empty sequence instead of passing null
                // to Mapper.
                if (resp.tlVCallCenterList == null)
                    return Enumerable.Empty<CallCenter>();
                return Mapper.Map<IEnumerable<Services.VBS.TlVCallCenter>, IEnumerable<CallCenter>>(resp.tlVCallCenterList);

            }
            catch (Exception ex)
            {
                Log.SetException(98041, "VBS_SERVICE_GET_CALL_CENTER_LIST_EXCEPTION_CODE", WhoisLog.Server, CategoryLog.Exception, ex.Message, ex.StackTrace);
                return Enumerable.Empty<CallCenter>();
            }
        }
    }
}
