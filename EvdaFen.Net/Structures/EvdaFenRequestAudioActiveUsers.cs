/*
 * Inlines exactly three EvdaFenAudioActiveUser entries rather than a pointer to a list.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestAudioActiveUsers : IEvdaFenRequest
    {

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public EvdaFenAudioActiveUser[] activeUsers;
    }
}
