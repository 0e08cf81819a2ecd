/*
 * Carries no fields; only its type distinguishes it from other events.
 */
namespace Minolor.VideoInfra.Event.IN
{
    public class CancelEvent : VendorEventBase
    { }
}
