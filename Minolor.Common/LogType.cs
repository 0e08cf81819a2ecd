/*
 * Three levels with implicit values: Error 0, Warning 1, Information 2.
 */
namespace Minolor.Common
{
    public enum LogType
    {
        Error,
        Warning,
        Information
    }
}
