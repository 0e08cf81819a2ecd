/*
 * Has no members, so it names no particular tone.
 */
namespace Minolor.VideoInfra.Event.IN
{
    public class PlayDialPadToneEvent : VendorEventBase
    {
    }
}
