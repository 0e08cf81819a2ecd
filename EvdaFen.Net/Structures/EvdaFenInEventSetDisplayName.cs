/*
 * Sets the display name, up to 127 characters, for a URI of up to 256 characters.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventSetDisplayName : IEvdaFenInEvent
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)] 
        public string uri;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] 
        public string displayName;
    }
}
