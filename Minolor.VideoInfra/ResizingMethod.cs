/*
 * Resize directions valued 0 to 2 in declaration order.
 */
namespace Minolor.VideoInfra
{
    public enum ResizingMethod
    {
        HORIZONTAL,
        VERTICAL,
        DIAGONAL
    }
}
