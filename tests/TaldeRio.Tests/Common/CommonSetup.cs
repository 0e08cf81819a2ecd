using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Minolor.Common.Context;
using Minolor.Common.Log;
using Minolor.Common.ServiceLocators;

namespace TaldeRio.Tests.Common
{
    /// <summary>
    /// What the program's start does before Minolor.Common is used: the host registers the
    /// [Dependency] types (IsolatedStorage, and so every log call, resolves the settings helper),
    /// and the session names the data and recorder directories.
    /// </summary>
    internal static class CommonSetup
    {
        private static string _dataDirectory;

        public static string Init()
        {
            lock (typeof(CommonSetup))
            {
                if (_dataDirectory != null)
                    return _dataDirectory;
                foreach (var type in typeof(IocContainer).Assembly.GetTypes())
                    foreach (DependencyAttribute dependency in type.GetCustomAttributes(typeof(DependencyAttribute), false))
                        if (dependency.Singletone)
                            IocContainer.Instance.RegisterInstance(dependency.ServiceType, dependency.ImplementationType);
                        else
                            IocContainer.Instance.Register(dependency.ServiceType, dependency.ImplementationType);
                var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Directory.CreateDirectory(dir);
                ClientContext.Current.Session[SessionKeys.DATA_DIRECTORY_SESSION_KEY] = dir;
                ClientContext.Current.Session[SessionKeys.RECORDER_DIRECTORY_SESSION_KEY] = dir;
                return _dataDirectory = dir;
            }
        }
    }

    /// <summary>The logger named in App.config's diagnostics; keeps what LogManager hands it.</summary>
    public class RecordingLogger : ILogger
    {
        private static readonly List<LogData> Entries = new List<LogData>();

        public static bool Received(LogData entry)
        {
            return SpinWait.SpinUntil(() => { lock (Entries) return Entries.Contains(entry); }, 5000);
        }

        public void LogInfo(LogData value) { lock (Entries) Entries.Add(value); }

        public void LogError(LogData value) { lock (Entries) Entries.Add(value); }

        public void LogWarning(LogData value) { lock (Entries) Entries.Add(value); }
    }
}
