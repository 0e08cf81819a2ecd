/*
 * Input event holding one precall microphone test action.
 */
namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventPrecallTestMicrophone : IEvdaFenInEvent
    {
        public Enums.EvdaFenPrecallDeviceTestAction action;
    }
}
