/*
 * Input event with one flag for going offline or back online.
 */
namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventSetOffline : IEvdaFenInEvent
    {
        public Enums.DalmevelBool offline;
    }
}
