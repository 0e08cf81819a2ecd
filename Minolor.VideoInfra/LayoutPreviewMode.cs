/*
 * Preview layouts valued 0 to 2, then OTHER at 4, so 3 names no member.
 */
namespace Minolor.VideoInfra
{
    public enum LayoutPreviewMode
    {
        NONE,
        PIP,
        DOCK,
        OTHER = 4
    }
}
