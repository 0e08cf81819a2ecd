/*
 * Statistics record whose URI and name are raw inline byte spans of 257 and 128 bytes, not
 * marshaled strings. Getname and Geturi pin their span and decode it through ReadString. The
 * nested structs reserve that space only through their Size setting.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct EvdaFenParticipantStatistics
    {
        [StructLayout(LayoutKind.Sequential, Size = 257, CharSet = CharSet.Unicode)]
        [System.Runtime.CompilerServices.UnsafeValueType]
        public struct URI
        {
            public byte FixedElementField;
        }

        [StructLayout(LayoutKind.Sequential, Size = 128, CharSet = CharSet.Unicode)]
        [System.Runtime.CompilerServices.UnsafeValueType]
        public struct Name
        {
            public byte FixedElementField;
        }
        private URI uri;
        private Name name;
        public DalmevelRect videoResolution;
        public uint videoKBitsPerSecRecv;
        public uint audioKBitsPerSecRecv;
        public uint firs;
        public uint nacks;
        public uint videoFrameRate;
        public uint videoDecodedFrameRate;
        public uint videoDisplayedFrameRate;

        /// <summary>
        /// The name and URI spans hold NUL-ended UTF-8.
        /// </summary>
        public unsafe string Getname()
        {
            // fixed pins the field so the raw pointer stays valid while ReadString scans the
            // bytes.
            fixed (Name* p = &name)
            {
                return ReadString((byte*) p, 128);
            }
        }

        public unsafe string Geturi()
        {
            fixed (URI* p = &uri)
            {
                return ReadString((byte*) p, 257);
            }
        }

        /// <summary>
        /// Stops at the first zero byte but never reads past size, so an unterminated 128-byte name
        /// still yields all 128 bytes. For example, bytes 'A', 'B', 0 give length 2 and decode as
        /// UTF-8 to "AB".
        /// </summary>
        private static unsafe string ReadString(byte* p, int size)
        {
            var length = 0;
            while (length < size && p[length] != 0) length++;
            return new string((sbyte*) p, 0, length, System.Text.Encoding.UTF8);
        }
    }
}
