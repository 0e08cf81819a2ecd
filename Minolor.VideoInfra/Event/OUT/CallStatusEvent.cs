/*
 * Holds no status value; the class declares no members.
 */
namespace Minolor.VideoInfra.Event.OUT
{
    public class CallStatusEvent : VendorEventBase
    {
        
    }
}
