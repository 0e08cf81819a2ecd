/*
 * Has no members; it differs from LoginEvent only in its type.
 */
namespace Minolor.VideoInfra.Event.IN
{
    public class LoginCancelEvent : VendorEventBase
    {
    }
}
