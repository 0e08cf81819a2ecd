/*
 * Declares the operations on organizational groups: listing a mobile number's groups and a group's
 * members, adding, updating and removing members, reading a group's rooms, and updating a private
 * room in two forms.
 */
using System.Collections.Generic;
using Minolor.VBS.DataContracts;

namespace Minolor.VBS.ServiceContracts
{
    /// <summary>
    /// Organizational groups, their members and the members' room seats.
    /// </summary>
    public interface IGroupManagementService
    {
        OrganizationGroupResponse GetOrganizationalGroups(string mobile);
        IEnumerable<OrganizationalGroupMember> GetGroupMembers(long groupId);
        /// <summary>
        /// The New variants take a seat number where AddMember and UpdateMember take a room status;
        /// UpdateMember answers a bare int, while UpdateMemberNew answers a response object.
        /// </summary>
        AddMemberResponse AddMember(string mobile, long groupId, int roomStatus);
        AddMemberNewResponse AddMemberNew(string mobile, long groupId, int seat);
        int UpdateMember(long memberId, int roomStatus);
        UpdateMemberNewResponse UpdateMemberNew(long memberId, int seat);
        RemoveMemberResponse RemoveMember(string mobile, long groupId);
        GetRoomGroupResponse GetRoomGroup(long groupId);
        int UpdatePrivateRoom(long privateRoomId);
        int UpdatePrivateRoomPlus(long privateRoomId);
    }
}
