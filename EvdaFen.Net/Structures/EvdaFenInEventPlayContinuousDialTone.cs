/*
 * Input event that holds one byte identifying the continuous dial tone.
 */
namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventPlayContinuousDialTone : IEvdaFenInEvent
    {
        public byte tone;
    }
}
