/*
 * Memberless event type with no payload beyond its class.
 */
namespace Minolor.VideoInfra.Event.OUT
{
    public class LogicSartedEvent : VendorEventBase
    {
    }
}
