/*
 * Carries no credentials; unlike the OUT LoginEvent it has no members.
 */
using Minolor.Common.Event;

namespace Minolor.VideoInfra.Event.IN
{
    public class LoginEvent : VendorEventBase
    {
    }
}
