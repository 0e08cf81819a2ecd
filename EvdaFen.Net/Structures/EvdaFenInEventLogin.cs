/*
 * Login event carrying a portal URI and password of up to 256 characters each, a user name of up
 * to 127, and the client type.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventLogin : IEvdaFenInEvent
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)] 
        public string portalUri;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] 
        public string userName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)] 
        public string userPass;
        public Enums.EvdaFenClientType clientType;
    }
}
