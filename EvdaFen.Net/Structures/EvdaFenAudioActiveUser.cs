/*
 * Pairs a participant ID of up to 256 characters with its audio energy.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenAudioActiveUser
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)] 
        public string participantID;
        public uint energy;
    }
}
