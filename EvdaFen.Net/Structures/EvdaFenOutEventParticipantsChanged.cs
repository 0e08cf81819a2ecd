using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// Carries only a count. The participants themselves are fetched separately.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventParticipantsChanged
    {
        public uint participantCount; /**< The number of participants in the conference. */
    }

}
