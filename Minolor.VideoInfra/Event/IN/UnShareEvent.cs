namespace Minolor.VideoInfra.Event.IN
{
    /// <summary>
    /// Carries no URI, unlike RemoveShareEvent, which stores one.
    /// </summary>
    public class UnShareEvent : VendorEventBase
    {
    }
}
