using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// Carries two DalmevelBool flags, recording then webcast.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestConferenceInfo : IEvdaFenRequest
    {
        public DalmevelBool recording; /**< Whether the conference recording is enabled */
        public DalmevelBool webcast; /**< Whether the conference webcast is enabled */
    }
}
