/*
 * Carries a native window handle as an IntPtr, copied as an address only.
 */
using System;
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventFloatingWindow
    {
        public IntPtr window;
    }
}
