/*
 * Holds the four fields every portal service response here begins with: request type, error, HTTP
 * status and request ID.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventPortalServiceMandatoryPart
    {
        public EvdaFenPortalServiceTypeRequest typeRequest;
        public EvdaFenError error;
        public uint httpStatusCode;
        public uint requestId;
    }
}
