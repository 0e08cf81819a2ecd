using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    /// <summary>
    /// Request for a direct call: the caller (mobile number and session) and the callee (member
    /// mobile number, conference or group).
    /// </summary>
    public class AssignUserDirectCallRequest : ModelBase<int>
    {
        public string CallerMobileNo { get; set; }
        public long CallerUserSessionId { get; set; }
        public string CalleeMemberMobile { get; set; }
        public long CalleeConferenceId { get; set; }
        public long GroupId { get; set; }
    }
}
