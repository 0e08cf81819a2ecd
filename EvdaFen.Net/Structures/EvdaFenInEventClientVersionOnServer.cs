/*
 * Input event carrying a portal URI of up to 256 characters, the client type and a user-initiated
 * flag.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventClientVersionOnServer : IEvdaFenInEvent
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)] 
        public string portalUri;
        public Enums.EvdaFenClientType clientType;
        public Enums.DalmevelBool userInitiated;
    }
}
