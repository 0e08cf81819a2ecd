/*
 * A feature count followed by exactly 16 inline, by-value feature status entries.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenEventPortalFeatures
    {
        public uint featureCount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] 
        public EvdaFenPortalFeatureStatus[] featureStatus;
    }
}
