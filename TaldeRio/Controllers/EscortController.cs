using System.Threading.Tasks;
using Minolor.VideoInfra;

namespace TaldeRio.Controllers
{
    /// <summary>
    /// What ConferenceController.VSEventReceives asks of the conference escort on activity events:
    /// mark the activity active, note the active speaker, join a requested room.
    /// </summary>
    public static class EscortController
    {
        /// <summary>
        /// The speaker the last ActivityActiveSpeakerChangedEvent named.
        /// </summary>
        public static string ActiveSpeaker { get; private set; }

        public static bool IsActive { get; private set; }

        public static Task SetActive()
        {
            IsActive = true;
            return Task.FromResult(IsActive);
        }

        public static Task SetActiveSpeaker(string displayName)
        {
            ActiveSpeaker = displayName;
            return Task.FromResult(ActiveSpeaker);
        }

        public static Task<bool> RequestJoinRoom(string userName, string roomId)
        {
            return Task.Factory.StartNew(() => VendorManager.Instance.JoinToConference(roomId, ""));
        }
    }
}
