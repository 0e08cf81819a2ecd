using System;
using System.Security.Cryptography;
using System.Text;

namespace Minolor.Core.Cryptography
{
    /// <summary>
    /// Encrypts text for the current Windows user (DPAPI), as the exception handler stores its copy in
    /// isolated storage; the result is Base64.
    /// </summary>
    public static class EncryptionManager
    {
        public static string Encrypt(string text)
        {
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(text), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }
    }
}
