/*
 * Count is set apart from the array and need not equal Participants.Length.
 */
namespace Minolor.VideoInfra.VideoEvent.Requests
{
    public class ParticipantsEvent : Event.VendorEventBase
    {
        public Models.Participant[] Participants { get; set; }
        public int Count { get; set; }
    }
}
