using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// Reads the share list, or with SET_WINDOW_SHARE asks for the change named by shareReqType.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestWindowShares : IEvdaFenRequest
    {
        public EvdaFenWindowShareRequestType shareReqType;
        public EvdaFenWindowShares shareList;
    }
}
