/*
 * Gathers compile-time constants for the VBS client's logging: for each service operation, an
 * integer from InfoLogCode for the in-progress entry and one from ExceptionCodes for the failure,
 * each beside a string that is the catalogue member's own name, taken with nameof. Because these
 * are const, their values are copied at compile time into every assembly that uses them, so a
 * change in InfoLogCode or ExceptionCodes reaches those callers only once they are rebuilt. The
 * nameof strings follow a rename of the catalogue member on their own.
 */
using Minolor.Core.Exception;
using Minolor.InfoLog;

namespace Minolor.VBS
{
    /// <summary>
    /// Codes (from InfoLogCode and ExceptionCodes) and hints (their names) of the VBS client's log
    /// entries.
    /// </summary>
    public static class LogCode
    {
        /// <summary>
        /// UnHandledCode takes its value from ExceptionCodes, and the constant after it takes
        /// UNHANDLED_CODE from InfoLogCode.
        /// </summary>
        public const int UnHandledCode = ExceptionCodes.UNHANDLED_CODE;
        public const int GetBankTorvaraQuotaCodeDoingProccess = InfoLogCode.UNHANDLED_CODE;
        /// <summary>
        /// These are string hints, not numbers: nameof yields the member's name, so
        /// VbsErrCodeAccessDenied equals "VBS_Access_Denied" and VbsErrCodeRequestError equals
        /// "VBS_Request_Error", whatever numeric codes those members hold.
        /// </summary>
        public const string VbsErrCodeAccessDenied = nameof(InfoLogCode.VBS_Access_Denied);
        public const string VbsErrCodeRequestError = nameof(InfoLogCode.VBS_Request_Error);

        /// <summary>
        /// Most blocks below follow one order: the in-progress code, its hint, the exception code
        /// and its hint; for example VbsAddMemberNew is the text "VBS_ADD_MEMBER_NEW", while
        /// AddMemberNewCodeDoingProccess is that member's integer value.
        /// </summary>
        public const int AddMemberNewCodeDoingProccess = InfoLogCode.VBS_ADD_MEMBER_NEW;
        public const string VbsAddMemberNew = nameof(InfoLogCode.VBS_ADD_MEMBER_NEW);
        public const int AddMemberNewExceptionCode = ExceptionCodes.VBS_SERVICE_ADD_MEMBER_EXCEPTION_CODE;
        public const string VbsServiceAddMemberExceptionCode = nameof(ExceptionCodes.VBS_SERVICE_ADD_MEMBER_EXCEPTION_CODE);

        public const int ChangePasswordCodeDoingProccess = InfoLogCode.VBS_CHANGE_PASSWORD;
        public const string VbsChangPassword = nameof(InfoLogCode.VBS_CHANGE_PASSWORD);
        public const int ChangePasswordCodeException = ExceptionCodes.VBS_SERVICE_CHANGE_PASSWORD_EXCEPTION_CODE;
        public const string VbsServiceChangePasswordExceptionCode = nameof(ExceptionCodes.VBS_SERVICE_CHANGE_PASSWORD_EXCEPTION_CODE);

        public const int GetOperatorsCodeDoingProccess = InfoLogCode.VBS_GET_OPERATORS;
        public const string VbsGetOperators = nameof(InfoLogCode.VBS_GET_OPERATORS);
        public const int GetOperatorsExceptionCode = ExceptionCodes.VBS_SERVICE_GET_OPERATORS_EXCEPTION_CODE;
        public const string VbsServiceGetOperatorsExceptionCode = nameof(ExceptionCodes.VBS_SERVICE_GET_OPERATORS_EXCEPTION_CODE);

        public const int GetScheduleAttendanceCodeDoingProccess = InfoLogCode.VBS_GET_SCHEDULE_ATTENDANCE;
        public const string VbsGetScheduleAttendance = nameof(InfoLogCode.VBS_GET_SCHEDULE_ATTENDANCE);
        public const int GetScheduleAttendanceException = ExceptionCodes.VBS_SERVICE_GET_SCHEDULE_ATTENDANCE_XCEPTION_CODE;
        public const string VbsServiceGetScheduleAttendanceExceptionCode = nameof(ExceptionCodes.VBS_SERVICE_GET_SCHEDULE_ATTENDANCE_XCEPTION_CODE);

        public const int DequiueCallCenterDoingProccess = InfoLogCode.VBS_DEQUEUE_CALL_CENTER;
        public const string VbsDequeueCallCenter = nameof(InfoLogCode.VBS_DEQUEUE_CALL_CENTER);
        public const int DequiueCallCenterExceptionCode = ExceptionCodes.VBS_SERVICE_DEQUEUE_CALL_CENTER_EXCEPTION_CODE;
        public const string VbsServiceDequeueCallCenterExceptionCode = nameof(ExceptionCodes.VBS_SERVICE_DEQUEUE_CALL_CENTER_EXCEPTION_CODE);

        public const int JoinToOwnRoomCodeDoin = InfoLogCode.VBS_JOIN_TO_OWN_ROOM;
        public const string VbsJoinToOwnRoom = nameof(InfoLogCode.VBS_JOIN_TO_OWN_ROOM);
        public const int JoinToMemberRoomExceptionCode = ExceptionCodes.VBS_SERVICE_JOIN_TO_MEMBER_ROOM_EXCEPTION_CODE;
        public const string VbsServiceJoinToMemberRoomExceptionCode = nameof(ExceptionCodes.VBS_SERVICE_JOIN_TO_MEMBER_ROOM_EXCEPTION_CODE);

        public const int CheckVersionCodeDoining = InfoLogCode.VBS_CHECK_VERSION;
        public const string VbsCheckVersion = nameof(InfoLogCode.VBS_CHECK_VERSION);
        public const int CheckVersionCodeException = ExceptionCodes.VBS_SERVICE_CHECK_VERSION_EXCEPTION_CODE;
        public const string VbsServiceCheckVersionExceptionCode = nameof(ExceptionCodes.VBS_SERVICE_CHECK_VERSION_EXCEPTION_CODE);

        public const int GetUrlAndNotificationCodeDoingProccess = InfoLogCode.VBS_GET_URL_AND_NOTIFICATION;
        public const string VbsGetUrlAndNotification = nameof(InfoLogCode.VBS_GET_URL_AND_NOTIFICATION);
        public const int GetUrlAndNotificationCodeException = ExceptionCodes.VBS_SERVICE_GET_URL_NOTIFICATION_EXCEPTION_CODE;
        public const string VbsServiceGetUrlNotificationExceptionCode = nameof(ExceptionCodes.VBS_SERVICE_GET_URL_NOTIFICATION_EXCEPTION_CODE);

        /// <summary>
        /// Login carries one integer exception code but three exception hints; the
        /// session-not-created and login-failed hints have no integer constant in this class.
        /// </summary>
        public const int LoginCodeDoingProccess = InfoLogCode.VBS_LOGIN;
        public const string VbsLogin = nameof(InfoLogCode.VBS_LOGIN);
        public const int LoginUnHandledExceptinCode = ExceptionCodes.VBS_SERVICE_LOGIN_UNHANDLED_EXCEPTION_CODE;
        public const string VbsServiceLoginUnHandledExceptionCode = nameof(ExceptionCodes.VBS_SERVICE_LOGIN_UNHANDLED_EXCEPTION_CODE);
        public const string VbsServiceSessionIdIsNotCreatedExceptionCode = nameof(ExceptionCodes.VBS_SERVICE_SESSION_ID_IS_NOT_CREATED_EXCEPTION_CODE);
        public const string VbsServiceLoginFailedExceptionCode = nameof(ExceptionCodes.VBS_SERVICE_LOGIN_FAILED_EXCEPTION_CODE);

        public const int GetGroupsCodeDoingProccess = InfoLogCode.VBS_GET_ORGANIZATIONAL_GROUPS;
        public const string VbsGetOrganizationalGroups = nameof(InfoLogCode.VBS_GET_ORGANIZATIONAL_GROUPS);
        public const int GetGroupsExceptionCode = ExceptionCodes.VBS_SERVICE_GET_GROUPS_EXCEPTION_CODE;
        public const string VbsServiceGetGroupsExceptionCode = nameof(ExceptionCodes.VBS_SERVICE_GET_GROUPS_EXCEPTION_CODE);

        /// <summary>
        /// The last two blocks hold only an exception code and its hint, with no in-progress code.
        /// </summary>
        public const int CheckForEnterCodeExceptionCode = ExceptionCodes.VBS_SERVICE_CHECK_ENTER_CODE_EXCEPTION_CODE;
        public const string VbsServiceCheckEnterCodeExceptionCode = nameof(ExceptionCodes.VBS_SERVICE_CHECK_ENTER_CODE_EXCEPTION_CODE);

        public const int UpdateExceptionCode = ExceptionCodes.VBS_SERVICE_UPDATE_EID_EXCEPTION_CODE;
        public const string VbsServiceUpdateEidExceptionCode = nameof(ExceptionCodes.VBS_SERVICE_UPDATE_EID_EXCEPTION_CODE);
    }
}
