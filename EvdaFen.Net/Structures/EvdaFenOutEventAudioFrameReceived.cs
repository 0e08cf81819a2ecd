using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// The frame follows the URI and the two uints inline.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventAudioFrameReceived
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
        public string participantURI; /**< URI of the participant to which this audio frame belongs. */
        public uint sourceId; /**< SourceId of the participant for which the audio stream arrives. <br> >0 */
        public uint viewPriority; /**< View priority of the audio/video stream. <br> >=0 */
        public EvdaFenAudioFrame frame; /**< Received audio frame. <br> No constraint */
    }
}
