using System;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// The source is embedded inline, so its 257-character URI buffer comes first in the layout.
    /// </summary>
    public struct EvdaFenInEventStartWatchVideoSource : IEvdaFenInEvent
    {
        public EvdaFenMediaSource source;
        public uint width;
        public uint height;
        public uint frameRate;
        public uint minFrameInterval; /**< The minimmum amount of time between frames in milliseconds. Set to zero to disable pacing. */
        /// <summary>
        /// The engine does not read this pointer. It is handed back as the watchData field of
        /// received frames.
        /// </summary>
        public IntPtr watchData; /**< User-specified context data used to distinguish media streams. */
    }
}
