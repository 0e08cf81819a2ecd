/*
 * Memberless event type; it names no device, only its type matters.
 */
namespace Minolor.VideoInfra.Event.OUT
{
    public class DeviceNotSelectedEvent : VendorEventBase
    {
    }
}
