/*
 * A single integer constant, UNHANDLED_CODE, equal to zero.
 */
namespace Minolor.WarrningLog
{
    public static class WarrningLogCode
    {
        public const int UNHANDLED_CODE = 0;
    }
}
