using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// The participantURI field is 257 wide, which leaves room for 256 characters plus the
    /// terminator. Any struct that embeds this one inherits that size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenMediaSource
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
        public string participantURI; /**< URI of the participant*/
        public EvdaFenMediaControlType mediaType; /**< the type of the media being muted/unmuted*/
        public uint sourceId; /**< The id of the media source for the participant being muted/unmuted*/
    }
}
