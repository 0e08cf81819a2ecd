/*
 * Label kinds: SELF_VIEW is 0; MAX is 1, the number of members before it.
 */
namespace Minolor.VideoInfra
{
    public enum LabelType
    {
        SELF_VIEW,
        MAX
    }
}
