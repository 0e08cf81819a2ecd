/*
 * Room link record: an EvdaFenError, the link state, and a server URI of up to 256 characters.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventRoomLink
    {
		public EvdaFenError error;
        public EvdaFenRoomLinkState state;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
        public string serverUri;
    }
}
