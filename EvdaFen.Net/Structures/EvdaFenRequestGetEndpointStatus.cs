/*
 * Carries a single EvdaFenEndpointStatus value named endPointStatus.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestGetEndpointStatus : IEvdaFenRequest
    {
        public EvdaFenEndpointStatus endPointStatus;
    }
}
