/*
 * Input event holding the maximum participant count as a signed 32-bit value.
 */
using System;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventParticipantsLimit : IEvdaFenInEvent
    {
        public Int32 maxNumParticipants;
    }
}
