/*
 * Keeps the most recent exception for each code and forwards every handled exception to logger
 * objects built from configuration. The static constructor builds the logger list once. Both
 * handle methods store the exception under its code, format its inner-exception chain and stack
 * trace as text, wrap that in ExceptionData and pass it to each logger. HasException and
 * GetAndRemove let other code check for a stored exception by code and then take it.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Concurrent;
using Minolor.Configuration;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Minolor.Core.Exception
{
    public static class ExceptionManager
    {
        private static List<IExceptionHandler> _exceptionLoggers;
        /// <summary>
        /// Keyed by ExceptionBase.Code; a later exception with the same code replaces the stored
        /// one.
        /// </summary>
        private static ConcurrentDictionary<string, ExceptionBase> _exceptions;

        static ExceptionManager()
        {
            _exceptions = new ConcurrentDictionary<string, ExceptionBase>();
            _exceptionLoggers = new List<IExceptionHandler>();
            var exLoggers = ConfigurationManager.GetExceptionLoggers();
            if (exLoggers != null && exLoggers.Any())
            {
                exLoggers.ToList().ForEach(exLogElement =>
                    {
                        Type loggerType = exLogElement.ExceptionLoggerType;
                        // Configured types that don't implement IExceptionHandler are skipped
                        // silently; the others need a public parameterless constructor, or
                        // Activator.CreateInstance throws inside the static constructor.
                        if (typeof(IExceptionHandler).IsAssignableFrom(loggerType))
                        {
                            _exceptionLoggers.Add((IExceptionHandler)Activator.CreateInstance(loggerType));
                        }

                    }
                );
            }

        }

        /// <summary>
        /// Returns null when the code isn't stored; otherwise it removes the entry, so HasException
        /// returns false afterwards.
        /// </summary>
        public static ExceptionBase GetAndRemove(string exceptionCode)
        {
            ExceptionBase result;
            _exceptions.TryRemove(exceptionCode, out result);
            return result;
        }

        /// <summary>
        /// Because the method is async void, callers can't await it, and the empty catch swallows
        /// every error raised before the await and inside it, including a logger's.
        /// </summary>
        public static async void HandleException(string source, ExceptionBase exception)
        {
            try
            {
                // A null exception is replaced with one coded UNHANDLED_CODE, so the call still
                // stores and logs something.
                if (exception == null) { exception = new ExceptionBase(ExceptionCodes.UNHANDLED_CODE.ToString(), new System.Exception("unhandled to raise error in handle exception method")); }
                _exceptions.AddOrUpdate(exception.Code, exception, (code, value) => { return exception; });

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(String.Format("error code -> {0}", exception.Code));
                var innEx = exception.InnerException;
                sb.AppendLine("inner exception -> ");
                // Walks the whole chain and writes one message per line, but only the first inner
                // exception's stack trace is appended below.
                while (innEx != null)
                {
                    sb.AppendLine(innEx.Message);
                    innEx = innEx.InnerException;
                }

                if (exception.InnerException != null)
                {
                    sb.AppendLine("stack trace -> ");
                    sb.AppendLine(exception.InnerException.StackTrace);
                }

                var exceptionData = new ExceptionData(exception.Code, source, exception, DateTime.Now, sb.ToString());

                // Loggers run one after another inside a single started task, and each gets its
                // synchronous Handle call.
                await Task.Factory.StartNew(() =>
                {
                    _exceptionLoggers.ForEach(logger => { logger.Handle(exceptionData); });
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unlike HandleException, nothing is stored when no loggers are configured, the text has
        /// no section labels, and failures reach the caller.
        /// </summary>
        public static async Task HandleExceptionAsync(string source, ExceptionBase exception)
        {
            if (exception == null) { exception = new ExceptionBase(ExceptionCodes.UNHANDLED_CODE.ToString(), new System.Exception("unhandled to raise error in handle exception method")); }

            if (_exceptionLoggers.Any())
            {
                _exceptions.AddOrUpdate(exception.Code, exception, (code, value) => { return exception; });

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(String.Format("error code -> {0}", exception.Code));
                var innEx = exception.InnerException;
                while (innEx != null)
                {
                    sb.AppendLine(innEx.Message);
                    innEx = innEx.InnerException;
                }

                if (exception.InnerException != null)
                {
                    sb.AppendLine(exception.InnerException.StackTrace);
                }

                var exceptionData = new ExceptionData(exception.Code, source, exception, DateTime.Now, sb.ToString());

                // Every logger's task is awaited, so the returned task completes after all loggers
                // finish and their failures reach the caller.
                await Task.WhenAll(_exceptionLoggers.Select(logger => logger.HandleTaskAsync(exceptionData)));
            }
        }

        /// <summary>
        /// True only for codes stored by a handle call and not yet taken by GetAndRemove.
        /// </summary>
        public static bool HasException(String exceptioncode)
        {
            return _exceptions.ContainsKey(exceptioncode);
        }

    }
}
