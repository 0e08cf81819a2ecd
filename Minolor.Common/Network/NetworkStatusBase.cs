/*
 * Holds the outcome of an availability check: the requested URL and whether it was reachable.
 * PortNetworkStatus adds whether the checked port was TCP. Both values are fixed by the
 * constructor.
 */
using Minolor.Common.Data.Model;

namespace Minolor.Common.Network
{
    public class NetworkStatusBase
    {
        public NetworkStatusBase(bool isAvailable, string requestedUrl)
        {
            IsAvailable = isAvailable;
            RequestedUrl = requestedUrl;
        }

        public bool IsAvailable { get; private set; }

        public string RequestedUrl { get; private set; }
    }

    public class PortNetworkStatus : NetworkStatusBase
    {
        public PortNetworkStatus(bool isAvailable, string requestedUrl, bool isTcpPort)
            : base(isAvailable, requestedUrl)
        {
            IsTcpPort = isTcpPort;
        }

        public bool IsTcpPort { get; private set; }
    }
}
