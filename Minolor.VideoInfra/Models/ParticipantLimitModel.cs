/*
 * Plain holder of three unsigned limits, CPU, manual and bandwidth, with no change reports and no
 * checks.
 */
namespace Minolor.VideoInfra.Models
{
    /// <summary>
    /// Participant limits model
    /// </summary>
    public class ParticipantLimitModel
    {
        #region Properties (3)

        public uint CpuLimit { get; set; }

        public uint ManualLimit { get; set; }

        public uint BandwidthLimit { get; set; }

        #endregion Properties
    }
}
