/*
 * Input event naming, by a URI of up to 256 characters, whose display name resets.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventResetDisplayName : IEvdaFenInEvent
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)] 
        public string uri;
    }
}
