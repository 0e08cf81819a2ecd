using EvdaFen.Net.Enums;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// This requestId is signed, while the matching result event carries it as a uint. Values of
    /// 2^31 or more will not round-trip with the same sign. The conference ID holds up to 128
    /// characters and the participant ID up to 256.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenPortalServiceDropParticipantRequest : IEvdaFenInEvent
    {
        /// <summary>
        /// Defines the request type.
        /// </summary>
        public EvdaFenPortalServiceTypeRequest typeRequest;

        /// <summary>
        /// Defines the request identifier. Should be provided by the client.
        /// </summary>
        public int requestId;

        /// <summary>
        /// Defines the conference identifier.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
        public string conferenceID;

        /// <summary>
        /// Defines the participant identifier.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
        public string participantID;
    }
}
