/*
 * Input event whose single flag turns a feature on or off.
 */
namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventEnable : IEvdaFenInEvent
    {
        public Enums.DalmevelBool willEnable;
    }
}
