/*
 * Carries one DalmevelBool stating whether the endpoint is licensed.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestGetLicensedStatus : IEvdaFenRequest
    {
        public DalmevelBool isLicensed;
    }
}
