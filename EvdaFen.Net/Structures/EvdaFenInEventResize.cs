/*
 * Input event giving a new position and size as four unsigned values.
 */
namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventResize : IEvdaFenInEvent
    {
        public uint x;
        public uint y;
        public uint width;
        public uint height;
    }
}
