namespace Minolor.UI.WPF.Common.Behaviors
{
    /// <summary>
    /// How the conference treats shared windows: it is told when the conference starts and when a
    /// share is added or removed, and can stop sharing and stop showing what others share.
    /// </summary>
    public interface IWindowShareBehavior
    {
        void ConferenceStarted();

        void ShareAdded(string uri);

        void ShareRemoved(string uri);

        void StopAllSharing();

        void StopAllDisplayingSharedWindow();
    }
}
