using System.Collections.Generic;
using Minolor.VBS.DataContracts;

namespace Minolor.VBS.ServiceContracts
{
    /// <summary>
    /// Scheduled meetings: a user's schedules, joining one, its participants and attendance, expiry.
    /// </summary>
    public interface IMeetginService
    {
        IEnumerable<MeetingSchdule> GetSchedules(string mobileNumber, string startDate, string toDate);
        MeetingAssignUserResponse AssignMeetingUser(long scheduleId, string mobile, long sessionId);
        IEnumerable<UserMeetingSchdule> GetScheduleUsers(long scheduleId);
        IEnumerable<ScheduleUserAttendance> GetScheduleAttendance(long scheduleId);
        IsExpiredResponse IsExpired(long scheduleId);
        int UpdateEndTimeForMeeting(long userScheduleId);
    }
}
