/*
 * Raw frame event: signed width and height, then a single byte of samples.
 */
using System;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventRawFrame : IEvdaFenInEvent
    {
        public Int32 width;
        public Int32 height;
        public byte samples;
    }
}
