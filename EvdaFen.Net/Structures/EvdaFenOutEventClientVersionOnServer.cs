/*
 * Result record pairing an EvdaFenError with a tag of up to 31 characters and an installer URI of
 * up to 256, both inline.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventClientVersionOnServer
    {
        public EvdaFenError error;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string currentTag;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
        public string installerUri;
    }
}
