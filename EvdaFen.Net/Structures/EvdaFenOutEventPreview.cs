/*
 * Carries a single EvdaFenPreviewMode value.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventPreview
    {
        public EvdaFenPreviewMode previewMode;
    }
}
