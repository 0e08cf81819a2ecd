/*
 * Network status for a requested URL, passing availability and the URL to the shared base.
 */
namespace Minolor.Common.Network
{
    public class UrlNetworkStatus : NetworkStatusBase
    {
        public UrlNetworkStatus(bool isAvailable, string requestedUrl)
            : base(isAvailable, requestedUrl)
        {
        }
    }
}
