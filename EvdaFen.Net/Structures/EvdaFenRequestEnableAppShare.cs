using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// Carries a single flag.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestEnableAppShare : IEvdaFenRequest
    {
        public DalmevelBool isEnable; /**< True to enable application share; false to disable. */
    }
}
