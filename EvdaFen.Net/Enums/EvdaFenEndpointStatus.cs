/*
 * Endpoint status, going from inactive (0) through registered (1) to active (2).
 */
namespace EvdaFen.Net.Enums
{
    public enum EvdaFenEndpointStatus
    {
        EVDAFEN_ENDPOINT_STATUS_INACTIVE = 0,
        EVDAFEN_ENDPOINT_STATUS_REGISTERED = 1,
        EVDAFEN_ENDPOINT_STATUS_ACTIVE = 2,
    }
}
