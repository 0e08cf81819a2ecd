/*
 * Plain holder of a size, a current size, minimum and maximum sizes, all unsigned, and a
 * ResizingMethod mode; it clamps nothing itself.
 */
namespace Minolor.VideoInfra.Models
{
    public class SnapResizeModel
    {
        #region Properties (9)

        public uint Width { get; set; }

        public uint Height { get; set; }

        public uint CurWidth { get; set; }

        public uint CurHeight { get; set; }

        public uint MinWidth { get; set; }

        public uint MinHeight { get; set; }

        public uint MaxWidth { get; set; }

        public uint MaxHeight { get; set; }

        public ResizingMethod SizingMode { get; set; }

        #endregion Properties
    }
}
