namespace Minolor.VideoInfra.Event.IN
{
    /// <summary>
    /// Memberless event type; its class alone conveys the request.
    /// </summary>
    public class StopCameraEvent : VendorEventBase
    { }
}
