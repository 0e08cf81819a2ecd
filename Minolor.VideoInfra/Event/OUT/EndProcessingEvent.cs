/*
 * Empty event type; nothing beyond its class is carried.
 */
namespace Minolor.VideoInfra.Event.OUT
{
    public class EndProcessingEvent : VendorEventBase
    {
    }
}
