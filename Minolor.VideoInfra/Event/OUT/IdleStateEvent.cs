/*
 * Carries no state data; the class has no members.
 */
namespace Minolor.VideoInfra.Event.OUT
{
    public class IdleStateEvent : VendorEventBase
    {
    }
}
