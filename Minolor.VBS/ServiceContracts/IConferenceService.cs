/*
 * Declares the VBS calls for joining one's own room or a member's room, direct calls, invitations,
 * leaving, and updating a conference's end time.
 */
using System.Collections.Generic;
using Minolor.VBS.DataContracts;

namespace Minolor.VBS.ServiceContracts
{
    /// <summary>
    /// Rooms and calls: own room, a member's room, direct calls, invitations and leaving.
    /// </summary>
    public interface IConferenceService
    {
        JoinOwnRoomResponse JoinToOwnRoom(string mobile, long sessionId, long groupId);
        JoinToRoomResponse JoinToMemberRoom(string roomOwner, string participantNumber, long groupId);
        /// <summary>
        /// DirectCall takes its parties as strings, while DirectCallToMember takes them packed in
        /// AssignUserDirectCallRequest, which also carries a callee conference id.
        /// </summary>
        AssignUserDirectCallResponse DirectCall(string caller, string callee, long sessionId, long groupId);
        AssignUserDirectCallResponse DirectCallToMember(AssignUserDirectCallRequest request);
        InviteResponse Invite(IEnumerable<string> mobileNumberList, string mobileNumberOwnRoom, long groupId);
        int LeaveConference(string mobile, long scheduleId, int participantId);
        int SendRabbitMQ(string mobileNumberCallee);
        int UpdateEndTimeForConference(long shurId);
        int UpdateEndTimeForDirectCall(long memberId);
        int UpdateEndTimeForOwnRoom(long shurId, long memberId);
    }
}
