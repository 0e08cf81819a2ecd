/*
 * Pairs a uint string ID with an IntPtr that carries only the address of the text, not its
 * characters.
 */
using System;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestGetDisplayString : IEvdaFenRequest
    {
        public uint enumStringID;
        public IntPtr StringDisplayText;
    }
}
