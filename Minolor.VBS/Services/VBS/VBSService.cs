// Client proxy of the VBS back end's SOAP service (document/literal, as wsdl.exe writes it) at
// http(s)://portal:port/admin/services/BaseServiceWebService. Only the operations that BaseService
// calls are here. Each value-type argument is followed by its ...Specified flag: false leaves the
// element out of the request. Operations answering a bare code give it through out @return and
// out returnSpecified.
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Minolor.VBS.Services.VBS
{
    [WebServiceBinding(Name = "BaseServiceWebServiceSoapBinding", Namespace = VBSService.Namespace)]
    public partial class VBSService : SoapHttpClientProtocol
    {
        /// <summary>
        /// This is a const rather than a static field because attribute arguments must be
        /// compile-time constants, and the class's binding attribute reads it.
        /// </summary>
        public const string Namespace = "http://services.vbs.minolor/";

        /// <summary>
        /// Each method passes Invoke its own name and an object array of its in-parameters in
        /// declaration order, with every Specified flag in its own slot. Invoke finds the method by
        /// that string, so renaming a method without changing the string breaks the call.
        /// Reordering or adding a parameter without changing the array in the same way also breaks
        /// it.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public int altLogin(string userName, string password)
        {
            object[] results = Invoke("altLogin", new object[] { userName, password });
            // No flag reports whether the return element was present, so the int is used as
            // received, unlike the out-pair operations further down.
            return (int)results[0];
        }

        /// <summary>
        /// Sends an empty argument array because the operation has no parameters, so nothing in the
        /// request refers back to an earlier altLogin.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public int altLogout()
        {
            object[] results = Invoke("altLogout", new object[0]);
            return (int)results[0];
        }

        /// <summary>
        /// Answers the back end's date as a string, not a DateTime, so its format is whatever the
        /// service produces and any parsing falls to the caller.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public string getCurrentDate()
        {
            object[] results = Invoke("getCurrentDate", new object[0]);
            return (string)results[0];
        }

        /// <summary>
        /// Has the same shape as getCurrentDate: a call with no parameters that answers one string.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public string getCurrentTime()
        {
            object[] results = Invoke("getCurrentTime", new object[0]);
            return (string)results[0];
        }

        /// <summary>
        /// The argument and the answer are both plain strings, so the date formats are whatever the
        /// service accepts and returns.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public string changeMiladiToFarsi(string miladiDate)
        {
            object[] results = Invoke("changeMiladiToFarsi", new object[] { miladiDate });
            return (string)results[0];
        }

        /// <summary>
        /// When platformSpecified is false the platform element is left out, even though
        /// WindowsPhone is the only value ApplicationPlatform can hold. When it is true the value
        /// is written by its enum member name.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public string getLastVersion(string userName, string password, ApplicationPlatform platform, [XmlIgnore] bool platformSpecified, string currentVersion)
        {
            // Five array slots carry at most four elements, because platformSpecified takes a slot
            // of its own but is never written.
            object[] results = Invoke("getLastVersion", new object[] { userName, password, platform, platformSpecified, currentVersion });
            return (string)results[0];
        }

        [SoapDocumentMethod]
        public void userExist(string mobileNumber, [XmlElement("return")] out int @return, [XmlIgnore] out bool returnSpecified)
        {
            object[] results = Invoke("userExist", new object[] { mobileNumber });
            @return = (int)results[0];
            returnSpecified = (bool)results[1];
        }

        /// <summary>
        /// Has the same mobile-number request and out pair as userExist.
        /// </summary>
        [SoapDocumentMethod]
        public void profileExist(string mobileNumber, [XmlElement("return")] out int @return, [XmlIgnore] out bool returnSpecified)
        {
            object[] results = Invoke("profileExist", new object[] { mobileNumber });
            @return = (int)results[0];
            returnSpecified = (bool)results[1];
        }

        /// <summary>
        /// Keyed by e-mail address instead of mobile number, with the same out pair as the
        /// existence checks above.
        /// </summary>
        [SoapDocumentMethod]
        public void checkEmail(string emailAddress, [XmlElement("return")] out int @return, [XmlIgnore] out bool returnSpecified)
        {
            object[] results = Invoke("checkEmail", new object[] { emailAddress });
            @return = (int)results[0];
            returnSpecified = (bool)results[1];
        }

        /// <summary>
        /// Takes only the mobile number. The back end decides everything else, and the caller
        /// learns the outcome only from the code pair.
        /// </summary>
        [SoapDocumentMethod]
        public void sendRabbitMQ(string mobileNumber, [XmlElement("return")] out int @return, [XmlIgnore] out bool returnSpecified)
        {
            object[] results = Invoke("sendRabbitMQ", new object[] { mobileNumber });
            @return = (int)results[0];
            returnSpecified = (bool)results[1];
        }

        /// <summary>
        /// userMapIdSpecified must be true for the request to name a map. For example, userMapId 42
        /// with the flag false sends the operation with no id element at all.
        /// </summary>
        [SoapDocumentMethod]
        public void updateUserMap(long userMapId, [XmlIgnore] bool userMapIdSpecified, [XmlElement("return")] out int @return, [XmlIgnore] out bool returnSpecified)
        {
            object[] results = Invoke("updateUserMap", new object[] { userMapId, userMapIdSpecified });
            @return = (int)results[0];
            returnSpecified = (bool)results[1];
        }

        /// <summary>
        /// Uses the same one-id-plus-flag request as updateUserMap.
        /// </summary>
        [SoapDocumentMethod]
        public void updatePrivateRoom(long privateRoomId, [XmlIgnore] bool privateRoomIdSpecified, [XmlElement("return")] out int @return, [XmlIgnore] out bool returnSpecified)
        {
            object[] results = Invoke("updatePrivateRoom", new object[] { privateRoomId, privateRoomIdSpecified });
            @return = (int)results[0];
            returnSpecified = (bool)results[1];
        }

        /// <summary>
        /// Has exactly the same wire shape as updatePrivateRoom; only the operation name given to
        /// Invoke differs.
        /// </summary>
        [SoapDocumentMethod]
        public void updatePrivateRoomPlus(long privateRoomId, [XmlIgnore] bool privateRoomIdSpecified, [XmlElement("return")] out int @return, [XmlIgnore] out bool returnSpecified)
        {
            object[] results = Invoke("updatePrivateRoomPlus", new object[] { privateRoomId, privateRoomIdSpecified });
            @return = (int)results[0];
            returnSpecified = (bool)results[1];
        }

        /// <summary>
        /// Sends one long id with its presence flag and reads the usual out pair.
        /// </summary>
        [SoapDocumentMethod]
        public void requestRefuseCustomer(long callCenterQueueId, [XmlIgnore] bool callCenterQueueIdSpecified, [XmlElement("return")] out int @return, [XmlIgnore] out bool returnSpecified)
        {
            object[] results = Invoke("requestRefuseCustomer", new object[] { callCenterQueueId, callCenterQueueIdSpecified });
            @return = (int)results[0];
            returnSpecified = (bool)results[1];
        }

        /// <summary>
        /// This is the only operation here named with a capital letter, and the Invoke string keeps
        /// that capital L so the lookup matches the method.
        /// </summary>
        [SoapDocumentMethod]
        public void Logout(string mobileNumber, long sessionId, [XmlIgnore] bool sessionIdSpecified, [XmlElement("return")] out int @return, [XmlIgnore] out bool returnSpecified)
        {
            object[] results = Invoke("Logout", new object[] { mobileNumber, sessionId, sessionIdSpecified });
            @return = (int)results[0];
            returnSpecified = (bool)results[1];
        }

        /// <summary>
        /// status goes out as a plain int, so a caller holding an enum must convert it first. The
        /// mobile number comes after status and its flag in the array.
        /// </summary>
        [SoapDocumentMethod]
        public void changeStatus(int status, [XmlIgnore] bool statusSpecified, string mobileNumber, [XmlElement("return")] out int @return, [XmlIgnore] out bool returnSpecified)
        {
            object[] results = Invoke("changeStatus", new object[] { status, statusSpecified, mobileNumber });
            @return = (int)results[0];
            returnSpecified = (bool)results[1];
        }

        /// <summary>
        /// apptId is an int here, while checkApp and checkSession take a long apptId. The values
        /// are not interchangeable between these signatures without a conversion.
        /// </summary>
        [SoapDocumentMethod]
        public void saveMacAddress(string mobileNumber, string macAddress, int apptId, [XmlIgnore] bool apptIdSpecified, [XmlElement("return")] out int @return, [XmlIgnore] out bool returnSpecified)
        {
            object[] results = Invoke("saveMacAddress", new object[] { mobileNumber, macAddress, apptId, apptIdSpecified });
            @return = (int)results[0];
            returnSpecified = (bool)results[1];
        }

        /// <summary>
        /// Takes the same four request slots as saveMacAddress, so a check can reuse the arguments
        /// of a save.
        /// </summary>
        [SoapDocumentMethod]
        public void checkMacAddress(string mobileNumber, string macAddress, int apptId, [XmlIgnore] bool apptIdSpecified, [XmlElement("return")] out int @return, [XmlIgnore] out bool returnSpecified)
        {
            object[] results = Invoke("checkMacAddress", new object[] { mobileNumber, macAddress, apptId, apptIdSpecified });
            @return = (int)results[0];
            returnSpecified = (bool)results[1];
        }

        /// <summary>
        /// Adds an int active with its own flag after the saveMacAddress arguments, giving six
        /// Invoke slots for at most four elements.
        /// </summary>
        [SoapDocumentMethod]
        public void updateMacAddress(string mobileNumber, string macAddress, int apptId, [XmlIgnore] bool apptIdSpecified, int active, [XmlIgnore] bool activeSpecified, [XmlElement("return")] out int @return, [XmlIgnore] out bool returnSpecified)
        {
            object[] results = Invoke("updateMacAddress", new object[] { mobileNumber, macAddress, apptId, apptIdSpecified, active, activeSpecified });
            @return = (int)results[0];
            returnSpecified = (bool)results[1];
        }

        /// <summary>
        /// Each long has its own flag. For example, applicationIdSpecified true with
        /// apptIdSpecified false sends installationCode and applicationId but no apptId.
        /// </summary>
        [SoapDocumentMethod]
        public void checkApp(string installationCode, long applicationId, [XmlIgnore] bool applicationIdSpecified, long apptId, [XmlIgnore] bool apptIdSpecified, [XmlElement("return")] out int @return, [XmlIgnore] out bool returnSpecified)
        {
            object[] results = Invoke("checkApp", new object[] { installationCode, applicationId, applicationIdSpecified, apptId, apptIdSpecified });
            @return = (int)results[0];
            returnSpecified = (bool)results[1];
        }

        /// <summary>
        /// Eight Invoke slots carry at most five elements, and three flags decide whether
        /// applicationId, apptId and sessionId appear in the request.
        /// </summary>
        [SoapDocumentMethod]
        public void checkSession(string mobileNumber, string installationCode, long applicationId, [XmlIgnore] bool applicationIdSpecified, long apptId, [XmlIgnore] bool apptIdSpecified, long sessionId, [XmlIgnore] bool sessionIdSpecified, [XmlElement("return")] out int @return, [XmlIgnore] out bool returnSpecified)
        {
            object[] results = Invoke("checkSession", new object[] { mobileNumber, installationCode, applicationId, applicationIdSpecified, apptId, apptIdSpecified, sessionId, sessionIdSpecified });
            @return = (int)results[0];
            returnSpecified = (bool)results[1];
        }

        /// <summary>
        /// scheduleId is a long and participantId is an int, and each reaches the service only when
        /// its flag is true.
        /// </summary>
        [SoapDocumentMethod]
        public void leaveConference(string mobileNumber, long scheduleId, [XmlIgnore] bool scheduleIdSpecified, int participantId, [XmlIgnore] bool participantIdSpecified, [XmlElement("return")] out int @return, [XmlIgnore] out bool returnSpecified)
        {
            object[] results = Invoke("leaveConference", new object[] { mobileNumber, scheduleId, scheduleIdSpecified, participantId, participantIdSpecified });
            @return = (int)results[0];
            returnSpecified = (bool)results[1];
        }

        /// <summary>
        /// Sends roomStatus. updateMemberNew below has the same shape with seat in its place.
        /// </summary>
        [SoapDocumentMethod]
        public void updateMember(long memberId, [XmlIgnore] bool memberIdSpecified, int roomStatus, [XmlIgnore] bool roomStatusSpecified, [XmlElement("return")] out int @return, [XmlIgnore] out bool returnSpecified)
        {
            object[] results = Invoke("updateMember", new object[] { memberId, memberIdSpecified, roomStatus, roomStatusSpecified });
            @return = (int)results[0];
            returnSpecified = (bool)results[1];
        }

        /// <summary>
        /// Uses the same memberId-plus-int request as updateMember, but the int slot carries a seat
        /// number.
        /// </summary>
        [SoapDocumentMethod]
        public void updateMemberNew(long memberId, [XmlIgnore] bool memberIdSpecified, int seat, [XmlIgnore] bool seatSpecified, [XmlElement("return")] out int @return, [XmlIgnore] out bool returnSpecified)
        {
            object[] results = Invoke("updateMemberNew", new object[] { memberId, memberIdSpecified, seat, seatSpecified });
            @return = (int)results[0];
            returnSpecified = (bool)results[1];
        }

        /// <summary>
        /// The Invoke string repeats this method's spelling, so the two must change together.
        /// </summary>
        [SoapDocumentMethod]
        public void changPassword(string emailAddress, string password, long customerId, [XmlIgnore] bool customerIdSpecified, [XmlElement("return")] out int @return, [XmlIgnore] out bool returnSpecified)
        {
            object[] results = Invoke("changPassword", new object[] { emailAddress, password, customerId, customerIdSpecified });
            @return = (int)results[0];
            returnSpecified = (bool)results[1];
        }

        /// <summary>
        /// The array is written without a wrapper, one mobileNumbers element per item: three
        /// numbers make three sibling elements, and an empty array adds none.
        /// </summary>
        [SoapDocumentMethod]
        public void invite([XmlElement("mobileNumbers")] string[] mobileNumbers, string mobileNumberOwnRoom, long groupId, [XmlIgnore] bool groupIdSpecified, [XmlElement("return")] out int @return, [XmlIgnore] out bool returnSpecified)
        {
            object[] results = Invoke("invite", new object[] { mobileNumbers, mobileNumberOwnRoom, groupId, groupIdSpecified });
            @return = (int)results[0];
            returnSpecified = (bool)results[1];
        }

        /// <summary>
        /// Returns the int directly again, with no returnSpecified, so the answer is taken at face
        /// value.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public int sendSms(string mobileNumber, long apptId, [XmlIgnore] bool apptIdSpecified)
        {
            object[] results = Invoke("sendSms", new object[] { mobileNumber, apptId, apptIdSpecified });
            return (int)results[0];
        }

        /// <summary>
        /// appType is a long with its own flag, and enterCode comes after it, giving four Invoke
        /// slots in that order.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public int checkEnterCode(string mobileNumber, long appType, [XmlIgnore] bool appTypeSpecified, string enterCode)
        {
            object[] results = Invoke("checkEnterCode", new object[] { mobileNumber, appType, appTypeSpecified, enterCode });
            return (int)results[0];
        }

        /// <summary>
        /// groupId and roomStatus are each sent only when their flag is true; a false
        /// roomStatusSpecified sends the group without any status.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public int addMember(string mobileNumber, long groupId, [XmlIgnore] bool groupIdSpecified, int roomStatus, [XmlIgnore] bool roomStatusSpecified)
        {
            object[] results = Invoke("addMember", new object[] { mobileNumber, groupId, groupIdSpecified, roomStatus, roomStatusSpecified });
            return (int)results[0];
        }

        /// <summary>
        /// Identical to addMember apart from the operation name and a seat number taking
        /// roomStatus's place.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public int addMemberNew(string mobileNumber, long groupId, [XmlIgnore] bool groupIdSpecified, int seat, [XmlIgnore] bool seatSpecified)
        {
            object[] results = Invoke("addMemberNew", new object[] { mobileNumber, groupId, groupIdSpecified, seat, seatSpecified });
            return (int)results[0];
        }

        /// <summary>
        /// Only groupId carries a flag; the mobile number is a string and is always in the array.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public int removeMember(string mobileNumber, long groupId, [XmlIgnore] bool groupIdSpecified)
        {
            object[] results = Invoke("removeMember", new object[] { mobileNumber, groupId, groupIdSpecified });
            return (int)results[0];
        }

        /// <summary>
        /// sex is an int with a flag, while birthDate stays a string whose format is left to the
        /// service. The password is the last of eight slots.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public int saveUSer(string mobileNumber, string emailAddress, string firstName, string lastName, string birthDate, int sex, [XmlIgnore] bool sexSpecified, string password)
        {
            object[] results = Invoke("saveUSer", new object[] { mobileNumber, emailAddress, firstName, lastName, birthDate, sex, sexSpecified, password });
            return (int)results[0];
        }

        /// <summary>
        /// Unlike saveUSer, it takes groupId and roomStatus with their flags and no password,
        /// giving eight Invoke slots for at most six elements.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public int saveMinolorUser(string name, string family, string mobileNumber, string emailAddress, long groupId, [XmlIgnore] bool groupIdSpecified, int roomStatus, [XmlIgnore] bool roomStatusSpecified)
        {
            object[] results = Invoke("saveMinolorUser", new object[] { name, family, mobileNumber, emailAddress, groupId, groupIdSpecified, roomStatus, roomStatusSpecified });
            return (int)results[0];
        }

        /// <summary>
        /// Answers a RetGeneralModel instead of a bare code. apptId leads this argument list, ahead
        /// of installationCode and mobileNumber, the reverse of checkApp's order.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public RetGeneralModel saveApp(long apptId, [XmlIgnore] bool apptIdSpecified, string installationCode, string mobileNumber)
        {
            object[] results = Invoke("saveApp", new object[] { apptId, apptIdSpecified, installationCode, mobileNumber });
            return (RetGeneralModel)results[0];
        }

        /// <summary>
        /// Takes checkSession's mobile number, installation code and two flagged ids without the
        /// session id, and answers a RetGeneralModel.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public RetGeneralModel responseLogin(string mobileNumber, string installationCode, long applicationId, [XmlIgnore] bool applicationIdSpecified, long apptId, [XmlIgnore] bool apptIdSpecified)
        {
            object[] results = Invoke("responseLogin", new object[] { mobileNumber, installationCode, applicationId, applicationIdSpecified, apptId, apptIdSpecified });
            return (RetGeneralModel)results[0];
        }

        /// <summary>
        /// RetGeneralModel has no field for a time value, so the remaining time can only arrive in
        /// retCode or returnId.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public RetGeneralModel scheduleRemainingTime(long scheduleId, [XmlIgnore] bool scheduleIdSpecified)
        {
            object[] results = Invoke("scheduleRemainingTime", new object[] { scheduleId, scheduleIdSpecified });
            return (RetGeneralModel)results[0];
        }

        /// <summary>
        /// A null result passes through the cast to a class type without an error, so callers
        /// should expect a null MinolorUserModel as well as a null nested record.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public MinolorUserModel getMinolorUser(string mobileNumber)
        {
            object[] results = Invoke("getMinolorUser", new object[] { mobileNumber });
            return (MinolorUserModel)results[0];
        }

        /// <summary>
        /// Takes the same mobile-number request and gives the same MinolorUserModel answer as
        /// getMinolorUser, under a different operation name.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public MinolorUserModel getProfile(string mobileNumber)
        {
            object[] results = Invoke("getProfile", new object[] { mobileNumber });
            return (MinolorUserModel)results[0];
        }

        /// <summary>
        /// The role list arrives as repeated tlVRoleList elements inside the single
        /// ResponseCheckUser.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public ResponseCheckUser checkUser(string mobileNumber)
        {
            object[] results = Invoke("checkUser", new object[] { mobileNumber });
            return (ResponseCheckUser)results[0];
        }

        /// <summary>
        /// Answers GroupModel, whose groupList holds TlVGroup records with the seat counters.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public GroupModel getGroup(string mobileNumber)
        {
            object[] results = Invoke("getGroup", new object[] { mobileNumber });
            return (GroupModel)results[0];
        }

        /// <summary>
        /// Answers MemberGroupModel. Its groupList holds TlVMemberGroup items, not TlVGroup, even
        /// though both lists use the same element name.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public MemberGroupModel getGroupOfMembers(long groupId, [XmlIgnore] bool groupIdSpecified)
        {
            object[] results = Invoke("getGroupOfMembers", new object[] { groupId, groupIdSpecified });
            return (MemberGroupModel)results[0];
        }

        /// <summary>
        /// Answers ResponseRoomGroup, one TlRoomGroup item per tlRoomGroupList element.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public ResponseRoomGroup getRoomGroup(long groupId, [XmlIgnore] bool groupIdSpecified)
        {
            object[] results = Invoke("getRoomGroup", new object[] { groupId, groupIdSpecified });
            return (ResponseRoomGroup)results[0];
        }

        /// <summary>
        /// Answers AssignOwnUserModel, which holds the AssignUserModel fields plus roomId.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public AssignOwnUserModel joinOwnRoom(string mobileNumber, long sessionId, [XmlIgnore] bool sessionIdSpecified, long groupId, [XmlIgnore] bool groupIdSpecified)
        {
            object[] results = Invoke("joinOwnRoom", new object[] { mobileNumber, sessionId, sessionIdSpecified, groupId, groupIdSpecified });
            return (AssignOwnUserModel)results[0];
        }

        /// <summary>
        /// Owner and participant are both plain mobile strings, and groupId is the only flagged
        /// argument.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public AssignOwnUserModel joinToConference(string roomOwner, string participantNumber, long groupId, [XmlIgnore] bool groupIdSpecified)
        {
            object[] results = Invoke("joinToConference", new object[] { roomOwner, participantNumber, groupId, groupIdSpecified });
            return (AssignOwnUserModel)results[0];
        }

        /// <summary>
        /// Answers AssignUserConferenceModel, which adds an int memberId to the AssignUserModel
        /// fields.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public AssignUserConferenceModel assignUserConference(string caller, string callee, long sessionId, [XmlIgnore] bool sessionIdSpecified, long groupId, [XmlIgnore] bool groupIdSpecified)
        {
            object[] results = Invoke("assignUserConference", new object[] { caller, callee, sessionId, sessionIdSpecified, groupId, groupIdSpecified });
            return (AssignUserConferenceModel)results[0];
        }

        /// <summary>
        /// Takes no parameters, and the whole list arrives in one ResponseGetCallCenter.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public ResponseGetCallCenter getCallCenterList()
        {
            object[] results = Invoke("getCallCenterList", new object[0]);
            return (ResponseGetCallCenter)results[0];
        }

        /// <summary>
        /// Shares ResponseGetCallCenterOperator with getCallCenterOperator, but this one is keyed
        /// by a call-center id.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public ResponseGetCallCenterOperator getOperators(long callCenterId, [XmlIgnore] bool callCenterIdSpecified)
        {
            object[] results = Invoke("getOperators", new object[] { callCenterId, callCenterIdSpecified });
            return (ResponseGetCallCenterOperator)results[0];
        }

        /// <summary>
        /// Keyed by mobile number plus a flagged roleId instead of a call-center id.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public ResponseGetCallCenterOperator getCallCenterOperator(string mobileNumber, long roleId, [XmlIgnore] bool roleIdSpecified)
        {
            object[] results = Invoke("getCallCenterOperator", new object[] { mobileNumber, roleId, roleIdSpecified });
            return (ResponseGetCallCenterOperator)results[0];
        }

        /// <summary>
        /// The answer's count is a nullable long, so an omitted element reads as null, not zero.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public ResponseOperatorOnline getOperatorOnline(long callCenterId, [XmlIgnore] bool callCenterIdSpecified)
        {
            object[] results = Invoke("getOperatorOnline", new object[] { callCenterId, callCenterIdSpecified });
            return (ResponseOperatorOnline)results[0];
        }

        /// <summary>
        /// Keyed by a call-center id; getDuringQueueCustomer below returns the same type but is
        /// keyed by a queue id.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public ResponseDuringQueue getDuringQueueOperator(long callCenterId, [XmlIgnore] bool callCenterIdSpecified)
        {
            object[] results = Invoke("getDuringQueueOperator", new object[] { callCenterId, callCenterIdSpecified });
            return (ResponseDuringQueue)results[0];
        }

        /// <summary>
        /// Keyed by callCenterQueueId instead of callCenterId, with the same ResponseDuringQueue
        /// answer.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public ResponseDuringQueue getDuringQueueCustomer(long callCenterQueueId, [XmlIgnore] bool callCenterQueueIdSpecified)
        {
            object[] results = Invoke("getDuringQueueCustomer", new object[] { callCenterQueueId, callCenterQueueIdSpecified });
            return (ResponseDuringQueue)results[0];
        }

        /// <summary>
        /// url and notification come back as two independent strings, either of which may be
        /// missing.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public ResponseUrlAndNotification getUrlAndNotification(long callCenterId, [XmlIgnore] bool callCenterIdSpecified)
        {
            object[] results = Invoke("getUrlAndNotification", new object[] { callCenterId, callCenterIdSpecified });
            return (ResponseUrlAndNotification)results[0];
        }

        /// <summary>
        /// apptId is an int here, unlike the long apptId in RequestDeQueueOperator. Seven Invoke
        /// slots carry at most four elements.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public ResponseCallCenterQueue createCallCenterQueue(string mobileNumber, long sessionId, [XmlIgnore] bool sessionIdSpecified, long callCenterId, [XmlIgnore] bool callCenterIdSpecified, int apptId, [XmlIgnore] bool apptIdSpecified)
        {
            object[] results = Invoke("createCallCenterQueue", new object[] { mobileNumber, sessionId, sessionIdSpecified, callCenterId, callCenterIdSpecified, apptId, apptIdSpecified });
            return (ResponseCallCenterQueue)results[0];
        }

        /// <summary>
        /// The answer is a bare array written as one return element per item, so each
        /// ResponseCallCenterQueueModel carries its own retCode. count is an int with its own flag.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public ResponseCallCenterQueueModel[] getCallCenterQueue(long callCenterId, [XmlIgnore] bool callCenterIdSpecified, int count, [XmlIgnore] bool countSpecified, string mobileNumber)
        {
            object[] results = Invoke("getCallCenterQueue", new object[] { callCenterId, callCenterIdSpecified, count, countSpecified, mobileNumber });
            return (ResponseCallCenterQueueModel[])results[0];
        }

        /// <summary>
        /// Takes one request object rather than loose arguments. Its sessionIdSpecified and
        /// callCenterIdSpecified properties do the job of the flag parameters elsewhere, so they
        /// must be set on the object.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public ResponseAssignUserOperator assignUserOperator(RequestAssignUserOperator request)
        {
            object[] results = Invoke("assignUserOperator", new object[] { request });
            return (ResponseAssignUserOperator)results[0];
        }

        /// <summary>
        /// The request's three ids reach the service only when their Specified properties are true.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public ResponseDeQueue deQueueCallCenter(RequestDeQueueOperator request)
        {
            object[] results = Invoke("deQueueCallCenter", new object[] { request });
            return (ResponseDeQueue)results[0];
        }

        /// <summary>
        /// Takes the Unique request, so mobileNumber is sent along with the three flagged ids.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public ResponseDeQueue deQueueCallCenterUniqueId(RequestDeQueueOperatorUnique request)
        {
            object[] results = Invoke("deQueueCallCenterUniqueId", new object[] { request });
            return (ResponseDeQueue)results[0];
        }

        /// <summary>
        /// mobileNumberCaller goes as its own element after the request object, separate from the
        /// request's own mobileNumber.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public ResponseDeQueue deQueueCallCenterPriority(RequestDeQueueOperatorUnique request, string mobileNumberCaller)
        {
            object[] results = Invoke("deQueueCallCenterPriority", new object[] { request, mobileNumberCaller });
            return (ResponseDeQueue)results[0];
        }

        /// <summary>
        /// These three ids have no Specified flags, so all three always go into the request, zeros
        /// included.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public ResponseDeQueue responseDequeueCallCenter(long sessionId, long roomId, long callCenterId)
        {
            object[] results = Invoke("responseDequeueCallCenter", new object[] { sessionId, roomId, callCenterId });
            return (ResponseDeQueue)results[0];
        }

        /// <summary>
        /// The dates are unflagged strings, and the answer's TlVSchedule items also carry their
        /// dates and times as strings.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public SchedulModel getSchedule(string mobileNumber, string fromDate, string toDate)
        {
            object[] results = Invoke("getSchedule", new object[] { mobileNumber, fromDate, toDate });
            return (SchedulModel)results[0];
        }

        /// <summary>
        /// Answers the base AssignUserModel, without the roomId or memberId that the join and
        /// conference answers add.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public AssignUserModel assignUser(long scheduleId, [XmlIgnore] bool scheduleIdSpecified, string mobileNumber, long sessionId, [XmlIgnore] bool sessionIdSpecified)
        {
            object[] results = Invoke("assignUser", new object[] { scheduleId, scheduleIdSpecified, mobileNumber, sessionId, sessionIdSpecified });
            return (AssignUserModel)results[0];
        }

        /// <summary>
        /// Returns a bare array, one return element per UserScheduleStatus, with retCode on each
        /// item because there is no wrapper.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public UserScheduleStatus[] usersOfScheduleStatus(long scheduleId, [XmlIgnore] bool scheduleIdSpecified)
        {
            object[] results = Invoke("usersOfScheduleStatus", new object[] { scheduleId, scheduleIdSpecified });
            return (UserScheduleStatus[])results[0];
        }

        /// <summary>
        /// Each TlVShurUrmp item in the answer carries its schdId and its start and end times as
        /// strings.
        /// </summary>
        [SoapDocumentMethod]
        [return: XmlElement("return")]
        public ResponseShurUrmp getMinolorUserSchedule(long scheduleId, [XmlIgnore] bool scheduleIdSpecified)
        {
            object[] results = Invoke("getMinolorUserSchedule", new object[] { scheduleId, scheduleIdSpecified });
            return (ResponseShurUrmp)results[0];
        }
    }
}
