/*
 * Input record carrying one EvdaFenTelephoneCallState value named state.
 */
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventTelephoneCall : IEvdaFenInEvent
    {
        public EvdaFenTelephoneCallState state;
    }
}
