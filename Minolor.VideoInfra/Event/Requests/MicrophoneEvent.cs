/*
 * IsMuted and Volume are set independently; Volume is unsigned and not range-checked.
 */
namespace Minolor.VideoInfra.Event.Requests
{
    public class MicrophoneEvent : VendorEventBase
    {
        public bool IsMuted { get; set; }
        public uint Volume { get; set; }
    }
}
