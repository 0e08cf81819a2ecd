/*
 * Action kinds; the values are 0 and 100, not consecutive.
 */
namespace EvdaFen.Net.Enums
{
    public enum EvdaFenActionType
    {
        EVDAFEN_ACTION_TYPE_FECC = 0,
        EVDAFEN_ACTION_TYPE_PIN = 100
    }
}
