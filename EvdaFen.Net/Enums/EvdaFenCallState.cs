/*
 * Call progress states numbered 0 to 6: idle, ringing, calling, joining, in conference,
 * disconnecting and click-to-call.
 */
namespace EvdaFen.Net.Enums
{
    public enum EvdaFenCallState
    {
        EVDAFEN_CALL_STATE_IDLE = 0,
        EVDAFEN_CALL_STATE_RINGING = 1,
        EVDAFEN_CALL_STATE_CALLING = 2,
        EVDAFEN_CALL_STATE_JOINING = 3,
        EVDAFEN_CALL_STATE_IN_CONFERENCE = 4,
        EVDAFEN_CALL_STATE_DISCONNECTING = 5,
        EVDAFEN_CALL_STATE_CLICK2CALL = 6,
    }
}
