/*
 * Four unsigned counters in plain properties, without the change notification BandwidthInfoModel
 * uses.
 */
namespace Minolor.VideoInfra.Models
{
    public class MediaInfoModel
    {
        public uint NumFirs { get; set; }
        public uint NumNacks { get; set; }
        public uint MediaRTT { get; set; }
        public uint NumIFrames { get; set; }
    }
}
