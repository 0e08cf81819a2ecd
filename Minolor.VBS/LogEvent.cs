using Minolor.Core.Exception;
using Minolor.InfoLog;

namespace Minolor.VBS
{
    /// <summary>
    /// Hints of the VBS client's log entries, named after the log and exception code catalogues.
    /// </summary>
    public static class LogEvent
    {
        public const string Info_VBS_LOGIN_ASYNC = nameof(InfoLogCode.VBS_LOGIN_ASYNC);
        public const string Info_VBS_Access_Denied = nameof(InfoLogCode.VBS_Access_Denied);
        public const string Info_VBS_Request_Error = nameof(InfoLogCode.VBS_Request_Error);
        public const string EXP_VBS_SERVICE_LOGIN = nameof(ExceptionCodes.VBS_SERVICE_LOGIN_UNHANDLED_EXCEPTION_CODE);
    }
}
