using System;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// The path of the font file the renderer draws its labels with.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenInEventSetFontFile : IEvdaFenInEvent
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_FONT_PATH_SIZE)]
        private Byte[] fontFileName;

        public void SetFontFileName(String path)
        {
            fontFileName = Common.StringToBytes(path, Constants.MAX_FONT_PATH_SIZE);
        }
    }
}
