/*
 * Empty event type with no data beyond its class.
 */
namespace Minolor.VideoInfra.Event.IN
{
    public class LeaveEvent : VendorEventBase
    {
    }
}
