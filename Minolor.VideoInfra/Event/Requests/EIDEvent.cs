/*
 * A single settable EID string, null until assigned.
 */
namespace Minolor.VideoInfra.Event.Requests
{
    public class EIDEvent : VendorEventBase
    {
        public string EID { get; set; }
    }
}
