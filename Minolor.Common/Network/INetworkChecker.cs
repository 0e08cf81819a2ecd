/*
 * Synchronous checks that return a bool: for a URL, for internet access through a URL, and for TCP
 * and UDP ports.
 */
namespace Minolor.Common.Network
{
    public interface INetworkChecker
    {
        bool CheckUrl(string url);

        bool HasInternet(string url);

        bool CheckUrlTcpPort(string url, int port);

        bool CheckUrlUDPPort(string url, int port);
    }
}
