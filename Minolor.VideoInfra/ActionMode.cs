/*
 * Two action kinds: FECC is 0, and PIN has the explicit value 100.
 */
namespace Minolor.VideoInfra
{
    public enum ActionMode
    {
        FECC,
        PIN = 100
    }
}
