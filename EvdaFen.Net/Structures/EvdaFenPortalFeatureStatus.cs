using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// Pairs a feature name with its enabled flag.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenPortalFeatureStatus
    {
        public EvdaFenPortalFeatureNames featureName;
        public DalmevelBool isEnabled;
    }
}
