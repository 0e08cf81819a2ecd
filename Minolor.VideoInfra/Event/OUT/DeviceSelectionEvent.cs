/*
 * Has no fields, so no selected device travels with it.
 */
namespace Minolor.VideoInfra.Event.OUT
{
    public class DeviceSelectionEvent : VendorEventBase
    {
    }
}
