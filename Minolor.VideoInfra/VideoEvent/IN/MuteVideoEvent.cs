/*
 * One settable IsMuted flag, false until assigned, with the same shape as VideoMutedEvent.
 */
using Minolor.VideoInfra.Event;

namespace Minolor.VideoInfra.VideoEvent.IN
{
    public class MuteVideoEvent : VendorEventBase
    {
        public bool IsMuted { get; set; }
    }
}
