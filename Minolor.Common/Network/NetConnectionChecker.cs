/*
 * Tests whether a host is reachable, by ICMP ping or by opening a TCP or UDP socket to a port.
 * Each synchronous check catches any exception, logs it with its own numeric code and returns
 * false, so callers get a boolean and never an exception. The Task-returning variants run the
 * matching synchronous check on a thread-pool thread. The attributes pair both the synchronous and
 * the asynchronous checker interface with this class.
 */
using Minolor.Common.ServiceLocators;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;
using Minolor.Common.Loggers;

namespace Minolor.Common.Network
{
    [Dependency(typeof(INetworkChecker), typeof(NetConnectionChecker))]
    [Dependency(typeof(INetworkCheckerAsync), typeof(NetConnectionChecker))]
    public class NetConnectionChecker : INetworkChecker, INetworkCheckerAsync
    {
        /// <summary>
        /// Ping.Send uses its default timeout; a timeout or an unreachable host gives a non-Success
        /// status and false, while a name that cannot be resolved or a null url throws and is
        /// logged under 96603.
        /// </summary>
        public bool CheckUrl(string url)
        {
            try
            {
                var ping = new Ping();

                var response = ping.Send(url);

                return response.Status == IPStatus.Success;
            }
            catch (System.Exception ex)
            {
                Loggers.Log.SetException(96603, "NETWORK_CONNECTIONS_CHECK_URL_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Uses the same ping logic as CheckUrl and differs only in the code logged on failure,
        /// 96003.
        /// </summary>
        public bool HasInternet(string url)
        {
            try
            {
                var ping = new Ping();

                var response = ping.Send(url);

                return response.Status == IPStatus.Success;
            }
            catch (System.Exception ex)
            {
                Loggers.Log.SetException(96003, "NETWORK_CONNECTIONS_CHECK_INTERNET_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Connect returns only when a listener accepts the connection; a refused or unreachable
        /// port throws a SocketException, which ends in false.
        /// </summary>
        public bool CheckUrlTcpPort(string url, int port)
        {
            try
            {
                var tcpClient = new TcpClient();

                tcpClient.Connect(url, port);

                tcpClient.Close();

                return true;
            }
            catch (System.Exception ex)
            {
                Loggers.Log.SetException(96604, "NETWORK_CONNECTIONS_CHECK_URL_TCP_PORT_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// UdpClient.Connect sends no packet; it resolves the host and fixes the default remote
        /// endpoint, so this returns true whenever that succeeds.
        /// </summary>
        public bool CheckUrlUDPPort(string url, int port)
        {
            try
            {
                var udpClient = new UdpClient();

                udpClient.Connect(url, port);

                udpClient.Close();

                return true;
            }
            catch (System.Exception ex)
            {
                Loggers.Log.SetException(96605, "NETWORK_CONNECTIONS_CHECK_URL_UDP_PORT_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Runs the check on a thread-pool thread, so the calling thread is not blocked while
        /// the ping completes.
        /// </summary>
        public Task<bool> HasInternetTaskAsync(string url)
        {
            return Task.Run(() => HasInternet(url));
        }

        public Task<bool> CheckUrlTaskAsync(string url)
        {
            // Because the wrapped checks catch their own exceptions, these tasks complete with
            // false instead of faulting.
            return Task.Run(() => CheckUrl(url));
        }


        public Task<bool> CheckUrlTcpPortTaskAsync(string url, int port)
        {
            return Task.Run(() => CheckUrlTcpPort(url, port));
        }


        public Task<bool> CheckUrlUDPPortTaskAsync(string url, int port)
        {
            return Task.Run(() => CheckUrlUDPPort(url, port));
        }
    }
}
