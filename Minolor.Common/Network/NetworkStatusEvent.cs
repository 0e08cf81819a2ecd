/*
 * An EventBase specialised for NetworkStatusBase, carrying a Dependency attribute that names
 * itself as both types.
 */
using Minolor.Common.ServiceLocators;

namespace Minolor.Common.Network
{
    [Dependency(typeof(NetworkStatusEvent), typeof(NetworkStatusEvent), true)]
    public class NetworkStatusEvent : Event.EventBase<NetworkStatusBase>
    {
    }
}
