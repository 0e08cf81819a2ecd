/*
 * The same single IsMuted flag as MuteVideoEvent, placed in the OUT namespace.
 */
using Minolor.VideoInfra.Event;

namespace Minolor.VideoInfra.VideoEvent.OUT
{
    public class VideoMutedEvent : VendorEventBase
    {
        public bool IsMuted { get; set; }
    }
}
