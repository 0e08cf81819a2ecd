/*
 * Input event that shows or hides one renderer icon.
 */
namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventRendererShowIcon : IEvdaFenInEvent
    {
        public Enums.EvdaFenRendererIcon rendererIcon;
        public Enums.DalmevelBool setVisible;
    }
}
