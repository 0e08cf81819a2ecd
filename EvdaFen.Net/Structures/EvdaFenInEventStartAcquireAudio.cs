/*
 * Input record holding a single uint named visible.
 */
namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventStartAcquireAudio : IEvdaFenInEvent
    {
        public uint visible;
    }
}
