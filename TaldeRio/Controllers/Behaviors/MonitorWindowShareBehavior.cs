namespace TaldeRio.Controllers
{
    /// <summary>
    /// Share behavior for shareBehavior="monitor": when the conference starts, the configured
    /// monitor (vendor.conference.monitorSharing monitorId) is shared.
    /// </summary>
    public class MonitorWindowShareBehavior : DefaultShareBehavior
    {
        private readonly int _monitorId;

        public MonitorWindowShareBehavior(ConferenceController controller, int monitorId)
            : base(controller)
        {
            _monitorId = monitorId;
        }

        public override void ConferenceStarted()
        {
            Controller.ShareMonitor(_monitorId);
        }
    }
}
