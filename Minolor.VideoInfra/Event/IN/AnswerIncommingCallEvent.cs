/*
 * Memberless event type; receiving this type is the whole message.
 */
using Minolor.Common.Event;

namespace Minolor.VideoInfra.Event.IN
{
    public class AnswerIncommingCallEvent : VendorEventBase
    {
    }
}
