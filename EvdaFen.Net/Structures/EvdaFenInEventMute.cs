/*
 * Input event whose single flag mutes or unmutes a device.
 */
namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventMute : IEvdaFenInEvent
    {
        public Enums.DalmevelBool willMute;
    }
}
