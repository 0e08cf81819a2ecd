/*
 * One settable IsMuted flag, false until assigned.
 */
namespace Minolor.VideoInfra.Event.Requests
{
    public class CameraEvent : VendorEventBase
    {
        public bool IsMuted { get; set; }
    }
}
