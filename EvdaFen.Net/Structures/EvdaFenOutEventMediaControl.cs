using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// Three enum values in native order: command, type, source.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventMediaControl
    {
        public EvdaFenMediaControlCommand mediaCommand; /**< The requested media control command */
        public EvdaFenMediaControlType mediaType; /**< The media type */
        public EvdaFenMediaControlSource mediaSource; /**< The media control command source */
    }
}
