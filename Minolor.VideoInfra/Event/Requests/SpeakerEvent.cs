/*
 * Same shape as MicrophoneEvent: a mute flag and an unsigned, unchecked Volume.
 */
namespace Minolor.VideoInfra.Event.Requests
{
    public class SpeakerEvent : VendorEventBase
    {
        public bool IsMuted { get; set; }
        public uint Volume { get; set; }
    }
}
