/*
 * Connectivity record returned by request, built from inline fixed-size string buffers plus
 * DalmevelBool flags and a proxy type. Its buffers are smaller than in the sign-in input record:
 * the proxy addresses hold 128 characters here against 1024 there, and the ports 8 against 64.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestConnectivityInfo : IEvdaFenRequest
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 192)]
        public string serverAddress;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string serverPort;
        /// <summary>
        /// serverSecured sits between the port and vmIdentity, so this layout and the sign-in input
        /// record are not interchangeable.
        /// </summary>
        public DalmevelBool serverSecured;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string vmIdentity;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 190)]
        public string userName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string portalAddress;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string portalVersion;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
        public string locationTag;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string dalmevelProxyAddress;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string dalmevelProxyPort;
        /// <summary>
        /// guestLogin falls between the proxy port and the external IP buffer, so field order must
        /// match the native side exactly.
        /// </summary>
        public DalmevelBool guestLogin;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        public string clientExternalIPAddress;
        public EvdaFenProxyType proxyType;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string reverseProxyAddress; /* If the value of proxyType is EVDAFEN_PROXY_TYPE_REVERSE additionally we will return MovieServer ReverseProxy Address and port */

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string reverseProxyPort;
    }
}
