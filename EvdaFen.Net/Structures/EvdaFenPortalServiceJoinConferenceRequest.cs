using EvdaFen.Net.Enums;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// The 17-wide PIN buffer holds up to 16 characters. The 64-wide extension and reference fields
    /// hold up to 63 characters each.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenPortalServiceJoinConferenceRequest : IEvdaFenInEvent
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
        /// Defines the conference identifier (name) as reported in a search string result. 
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
        public string entityID;

        /// <summary>
        /// Not implemented
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string extension;

        /// <summary>
        /// Defines the PIN to access a room or a secured Virtual Meeting Room. Value is empty if the room or the VMR does have a PIN.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        public string roomPIN;

        /// <summary>
        /// Defines the reference number given when the Create a VMR request has been issued. This value is empty if the joined room has not been created.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string referenceNumber;
        /// <summary>
        /// The mute flags set the initial media state on join and are sent after the strings.
        /// </summary>
        public DalmevelBool muteCamera;
        public DalmevelBool muteMicrophone;
        public DalmevelBool muteSpeaker;
    }
}
