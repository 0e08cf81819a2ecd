/*
 * Call-center roles stored as long, with Unknown as 0 and Callee an alias equal to Operator (9).
 */
namespace Minolor.VBS.DataContracts
{
    public enum UserCallCenterRole : long
    {
        Unknown = 0,
        Caller = 7,
        Supervisor = 8,
        Operator = 9,
        CallCenterMember = 10,
        Admin = 11,
        SystemAdmin = 12,
        Callee = Operator
    }
}
