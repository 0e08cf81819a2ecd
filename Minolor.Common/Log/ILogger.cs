/*
 * Logs a LogData value at one of three levels: info, error or warning.
 */
namespace Minolor.Common.Log
{
    public interface ILogger
    {
        void LogInfo(LogData value);

        void LogError(LogData value);

        void LogWarning(LogData value);
    }
}
