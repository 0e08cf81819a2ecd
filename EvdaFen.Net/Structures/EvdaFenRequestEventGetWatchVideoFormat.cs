using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// The flag is a uint here, not a DalmevelBool.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestEventGetWatchVideoFormat : IEvdaFenRequest
    {
        public uint isPreferredLayout;
    }
}
