/*
 * Carries a single uint Error, set at construction and read-only afterwards.
 */
namespace Minolor.VideoInfra.Event.OUT
{
    public class LinkedEvent : VendorEventBase
    {
        public LinkedEvent(uint error)
        {
            Error = error;
        }

        public uint Error { get; private set; }
    }
}
