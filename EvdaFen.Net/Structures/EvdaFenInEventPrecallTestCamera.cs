/*
 * Input event holding one precall camera test action.
 */
namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventPrecallTestCamera : IEvdaFenInEvent
    {
        public Enums.EvdaFenPrecallDeviceTestAction action;
    }
}
