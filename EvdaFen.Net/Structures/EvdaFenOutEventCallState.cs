/*
 * Carries a single EvdaFenCallState value in a sequential layout.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventCallState
    {
        public EvdaFenCallState callState;
    }
}
