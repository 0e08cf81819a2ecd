/*
 * Carries a sender's audio, video, share and record permissions and hand status. The handler fills
 * it from a "permission" response by reading four flag characters and one status digit from field
 * 4. All values are fixed by the constructor.
 */
namespace Minolor.Common.Messaging.Actions
{
    public class HandCountResponseMessage : MessageBase
    {
        public HandCountResponseMessage(string sender, bool hasAudio, bool hasVideo, bool hasShare, bool hasRecord,HandStatus handStatus)
        {
            Sender = sender;
            HasAudio = hasAudio;
            HasVideo = hasVideo;
            HasShare = hasShare;
            HasRecord = hasRecord;
            HandStatus = handStatus;
        }

        public bool HasAudio { get; private set; }
        public bool HasVideo { get; private set; }
        public bool HasShare { get; private set; }
        public string Sender { get; private set; }
        public bool HasRecord { get; private set; }
        public HandStatus HandStatus { get; private set; }
    }
}
