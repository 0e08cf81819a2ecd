using System;
using System.Collections.Generic;
using System.Text;

namespace EvdaFen.Net
{
    /// <summary>
    /// Conversions between the structures' fixed byte buffers and strings. The native client
    /// writes UTF-8 text, each string ended by a NUL.
    /// </summary>
    static class Common
    {
        /// <summary>
        /// Splits the buffer on NULs into its non-empty pieces: "ab\0\0cd\0" gives ["ab","cd"].
        /// </summary>
        public static String[] BytesToStringArray(Byte[] bytes)
        {
            if (bytes == null)
            {
                return null;
            }
            var pieces = new List<string>();
            var start = 0;
            for (int i = 0; i <= bytes.Length; i++)
            {
                if (i == bytes.Length || bytes[i] == 0)
                {
                    if (i > start)
                    {
                        pieces.Add(Encoding.UTF8.GetString(bytes, start, i - start));
                    }
                    start = i + 1;
                }
            }
            return pieces.ToArray();
        }

        /// <summary>
        /// Packs the strings into slots of len bytes; each slot keeps at most len - 1 bytes, so it
        /// stays NUL-ended.
        /// </summary>
        public static Byte[] StringArrayToBytes(String[] str, int len)
        {
            if (str == null)
            {
                return null;
            }
            var bytes = new Byte[str.Length * len];
            for (int i = 0; i < str.Length; i++)
            {
                var encoded = Encoding.UTF8.GetBytes(str[i] ?? string.Empty);
                Array.Copy(encoded, 0, bytes, i * len, Math.Min(encoded.Length, len - 1));
            }
            return bytes;
        }

        /// <summary>
        /// The text up to the first NUL within the first len bytes.
        /// </summary>
        public static String BytesToString(Byte[] bytes, int len)
        {
            if (bytes == null)
            {
                return null;
            }
            len = Math.Min(len, bytes.Length);
            var end = Array.IndexOf(bytes, (byte) 0, 0, len);
            return Encoding.UTF8.GetString(bytes, 0, end < 0 ? len : end);
        }

        /// <summary>
        /// A zero-filled buffer of len bytes holding at most len - 1 bytes of the text.
        /// </summary>
        public static Byte[] StringToBytes(String str, int len)
        {
            var bytes = new Byte[len];
            if (str != null)
            {
                var encoded = Encoding.UTF8.GetBytes(str);
                Array.Copy(encoded, bytes, Math.Min(encoded.Length, len - 1));
            }
            return bytes;
        }
    }
}
