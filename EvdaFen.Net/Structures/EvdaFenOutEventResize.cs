using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// Window dimensions as unsigned values, so they cannot be negative.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventResize
    {
        public uint width; /**< The width of the video window. */
        public uint height; /**< The height of the video window. */
    }
}
