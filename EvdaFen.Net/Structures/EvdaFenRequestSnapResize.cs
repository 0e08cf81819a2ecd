using System;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// Asks the client to snap a requested window size to one its layout fits, within the
    /// minimum and maximum, resizing along sizingmethod (an EvdaFenResizingMethod number).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestSnapResize : IEvdaFenRequest
    {
        public UInt32 width;
        public UInt32 height;
        public UInt32 curWidth;
        public UInt32 curHeight;
        public UInt32 minWidth;
        public UInt32 minHeight;
        public UInt32 maxWidth;
        public UInt32 maxHeight;
        public Int32 sizingmethod;
    }
}
