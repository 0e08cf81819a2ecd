/*
 * Plain carrier of per-participant statistics: counters, URI and name, frame rates, audio and
 * video kbit rates, and a video rectangle given by top, left, right and bottom edges.
 * Auto-properties only, with no change reports and no checks.
 */
namespace Minolor.VideoInfra.Models
{
    /// <summary>
    /// Participants statistics model
    /// </summary>
    public class ParticipantStatisticsModel
    {
        #region Properties (13)

        public uint Firs { get; set; }

        public uint Nacks { get; set; }

        public string URI { get; set; }

        public string Name { get; set; }

        public int ResolutionTop { get; set; }

        public int ResolutionLeft { get; set; }

        public uint VideoFrameRate { get; set; }

        public int ResolutionRight { get; set; }

        public int ResolutionBottom { get; set; }

        public uint VideoKBitsPerSecRecv { get; set; }

        public uint AudioKBitsPerSecRecv { get; set; }

        public uint VideoDecodedFrameRate { get; set; }

        public uint VideoDisplayedFrameRate { get; set; }

        #endregion Properties
    }
}
