/*
 * Preview mode and primary-display flag; it implements both IEvdaFenInEvent and IEvdaFenRequest.
 */
namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventPreview : IEvdaFenInEvent, IEvdaFenRequest
    {
        public Enums.EvdaFenPreviewMode PreviewMode;
        public Enums.DalmevelBool primaryDisplay;
    }
}
