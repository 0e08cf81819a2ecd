/*
 * Input event holding the number of preferred participants for layout.
 */
namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventLayout : IEvdaFenInEvent
    {
        public uint numPreferred;
    }
}
