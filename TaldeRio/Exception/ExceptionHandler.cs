/*
 * Handles exceptions by serializing the exception data to XML, logging it as an error under
 * "exception", and writing an encrypted copy to isolated storage.
 */
#region

using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Minolor.Common.Helpers;
using Minolor.Common.IO;
using Minolor.Common.Log;
using Minolor.Core.Exception;

#endregion

namespace TaldeRio.Exceptions
{
    public class ExceptionHandler : IExceptionHandler, IExceptionHandlerAsync
    {
        public void Handle(ExceptionData data)
        {
            LogException(data);
        }

        private static readonly object _locker = new object();

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent calls log and write one
        /// at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void LogException(ExceptionData exception)
        {
            string data = XmlHelper.SerializeToXElement<ExceptionData>(exception).ToString();

            string encryptedMessage =
                Minolor.Core.Cryptography.EncryptionManager.Encrypt(data);

            // The log gets the plain XML, while isolated storage gets only the encrypted form.
            LogManager.Instance.LogError(new LogData("exception", data));
            IsolatedStorage.WriteToIsolated(encryptedMessage);
        }

        public Task HandleTaskAsync(ExceptionData data)
        {
            return null;
        }
    }
}
