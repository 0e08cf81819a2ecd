/*
 * Carries an error code and message reported to the host; HandleError keys stored errors by the
 * code.
 */
namespace Minolor.Core.Host
{
    public class HostErrorData
    {
        public int ErrorCode { get; set; }

        public string Message { get; set; }
    }
}
