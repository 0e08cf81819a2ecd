using System.Linq;
using EvdaFen.Net.Enums;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// The field order is type, id, entity type, conference, entity, then legacy. The native reader
    /// expects exactly this order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenPortalServiceInviteToConferenceRequest : IEvdaFenInEvent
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
        /// Selects whether entityID or legacyID is used.
        /// </summary>
        public EvdaFenPortalServiceEntityType entityType;

        /// <summary>
        /// Defines the conference identifier.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
        public string conferenceID;

        /// <summary>
        /// Defines the room, person or member identifier from the API. 
        /// If the entityType is EVDAFEN_SERVICE_ENTITY_TYPE_LEGACY_API, then this value is ignored and the legacyID is used.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
        public string entityID;

        /// <summary>
        /// Defines the device or resource identifier from the Invite API request. 
        /// Required only if entityType is EVDAFEN_SERVICE_ENTITY_TYPE_LEGACY_API.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
        public string legacyID;
    }
}
