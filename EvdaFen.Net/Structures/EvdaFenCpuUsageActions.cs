/*
 * Nine unsigned fields, one for each frame-rate, resolution, decode-stream or encode reduction
 * under CPU load; their declaration order sets the native layout.
 */
namespace EvdaFen.Net.Structures
{
    public struct EvdaFenCpuUsageActions
    {
        public uint reducedToThirtyFps;
        public uint reducedToFifteenFps;
        public uint reducedToSevenFps;
        public uint reducedToThreeFourthResolution;
        public uint reducedToHalfResolution;
        public uint reducedNumberOfDecodeStreams;
        public uint reducedToHalfEncodeFps;
        public uint reducedToThreeFourthEncodeResolution;
        public uint reducedToHalfEncodeResolution;
    }
}
