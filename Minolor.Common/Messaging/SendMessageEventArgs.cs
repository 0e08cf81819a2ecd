/*
 * Defines event args with a settable Handled flag, plus an internal holder for a 1024-byte buffer.
 */
using System;

namespace Minolor.Common.Messaging
{
    public class SendMessageEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }
    internal class ObjectState
    {
        public ObjectState()
        {
            ResetBuffer();
        }

        public byte[] Buffer { get; private set; }

        public int BufferSize { get; private set; }

        /// <summary>
        /// Allocates a fresh array instead of clearing the existing one.
        /// </summary>
        internal void ResetBuffer()
        {
            BufferSize = 1024;
            Buffer = new byte[BufferSize];
        }
    }
}
