/*
 * Three endpoint states valued 0 to 2; the default value is INACTIVE.
 */
namespace Minolor.VideoInfra
{
    public enum EndpointStatus
    {
        INACTIVE,
        REGISTERED,
        ACTIVE
    }
}
