using System;
using System.IO;
using System.Linq;
using Minolor.Common;
using Minolor.Common.IO;
using Minolor.Common.Log;
using Xunit;
using Log = Minolor.Common.Loggers.Log;

namespace TaldeRio.Tests.Common
{
    public class LoggingTests
    {
        public LoggingTests()
        {
            CommonSetup.Init();
        }

        [Fact]
        public void EntriesGoToTheSessionLogAndHandledExceptionsAlsoToTheirFolder()
        {
            var mark = Guid.NewGuid().ToString("N");
            Log.SetInfolog(123, "hint", WhoisLog.Support, CategoryLog.Information, "info " + mark);
            Log.SetWarninglog(124, "hint", WhoisLog.developer, CategoryLog.Methods, "warning " + mark);
            Log.SetException(96001, "hint", WhoisLog.Support, CategoryLog.Exceptions, "error " + mark, "at Somewhere()");

            var log = Lines("taldeRio", mark);
            Assert.Contains(log, l => l.StartsWith("ISIF000123\t|") && l.EndsWith("|\tinfo " + mark));
            Assert.Contains(log, l => l.StartsWith("WPME000124\t|"));
            Assert.Contains(log, l => l.StartsWith("ESEP096001\t|"));
            Assert.Contains(Lines("taldeRioHEX", mark), l => l.StartsWith("ESEP096001\t|"));
            Assert.DoesNotContain(Lines("taldeRioUNEX", mark), l => true);
        }

        [Fact]
        public void LogManagerHandsEntriesToTheConfiguredLoggers()
        {
            var entry = new LogData("test", "an error for the loggers");
            LogManager.Instance.LogError(entry);

            Assert.True(RecordingLogger.Received(entry));
            Assert.Equal(LogType.Error, entry.Type);
        }

        private static string[] Lines(string folder, string mark)
        {
            var dir = Path.Combine(IsolatedStorage.GetMinolorIsolatedRootDirectory(), folder);
            return Directory.GetFiles(dir).SelectMany(File.ReadAllLines).Where(l => l.Contains(mark)).ToArray();
        }
    }
}
