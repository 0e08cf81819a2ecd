using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// The data field is one byte that marks where the frame payload begins. The real payload of
    /// size bytes follows it in native memory. Copying this struct by value brings back only the
    /// first byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenInEventVideoFrame : IEvdaFenInEvent
    {
        public uint width; /**< Client-defined width of the frame. <br> >0 */
        public uint height; /**< Client-defined height of the frame. <br> >0 */
        public uint format; /**< Client-defined format of the frame. <br> The client can use format for any bookkeeping. */
        public uint size; /**< Size of the data member (following) in bytes.<br> Should be assigned the value returned by calculateSize method. */
        public byte data; /**< Client-managed data. <br> Its size should be equal to the value returned by EvdaFenRequestCalculateVideoFrameSize. */
    }
}
