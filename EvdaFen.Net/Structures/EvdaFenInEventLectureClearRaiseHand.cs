/*
 * Input event with one flag for raising or clearing a hand.
 */
namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventLectureClearRaiseHand : IEvdaFenInEvent
    {
        public Enums.DalmevelBool raise;
    }
}
