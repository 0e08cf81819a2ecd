using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// Carries a single DalmevelBool flag.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventEnabled
    {
        public DalmevelBool isEnabled;
    }
}
