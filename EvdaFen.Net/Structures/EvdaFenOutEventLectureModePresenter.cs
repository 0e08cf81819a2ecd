/*
 * Carries the presenter's URI in a 257-character inline buffer.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventLectureModePresenter
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
        public string uriOfPresenter;
    }
}
