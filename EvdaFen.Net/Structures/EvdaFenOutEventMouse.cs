/*
 * Mouse record: button, click count, signed x and y positions, four DalmevelBool modifier keys and
 * three signed scroll deltas, laid out in exactly this order.
 */
using System;
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventMouse
    {
        public uint button;
        public uint count;
        public int xPos;
        public int yPos;
        public DalmevelBool shift;
        public DalmevelBool ctrl;
        public DalmevelBool alt;
        public DalmevelBool command;
        public Int32 scrollDeltaX; 
	    public Int32 scrollDeltaY;
	    public Int32 scrollDeltaZ;
    }
}
