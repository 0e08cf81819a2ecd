/*
 * Carries a LID of at most 128 characters in a 129-character inline buffer.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestGetLid : IEvdaFenRequest
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
        public string LID;
    }
}
