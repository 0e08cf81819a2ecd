/*
 * Outcome codes for fetching user roles, numbered 1 to 6; default(GetUserRolesReason) is 0, which
 * matches no member.
 */
namespace Minolor.VBS.DataContracts
{
    public enum GetUserRolesReason
    {
        Success = 1,
        UserNotFound = 2,
        ParametersNull = 3,
        NoneRole = 4,
        ServerException = 5,
        Exception = 6
    }
}
