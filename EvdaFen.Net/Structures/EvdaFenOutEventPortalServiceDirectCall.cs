/*
 * Portal direct-call response: request type, error, HTTP status code and request ID, in that
 * order.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{

    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventPortalServiceDirectCall
    {
        public EvdaFenPortalServiceTypeRequest typeRequest;
        public EvdaFenError error;
        public uint httpStatusCode;
        public uint requestId;
    }

}
