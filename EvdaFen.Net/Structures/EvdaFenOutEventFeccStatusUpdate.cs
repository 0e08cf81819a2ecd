/*
 * Pairs a FECC status code with a URI of up to 256 characters held inline.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventFeccStatusUpdate
    {
        public EvdaFenFeccStatusCode statusCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
        public string curFeccUri;
    }

}
