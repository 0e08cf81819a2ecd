/*
 * Carries no frame data; the class has no members.
 */
namespace Minolor.VideoInfra.Event.OUT
{
    public class VoiceFrameReceivedEvent : VendorEventBase
    {
    }
}
