/*
 * Return codes fixed at 3, 40 and 20; the default 0 matches no member.
 */
namespace Minolor.Common
{
    public enum VBS_RetCode
    {
        ret_Null = 3,
        Request_Error = 40,
        Access_Denied = 20
    }
}
