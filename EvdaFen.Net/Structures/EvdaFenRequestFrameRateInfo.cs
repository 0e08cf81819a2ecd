using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// Each of the three rates is given in frames per second.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestFrameRateInfo : IEvdaFenRequest
    {
        public uint captureFrameRate; /**< The capture frame rate in fps. >0 */
        public uint encodeFrameRate; /**< The encode frame rate in fps. >0 */
        public uint sendFrameRate; /**< The network send frame rate in fps. >0 */
    }
}
