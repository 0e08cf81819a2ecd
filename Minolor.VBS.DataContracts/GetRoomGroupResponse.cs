/*
 * Immutable result of a room group lookup: a success flag, a reason and the RoomGroup sequence. It
 * has one constructor for results with groups and one for results without.
 */
using System.Collections.Generic;
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class GetRoomGroupResponse : ModelBase<long>
    {
        #region Constructors (2)

        /// <summary>
        /// Chains to the three-argument constructor with null, so RoomGroups is null rather than
        /// empty on this path.
        /// </summary>
        public GetRoomGroupResponse(bool success, GetRoomGroupReason reason)
            : this(success, reason, null)
        {
        }

        public GetRoomGroupResponse(bool success, GetRoomGroupReason reason,
                                    IEnumerable<RoomGroup> roomGroups)
        {
            Reason = reason;
            Success = success;
            RoomGroups = roomGroups;
        }



        #endregion Constructors
       public bool Success {get; private set;}
        public GetRoomGroupReason Reason {get; private set;}
        public IEnumerable<RoomGroup> RoomGroups {get; private set;}
    }
}
