/*
 * Plain rectangle with position X, Y and size Width, Height as signed integers, with no checks.
 */
namespace Minolor.VideoInfra.Models
{
    public class ResolutionModel
    {
        #region Properties (4)

        public int X { get; set; }

        public int Y { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        #endregion Properties
    }
}
