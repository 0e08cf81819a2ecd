using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// The requestId is unsigned here but signed in the request structs. Keep the values within the
    /// range that both types share.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenPortalServiceMandatory
    {
        /// <summary>
        /// Defines the request type. 
        /// </summary>
        public EvdaFenPortalServiceTypeRequest typeRequest;

        /// <summary>
        /// Defines the request identifier. Should be provided by the client.
        /// </summary>
        public uint requestId;
    }
}
