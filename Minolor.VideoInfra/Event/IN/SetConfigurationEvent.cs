/*
 * Holds no configuration values; the class itself is the signal.
 */
using Minolor.Common.Event;

namespace Minolor.VideoInfra.Event.IN
{
    public class SetConfigurationEvent : VendorEventBase
    {
    }
}
