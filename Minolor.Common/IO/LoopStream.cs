using NAudio.Wave;
using System.IO;

namespace Minolor.Common.IO
{
    /// <summary>
    /// Wraps a wave stream and starts it again from the beginning when it ends, so playback never
    /// runs out while looping is on.
    /// </summary>
    public class LoopStream : WaveStream
    {
        private WaveStream sourceStream;

        /// <summary>
        /// Creates a new Loop stream
        /// </summary>
        /// <param name="sourceStream">The stream to read from. Note: the Read method of this stream should return 0 when it reaches the end
        /// or else we will not loop to the start again.</param>
        public LoopStream(WaveStream sourceStream)
        {
            this.sourceStream = sourceStream;
            this.EnableLooping = true;
        }

        /// <summary>
        /// Use this to turn looping on or off
        /// </summary>
        public bool EnableLooping { get; set; }

        /// <summary>
        /// Return source stream's wave format
        /// </summary>
        public override WaveFormat WaveFormat
        {
            get { return sourceStream.WaveFormat; }
        }

        /// <summary>
        /// Returns the Source stream's length
        /// </summary>
        public override long Length
        {
            get { return sourceStream.Length; }
        }

        /// <summary>
        /// Gets and Sets the Position of Source Stream
        /// </summary>
        public override long Position
        {
            get { return sourceStream.Position; }
            set { sourceStream.Position = value; }
        }

        /// <summary>
        /// Read the bytes from the stream
        /// </summary>
        /// <param name="buffer">Buffer Instance</param>
        /// <param name="offset">Offset of the bytes from the where to start reading</param>
        /// <param name="count">Size of the bytes to read from an array of bytes</param>
        /// <returns></returns>
        public override int Read(byte[] buffer, int offset, int count)
        {
            int totalBytesRead = 0;

            while (totalBytesRead < count)
            {
                // Reads into the part of the buffer still free, so one call can span the end of
                // the source and its restart.
                int bytesRead = sourceStream.Read(buffer, offset + totalBytesRead, count - totalBytesRead);
                if (bytesRead == 0)
                {
                    // A zero read at position 0 means the source gives no data; rewinding would
                    // then loop forever, so reading stops early.
                    if (sourceStream.Position == 0 || !EnableLooping)
                    {
                        // something wrong with the source stream
                        break;
                    }
                    // loop
                    sourceStream.Position = 0;
                }
                // On a rewind bytesRead is 0, so the total stays the same and the loop reads again
                // from the start.
                totalBytesRead += bytesRead;
            }
            return totalBytesRead;
        }
    }
}
