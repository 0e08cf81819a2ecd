/*
 * Calls the portal's user SOAP service. CreateRequest builds a client with the service URL and a
 * basic-authorization value, and GetWebRequest puts that value on each outgoing request. Each
 * operation method sends its request object as the bare body element and returns the deserialized
 * response. The request and response classes below set the XML shape, all in one namespace.
 * Operations on a single participant share ParticipantRequest, and those that report only success
 * share OkResponse.
 */
using System;
using System.Net;
using System.Text;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Minolor.DalmevelWrapper.DalmevelWebService
{
    /// <summary>
    /// Client of the video portal's user SOAP service (document/literal, bare messages), with the
    /// operations the wrapper calls, made as the signed-in portal user (HTTP basic credentials).
    /// </summary>
    [WebServiceBinding(Name = "DalmevelPortalUserServiceBinding", Namespace = Namespace)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DalmevelServiceProxy : SoapHttpClientProtocol
    {
        /// <summary>
        /// Every XML attribute in this file uses this namespace, so it has to match the one the
        /// service uses.
        /// </summary>
        public const string Namespace = "http://portal.dalmevel.com/user/v1_1";

        /// <summary>
        /// The service path under the portal address that LoginModel.Uri holds.
        /// </summary>
        public const string ServicePath = "/services/v1_1/DalmevelPortalUserService";

        /// <summary>
        /// The full Authorization header value. It is set only by CreateRequest.
        /// </summary>
        private string _authorization;

        public static DalmevelServiceProxy CreateRequest(string portalUri, string userName, string password)
        {
            // TrimEnd drops trailing slashes, so the path joins with exactly one: a portal address
            // with a trailing '/' and one without both end in
            // '/services/v1_1/DalmevelPortalUserService'. The header is 'Basic ' plus Base64 of
            // the UTF-8 bytes of 'user:password'; for example, user 'a' with password 'b' gives
            // 'Basic YTpi'. A null portalUri throws here.
            return new DalmevelServiceProxy
            {
                Url = portalUri.TrimEnd('/') + ServicePath,
                _authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(userName + ":" + password))
            };
        }

        /// <summary>
        /// The credentials go with every request; the portal does not ask for them first.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            var request = base.GetWebRequest(uri);
            request.Headers[HttpRequestHeader.Authorization] = _authorization;
            return request;
        }

        /// <summary>
        /// With document/literal and bare parameters, the request object itself is serialized as
        /// the SOAP body element. The first argument is the action string.
        /// </summary>
        [SoapDocumentMethod("getParticipants", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetParticipantsResponse", Namespace = Namespace)]
        public GetParticipantsResponse getParticipants([XmlElement(Namespace = Namespace)] GetParticipantsRequest GetParticipantsRequest)
        {
            // Invoke returns the return value first among its out values, so index 0 is the
            // response. A SOAP fault is thrown as SoapException instead of being returned.
            return (GetParticipantsResponse) Invoke("getParticipants", new object[] {GetParticipantsRequest})[0];
        }

        [SoapDocumentMethod("muteAudioServerAll", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("muteAudioServerAllResponse", Namespace = Namespace)]
        public muteAudioServerAllResponse muteAudioServerAll([XmlElement(Namespace = Namespace)] muteAudioServerAllRequest muteAudioServerAllRequest)
        {
            // Same Invoke pattern; success shows only as the inherited OK string.
            return (muteAudioServerAllResponse) Invoke("muteAudioServerAll", new object[] {muteAudioServerAllRequest})[0];
        }

        [SoapDocumentMethod("muteAudio", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("MuteAudioResponse", Namespace = Namespace)]
        public MuteAudioResponse muteAudio([XmlElement(Namespace = Namespace)] MuteAudioRequest MuteAudioRequest)
        {
            // Acts on one participant; conferenceID and participantID come from the
            // ParticipantRequest base.
            return (MuteAudioResponse) Invoke("muteAudio", new object[] {MuteAudioRequest})[0];
        }

        [SoapDocumentMethod("unmuteAudio", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UnmuteAudioResponse", Namespace = Namespace)]
        public UnmuteAudioResponse unmuteAudio([XmlElement(Namespace = Namespace)] UnmuteAudioRequest UnmuteAudioRequest)
        {
            return (UnmuteAudioResponse) Invoke("unmuteAudio", new object[] {UnmuteAudioRequest})[0];
        }

        [SoapDocumentMethod("startVideo", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("StartVideoResponse", Namespace = Namespace)]
        public StartVideoResponse startVideo([XmlElement(Namespace = Namespace)] StartVideoRequest StartVideoRequest)
        {
            return (StartVideoResponse) Invoke("startVideo", new object[] {StartVideoRequest})[0];
        }

        [SoapDocumentMethod("stopVideo", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("StopVideoResponse", Namespace = Namespace)]
        public StopVideoResponse stopVideo([XmlElement(Namespace = Namespace)] StopVideoRequest StopVideoRequest)
        {
            return (StopVideoResponse) Invoke("stopVideo", new object[] {StopVideoRequest})[0];
        }

        [SoapDocumentMethod("leaveConference", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("LeaveConferenceResponse", Namespace = Namespace)]
        public LeaveConferenceResponse leaveConference([XmlElement(Namespace = Namespace)] LeaveConferenceRequest LeaveConferenceRequest)
        {
            return (LeaveConferenceResponse) Invoke("leaveConference", new object[] {LeaveConferenceRequest})[0];
        }

        [SoapDocumentMethod("inviteToConference", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("InviteToConferenceResponse", Namespace = Namespace)]
        public InviteToConferenceResponse inviteToConference([XmlElement(Namespace = Namespace)] InviteToConferenceRequest InviteToConferenceRequest)
        {
            // The invitee is written as inviteeEntityID or inviteeGatewayID, as the request's
            // ItemElementName selects.
            return (InviteToConferenceResponse) Invoke("inviteToConference", new object[] {InviteToConferenceRequest})[0];
        }
    }

    /// <summary>
    /// AnonymousType gives the type no schema name of its own. Its element name comes from the
    /// XmlElement on the proxy method's parameter or return value.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = DalmevelServiceProxy.Namespace)]
    public class GetParticipantsRequest
    {
        public string conferenceID { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = DalmevelServiceProxy.Namespace)]
    public class GetParticipantsResponse
    {
        /// <summary>
        /// The serializer fills total and the Entity array separately; nothing here ties one to the
        /// other.
        /// </summary>
        public int total { get; set; }

        /// <summary>
        /// There is no wrapper element: each repeated Entity child of the response becomes one
        /// array item.
        /// </summary>
        [XmlElement("Entity")]
        public Entity[] Entity { get; set; }
    }

    [XmlType(Namespace = DalmevelServiceProxy.Namespace)]
    public class Entity
    {
        public string participantID { get; set; }
        public string entityID { get; set; }
        public string ownerID { get; set; }
        public string displayName { get; set; }
        public string description { get; set; }
        public string emailAddress { get; set; }
        public string tenant { get; set; }
        public bool audio { get; set; }
        /// <summary>
        /// audio and video are plain bools, so a missing element reads as false.
        /// </summary>
        public bool video { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = DalmevelServiceProxy.Namespace)]
    public class muteAudioServerAllRequest
    {
        public string conferenceID { get; set; }
        /// <summary>
        /// A plain bool, so the serializer always writes muteState, false as well as true.
        /// </summary>
        public bool muteState { get; set; }
    }

    /// <summary>
    /// The request of the operations that act on one participant of a conference.
    /// </summary>
    [XmlType(Namespace = DalmevelServiceProxy.Namespace)]
    public abstract class ParticipantRequest
    {
        /// <summary>
        /// Base-class properties are written before any subclass properties, so every derived
        /// request sends conferenceID and then participantID. The derived types add no fields.
        /// </summary>
        public string conferenceID { get; set; }
        public string participantID { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = DalmevelServiceProxy.Namespace)]
    public class MuteAudioRequest : ParticipantRequest
    {
    }

    [XmlType(AnonymousType = true, Namespace = DalmevelServiceProxy.Namespace)]
    public class UnmuteAudioRequest : ParticipantRequest
    {
    }

    [XmlType(AnonymousType = true, Namespace = DalmevelServiceProxy.Namespace)]
    public class StartVideoRequest : ParticipantRequest
    {
    }

    [XmlType(AnonymousType = true, Namespace = DalmevelServiceProxy.Namespace)]
    public class StopVideoRequest : ParticipantRequest
    {
    }

    [XmlType(AnonymousType = true, Namespace = DalmevelServiceProxy.Namespace)]
    public class LeaveConferenceRequest : ParticipantRequest
    {
    }

    [XmlType(Namespace = DalmevelServiceProxy.Namespace)]
    public enum ItemChoiceType
    {
        /// <summary>
        /// This is the first member and so the default: a new InviteToConferenceRequest writes
        /// inviteeEntityID unless ItemElementName is set.
        /// </summary>
        inviteeEntityID,
        inviteeGatewayID
    }

    [XmlType(AnonymousType = true, Namespace = DalmevelServiceProxy.Namespace)]
    public class InviteToConferenceRequest
    {
        public string conferenceID { get; set; }

        /// <summary>
        /// Written as the element ItemElementName names.
        /// </summary>
        [XmlElement("inviteeEntityID", typeof(string))]
        [XmlElement("inviteeGatewayID", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }

        /// <summary>
        /// XmlIgnore keeps the choice out of the XML. The serializer reads it only to name the Item
        /// element, so it must be set together with Item.
        /// </summary>
        [XmlIgnore]
        public ItemChoiceType ItemElementName { get; set; }
    }

    /// <summary>
    /// The answer of the operations that report only success; a failure comes back as a SOAP
    /// fault.
    /// </summary>
    [XmlType(Namespace = DalmevelServiceProxy.Namespace)]
    public class OkResponse
    {
        public string OK { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = DalmevelServiceProxy.Namespace)]
    public class muteAudioServerAllResponse : OkResponse
    {
    }

    [XmlType(AnonymousType = true, Namespace = DalmevelServiceProxy.Namespace)]
    public class MuteAudioResponse : OkResponse
    {
    }

    [XmlType(AnonymousType = true, Namespace = DalmevelServiceProxy.Namespace)]
    public class UnmuteAudioResponse : OkResponse
    {
    }

    [XmlType(AnonymousType = true, Namespace = DalmevelServiceProxy.Namespace)]
    public class StartVideoResponse : OkResponse
    {
    }

    [XmlType(AnonymousType = true, Namespace = DalmevelServiceProxy.Namespace)]
    public class StopVideoResponse : OkResponse
    {
    }

    [XmlType(AnonymousType = true, Namespace = DalmevelServiceProxy.Namespace)]
    public class LeaveConferenceResponse : OkResponse
    {
    }

    [XmlType(AnonymousType = true, Namespace = DalmevelServiceProxy.Namespace)]
    public class InviteToConferenceResponse : OkResponse
    {
    }
}
