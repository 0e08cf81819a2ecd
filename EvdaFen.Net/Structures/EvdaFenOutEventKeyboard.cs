/*
 * Keyboard record holding a key code and a count, both uint.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventKeyboard
    {
        public uint key;
        public uint count;
    }
}
