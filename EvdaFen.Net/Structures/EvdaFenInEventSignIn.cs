/*
 * Sign-in input record marshaled to native code as one flat sequential block. Each string field is
 * an inline fixed-size character buffer, not a pointer, so the record's size is fixed whatever the
 * strings hold.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// Declaration order is the binary layout, so reordering, adding or resizing any field moves
    /// every later offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenInEventSignIn : IEvdaFenInEvent
    {
        /// <summary>
        /// ByValTStr keeps at most SizeConst minus one characters plus a terminator, so a
        /// 200-character address is cut to 191.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 192)]
        public string serverAddress;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string serverPort;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 190)]
        public string userName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
        public string portalAccessKey;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string portalAddress;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string portalVersion;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string vmIdentity;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
        public string locationTag;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        public string clientExternalIPAddress;

        public EvdaFenProxyType proxyType;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string dalmevelProxyAddress;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string dalmevelProxyPort;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string reverseProxyAddress;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string reverseProxyPort;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string passphrase;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string externalAccessToken;

        /// <summary>
        /// numberProxies and emcpSecured are plain uint values, not DalmevelBool, unlike the three
        /// flags that follow.
        /// </summary>
        public uint numberProxies;
        public uint emcpSecured;
        public DalmevelBool guestLogin;
        public DalmevelBool showDialpad;
        public DalmevelBool showStartmeeting;
        public uint guestId;
        public EvdaFenClientType clientType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string cookie;
    }
}
