/*
 * Pairs a uint user tile count with a DalmevelBool preferred-layout flag.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestEventLayout : IEvdaFenRequest
    {
        public uint numUserTiles;
        public DalmevelBool isPreferredLayout;
    }
}
