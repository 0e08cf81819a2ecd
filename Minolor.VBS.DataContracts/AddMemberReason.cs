/*
 * Outcome codes for adding a member, starting at 0 with RoomIsFinished; there is no Success member
 * and 5 is unused.
 */
using System;

namespace Minolor.VBS.DataContracts
{
    public enum AddMemberReason
    {
        RoomIsFinished = 0,
        FailedToAdd = 1,
        UserNotFound = 2,
        Exception = 3,
        InvalidGroup = 4,
        CustomerNotFound = 6,
        ConferenceNotStarted = 7,
        ConferenceUnavailable = 8,
        AccessDenied = 9
    }
}
