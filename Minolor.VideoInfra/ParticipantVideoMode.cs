/*
 * Three participant video modes, with DOCK as the zero default.
 */
namespace Minolor.VideoInfra
{
    public enum ParticipantVideoMode
    {
        DOCK,
        PINHIGH,
        PINLOW
    }
}
