/*
 * Input event selecting a speaker by a signed 32-bit value.
 */
using System;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventSelectSpeaker : IEvdaFenInEvent
    {
        public Int32 speaker;
    }
}
