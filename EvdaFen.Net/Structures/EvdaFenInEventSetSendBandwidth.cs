/*
 * Send bandwidth as a signed 32-bit value, plus an unsigned sLayers field.
 */
using System;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventSetSendBandwidth : IEvdaFenInEvent
    {
        public Int32 sendBandwidth;
        public uint sLayers;
    }
}
