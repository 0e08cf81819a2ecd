using Minolor.UI.WPF.Common.Behaviors;
using Minolor.VideoInfra;

namespace TaldeRio.Controllers
{
    /// <summary>
    /// Share behavior for vendor.conference shareBehavior="default": shares are shown as the
    /// video service shows them; stopping ends the own share and hides the others'.
    /// </summary>
    public class DefaultShareBehavior : IWindowShareBehavior
    {
        protected ConferenceController Controller { get; private set; }

        public DefaultShareBehavior(ConferenceController controller)
        {
            Controller = controller;
        }

        public virtual void ConferenceStarted()
        {
        }

        public virtual void ShareAdded(string uri)
        {
        }

        public virtual void ShareRemoved(string uri)
        {
        }

        public void StopAllSharing()
        {
            VendorManager.Instance.StopShareWindow();
        }

        public void StopAllDisplayingSharedWindow()
        {
            VendorManager.Instance.StopDisplayingAllSharedWindows();
        }
    }
}
