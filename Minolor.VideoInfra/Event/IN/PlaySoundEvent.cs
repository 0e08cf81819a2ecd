namespace Minolor.VideoInfra.Event.IN
{
    /// <summary>
    /// Empty event type; it specifies no sound, only its class.
    /// </summary>
    public class PlaySoundEvent : VendorEventBase
    {
    }
}
