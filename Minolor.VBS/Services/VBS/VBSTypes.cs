// Data types of the VBS SOAP service (see VBSService.cs), with the fields BaseService and its
// AutoMapper maps read or write. Nullable fields may be absent from an answer; list fields repeat
// their element.
using System.Xml.Serialization;

namespace Minolor.VBS.Services.VBS
{
    /// <summary>
    /// Written by member name because there is no XmlEnum override, so renaming WindowsPhone
    /// changes the text that getLastVersion sends.
    /// </summary>
    public enum ApplicationPlatform
    {
        WindowsPhone
    }

    /// <summary>
    /// Shared answer of saveApp, responseLogin and scheduleRemainingTime. HasValue distinguishes an
    /// absent element from a real 0.
    /// </summary>
    public class RetGeneralModel
    {
        public int? retCode { get; set; }
        public long? returnId { get; set; }
    }

    /// <summary>
    /// tlMinolorUsers is a single nested record, not a list, and it is null when the answer leaves
    /// it out.
    /// </summary>
    public class MinolorUserModel
    {
        public int? retCode { get; set; }
        public TlMinolorUsers tlMinolorUsers { get; set; }
    }

    /// <summary>
    /// Property names bind to element names exactly as written, because there are no XmlElement
    /// overrides. Renaming a property, sematShoghli for example, stops that element from filling
    /// it.
    /// </summary>
    public class TlMinolorUsers
    {
        public long? id { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string displayName { get; set; }
        public string mobileNumber { get; set; }
        public string sematShoghli { get; set; }
        public string emailAddress { get; set; }
        public int? sex { get; set; }
        public string birthDate { get; set; }
        public int? status { get; set; }
        public bool? checkBoxSelected { get; set; }
        public long? csprId { get; set; }
        public long? customerId { get; set; }
        public long? locked { get; set; }
        public int? messageStatus { get; set; }
        public int? userType { get; set; }
        public string password { get; set; }
        public long? primaryKey { get; set; }
    }

    /// <summary>
    /// The role list is repeated directly under the answer, with no wrapper element around it.
    /// </summary>
    public class ResponseCheckUser
    {
        public int? retCode { get; set; }
        [XmlElement("tlVRoleList")]
        public TlVRole[] tlVRoleList { get; set; }
    }

    public class TlVRole
    {
        public long? id { get; set; }
        public string mobileNumber { get; set; }
        /// <summary>
        /// roleType is a long here but an int in TlVSchedule, so the two cannot be compared without
        /// a conversion.
        /// </summary>
        public long? roleType { get; set; }
    }

    public class GroupModel
    {
        public int? retCode { get; set; }
        [XmlElement("groupList")]
        public TlVGroup[] groupList { get; set; }
    }

    /// <summary>
    /// Holds id and groupId as separate nullable longs. The four seat counters are independent
    /// values, and none is derived from another in this type.
    /// </summary>
    public class TlVGroup
    {
        public long? id { get; set; }
        public long? groupId { get; set; }
        public string name { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string mobileNumber { get; set; }
        public long? shurId { get; set; }
        public int? allMembers { get; set; }
        public int? onlineUser { get; set; }
        public int? countTenSeat { get; set; }
        public int? countFiveSeat { get; set; }
        public int? assignedTenSeat { get; set; }
        public int? assignedFiveSeat { get; set; }
        public int? roleId { get; set; }
        public int? status { get; set; }
        public int? roomStatus { get; set; }
    }

    /// <summary>
    /// Uses the same groupList element name as GroupModel but holds TlVMemberGroup items, which add
    /// seat and drop the group counters.
    /// </summary>
    public class MemberGroupModel
    {
        public int? retCode { get; set; }
        [XmlElement("groupList")]
        public TlVMemberGroup[] groupList { get; set; }
    }

    public class TlVMemberGroup
    {
        public long? id { get; set; }
        public long? groupId { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string mobileNumber { get; set; }
        public long? shurId { get; set; }
        public int? seat { get; set; }
        public int? roomStatus { get; set; }
        public int? status { get; set; }
    }

    public class ResponseRoomGroup
    {
        public int? retCode { get; set; }
        [XmlElement("tlRoomGroupList")]
        public TlRoomGroup[] tlRoomGroupList { get; set; }
    }

    /// <summary>
    /// gropId fills only from an element spelled exactly that way; a groupId element in the answer
    /// would be ignored.
    /// </summary>
    public class TlRoomGroup
    {
        public long? gropId { get; set; }
        public int? countRoom { get; set; }
        public int? seatOfRoom { get; set; }
    }

    /// <summary>
    /// Base answer of assignUser, extended by AssignOwnUserModel and AssignUserConferenceModel with
    /// one id each.
    /// </summary>
    public class AssignUserModel
    {
        public string realUserName { get; set; }
        public string realUserPass { get; set; }
        public string portalUrl { get; set; }
        public long? userMapId { get; set; }
        public bool? moderator { get; set; }
        public int? retCode { get; set; }
    }

    public class AssignOwnUserModel : AssignUserModel
    {
        public long? roomId { get; set; }
    }

    public class AssignUserConferenceModel : AssignUserModel
    {
        /// <summary>
        /// memberId is an int here, although the proxy's updateMember takes memberId as a long.
        /// </summary>
        public int? memberId { get; set; }
    }

    /// <summary>
    /// Item list of getCallCenterList, repeated as tlVCallCenterList elements.
    /// </summary>
    public class ResponseGetCallCenter
    {
        public int? retCode { get; set; }
        [XmlElement("tlVCallCenterList")]
        public TlVCallCenter[] tlVCallCenterList { get; set; }
    }

    public class TlVCallCenter
    {
        public long? id { get; set; }
        public long? agreementId { get; set; }
        public string callCenterName { get; set; }
        public long? csprId { get; set; }
        public long? customerId { get; set; }
        public string productName { get; set; }
        public string fileUrl { get; set; }
    }

    public class ResponseGetCallCenterOperator
    {
        public int? retCode { get; set; }
        [XmlElement("tlVUserCallCenterList")]
        public TlVUserCallCenter[] tlVUserCallCenterList { get; set; }
    }

    /// <summary>
    /// Carries both callCenterId and callCenterName, so one item identifies its call center without
    /// a second lookup.
    /// </summary>
    public class TlVUserCallCenter
    {
        public long? id { get; set; }
        public long? callCenterId { get; set; }
        public string callCenterName { get; set; }
        public string fileUrl { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string mobileNumber { get; set; }
        public string roleDesc { get; set; }
        public long? roleId { get; set; }
        public long? shurId { get; set; }
        public int? status { get; set; }
    }

    /// <summary>
    /// Answer of getOperatorOnline; the count is a long, not an int.
    /// </summary>
    public class ResponseOperatorOnline
    {
        public int? retCode { get; set; }
        public long? countOnlineOperator { get; set; }
    }

    /// <summary>
    /// Shared by the operator and customer queue queries; duringQueue is a nullable long.
    /// </summary>
    public class ResponseDuringQueue
    {
        public int? retCode { get; set; }
        public long? duringQueue { get; set; }
    }

    public class ResponseUrlAndNotification
    {
        public int? retCode { get; set; }
        public string url { get; set; }
        public string notification { get; set; }
    }

    /// <summary>
    /// callCenterQueueId is a nullable long and is null whenever the answer leaves it out.
    /// </summary>
    public class ResponseCallCenterQueue
    {
        public int? retCode { get; set; }
        public long? callCenterQueueId { get; set; }
    }

    /// <summary>
    /// Item of getCallCenterQueue's bare array; each item holds its own retCode because there is no
    /// wrapper object.
    /// </summary>
    public class ResponseCallCenterQueueModel
    {
        public string userName { get; set; }
        public string mobileNumber { get; set; }
        public int? retCode { get; set; }
    }

    /// <summary>
    /// Request type whose Specified properties default to false. For example, sessionId 5 with
    /// sessionIdSpecified left unset sends no sessionId element, so set both the value and its
    /// flag.
    /// </summary>
    public class RequestAssignUserOperator
    {
        public long sessionId { get; set; }
        [XmlIgnore]
        public bool sessionIdSpecified { get; set; }
        public string mobileNumber { get; set; }
        public long callCenterId { get; set; }
        [XmlIgnore]
        public bool callCenterIdSpecified { get; set; }
    }

    /// <summary>
    /// Has the AssignOwnUserModel fields but does not derive from AssignUserModel, so it cannot be
    /// handled through that base type.
    /// </summary>
    public class ResponseAssignUserOperator
    {
        public string portalUrl { get; set; }
        public string realUserName { get; set; }
        public string realUserPass { get; set; }
        public long? roomId { get; set; }
        public long? userMapId { get; set; }
        public int? retCode { get; set; }
    }

    /// <summary>
    /// Each of the three ids needs its Specified property set to true to be written into the
    /// request.
    /// </summary>
    public class RequestDeQueueOperator
    {
        public long apptId { get; set; }
        [XmlIgnore]
        public bool apptIdSpecified { get; set; }
        public long roomId { get; set; }
        [XmlIgnore]
        public bool roomIdSpecified { get; set; }
        public long callCenterId { get; set; }
        [XmlIgnore]
        public bool callCenterIdSpecified { get; set; }
    }

    /// <summary>
    /// mobileNumber is a string and needs no flag. XmlSerializer writes inherited members first, so
    /// it follows the three ids.
    /// </summary>
    public class RequestDeQueueOperatorUnique : RequestDeQueueOperator
    {
        public string mobileNumber { get; set; }
    }

    /// <summary>
    /// Shared by all four dequeue operations, with an optional code and an optional mobile number.
    /// </summary>
    public class ResponseDeQueue
    {
        public int? retCode { get; set; }
        public string mobileNumber { get; set; }
    }

    /// <summary>
    /// Answer of getSchedule, one TlVSchedule per scheduleList element.
    /// </summary>
    public class SchedulModel
    {
        public int? retCode { get; set; }
        [XmlElement("scheduleList")]
        public TlVSchedule[] scheduleList { get; set; }
    }

    /// <summary>
    /// All date and time fields are strings in the service's own format; only the ids and role
    /// values are numeric.
    /// </summary>
    public class TlVSchedule
    {
        public long? schdId { get; set; }
        public bool? checkBoxSelected { get; set; }
        public long? csprId { get; set; }
        public string description { get; set; }
        public string displayName { get; set; }
        public string endDate { get; set; }
        public string endTime { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string mobileNumber { get; set; }
        public string name { get; set; }
        public long? roleId { get; set; }
        public int? roleType { get; set; }
        public long? roomId { get; set; }
        public string roomName { get; set; }
        public string schdDate { get; set; }
        public long? shurId { get; set; }
        public string startTime { get; set; }
    }

    /// <summary>
    /// participantID binds only to an element spelled with a capital ID, because XML names are
    /// case-sensitive.
    /// </summary>
    public class UserScheduleStatus
    {
        public int? retCode { get; set; }
        public long? id { get; set; }
        public string mobile { get; set; }
        public string displayName { get; set; }
        public bool? moderator { get; set; }
        public int? participantID { get; set; }
        public int? status { get; set; }
    }

    /// <summary>
    /// Answer of getMinolorUserSchedule, one TlVShurUrmp per tlVShurUrmpList element.
    /// </summary>
    public class ResponseShurUrmp
    {
        public int? retCode { get; set; }
        [XmlElement("tlVShurUrmpList")]
        public TlVShurUrmp[] tlVShurUrmpList { get; set; }
    }

    /// <summary>
    /// startTime and endTime are strings, so any duration has to be computed by whoever parses
    /// them.
    /// </summary>
    public class TlVShurUrmp
    {
        public long? id { get; set; }
        public long? schdId { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string mobileNumber { get; set; }
        public string startTime { get; set; }
        public string endTime { get; set; }
    }
}
