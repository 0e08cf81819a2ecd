using Minolor.Common;

namespace Minolor.VBS
{
    /// <summary>
    /// Reader and categories of the VBS client's log entries.
    /// </summary>
    public static class LoggerUtil
    {
        public const WhoisLog WHOIS = WhoisLog.VbsService;
        public const CategoryLog SERVICE = CategoryLog.VbsService;
        public const CategoryLog EXCEPTION = CategoryLog.VbsException;
    }
}
