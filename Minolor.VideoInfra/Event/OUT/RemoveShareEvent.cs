/*
 * Mirrors AddShareEvent: one URI set in the constructor and read-only afterwards.
 */
namespace Minolor.VideoInfra.Event.OUT
{
    public class RemoveShareEvent : VendorEventBase
    {
        public RemoveShareEvent(string uri)
        {
            URI = uri;
        }

        public string URI { get; private set; }
    }
}
