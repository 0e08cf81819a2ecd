using EvdaFen.Net.Enums;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// The limit must be between 1 and 32, which matches the 32 slots in the search result event. A
    /// start of -1 begins a new search.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenPortalServiceSearchRequest : IEvdaFenInEvent
    {
        /// <summary>
        /// Defines the request type. Allowed value is only EVDAFEN_SERVICE_SEARCH
        /// </summary>
        public EvdaFenPortalServiceTypeRequest typeRequest;

        /// <summary>
        /// Defines the request identifier. Should be provided by the client.
        /// </summary>
        public int requestId;

        /// <summary>
        /// Defines the start row position for the results. Should be zero-based. 
        /// On a search, this can be set to -1 for a new search or a zero-based number 
        /// if you are doing paging within a result.
        /// </summary>
        public int start;

        /// <summary>
        /// Defines the maximum number of results, between 1 and 32. This should be equal to or less than the searchResults parameter in the login method.
        /// </summary>
        public int limit;

        public EvdaFenPortalServiceSearchBy searchBy;

        public EvdaFenPortalServiceSortOrder sortOrder;

        /// <summary>
        /// The search string holds up to 127 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string searchString;
    }
}
