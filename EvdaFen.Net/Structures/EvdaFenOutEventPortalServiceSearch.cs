/*
 * Search response: the four shared response fields, then paging counts and a result. The
 * accountData array always takes 32 inline slots, whatever numEntries reports.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventPortalServiceSearch
    {
        public EvdaFenPortalServiceTypeRequest typeRequest;
        public EvdaFenError error;
        public uint httpStatusCode;
        public uint requestId;
        public uint total;
        public uint start;
        public uint numEntries;
        public EvdaFenError result;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public EvdaFenAccountData[] accountData;
    }
}
