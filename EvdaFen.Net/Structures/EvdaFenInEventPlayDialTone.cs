/*
 * Dial tone event: a one-byte tone and a signed 32-bit duration.
 */
using System;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventPlayDialTone : IEvdaFenInEvent
    {
        public byte tone;
        public Int32 duration;
    }
}
