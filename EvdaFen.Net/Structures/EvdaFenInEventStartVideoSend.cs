/*
 * Input record holding width, height and frame rate as uints.
 */
namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventStartVideoSend : IEvdaFenInEvent
    {
        public uint width;
        public uint height;
        public uint frameRate;
    }
}
