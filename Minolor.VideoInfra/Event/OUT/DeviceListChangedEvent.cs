/*
 * Carries no device list; the class declares no members.
 */
namespace Minolor.VideoInfra.Event.OUT
{
    public class DeviceListChangedEvent : VendorEventBase
    {
    }
}
