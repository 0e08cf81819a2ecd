using System;
using System.Drawing;

namespace Minolor.Common.IO
{
    /// <summary>
    /// Carries one captured video frame to event handlers.
    /// </summary>
    public class CaptureFrameEventArgs : EventArgs
    {
        /// <summary>
        /// Constructs the instance
        /// </summary>
        /// <param name="frame">BitMap instance</param>
        public CaptureFrameEventArgs(Bitmap frame)
        {
            this.Frame = frame;
        }
        public Bitmap Frame { get; private set; }
    }
}
