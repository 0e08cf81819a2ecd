namespace TaldeRio.Controllers
{
    /// <summary>
    /// Share behavior for shareBehavior="navigate": a share that another participant adds is
    /// handed to the conference controller's SetSharedWindow.
    /// </summary>
    public class NavigateWindowShareBehavior : DefaultShareBehavior
    {
        public NavigateWindowShareBehavior(ConferenceController controller)
            : base(controller)
        {
        }

        public override void ShareAdded(string uri)
        {
            Controller.SetSharedWindow(uri);
        }
    }
}
