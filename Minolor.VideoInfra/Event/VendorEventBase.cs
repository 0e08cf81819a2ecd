/*
 * Abstract, memberless base from which the event classes here derive.
 */
namespace Minolor.VideoInfra.Event
{
    public abstract class VendorEventBase
    {
    }
}
