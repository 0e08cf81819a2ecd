namespace Minolor.VideoInfra.Event.IN
{
    /// <summary>
    /// Empty event type; unlike AddShareEvent it carries no URI.
    /// </summary>
    public class ShareEvent : VendorEventBase
    {
    }
}
