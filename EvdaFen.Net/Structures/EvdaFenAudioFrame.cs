/*
 * Audio frame fields: energy, bps, sampling rate, channel count and sample count.
 */
namespace EvdaFen.Net.Structures
{
    public struct EvdaFenAudioFrame
    {
        public uint energy;
        public uint bps;
        public uint samplingRate;
        public uint channels;
        public uint samples;
        public byte data;
    }
}
