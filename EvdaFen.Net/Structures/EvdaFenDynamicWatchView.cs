/*
 * Width, height and maximum frame rate for one dynamic watch view.
 */
namespace EvdaFen.Net.Structures
{
    public struct EvdaFenDynamicWatchView
    {
	    public uint width;
	    public uint height;
	    public uint maxFrameRate;
    }
}
