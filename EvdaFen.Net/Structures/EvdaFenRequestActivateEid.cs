/*
 * Carries a lacKey of at most 128 characters in a 129-character inline buffer.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestActivateEid : IEvdaFenRequest
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
        public string lacKey;
    }
}
