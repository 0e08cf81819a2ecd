/*
 * Starts with the same four fields as the direct-call response, then adds a second EvdaFenError
 * named result.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventPortalServiceInviteToConference
    {
        public EvdaFenPortalServiceTypeRequest typeRequest;
        public EvdaFenError error;
        public uint httpStatusCode;
        public uint requestId;
        public EvdaFenError result;
    }
}
