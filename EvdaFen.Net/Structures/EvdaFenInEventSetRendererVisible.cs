/*
 * Input event whose single flag shows or hides the renderer.
 */
namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventSetRendererVisible : IEvdaFenInEvent
    {
        public Enums.DalmevelBool visible;
    }
}
