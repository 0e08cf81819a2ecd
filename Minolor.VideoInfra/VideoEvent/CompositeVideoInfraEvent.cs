/*
 * Closes the generic EventBase over VendorEventBase and adds no members of its own.
 */
using Minolor.Common.Event;
using Minolor.VideoInfra.Event;

namespace Minolor.VideoInfra.VideoEvent
{
    public class CompositeVideoInfraEvent : EventBase<VendorEventBase>
    {

    }
}
