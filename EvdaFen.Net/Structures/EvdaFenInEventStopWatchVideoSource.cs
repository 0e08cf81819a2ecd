/*
 * Input record naming the EvdaFenMediaSource whose watch should stop.
 */
namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventStopWatchVideoSource : IEvdaFenInEvent
    {
        public EvdaFenMediaSource source;
    }
}
