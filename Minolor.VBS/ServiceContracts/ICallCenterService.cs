/*
 * Declares the VBS call-center calls: listing centers and operators, counting online and queued
 * operators and customers, queuing a caller, assigning an operator, and taking a caller from the
 * queue into a room. ICallCenterServiceAsync repeats a subset of these as tasks and adds
 * DequConferenceCallCenterAsync, which also takes a sessionId.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Minolor.VBS.DataContracts;

namespace Minolor.VBS.ServiceContracts
{
    /// <summary>
    /// Call centers: lists, operators, roles, the callers' queue and taking callers from it.
    /// </summary>
    public interface ICallCenterService
    {
        IEnumerable<CallCenter> GetCallCenterList();
        IEnumerable<CallCenter> GetOperatorCallCenters(string mobileNumber, UserCallCenterRole role);
        IEnumerable<UserCallCenter> GetOperators(long callCenterId);
        int GetOnlineOperatorCount(long callCenterId);
        int GetDuringQueueOperator(long callCenterId);
        /// <summary>
        /// GetDuringQueueCustomer takes a queue id, while its neighbours take a call-center id.
        /// </summary>
        int GetDuringQueueCustomer(long callCenterQueueId);
        bool RequestRefuseCustomer(long callCenterQueueId);
        /// <summary>
        /// count defaults to 5, so a caller that omits it passes 5.
        /// </summary>
        CallersQueueResponse GetCallersQueue(long callCenterId, string mobileNumber, int count = 5);
        CreateCallCenterQueueResponse CreateCallCenterQueue(string mobileNumber, long sessionId, long callCenterId);
        AssignUserOperatorResponse AssignUserOperator(string mobileNumber, long sessionId, long callCenterId);
        /// <summary>
        /// The three overloads add, in turn, the mobile number and then the caller's mobile number;
        /// DequeueCallCenterTaskAsync mirrors only this two-argument form.
        /// </summary>
        DequeueCallCenterResponse DequeueCallCenter(long roomId, long callCenterId);
        DequeueCallCenterResponse DequeueCallCenter(long roomId, long callCenterId, string mobileNumber);
        DequeueCallCenterResponse DequeueCallCenter(long roomId, long callCenterId, string mobileNumber, string mobileNumberCaller);
        CallCenterNotification GetUrlAndNotification(long callCenterId);
        GetUserRolesResponse GetUserRoles(string mobileNumber);
    }

    public interface ICallCenterServiceAsync
    {
        Task<IEnumerable<CallCenter>> GetCallCenterListAsync();
        Task<IEnumerable<CallCenter>> GetOperatorCallCentersAsync(string mobileNumber, UserCallCenterRole role);
        Task<IEnumerable<UserCallCenter>> GetOperatorsAsync(long callCenterId);
        Task<CallCenterNotification> GetUrlAndNotificationAsync(long callCenterId);
        Task<GetUserRolesResponse> GetUserRolesAsync(string mobileNumber);
        Task<DequeueCallCenterResponse> DequeueCallCenterTaskAsync(long roomId, long callCenterId);
        Task<DequeueCallCenterResponse> DequConferenceCallCenterAsync(long sessionId, long roomId, long callCenterId);
    }
}
