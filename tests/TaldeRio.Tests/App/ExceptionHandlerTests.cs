using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Minolor.Common.IO;
using Minolor.Core.Exception;
using TaldeRio.Tests.Common;
using Xunit;

namespace TaldeRio.Tests.App
{
    /// <summary>
    /// A handled error as the program reports it: ExceptionManager hands it to the exception handler
    /// that App.config names (TaldeRio's ExceptionHandler), which keeps an encrypted XML copy in
    /// isolated storage.
    /// </summary>
    public class ExceptionHandlerTests
    {
        [Fact]
        public void AHandledErrorIsKeptEncryptedInIsolatedStorage()
        {
            CommonSetup.Init();
            var before = IsolatedStorage.ReadFileLines().Count();

            ExceptionManager.HandleException("Logout", new ExceptionBase("-1", new Exception("logout refused")));

            // The first encryption for a user makes that user's key pair, which on a new machine can
            // take many seconds.
            string line = null;
            Assert.True(SpinWait.SpinUntil(() => (line = IsolatedStorage.ReadFileLines().Skip(before).FirstOrDefault()) != null, 60000));
            var xml = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(line), null, DataProtectionScope.CurrentUser));
            Assert.Contains("<Source>Logout</Source>", xml);
            Assert.Contains("logout refused", xml);
        }
    }
}
