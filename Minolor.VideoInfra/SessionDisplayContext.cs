/*
 * Display contexts for conference, outgoing, incoming and idle; the zero default is CONF, not
 * IDLE.
 */
namespace Minolor.VideoInfra
{
    public enum SessionDisplayContext
    {
        CONF,
        OUT_CALL,
        IN_CALL,
        IDLE
    }
}
