/*
 * One shared LogManager is created in the static constructor. When it is built, it creates an
 * instance of each configured logger type that implements ILogger. Each log call sets the type on
 * the caller's LogData and then runs every logger in turn on a thread-pool task. The async void
 * methods catch failures and report them through Log.SetException. The Task-returning variants let
 * failures reach the caller instead.
 */
using Minolor.Common.Loggers;
using Minolor.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Minolor.Common.Log
{
    public class LogManager
    {
        public static LogManager Instance => _instance;
        #region Variables

        private readonly List<ILogger> _loggers;
        private static LogManager _instance;

        #endregion

        #region Constructor

        static LogManager()
        {
            _instance = new LogManager();
        }

        private LogManager()
        {
            try
            {
                // The list is created before the configuration is read. If loading fails partway,
                // the manager keeps whatever loggers were added before the failure, possibly none,
                // and later log calls go only to those.
                _loggers = new List<ILogger>();
                var loggers = ConfigurationManager.GetLoggers();
                if (loggers != null && loggers.Any())
                {
                    loggers.ToList().ForEach(log =>
                    {
                        // Null types and types that do not implement ILogger are skipped without
                        // notice. The rest need a public parameterless constructor for
                        // Activator.CreateInstance.
                        if (log.Type != null && typeof(ILogger).IsAssignableFrom(log.Type))
                        {
                            _loggers.Add((ILogger)Activator.CreateInstance(log.Type));
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Minolor.Common.Loggers.Log.SetException(98801, "LOGGER_CONFIG_LOAD_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions,
                       ex.Message, ex.StackTrace);
            }
        }
        
        #endregion

        /// <summary>
        /// Logs the information type value
        /// </summary>
        /// <param name="value"></param>
        public async void LogInfo(LogData value)
        {
            try
            {
                // This changes the caller's object, so its Type stays Information after the call
                // returns.
                value.Type = LogType.Information;
                // The loggers run in list order within one task, so an exception from one stops
                // the later loggers. Because the method is async void, that exception is caught
                // below rather than reaching the caller.
                await Task.Factory.StartNew(() => _loggers.ForEach(logger => logger.LogInfo(value)));
            }
            catch (Exception ex)
            {
                Minolor.Common.Loggers.Log.SetException(98802, "LOGGER_UNABLE_TO_LOG_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions,
                         ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Logs the Error type value
        /// </summary>
        /// <param name="value"></param>
        public async void LogError(LogData value)
        {
            try
            {
                value.Type = LogType.Error;
                // Works the same way as LogInfo, but calls each logger's LogError.
                await Task.Factory.StartNew(() => _loggers.ForEach(logger => logger.LogError(value)));
            }
            catch (Exception ex)
            {
                Minolor.Common.Loggers.Log.SetException(98802, "LOGGER_UNABLE_TO_LOG_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions,
                          ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Logs the Warning type value
        /// </summary>
        /// <param name="value"></param>
        public async void LogWarning(LogData value)
        {
            try
            {
                value.Type = LogType.Warning;
                // Works the same way as LogInfo, but calls each logger's LogWarning.
                await Task.Factory.StartNew(() => _loggers.ForEach(logger => logger.LogWarning(value)));
            }
            catch (Exception ex)
            {
                Minolor.Common.Loggers.Log.SetException(98802, "LOGGER_UNABLE_TO_LOG_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions,
                         ex.Message, ex.StackTrace);
            }
        }
        #region Async

        /// <summary>
        /// Logs the information type value with asynchronous mechanism
        /// </summary>
        /// <param name="value"></param>
        public async Task LogInfoAsync(LogData value)
        {
            // Completes once the loggers have finished writing; a logger's failure reaches the
            // caller.
            value.Type = LogType.Information;
            await Task.Factory.StartNew(() => _loggers.ForEach(logger => logger.LogInfo(value)));
        }

        /// <summary>
        /// Logs the Error type value with asynchronous mechanism
        /// </summary>
        /// <param name="value"></param>
        public async Task LogErrorAsync(LogData value)
        {
            value.Type = LogType.Error;
            // There is no catch here, so a logger's exception faults the returned task. As in the
            // other methods, the loggers after the failing one are not called.
            await Task.Factory.StartNew(() => _loggers.ForEach(logger => logger.LogError(value)));
        }

        /// <summary>
        /// Logs the Warning type value with asynchronous mechanism
        /// </summary>
        /// <param name="value"></param>
        public async Task LogWarningAsync(LogData value)
        {
            value.Type = LogType.Warning;
            // Same flow as LogErrorAsync, with the Warning type and each logger's LogWarning.
            await Task.Factory.StartNew(() => _loggers.ForEach(logger => logger.LogWarning(value)));
        }

        #endregion
    }
}
