/*
 * A network status that passes its availability flag and requested URL unchanged to
 * NetworkStatusBase and adds no members of its own.
 */
namespace Minolor.Common.Network
{
    public class InternetNetworkStatus : NetworkStatusBase
    {
        public InternetNetworkStatus(bool isAvailable, string requestedUrl) : base (isAvailable, requestedUrl)
        {
        }
    }
}
