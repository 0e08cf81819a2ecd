/*
 * Task-returning versions of the four INetworkChecker checks with the same parameters; await the
 * Task to get the bool result.
 */
using System.Threading.Tasks;

namespace Minolor.Common.Network
{
    public interface INetworkCheckerAsync
    {
        Task<bool> CheckUrlTaskAsync(string url);
        Task<bool> HasInternetTaskAsync(string url);
        Task<bool> CheckUrlTcpPortTaskAsync(string url, int port);
        Task<bool> CheckUrlUDPPortTaskAsync(string url, int port);
    }
}
