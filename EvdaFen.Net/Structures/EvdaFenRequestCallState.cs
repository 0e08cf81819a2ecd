/*
 * Carries a single EvdaFenCallState value for a request result.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestCallState : IEvdaFenRequest
    {
        public EvdaFenCallState callState;
    }
}
