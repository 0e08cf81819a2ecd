using System;

namespace Minolor.VBS.DataContracts
{
    /// <summary>
    /// Numbered codes sent to the client; check owner codes and user codes separately.
    /// </summary>
    public enum JoinToMemberRoomReason
    {
        Success = 1,
        InvalidRoomOwner = 2,
        NullInputParameters = 3,
        OwnerNotInGroup = 4,
        NotFoundFreeDalmevelUser = 5,
        OwnerNotInRoom = 6,
        UserNotFound = 7,
        UserNotInGroup = 8,
        NotAssignedDalmevelUser = 9,
        LocationTagNotFound = 10,
        ContractIsFinished = 11,
        Exception = 12
    }
}
