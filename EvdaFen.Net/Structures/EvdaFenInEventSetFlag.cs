/*
 * Input event whose single flag sets or clears an option.
 */
namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventSetFlag : IEvdaFenInEvent
    {
        public Enums.DalmevelBool willEnable;
    }
}
