// The video portal's user service in the VBS stand-in (see Program.cs), for Minolor.DalmevelWrapper's
// DalmevelServiceProxy and for the EvdaFen stand-in's sign-in: document/literal SOAP at
// /services/v1_1/DalmevelPortalUserService, namespace http://portal.dalmevel.com/user/v1_1.
// Callers authenticate as one of the seed's <portal><user> accounts with HTTP basic credentials;
// others get a fault. A conference is a VBS room (its <in> members) or a schedule's room (its
// joined participants), the same state that VbsService keeps; each participant's portal id and
// audio/video state are kept on its element.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace VbsServer
{
    public class PortalUserService : ISoapHandler
    {
        static readonly XNamespace Ns = "http://portal.dalmevel.com/user/v1_1";

        readonly ServerContext context;
        readonly XElement db;
        long nextId = 7000;

        public string Path { get { return "/services/v1_1/DalmevelPortalUserService"; } }

        public PortalUserService(ServerContext context)
        {
            this.context = context;
            db = context.State;
        }

        public XElement Handle(XElement request, HttpListenerRequest http)
        {
            string user = Account(http.Headers["Authorization"]);
            string name = request.Name.LocalName;
            context.Out.WriteLine("portal {0} by {1}", name, user);
            switch (name)
            {
                case "LogInRequest":
                    return Ok("LogInResponse");
                case "GetParticipantsRequest":
                {
                    var participants = Participants(Text(request, "conferenceID")).ToList();
                    return new XElement(Ns + "GetParticipantsResponse", new XElement(Ns + "total", participants.Count),
                        participants.Select(p => new XElement(Ns + "Entity",
                            new XElement(Ns + "participantID", ParticipantId(p)),
                            new XElement(Ns + "entityID", Mobile(p)),
                            new XElement(Ns + "ownerID", Attr(p.Parent, "owner") ?? ""),
                            new XElement(Ns + "displayName", DisplayName(Mobile(p))),
                            new XElement(Ns + "emailAddress", Attr(User(Mobile(p)), "email") ?? ""),
                            new XElement(Ns + "audio", Attr(p, "audio") != "false" ? "true" : "false"),
                            new XElement(Ns + "video", Attr(p, "video") != "false" ? "true" : "false"))));
                }
                case "muteAudioServerAllRequest":
                {
                    string audio = Text(request, "muteState") == "true" ? "false" : "true";
                    foreach (var p in Participants(Text(request, "conferenceID")))
                        p.SetAttributeValue("audio", audio);
                    return Ok("muteAudioServerAllResponse");
                }
                case "MuteAudioRequest":
                    Participant(request).SetAttributeValue("audio", "false");
                    return Ok("MuteAudioResponse");
                case "UnmuteAudioRequest":
                    Participant(request).SetAttributeValue("audio", "true");
                    return Ok("UnmuteAudioResponse");
                case "StartVideoRequest":
                    Participant(request).SetAttributeValue("video", "true");
                    return Ok("StartVideoResponse");
                case "StopVideoRequest":
                    Participant(request).SetAttributeValue("video", "false");
                    return Ok("StopVideoResponse");
                case "LeaveConferenceRequest":
                {
                    var p = Participant(request);
                    if (p.Name == "in") p.Remove();
                    else p.SetAttributeValue("left", DateTime.Now.ToString("HH:mm:ss"));
                    context.Out.WriteLine("portal: {0} left conference {1}", Mobile(p), Text(request, "conferenceID"));
                    return Ok("LeaveConferenceResponse");
                }
                case "InviteToConferenceRequest":
                {
                    string conference = Text(request, "conferenceID");
                    var room = Conference(conference);
                    string invitee = Text(request, "inviteeEntityID") ?? Text(request, "inviteeGatewayID");
                    if (invitee == null) throw new InvalidOperationException("no invitee");
                    room.Add(new XElement("invited", invitee));
                    context.Out.WriteLine("portal: invite {0} to conference {1}", invitee, conference);
                    return Ok("InviteToConferenceResponse");
                }
            }
            throw new InvalidOperationException("unknown operation " + name);
        }

        /// <summary>The portal account named by the basic credentials.</summary>
        string Account(string authorization)
        {
            if (authorization != null && authorization.StartsWith("Basic "))
            {
                string[] pair = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))).Split(new[] { ':' }, 2);
                if (pair.Length == 2 && db.Element("portal").Elements("user").Any(u => Attr(u, "name") == pair[0] && Attr(u, "password") == pair[1]))
                    return pair[0];
            }
            throw new UnauthorizedAccessException("access denied");
        }

        XElement Conference(string id)
        {
            var room = db.Elements("room").FirstOrDefault(r => Attr(r, "id") == id)
                       ?? db.Elements("schedule").FirstOrDefault(s => Attr(s, "roomId") == id);
            if (room == null) throw new InvalidOperationException("no conference " + id);
            return room;
        }

        IEnumerable<XElement> Participants(string conference)
        {
            var room = Conference(conference);
            return room.Name == "room"
                ? room.Elements("in")
                : room.Elements("participant").Where(p => Attr(p, "joined") != null && Attr(p, "left") == null);
        }

        XElement Participant(XElement request)
        {
            string id = Text(request, "participantID");
            var p = Participants(Text(request, "conferenceID")).FirstOrDefault(x => ParticipantId(x) == id);
            if (p == null) throw new InvalidOperationException("no participant " + id);
            return p;
        }

        /// <summary>The portal's id for a participant, given on first sight (a schedule keeps VbsService's).</summary>
        string ParticipantId(XElement p)
        {
            string id = Attr(p, p.Name == "in" ? "portalId" : "participantID");
            if (id == null)
                p.SetAttributeValue(p.Name == "in" ? "portalId" : "participantID", id = (nextId++).ToString());
            return id;
        }

        static string Mobile(XElement p)
        {
            return p.Name == "in" ? p.Value : Attr(p, "mobile");
        }

        XElement User(string mobile)
        {
            return db.Elements("user").FirstOrDefault(u => Attr(u, "mobile") == mobile);
        }

        string DisplayName(string mobile)
        {
            var user = User(mobile);
            return user == null ? mobile : (Attr(user, "first") + " " + Attr(user, "last")).Trim();
        }

        static string Attr(XElement e, string name)
        {
            return e == null || e.Attribute(name) == null ? null : e.Attribute(name).Value;
        }

        static string Text(XElement request, string name)
        {
            var e = request.Elements().FirstOrDefault(x => x.Name.LocalName == name);
            return e == null ? null : e.Value;
        }

        static XElement Ok(string response)
        {
            return new XElement(Ns + response, new XElement(Ns + "OK", "OK"));
        }
    }
}
