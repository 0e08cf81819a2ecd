using System;

namespace Minolor.VBS.DataContracts
{
    /// <summary>
    /// EmptyGroup is a separate code from a failure.
    /// </summary>
    public enum OrganizationalGroupReason
    {
        Success = 1,
        EmptyGroup = 2,
        ServerException = 3,
        Exception = 4,
        GetGroupsException = 5,
        GetOrganizationalGroupException = 6
    }
}
