/*
 * Sets up log4net once per process and forwards activity messages to it. The static constructor
 * builds a layout and a rolling file appender and attaches them to the root of the default
 * repository. After that, every instance shares one logger. Each Log method writes only the
 * message text of its LogData, at the matching level.
 */
namespace TaldeRio.Loggers
{
    using log4net;
    using log4net.Appender;
    using log4net.Core;
    using log4net.Layout;
    using log4net.Repository.Hierarchy;
    using Minolor.Common.Log;
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Writes activity messages to size- and date-rolled UTF-8 files under the temp folder's
    /// "minolor" subfolder.
    /// </summary>
    public class ApplicationActivityLogger:Minolor.Common.Log.ILogger
    {
        /// <summary>
        /// Shared by all instances and assigned once in the static constructor, so configuration
        /// happens before any Log call can run.
        /// </summary>
        private static ILog _logger;

        static ApplicationActivityLogger()
        {
            var hierarchy = (Hierarchy)log4net.LogManager.GetRepository();

            var patternLayout = new PatternLayout();
            patternLayout.Header = "[minolor]" + Environment.NewLine;
            patternLayout.Footer = "[minolor]" + Environment.NewLine;
            patternLayout.ConversionPattern = "%d [%t] %-5p %c %m%n";
            patternLayout.ActivateOptions();

            var roller = new RollingFileAppender();
            roller.AppendToFile = true;

            // Local time to the second, so each process start begins its own file set.
            var fileName = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".log";

            roller.File = Path.Combine(Path.GetTempPath(), "minolor", fileName);
            roller.Layout = patternLayout;
            roller.MaxSizeRollBackups = 5;
            roller.MaximumFileSize = "5MB";
            roller.Encoding = Encoding.UTF8;
            // Composite rolls the file both when the date changes and when it reaches 5MB, keeping
            // up to five numbered backups.
            roller.RollingStyle = RollingFileAppender.RollingMode.Composite;
            // With a non-static name, log4net adds the roll suffix to the active file name instead
            // of renaming old files away from a fixed name.
            roller.StaticLogFileName = false;
            roller.ActivateOptions();

            hierarchy.Root.AddAppender(roller);

            hierarchy.Root.Level = Level.All;
            hierarchy.Configured = true;
            
            // GetLogger(Type) names the logger after the type's full name, and the %c pattern
            // prints that name in every line.
            _logger = log4net.LogManager.GetLogger(typeof(string));
        }

        public void LogInfo(LogData value)
        {
            _logger.Info(value.Message);
        }

        public void LogError(LogData value)
        {
            _logger.Error(value.Message);
        }

        public void LogWarning(LogData value)
        {
            _logger.Warn(value.Message);
        }
    }
}
