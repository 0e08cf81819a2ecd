/*
 * Carries one URI, fixed by the constructor and read-only afterwards; null is stored as given.
 */
namespace Minolor.VideoInfra.Event.OUT
{
    public class AddShareEvent : VendorEventBase
    {
        public AddShareEvent(string uri)
        {
            URI = uri;
        }

        public string URI { get; private set; }
    }
}
