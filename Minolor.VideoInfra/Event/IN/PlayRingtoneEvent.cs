namespace Minolor.VideoInfra.Event.IN
{
    /// <summary>
    /// Memberless event type; no ringtone choice travels with it.
    /// </summary>
    public class PlayRingtoneEvent : VendorEventBase
    {
    }
}
