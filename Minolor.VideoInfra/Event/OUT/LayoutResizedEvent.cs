/*
 * No size values travel with this empty event type.
 */
namespace Minolor.VideoInfra.Event.OUT
{
    public class LayoutResizedEvent : VendorEventBase
    {
    }
}
