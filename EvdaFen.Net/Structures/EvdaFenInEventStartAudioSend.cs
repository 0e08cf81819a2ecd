/*
 * Input record holding bps, sampling rate and frame duration as uints.
 */
namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventStartAudioSend : IEvdaFenInEvent
    {
        public uint bps;
        public uint samplingRate;
        public uint frameDuration;
    }
}
