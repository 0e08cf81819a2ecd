/*
 * Three unsigned frame figures in plain settable properties, with no notification.
 */
namespace Minolor.VideoInfra.Models
{
    public class FrameRateInfoModel
    {
        public uint CaptureFrame { get; set; }
        public uint SendFrame { get; set; }
        public uint EncodeFrame { get; set; }
    }
}
