using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// The portal URI allows up to 256 characters and the user name up to 127.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventLogIn
    {
        public uint error; /**< The error code. >*/
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
        public string portalUri; /**< The URI of the portal service. */
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string userName; /**< The display name of the user. */
    }
}
