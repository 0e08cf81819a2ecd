/*
 * Empty subclass of VendorEventBase; handlers can identify it by type alone.
 */
using Minolor.Common.Event;

namespace Minolor.VideoInfra.Event.IN
{
    public class HangupIncommingCallEvent : VendorEventBase
    {
    }
}
