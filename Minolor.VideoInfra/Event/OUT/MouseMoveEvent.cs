/*
 * Carries no coordinates; the class declares no members.
 */
namespace Minolor.VideoInfra.Event.OUT
{
    public class MouseMoveEvent : VendorEventBase
    {
    }
}
