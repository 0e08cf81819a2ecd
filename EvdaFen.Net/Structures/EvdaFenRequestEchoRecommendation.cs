using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    #region EvdaFenRequestEchoRecommendation

    /// <summary>
    /// Both device indexes are zero-based.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestEchoRecommendation : IEvdaFenRequest
    {
        public uint speakerIndex; /**< The index of the recommended speaker device. >=0 */
        public uint micIndex; /**< The index of the recommended microphone device. >=0 */
        public DalmevelBool echoDisabled; /**< Whether the AEC is disabled. */
    }

    #endregion
}
