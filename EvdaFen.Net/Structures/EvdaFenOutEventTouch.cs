/*
 * Touch record: a uint count, signed x and y positions, and the touch state.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventTouch
    {
        public uint count;
        public int xPos;
        public int yPos;
        public EvdaFenTouchState state;
    }
}
