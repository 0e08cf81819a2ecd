/*
 * Outcome codes for sending invitations, numbered 1 to 12 without gaps; the last five cover
 * self-invites, no member or request found, and wrong receiver or sender numbers.
 */
using System;

namespace Minolor.VBS.DataContracts
{
    public enum InviteReason
    {
        Success = 1,
        NotFoundFreeDalmevelUser = 2,
        NullInputParameters = 3,
        LocationTagNotFound = 4,
        ContractIsFinished = 5,
        Exception = 6,
        InternalServerError = 7,
        NotAllowedToSelfInvite = 8,
        NotFindAnyMemberToInvite = 9,
        NotSentAnyRequest = 10,
        WrongReceiverMobileNumber = 11,
        WrongSenderMobileNumber = 12
    }
}
