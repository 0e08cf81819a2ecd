namespace Minolor.VideoInfra.Event.IN
{
    /// <summary>
    /// Carries no volume; MicrophoneEvent in Requests is the type with a Volume property.
    /// </summary>
    public class SetMicrophoneVolumeEvent : VendorEventBase
    {
    }
}
