/*
 * Converts between byte buffers of zero-terminated UTF-8 text and strings, builds random tokens,
 * hashes and hex-encodes text, and tests strings against patterns. The readers decode to UTF-16
 * and then stop or split at NUL chars. The writers fill fixed-size, zero-padded slots and leave
 * the last byte of each slot zero. GetRandomString draws from a cryptographic generator; in its
 * MD5 mode it hashes that draw together with the time through ComputeMD5 and GetHex. Most methods
 * catch any exception, log it through Log.SetException and return null or an empty value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Minolor.Common.Loggers;

namespace Minolor.Common.Helpers
{
    using Log = Minolor.Common.Loggers.Log;

    public static class ApplicationHelper
    {
        /// <summary>
        /// Splits a UTF-8 buffer into the non-empty texts between NUL chars, so leading NULs and
        /// runs of NULs add no empty entries. Example: "ab", two zero bytes, then "c" gives ["ab",
        /// "c"]. A null buffer gives null, and an empty or all-zero buffer gives an empty array.
        /// </summary>
        public static String[] BytesToStringArray(Byte[] bytes)
        {
            try
            {
                if (bytes == null)
                {
                    return null;
                }
                var newBytes = Encoding.Convert(Encoding.UTF8, Encoding.Unicode, bytes);
                var chars = Encoding.Unicode.GetChars(newBytes);
                var str = new List<string>();
                var startIndex = 0;
                bool texting = false;
                for (int i = 0; i < chars.Length; i++)
                {
                    // startIndex moves only when a text ends, so it always points at the entry
                    // being built; texting records whether the previous char belonged to a text.
                    if (chars[i] == 0)
                    {
                        if (texting)
                        {
                            startIndex++;
                        }
                        texting = false;
                    }
                    else
                    {
                        if (!texting)
                        {
                            str.Add("");
                        }
                        str[startIndex] += chars[i].ToString();
                        texting = true;
                    }
                }

                return str.ToArray();
            }
            catch (Exception e)
            {
                Log.SetException(99629, "APPLICATION_HELPER_BYTE_TO_STRING_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, e.Message, e.StackTrace);
                return Enumerable.Empty<string>().ToArray();
            }
        }

        /// <summary>
        /// Returns the text before the first NUL. Example: "hi", a zero byte, then "x" gives "hi".
        /// A null buffer, an empty one or one that starts with NUL gives null, not an empty string.
        /// </summary>
        public static String BytesToString(Byte[] bytes, int len)
        {
            try
            {
                if (bytes == null)
                {
                    return null;
                }
                Byte[] newBytes = Encoding.Convert(Encoding.UTF8,
                              Encoding.Unicode, bytes);
                int count = Encoding.Unicode.GetCharCount(newBytes);
                char[] chars = Encoding.Unicode.GetChars(newBytes);
                int i;
                // The loop has an empty body: i stops at the first NUL, or at count if there is
                // none.
                for (i = 0; i < count && chars[i] != '\0'; i++) ;
                if (i > 0)
                {
                    // UTF-16 stores each char in two bytes, so i chars span i * 2 bytes.
                    return Encoding.Unicode.GetString(newBytes, 0, i * 2);
                }

                return null;
            }
            catch (Exception e)
            {
                Log.SetException(99629, "APPLICATION_HELPER_BYTE_TO_STRING_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, e.Message, e.StackTrace);
                return null;
            }

        }

        /// <summary>
        /// Copies at most len - 1 UTF-8 bytes into a new array of exactly len bytes, so the last
        /// byte stays zero as a terminator. Example: "abc" with len 3 gives a, b, 0. A negative len
        /// makes the allocation throw, which is logged and returns null.
        /// </summary>
        public static Byte[] StringToBytes(String str, int len)
        {
            try
            {
                if (str == null)
                {
                    return null;
                }
                Byte[] tmpBytes = Encoding.UTF8.GetBytes(str);
                Byte[] bytes = new Byte[len];
                for (int i = 0; i < len - 1 && i < tmpBytes.Length; i++)
                {
                    bytes[i] = tmpBytes[i];
                }
                return bytes;

            }
            catch (Exception e)
            {
                Log.SetException(99630, "APPLICATION_HELPER_STRING_TO_BYTE_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, e.Message, e.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Packs the strings into slots of len bytes each, with string i starting at byte i * len.
        /// Each char is cast to a byte, which keeps only the low eight bits of its UTF-16 value.
        /// Example: ["ab", "xyz"] with len 3 gives a, b, 0, x, y, 0.
        /// </summary>
        public static Byte[] StringArrayToBytes(String[] str, int len)
        {
            try
            {
                if (str == null)
                {
                    return null;
                }
                var bytes = new Byte[str.Length * len];
                for (int i = 0; i < str.Length; i++)
                {
                    for (int j = 0; j < str[i].Length; j++)
                    {
                        bytes[j + (i * len)] = (Byte)str[i][j];
                        // Stopping after index len - 2 copies at most len - 1 chars, so the slot's
                        // last byte stays zero.
                        if (j == (len - 2))
                        {
                            break;
                        }
                    }
                }
                return bytes;
            }
            catch (Exception e)
            {
                Log.SetException(99630, "APPLICATION_HELPER_STRING_TO_BYTE_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, e.Message, e.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Uses the same scan as BytesToString, but returns an empty string instead of null when no
        /// text comes before the first NUL or the input is null. A null input makes
        /// Encoding.Convert throw, and that is logged.
        /// </summary>
        public static String UnicodeStringFromUtf8Array(byte[] bytUTF8)
        {
            try
            {
                byte[] newBytes = Encoding.Convert(Encoding.UTF8,
                              Encoding.Unicode, bytUTF8);
                int count = Encoding.Unicode.GetCharCount(newBytes);
                char[] chars = Encoding.Unicode.GetChars(newBytes);
                int i;
                for (i = 0; i < count; i++)
                {
                    if (chars[i] == '\0')
                    {
                        break;
                    }
                }

                return Encoding.Unicode.GetString(newBytes, 0, i * 2);
            }
            catch (Exception e)
            {
                Log.SetException(99629, "APPLICATION_HELPER_BYTE_TO_STRING_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, e.Message, e.StackTrace);
                return String.Empty;
            }
        }
        /// <summary>
        /// With MD5 true the result is the first length hex digits of the MD5 of a ten-char random
        /// string plus the current time in round-trip format. That hex has 32 chars, so a length
        /// above 32 throws, is logged and gives an empty string. With MD5 false the result is
        /// length chars taken from the 62 letters and digits.
        /// </summary>
        public static String GetRandomString(int length, bool MD5 = true)
        {
            try
            {
                if (MD5)
                {
                    var A = GetRandomString(10, false);
                    var B = DateTime.Now;
                    return GetHex(ComputeMD5(A + B.ToString("o"))).Substring(0, length);
                }
                else
                {
                    const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
                    int len = chars.Length;

                    var stringChars = new char[length];
                    for (int i = 0; i < length; i++)
                    {
                        int index = NextRandomIndex(len);

                        stringChars[i] = chars[index];
                    }

                    return new String(stringChars);
                }
            }
            catch (Exception e)
            {
                Log.SetException(99631, "APPLICATION_HELPER_RANDOM_STRING_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, e.Message, e.StackTrace);
                return String.Empty;
            }
        }
        private static RandomNumberGenerator random = RandomNumberGenerator.Create();

        /// <summary>
        /// Reads four random bytes as an unsigned value and takes it modulo max. Example: 1000 with
        /// max 62 gives 8, which picks 'I'. A max of zero makes the modulo throw.
        /// </summary>
        private static int NextRandomIndex(int max)
        {
            var buffer = new byte[4];
            random.GetBytes(buffer);
            return (int)(BitConverter.ToUInt32(buffer, 0) % (uint)max);
        }

        public static Byte[] ComputeMD5(String str)
        {
            try
            {
                MD5 md5 = MD5.Create();
                // ASCII encoding replaces each char outside the ASCII range with a question mark
                // before hashing.
                Byte[] byteStr = Encoding.ASCII.GetBytes(str);
                Byte[] hash = md5.ComputeHash(byteStr);

                return hash;
            }
            catch (Exception e)
            {
                Log.SetException(99005, "APPLICATION_HELPER_COMPUTE_MD5_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, e.Message, e.StackTrace);
                return Enumerable.Empty<byte>().ToArray();
            }
        }

        /// <summary>
        /// Each byte becomes two lowercase hex digits, so 16 MD5 bytes give 32 chars. A null array
        /// is logged and gives an empty string.
        /// </summary>
        public static String GetHex(Byte[] bytes)
        {
            try
            {
                StringBuilder sb = new StringBuilder(bytes.Length * 2);
                foreach (var b in bytes)
                {
                    sb.AppendFormat("{0:x2}", b);
                }

                return sb.ToString();
            }
            catch (Exception e)
            {
                Log.SetException(99629, "APPLICATION_HELPER_BYTE_TO_STRING_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, e.Message, e.StackTrace);
                return String.Empty;
            }
        }

        public static bool IsValidMailAddres(string emailAddress)
        {
            // The pattern has no anchors, so a match anywhere in the text is enough. A null
            // address throws ArgumentNullException, which nothing here catches.
            var regexItem = new Regex("(\\w|[\\.\\-])+@(\\w|[\\-]+\\.)*(\\w|[\\-]){1,63}\\.[a-zA-Z]{2,4}");
            return regexItem.IsMatch(emailAddress);
        }

        /// <summary>
        /// Returns true when text holds any char other than 0 to 9. It returns false for an empty
        /// string or for one made only of those digits.
        /// </summary>
        public static bool IsDigitText(string text)
        {
            var regexItem = new Regex("[^0-9]");
            return regexItem.IsMatch(text);

        }

    }


}
