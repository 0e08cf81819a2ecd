// The VBS service of the stand-in (see Program.cs): document/literal SOAP at
// /admin/services/BaseServiceWebService. State is the seed XML (ServerContext.State), changed in
// memory by the requests. Every operation but altLogin answers 20 (access denied) until altLogin
// succeeds and again once the alt session has been idle for sessionMinutes; a missing or
// unreadable number argument answers 40 (request error). Other codes are those the client's
// reason enums name. What the back end tells a client on its own (an invitation, an incoming call,
// a dequeued call-center caller) it publishes to that client's queue on the broker (Publish).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using RabbitMQ.Client;

namespace VbsServer
{
    public class VbsService : ISoapHandler
    {
        enum Kind { Code, Text, Model, List, Plain }

        class RequestError : Exception
        {
            public RequestError(string name) : base("missing or bad " + name) { }
        }

        readonly XElement db;
        readonly ServerContext context;
        readonly Dictionary<string, Tuple<Kind, Func<XElement, object>>> ops = new Dictionary<string, Tuple<Kind, Func<XElement, object>>>();
        readonly DateTime started = DateTime.Now;
        static readonly PersianCalendar Persian = new PersianCalendar();
        DateTime altUntil = DateTime.MinValue;
        long nextId = 5000;
        XNamespace ns;

        public string Path { get { return "/admin/services/BaseServiceWebService"; } }

        public VbsService(ServerContext context)
        {
            this.context = context;
            db = context.State;
            Register();
        }

        public XElement Handle(XElement request, HttpListenerRequest http)
        {
            ns = request.Name.Namespace;
            string name = request.Name.LocalName;
            Tuple<Kind, Func<XElement, object>> op;
            if (!ops.TryGetValue(name, out op))
                throw new InvalidOperationException("unknown operation " + name);
            object result;
            if (name != "altLogin" && DateTime.Now > altUntil)
                result = Failure(op.Item1, 20);
            else
            {
                altUntil = name == "altLogin" ? altUntil : DateTime.Now.AddMinutes(Num(db, "sessionMinutes"));
                try { result = op.Item2(request); }
                catch (RequestError) { result = Failure(op.Item1, 40); }
            }
            context.Out.WriteLine("{0}: {1}", name, Summary(result));
            var response = new XElement(ns + (name + "Response"));
            foreach (var item in result is List<object[]> ? ((List<object[]>)result).Cast<object>() : new[] { result })
                if (item != null)
                    response.Add(new XElement(ns + "return", item));
            return response;
        }

        object Failure(Kind kind, int code)
        {
            switch (kind)
            {
                case Kind.Code: return code;
                case Kind.Text: return code.ToString();
                case Kind.Model: return M(code);
                case Kind.List: return new List<object[]> { M(code) };
                default: return new object[0];
            }
        }

        string Summary(object result)
        {
            var list = result as List<object[]>;
            if (list != null)
                return list.Count + " item(s)";
            var model = result as object[];
            if (model != null)
                return "retCode " + (model.OfType<XElement>().Where(e => e.Name.LocalName == "retCode").Select(e => e.Value).FirstOrDefault() ?? "-");
            return result.ToString();
        }

        #region Reading and writing

        static string Str(XElement e, string name)
        {
            if (e == null) return null;
            var a = e.Attribute(name);
            if (a != null) return a.Value;
            var c = e.Elements().FirstOrDefault(x => x.Name.LocalName == name);
            return c == null || c.Value.Length == 0 ? null : c.Value;
        }

        static long Num(XElement e, string name)
        {
            long value;
            if (!long.TryParse(Str(e, name), out value))
                throw new RequestError(name);
            return value;
        }

        static long Num(XElement e, string name, long otherwise)
        {
            return Str(e, name) == null ? otherwise : Num(e, name);
        }

        static XElement Sub(XElement e, string name)
        {
            var c = e.Elements().FirstOrDefault(x => x.Name.LocalName == name);
            if (c == null) throw new RequestError(name);
            return c;
        }

        object F(string name, object value)
        {
            if (value == null) return null;
            if (value is bool) value = (bool)value ? "true" : "false";
            return new XElement(ns + name, value);
        }

        object[] M(int retCode, params object[] fields)
        {
            return new[] { F("retCode", retCode) }.Concat(fields).ToArray();
        }

        static void Set(XElement e, string name, object value)
        {
            e.SetAttributeValue(name, value);
        }

        long NewId()
        {
            return ++nextId;
        }

        static string PersianDate(DateTime d)
        {
            return string.Format("{0:0000}/{1:00}/{2:00}", Persian.GetYear(d), Persian.GetMonth(d), Persian.GetDayOfMonth(d));
        }

        #endregion

        #region State

        XElement User(string mobile)
        {
            return mobile == null ? null : db.Elements("user").FirstOrDefault(u => Str(u, "mobile") == mobile);
        }

        /// <summary>
        /// The user's "area-mobile" for a bare mobile number (without its area code, leading zeros
        /// allowed), as the modules send the session's; any other number as it is.
        /// </summary>
        string AreaMobile(string mobile)
        {
            var user = mobile.Contains("-") ? null : db.Elements("user").FirstOrDefault(u => Str(u, "mobile").EndsWith("-" + mobile.TrimStart('0')));
            return user == null ? mobile : Str(user, "mobile");
        }

        /// <summary>The user's first and last name, as the client shows it.</summary>
        string Name(string mobile)
        {
            return Str(User(mobile), "first") + " " + Str(User(mobile), "last");
        }

        XElement Group(long id)
        {
            return db.Elements("group").FirstOrDefault(g => Num(g, "id") == id);
        }

        static XElement Member(XElement group, string mobile)
        {
            return group == null ? null : group.Elements("member").FirstOrDefault(m => Str(m, "mobile") == mobile);
        }

        XElement MemberById(long id)
        {
            return db.Elements("group").Elements("member").FirstOrDefault(m => Num(m, "id") == id);
        }

        XElement Room(long id)
        {
            return db.Elements("room").FirstOrDefault(r => Num(r, "id") == id);
        }

        XElement CallCenter(long id)
        {
            return db.Elements("callCenter").FirstOrDefault(c => Num(c, "id") == id);
        }

        XElement Schedule(long id)
        {
            return db.Elements("schedule").FirstOrDefault(s => Num(s, "id") == id);
        }

        IEnumerable<XElement> Waiting(XElement callCenter)
        {
            return callCenter.Elements("queue").Where(q => Str(q, "roomId") == null);
        }

        int Status(string mobile)
        {
            var user = User(mobile);
            return user == null ? 2 : (int)Num(user, "status", 2);
        }

        DateTime ScheduleTime(XElement schedule, string name)
        {
            return started.AddMinutes(Num(schedule, name));
        }

        /// <summary>
        /// Gives the mobile a free video-portal account (or the one it holds already), or null when
        /// every account is taken.
        /// </summary>
        XElement PortalUser(string mobile)
        {
            var accounts = db.Element("portal").Elements("user").ToList();
            var account = accounts.FirstOrDefault(a => Str(a, "heldBy") == mobile) ?? accounts.FirstOrDefault(a => Str(a, "heldBy") == null);
            if (account != null && Str(account, "heldBy") == null)
            {
                Set(account, "heldBy", mobile);
                Set(account, "mapId", NewId());
            }
            return account;
        }

        void ReleasePortalUser(string mobile)
        {
            foreach (var account in db.Element("portal").Elements("user").Where(a => Str(a, "heldBy") == mobile))
            {
                Set(account, "heldBy", null);
                Set(account, "mapId", null);
            }
            db.Elements("room").Elements("in").Where(i => i.Value == mobile).Remove();
            // A meeting participant leaves its schedule with its account (the client's SendUserMapping at a conference's end).
            foreach (var p in db.Elements("schedule").Elements("participant").Where(p => Str(p, "mobile") == mobile && Str(p, "joined") != null && Str(p, "left") == null))
                Set(p, "left", DateTime.Now.ToString("HH:mm:ss"));
        }

        string PortalUrl()
        {
            return Str(db.Element("portal"), "url") ?? context.BaseUrl;
        }

        /// <summary>
        /// Sends the client signed in as mobile a message as VBSMessageHandler reads it (the fields
        /// comma-separated), the way the client's own RabbitMQChannel sends: to the exchange named
        /// after its "area-mobile", which exists while it listens, on the seed's broker. A message
        /// that cannot go is printed and dropped; the operation still answers.
        /// </summary>
        void Publish(string mobile, params object[] fields)
        {
            string message = string.Join(",", fields);
            try
            {
                var broker = new ConnectionFactory { HostName = Str(db, "rabbitMQ") ?? "127.0.0.1", Port = (int)Num(db, "rabbitMQPort", 5672) };
                using (var connection = broker.CreateConnection())
                using (var model = connection.CreateModel())
                {
                    model.ExchangeDeclarePassive(mobile);
                    model.BasicPublish(mobile, "", null, Encoding.UTF8.GetBytes(message));
                }
                context.Out.WriteLine("published to {0}: {1}", mobile, message);
            }
            catch (Exception e)
            {
                context.Out.WriteLine("not published to {0}: {1} ({2})", mobile, message, e.Message);
            }
        }

        object[] Assigned(int retCode, XElement account, params object[] more)
        {
            return M(retCode, new[] { F("realUserName", Str(account, "name")), F("realUserPass", Str(account, "password")),
                F("portalUrl", PortalUrl()), F("userMapId", Str(account, "mapId")) }.Concat(more).ToArray());
        }

        object[] UserFields(XElement user)
        {
            return new[] { F("id", Str(user, "id")), F("firstName", Str(user, "first")), F("lastName", Str(user, "last")),
                F("displayName", Str(user, "first") + " " + Str(user, "last")), F("mobileNumber", Str(user, "mobile")),
                F("sematShoghli", Str(user, "job")), F("emailAddress", Str(user, "email")), F("sex", Str(user, "sex")),
                F("birthDate", Str(user, "birth")), F("status", Status(Str(user, "mobile"))), F("password", Str(user, "password")) };
        }

        object[] CallCenterUser(XElement callCenter, XElement op)
        {
            var user = User(Str(op, "mobile"));
            return new[] { F("id", Str(op, "id")), F("callCenterId", Str(callCenter, "id")), F("callCenterName", Str(callCenter, "name")),
                F("fileUrl", Str(callCenter, "logo")), F("firstName", Str(user, "first")), F("lastName", Str(user, "last")),
                F("mobileNumber", Str(op, "mobile")), F("roleDesc", Str(op, "roleDesc")), F("roleId", Str(op, "role")),
                F("shurId", Str(user, "id")), F("status", Status(Str(op, "mobile"))) };
        }

        #endregion

        void Op(string name, Kind kind, Func<XElement, object> body)
        {
            ops[name] = Tuple.Create(kind, body);
        }

        void Register()
        {
            #region Access, date, version

            Op("altLogin", Kind.Code, r =>
            {
                if (Str(r, "userName") != Str(db, "altUser") || Str(r, "password") != Str(db, "altPassword"))
                    return 20;
                altUntil = DateTime.Now.AddMinutes(Num(db, "sessionMinutes"));
                return 200;
            });
            Op("altLogout", Kind.Code, r => { altUntil = DateTime.MinValue; return 1; });
            Op("getCurrentDate", Kind.Text, r => PersianDate(DateTime.Now));
            Op("getCurrentTime", Kind.Text, r => DateTime.Now.ToString("HH:mm:ss"));
            Op("changeMiladiToFarsi", Kind.Text, r =>
            {
                DateTime d;
                if (!DateTime.TryParse(Str(r, "miladiDate"), CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                    throw new RequestError("miladiDate");
                return PersianDate(d);
            });
            Op("getLastVersion", Kind.Text, r =>
            {
                var v = db.Elements("version").FirstOrDefault(x => Str(x, "platform") == Str(r, "platform"));
                if (v == null || Str(v, "user") != Str(r, "userName") || Str(v, "password") != Str(r, "password"))
                    return "40";
                Version current;
                if (!Version.TryParse(Str(r, "currentVersion"), out current))
                    throw new RequestError("currentVersion");
                // The client reads 0 to 3 as "no update" and anything else as the package's address.
                return current >= Version.Parse(Str(v, "latest")) ? "1" : context.BaseUrl + "/" + Str(v, "package") + ".zip";
            });

            #endregion

            #region Sign-in: SMS codes, apps, sessions, MAC addresses

            Op("sendSms", Kind.Code, r =>
            {
                string mobile = Str(r, "mobileNumber");
                Num(r, "apptId");
                if (mobile == null) return 3;
                if (mobile.Count(char.IsDigit) < 10) return 5;
                var sms = db.Elements("sms").FirstOrDefault(s => Str(s, "mobile") == mobile);
                if (sms == null) db.Add(sms = new XElement("sms", new XAttribute("mobile", mobile)));
                if (Num(sms, "wrong", 0) >= Num(db, "smsTries")) return 6;
                if (Str(sms, "code") != null && DateTime.Now < DateTime.Parse(Str(sms, "sent")).AddSeconds(Num(db, "smsResendSeconds")))
                    return 2;
                string code = new Random().Next(1000, 10000).ToString();
                Set(sms, "code", code);
                Set(sms, "sent", DateTime.Now.ToString("o"));
                context.Out.WriteLine("SMS {0} {1}", mobile, code);
                return 1;
            });
            Op("checkEnterCode", Kind.Code, r =>
            {
                Num(r, "appType");
                var sms = db.Elements("sms").FirstOrDefault(s => Str(s, "mobile") == Str(r, "mobileNumber"));
                if (sms == null || Str(sms, "code") == null) return 2;
                if (DateTime.Now > DateTime.Parse(Str(sms, "sent")).AddSeconds(Num(db, "smsSeconds"))) return 3;
                if (Str(sms, "code") != Str(r, "enterCode"))
                {
                    Set(sms, "wrong", Num(sms, "wrong", 0) + 1);
                    return 2;
                }
                sms.Remove();
                return 1;
            });
            Op("saveApp", Kind.Model, r =>
            {
                long apptId = Num(r, "apptId");
                string code = Str(r, "installationCode"), mobile = Str(r, "mobileNumber");
                if (code == null || mobile == null) return M(3);
                if (User(mobile) == null) return M(2);
                long id = NewId();
                db.Add(new XElement("app", new XAttribute("id", id), new XAttribute("apptId", apptId), new XAttribute("code", code), new XAttribute("mobile", mobile)));
                return M(1, F("returnId", id));
            });
            Func<XElement, XElement> app = r => db.Elements("app").FirstOrDefault(a => Num(a, "id") == Num(r, "applicationId")
                && Str(a, "code") == Str(r, "installationCode") && Num(a, "apptId") == Num(r, "apptId"));
            Op("checkApp", Kind.Code, r => Str(r, "installationCode") == null ? 3 : app(r) != null ? 1 : 2);
            Op("responseLogin", Kind.Model, r =>
            {
                string mobile = Str(r, "mobileNumber");
                var a = app(r);
                if (mobile == null || Str(r, "installationCode") == null) return M(3);
                if (a == null || Str(a, "mobile") != mobile) return M(2);
                long id = NewId();
                db.Add(new XElement("session", new XAttribute("id", id), new XAttribute("mobile", mobile), new XAttribute("app", Str(a, "id"))));
                Set(User(mobile), "status", 1);
                return M(1, F("returnId", id));
            });
            Op("checkSession", Kind.Code, r =>
            {
                var a = app(r);
                long id = Num(r, "sessionId");
                if (Str(r, "mobileNumber") == null || Str(r, "installationCode") == null) return 3;
                return a != null && db.Elements("session").Any(s => Num(s, "id") == id && Str(s, "mobile") == Str(r, "mobileNumber")
                    && Str(s, "app") == Str(a, "id")) ? 1 : 2;
            });
            Op("Logout", Kind.Code, r =>
            {
                string mobile = Str(r, "mobileNumber");
                long id = Num(r, "sessionId");
                if (mobile == null) return 3;
                var session = db.Elements("session").FirstOrDefault(s => Num(s, "id") == id && Str(s, "mobile") == mobile);
                if (session == null) return 2;
                session.Remove();
                // The number goes offline only with its last session: another machine may hold one still.
                if (!db.Elements("session").Any(s => Str(s, "mobile") == mobile))
                {
                    Set(User(mobile), "status", 2);
                    ReleasePortalUser(mobile);
                }
                return 1;
            });
            Op("saveMacAddress", Kind.Code, r =>
            {
                string mac = Str(r, "macAddress");
                var user = User(Str(r, "mobileNumber"));
                Num(r, "apptId");
                if (mac == null || Str(r, "mobileNumber") == null) return 3;
                if (user == null) return 4;
                if (user.Elements("mac").Any(m => m.Value == mac)) return 2;
                user.Add(new XElement("mac", mac));
                return 1;
            });
            Op("updateMacAddress", Kind.Code, r =>
            {
                string mac = Str(r, "macAddress");
                var user = User(Str(r, "mobileNumber"));
                Num(r, "apptId");
                Num(r, "active");
                if (mac == null || Str(r, "mobileNumber") == null) return 3;
                if (user == null) return 4;
                if (!user.Elements("mac").Any(m => m.Value == mac)) return 2;
                Set(user, "activeMac", mac);
                // The client checks again after its delay: that check learns whether another machine took over since.
                Set(user.Elements("mac").First(m => m.Value == mac), "due", true);
                return 1;
            });
            Op("checkMacAddress", Kind.Code, r =>
            {
                string mac = Str(r, "macAddress");
                var user = User(Str(r, "mobileNumber"));
                Num(r, "apptId");
                if (mac == null || Str(r, "mobileNumber") == null) return 3;
                if (user == null) return 4;
                if (Str(user, "activeMac") == null) return 2;
                // 5 (signed in elsewhere) goes to a machine at its first check after its own update once another
                // machine has updated since; a machine signing in checks before its update and gets 2.
                var known = user.Elements("mac").FirstOrDefault(m => m.Value == mac);
                bool due = known != null && Str(known, "due") != null;
                if (known != null) Set(known, "due", null);
                return Str(user, "activeMac") == mac ? 1 : due ? 5 : 2;
            });

            #endregion

            #region Users and profiles

            Op("userExist", Kind.Code, r => Str(r, "mobileNumber") == null ? 3 : User(Str(r, "mobileNumber")) != null ? 1 : 2);
            Op("profileExist", Kind.Code, r =>
            {
                var user = User(Str(r, "mobileNumber"));
                return Str(r, "mobileNumber") == null ? 3 : user != null && Str(user, "profile") == "true" ? 1 : 2;
            });
            Op("checkEmail", Kind.Code, r => Str(r, "emailAddress") == null ? 3 : db.Elements("user").Any(u => Str(u, "email") == Str(r, "emailAddress")) ? 1 : 2);
            Op("saveUSer", Kind.Code, r =>
            {
                var user = User(Str(r, "mobileNumber"));
                long sex = Num(r, "sex");
                if (Str(r, "mobileNumber") == null) return 3;
                // A new number (userExist 2) registers here, from the client's profile page.
                if (user == null) db.Add(user = new XElement("user", new XAttribute("id", NewId()), new XAttribute("mobile", Str(r, "mobileNumber"))));
                Set(user, "email", Str(r, "emailAddress"));
                Set(user, "first", Str(r, "firstName"));
                Set(user, "last", Str(r, "lastName"));
                Set(user, "birth", Str(r, "birthDate"));
                Set(user, "sex", sex);
                Set(user, "password", Str(r, "password"));
                Set(user, "profile", "true");
                return 1;
            });
            Op("saveMinolorUser", Kind.Code, r =>
            {
                // Registers the user only: the organizational meeting adds the new user to the group,
                // with its seat, by addMemberNew right after.
                string mobile = Str(r, "mobileNumber");
                if (mobile == null || Str(r, "name") == null) return 3;
                if (User(mobile) != null) return 2;
                db.Add(new XElement("user", new XAttribute("id", NewId()), new XAttribute("mobile", mobile), new XAttribute("first", Str(r, "name")),
                    new XAttribute("last", Str(r, "family") ?? ""), new XAttribute("email", Str(r, "emailAddress") ?? "")));
                return 1;
            });
            Op("getMinolorUser", Kind.Model, r =>
            {
                var user = User(Str(r, "mobileNumber"));
                return Str(r, "mobileNumber") == null ? M(3) : user == null ? M(2) : M(1, F("tlMinolorUsers", UserFields(user)));
            });
            Op("getProfile", Kind.Model, r =>
            {
                var user = User(Str(r, "mobileNumber"));
                if (Str(r, "mobileNumber") == null) return M(3);
                return user == null || Str(user, "profile") != "true" ? M(2) : M(1, F("tlMinolorUsers", UserFields(user)));
            });
            Op("changeStatus", Kind.Code, r =>
            {
                long status = Num(r, "status");
                var user = User(Str(r, "mobileNumber"));
                if (Str(r, "mobileNumber") == null) return 3;
                if (user == null) return 2;
                Set(user, "status", status);
                return 1;
            });
            Op("changPassword", Kind.Code, r =>
            {
                Num(r, "customerId");
                var user = db.Elements("user").FirstOrDefault(u => Str(u, "email") == Str(r, "emailAddress"));
                if (Str(r, "emailAddress") == null || Str(r, "password") == null) return 3;
                if (user == null) return 2;
                Set(user, "password", Str(r, "password"));
                return 1;
            });
            Op("updateUserMap", Kind.Code, r =>
            {
                long id = Num(r, "userMapId");
                var account = db.Element("portal").Elements("user").FirstOrDefault(a => Num(a, "mapId", -1) == id);
                if (account == null) return 2;
                ReleasePortalUser(Str(account, "heldBy"));
                return 1;
            });

            #endregion

            #region Groups, members and seats

            Op("getGroup", Kind.Model, r =>
            {
                string mobile = Str(r, "mobileNumber");
                if (mobile == null) return M(3);
                var rows = db.Elements("group").Where(g => Member(g, mobile) != null).Select(g =>
                {
                    var member = Member(g, mobile);
                    var members = g.Elements("member").ToList();
                    var user = User(mobile);
                    return F("groupList", new[] { F("id", Str(member, "id")), F("groupId", Str(g, "id")), F("name", Str(g, "name")),
                        F("firstName", Str(user, "first")), F("lastName", Str(user, "last")), F("mobileNumber", mobile), F("shurId", Str(user, "id")),
                        F("allMembers", members.Count), F("onlineUser", members.Count(m => Status(Str(m, "mobile")) == 1)),
                        F("countTenSeat", Str(g, "tenSeats")), F("countFiveSeat", Str(g, "fiveSeats")),
                        F("assignedTenSeat", Str(g, "tenSeats")), F("assignedFiveSeat", Str(g, "fiveSeats")),
                        F("roleId", Str(member, "owner") == "true" ? 3 : 1), F("status", Status(mobile)), F("roomStatus", Str(member, "roomStatus")) });
                }).ToArray();
                return rows.Length == 0 ? M(2) : M(1, rows);
            });
            Op("getGroupOfMembers", Kind.Model, r =>
            {
                var group = Group(Num(r, "groupId"));
                if (group == null) return M(2);
                return M(1, group.Elements("member").Select(m => F("groupList", new[] { F("id", Str(m, "id")), F("groupId", Str(group, "id")),
                    F("firstName", Str(User(Str(m, "mobile")), "first")), F("lastName", Str(User(Str(m, "mobile")), "last")),
                    F("mobileNumber", Str(m, "mobile")), F("shurId", Str(User(Str(m, "mobile")), "id")), F("seat", Str(m, "seat")),
                    F("roomStatus", Str(m, "roomStatus")), F("status", Status(Str(m, "mobile"))) })).ToArray());
            });
            Func<XElement, int, bool> seatFree = (group, seat) => seat == 0
                || group.Elements("member").Count(m => Num(m, "seat", 0) == seat) < Num(group, seat == 10 ? "tenSeats" : "fiveSeats");
            Op("addMemberNew", Kind.Code, r =>
            {
                string mobile = Str(r, "mobileNumber");
                var group = Group(Num(r, "groupId"));
                int seat = (int)Num(r, "seat");
                if (mobile == null) return 3;
                if (group == null) return 7;
                if (User(mobile) == null) return 2;
                if (seat != 0 && seat != 5 && seat != 10) return 5;
                if (Member(group, mobile) != null || group.Elements("member").Count() >= Num(group, "maxMembers")) return 4;
                if (!seatFree(group, seat)) return 6;
                group.Add(new XElement("member", new XAttribute("id", NewId()), new XAttribute("mobile", mobile), new XAttribute("seat", seat), new XAttribute("roomStatus", seat > 0 ? 1 : 0)));
                return 1;
            });
            Op("addMember", Kind.Code, r =>
            {
                string mobile = Str(r, "mobileNumber");
                var group = Group(Num(r, "groupId"));
                long roomStatus = Num(r, "roomStatus");
                if (mobile == null) return 3;
                if (group == null || User(mobile) == null) return 4;
                if (Member(group, mobile) == null)
                    group.Add(new XElement("member", new XAttribute("id", NewId()), new XAttribute("mobile", mobile), new XAttribute("seat", 0), new XAttribute("roomStatus", roomStatus)));
                return 1;
            });
            Op("updateMemberNew", Kind.Code, r =>
            {
                var member = MemberById(Num(r, "memberId"));
                int seat = (int)Num(r, "seat");
                if (member == null) return 2;
                if (seat != 0 && seat != 5 && seat != 10) return 5;
                if (Num(member, "seat", 0) != seat && !seatFree(member.Parent, seat)) return 6;
                Set(member, "seat", seat);
                Set(member, "roomStatus", seat > 0 ? 1 : 0);
                return 1;
            });
            Op("updateMember", Kind.Code, r =>
            {
                var member = MemberById(Num(r, "memberId"));
                long roomStatus = Num(r, "roomStatus");
                if (member == null) return 2;
                Set(member, "roomStatus", roomStatus);
                return 1;
            });
            Op("removeMember", Kind.Code, r =>
            {
                var member = Member(Group(Num(r, "groupId")), Str(r, "mobileNumber"));
                if (Str(r, "mobileNumber") == null) return 3;
                if (member == null) return 2;
                member.Remove();
                return 1;
            });
            Op("getRoomGroup", Kind.Model, r =>
            {
                var group = Group(Num(r, "groupId"));
                if (group == null) return M(2);
                return M(1, new[] { 5, 10 }.Select(seat => F("tlRoomGroupList", new[] { F("gropId", Str(group, "id")),
                    F("countRoom", Num(group, seat == 10 ? "tenSeats" : "fiveSeats") - group.Elements("member").Count(m => Num(m, "seat", 0) == seat)),
                    F("seatOfRoom", seat) })).ToArray());
            });
            // The client sends it for its room once its conference is active and again when it ends: the
            // room's assignment (its open invitations) is released. The room and those in it stay; each
            // leaves it when its portal account is released (updateUserMap, at the end of its conference).
            Func<XElement, int> releaseRoom = r =>
            {
                var room = Room(Num(r, "privateRoomId"));
                if (room == null) return 2;
                room.Elements("invited").Remove();
                return 1;
            };
            Op("updatePrivateRoom", Kind.Code, r => releaseRoom(r));
            Op("updatePrivateRoomPlus", Kind.Code, r => releaseRoom(r));

            #endregion

            #region Rooms and calls

            Func<XElement, XElement> ownRoom = member =>
            {
                var room = db.Elements("room").FirstOrDefault(x => Str(x, "owner") == Str(member, "mobile") && Str(x, "group") == Str(member.Parent, "id"));
                if (room == null)
                    db.Add(room = new XElement("room", new XAttribute("id", NewId()), new XAttribute("owner", Str(member, "mobile")), new XAttribute("group", Str(member.Parent, "id"))));
                return room;
            };
            Action<XElement, string> enter = (room, mobile) =>
            {
                if (!room.Elements("in").Any(i => i.Value == mobile))
                    room.Add(new XElement("in", mobile));
            };
            Op("joinOwnRoom", Kind.Model, r =>
            {
                string mobile = Str(r, "mobileNumber");
                var group = Group(Num(r, "groupId"));
                Num(r, "sessionId");
                if (mobile == null) return M(3);
                if (User(mobile) == null) return M(2);
                var member = Member(group, mobile);
                if (member == null) return M(4);
                var account = PortalUser(mobile);
                if (account == null) return M(5);
                var room = ownRoom(member);
                enter(room, mobile);
                return Assigned(1, account, F("moderator", true), F("roomId", Str(room, "id")));
            });
            Op("joinToConference", Kind.Model, r =>
            {
                string owner = Str(r, "roomOwner"), mobile = Str(r, "participantNumber");
                var group = Group(Num(r, "groupId"));
                if (owner == null || mobile == null) return M(3);
                if (User(owner) == null) return M(2);
                if (Member(group, owner) == null) return M(4);
                var room = db.Elements("room").FirstOrDefault(x => Str(x, "owner") == owner && Str(x, "group") == Str(group, "id"));
                if (room == null || !room.Elements("in").Any(i => i.Value == owner)) return M(6);
                if (User(mobile) == null) return M(7);
                if (Member(group, mobile) == null) return M(8);
                var account = PortalUser(mobile);
                if (account == null) return M(5);
                enter(room, mobile);
                return Assigned(1, account, F("moderator", false), F("roomId", Str(room, "id")));
            });
            Op("invite", Kind.Code, r =>
            {
                string owner = Str(r, "mobileNumberOwnRoom");
                var group = Group(Num(r, "groupId"));
                var mobiles = r.Elements().Where(e => e.Name.LocalName == "mobileNumbers").Select(e => e.Value).ToList();
                if (owner == null || mobiles.Count == 0 || Member(group, owner) == null) return 3;
                var room = ownRoom(Member(group, owner));
                foreach (var mobile in mobiles.Where(m => Member(group, m) != null))
                {
                    room.Add(new XElement("invited", mobile));
                    context.Out.WriteLine("invite {0} to room {1} by {2}", mobile, Str(room, "id"), owner);
                    var account = PortalUser(mobile);
                    if (account == null)
                        context.Out.WriteLine("no portal account for {0}", mobile);
                    else
                        Publish(mobile, "invite", Name(owner), Str(account, "name"), Str(account, "password"),
                            PortalUrl(), Str(room, "id"), Str(account, "mapId"), owner);
                }
                return 1;
            });
            Op("assignUserConference", Kind.Model, r =>
            {
                string caller = Str(r, "caller"), callee = Str(r, "callee");
                var group = Group(Num(r, "groupId"));
                Num(r, "sessionId");
                if (caller == null || callee == null) return M(3);
                if (User(caller) == null) return M(7);
                if (User(callee) == null) return M(2);
                if (Member(group, caller) == null) return M(8);
                if (Member(group, callee) == null) return M(6);
                if (Status(callee) != 1) return M(4);
                var account = PortalUser(caller);
                // The callee's account is held for the call; sendRabbitMQ, sent by the caller once it is
                // signed in to the video portal, tells the callee.
                if (account == null || PortalUser(callee) == null) return M(5);
                var room = new XElement("room", new XAttribute("id", NewId()), new XAttribute("owner", caller), new XAttribute("group", Str(group, "id")), new XElement("in", caller), new XAttribute("callee", callee));
                db.Add(room);
                context.Out.WriteLine("incoming call {0} from {1} in room {2}", callee, caller, Str(room, "id"));
                return Assigned(1, account, F("moderator", true), F("memberId", Str(Member(group, callee), "id")));
            });
            Op("leaveConference", Kind.Code, r =>
            {
                string mobile = Str(r, "mobileNumber");
                long id = Num(r, "scheduleId");
                Num(r, "participantId");
                if (mobile == null) return 3;
                var taking = Schedule(id) == null ? null : Schedule(id).Elements("participant").FirstOrDefault(p => Str(p, "mobile") == mobile && Str(p, "joined") != null && Str(p, "left") == null);
                var inRoom = Room(id) == null ? null : Room(id).Elements("in").FirstOrDefault(i => i.Value == mobile);
                if (taking == null && inRoom == null) return 2;
                // Releasing the account takes the number out of its rooms and marks its meeting left.
                ReleasePortalUser(mobile);
                return 1;
            });
            Op("sendRabbitMQ", Kind.Code, r =>
            {
                string callee = Str(r, "mobileNumber");
                var room = db.Elements("room").LastOrDefault(x => Str(x, "callee") == callee);
                var account = db.Element("portal").Elements("user").FirstOrDefault(a => Str(a, "heldBy") == callee);
                if (User(callee) == null || room == null || account == null) return 2;
                context.Out.WriteLine("message to {0}", callee);
                Publish(callee, "incoming call", Str(room, "owner"), Str(account, "name"), Str(account, "password"), PortalUrl(), Str(account, "mapId"));
                return 1;
            });

            #endregion

            #region Call centers and their queues

            Op("getCallCenterList", Kind.Model, r => M(1, db.Elements("callCenter").Select(c => F("tlVCallCenterList", new[] {
                F("id", Str(c, "id")), F("agreementId", Str(c, "agreementId")), F("callCenterName", Str(c, "name")), F("csprId", Str(c, "csprId")),
                F("customerId", Str(c, "customerId")), F("productName", Str(c, "product")), F("fileUrl", Str(c, "logo")) })).ToArray()));
            Op("getOperators", Kind.Model, r =>
            {
                var cc = CallCenter(Num(r, "callCenterId"));
                if (cc == null) return M(2);
                return M(1, cc.Elements("operator").Where(o => Num(o, "role") == 9).Select(o => F("tlVUserCallCenterList", CallCenterUser(cc, o))).ToArray());
            });
            Op("getCallCenterOperator", Kind.Model, r =>
            {
                long role = Num(r, "roleId");
                // Callers belong to no call center: the caller role (7) lists every call center, whatever
                // the number (the caller step asks with none).
                if (role == 7)
                    return M(1, db.Elements("callCenter").Select(c => F("tlVUserCallCenterList", new[] { F("callCenterId", Str(c, "id")),
                        F("callCenterName", Str(c, "name")), F("fileUrl", Str(c, "logo")), F("roleId", "7") })).ToArray());
                if (Str(r, "mobileNumber") == null) return M(3);
                var rows = db.Elements("callCenter").SelectMany(c => c.Elements("operator").Where(o => Str(o, "mobile") == Str(r, "mobileNumber") && Num(o, "role") == role)
                    .Select(o => F("tlVUserCallCenterList", CallCenterUser(c, o)))).ToArray();
                return rows.Length == 0 ? M(2) : M(1, rows);
            });
            Op("checkUser", Kind.Model, r =>
            {
                string mobile = Str(r, "mobileNumber");
                if (mobile == null) return M(3);
                // The call-center module asks with the session's bare mobile number.
                mobile = AreaMobile(mobile);
                if (User(mobile) == null) return M(2);
                var roles = db.Elements("callCenter").Elements("operator").Where(o => Str(o, "mobile") == mobile)
                    .Select(o => F("tlVRoleList", new[] { F("id", Str(o, "id")), F("mobileNumber", mobile), F("roleType", Str(o, "role")) })).ToArray();
                return roles.Length == 0 ? M(4) : M(1, roles);
            });
            Op("getOperatorOnline", Kind.Model, r =>
            {
                var cc = CallCenter(Num(r, "callCenterId"));
                if (cc == null) return M(2);
                return M(1, F("countOnlineOperator", cc.Elements("operator").Count(o => Num(o, "role") == 9 && Status(Str(o, "mobile")) == 1)));
            });
            Op("getDuringQueueOperator", Kind.Model, r =>
            {
                var cc = CallCenter(Num(r, "callCenterId"));
                return cc == null ? M(2) : M(1, F("duringQueue", Waiting(cc).Count()));
            });
            Op("getDuringQueueCustomer", Kind.Model, r =>
            {
                long id = Num(r, "callCenterQueueId");
                var entry = db.Elements("callCenter").Elements("queue").FirstOrDefault(q => Num(q, "id") == id && Str(q, "roomId") == null);
                return entry == null ? M(2) : M(1, F("duringQueue", Waiting(entry.Parent).TakeWhile(q => q != entry).Count()));
            });
            Op("getUrlAndNotification", Kind.Model, r =>
            {
                var cc = CallCenter(Num(r, "callCenterId"));
                return cc == null ? M(2) : M(1, F("url", Str(cc, "url")), F("notification", Str(cc, "notification")));
            });
            Op("createCallCenterQueue", Kind.Model, r =>
            {
                string mobile = Str(r, "mobileNumber");
                var cc = CallCenter(Num(r, "callCenterId"));
                long session = Num(r, "sessionId");
                Num(r, "apptId");
                if (mobile == null) return M(3);
                if (cc == null || User(mobile) == null) return M(2);
                var entry = Waiting(cc).FirstOrDefault(q => Str(q, "mobile") == mobile);
                if (entry == null)
                    cc.Add(entry = new XElement("queue", new XAttribute("id", NewId()), new XAttribute("mobile", mobile), new XAttribute("session", session)));
                return M(1, F("callCenterQueueId", Str(entry, "id")));
            });
            Op("getCallCenterQueue", Kind.List, r =>
            {
                var cc = CallCenter(Num(r, "callCenterId"));
                int count = (int)Num(r, "count");
                if (cc == null) return new List<object[]> { M(2) };
                return Waiting(cc).Take(count).Select(q => M(1, F("userName", Name(Str(q, "mobile"))),
                    F("mobileNumber", Str(q, "mobile")))).ToList();
            });
            Op("requestRefuseCustomer", Kind.Code, r =>
            {
                long id = Num(r, "callCenterQueueId");
                var entry = db.Elements("callCenter").Elements("queue").FirstOrDefault(q => Num(q, "id") == id);
                if (entry == null) return 2;
                entry.Remove();
                return 1;
            });
            Func<long, long, string, object> dequeue = (roomId, ccId, mobile) =>
            {
                var cc = CallCenter(ccId);
                if (cc == null) return M(2);
                var entry = mobile == null ? Waiting(cc).FirstOrDefault() : Waiting(cc).FirstOrDefault(q => Str(q, "mobile") == mobile);
                if (entry == null) return M(mobile == null ? 2 : 4);
                var account = PortalUser(Str(entry, "mobile"));
                if (account == null) return M(5);
                Set(entry, "roomId", roomId);
                context.Out.WriteLine("callcenter {0} to room {1}", Str(entry, "mobile"), roomId);
                // The caller joins the operator's room (assignUserOperator) with a portal account of its own; the
                // operator's number is where the caller's chat goes (GetDetination).
                var room = Room(roomId);
                var op = room == null ? null : cc.Elements("operator").FirstOrDefault(o => Str(o, "mobile") == Str(room, "owner"));
                if (room != null) enter(room, Str(entry, "mobile"));
                Publish(Str(entry, "mobile"), "callcenter", Str(account, "name"), Str(account, "password"), PortalUrl(), roomId, Str(account, "mapId"), Str(op, "mobile") ?? "0");
                return M(1, F("mobileNumber", Str(entry, "mobile")));
            };
            Op("deQueueCallCenter", Kind.Model, r =>
            {
                var q = Sub(r, "request");
                Num(q, "apptId");
                return dequeue(Num(q, "roomId"), Num(q, "callCenterId"), null);
            });
            Op("deQueueCallCenterUniqueId", Kind.Model, r =>
            {
                var q = Sub(r, "request");
                Num(q, "apptId");
                return dequeue(Num(q, "roomId"), Num(q, "callCenterId"), Str(q, "mobileNumber"));
            });
            Op("deQueueCallCenterPriority", Kind.Model, r =>
            {
                var q = Sub(r, "request");
                Num(q, "apptId");
                return dequeue(Num(q, "roomId"), Num(q, "callCenterId"), Str(r, "mobileNumberCaller"));
            });
            Op("responseDequeueCallCenter", Kind.Model, r => dequeue(Num(r, "roomId"), Num(r, "callCenterId"), null));
            Op("assignUserOperator", Kind.Model, r =>
            {
                var q = Sub(r, "request");
                string mobile = Str(q, "mobileNumber");
                var cc = CallCenter(Num(q, "callCenterId"));
                Num(q, "sessionId");
                if (mobile == null) return M(3);
                if (User(mobile) == null) return M(2);
                // An operator of the call center opens its room there, where the callers it dequeues are sent.
                if (cc == null || !cc.Elements("operator").Any(o => Str(o, "mobile") == mobile)) return M(4);
                var account = PortalUser(mobile);
                if (account == null) return M(5);
                var room = db.Elements("room").FirstOrDefault(x => Str(x, "owner") == mobile && Str(x, "callCenter") == Str(cc, "id"));
                if (room == null)
                    db.Add(room = new XElement("room", new XAttribute("id", NewId()), new XAttribute("owner", mobile), new XAttribute("callCenter", Str(cc, "id"))));
                enter(room, mobile);
                return Assigned(1, account, F("roomId", Str(room, "id")));
            });

            #endregion

            #region Meetings

            Op("getSchedule", Kind.Model, r =>
            {
                string mobile = Str(r, "mobileNumber"), from = Str(r, "fromDate"), to = Str(r, "toDate");
                if (mobile == null) return M(3);
                // The meeting module asks with the session's bare mobile number.
                mobile = AreaMobile(mobile);
                var rows = db.Elements("schedule").Where(s => string.CompareOrdinal(PersianDate(ScheduleTime(s, "startIn")), from ?? "") >= 0
                        && (to == null || string.CompareOrdinal(PersianDate(ScheduleTime(s, "startIn")), to) <= 0))
                    .SelectMany(s => s.Elements("participant").Where(p => Str(p, "mobile") == mobile).Select(p => F("scheduleList", new[] {
                        F("schdId", Str(s, "id")), F("description", Str(s, "description")), F("displayName", Str(s, "name")),
                        F("endDate", PersianDate(ScheduleTime(s, "endIn"))), F("endTime", ScheduleTime(s, "endIn").ToString("HH:mm")),
                        F("firstName", Str(User(mobile), "first")), F("lastName", Str(User(mobile), "last")), F("mobileNumber", mobile),
                        F("name", Str(s, "name")), F("roleId", Str(p, "id")), F("roleType", Str(p, "roleType")), F("roomId", Str(s, "roomId")),
                        F("roomName", Str(s, "roomName")), F("schdDate", PersianDate(ScheduleTime(s, "startIn"))), F("shurId", Str(User(mobile), "id")),
                        F("startTime", ScheduleTime(s, "startIn").ToString("HH:mm")) }))).ToArray();
                return rows.Length == 0 ? M(2) : M(1, rows);
            });
            Op("assignUser", Kind.Model, r =>
            {
                string mobile = Str(r, "mobileNumber");
                var schedule = Schedule(Num(r, "scheduleId"));
                Num(r, "sessionId");
                if (mobile == null) return M(3);
                if (User(mobile) == null) return M(2);
                var p = schedule == null ? null : schedule.Elements("participant").FirstOrDefault(x => Str(x, "mobile") == mobile);
                if (p == null || DateTime.Now > ScheduleTime(schedule, "endIn")) return M(4);
                var account = PortalUser(mobile);
                if (account == null) return M(5);
                Set(p, "joined", DateTime.Now.ToString("HH:mm:ss"));
                Set(p, "left", null);
                Set(p, "participantID", NewId());
                return Assigned(1, account, F("moderator", Str(p, "roleType") == "1"));
            });
            Op("usersOfScheduleStatus", Kind.List, r =>
            {
                var schedule = Schedule(Num(r, "scheduleId"));
                if (schedule == null) return new List<object[]> { M(2) };
                return schedule.Elements("participant").Select(p => M(1, F("id", Str(p, "id")), F("mobile", Str(p, "mobile")),
                    F("displayName", Name(Str(p, "mobile"))),
                    F("moderator", Str(p, "roleType") == "1"), F("participantID", Str(p, "participantID")),
                    F("status", Str(p, "joined") != null && Str(p, "left") == null ? 1 : 2))).ToList();
            });
            Op("getMinolorUserSchedule", Kind.Plain, r =>
            {
                var schedule = Schedule(Num(r, "scheduleId"));
                if (schedule == null) return new object[0];
                return schedule.Elements("participant").Where(p => Str(p, "joined") != null).Select(p => F("tlVShurUrmpList", new[] {
                    F("id", Str(p, "id")), F("schdId", Str(schedule, "id")), F("firstName", Str(User(Str(p, "mobile")), "first")),
                    F("lastName", Str(User(Str(p, "mobile")), "last")), F("mobileNumber", Str(p, "mobile")), F("startTime", Str(p, "joined")),
                    F("endTime", Str(p, "left") ?? DateTime.Now.ToString("HH:mm:ss")) })).ToArray();
            });
            Op("scheduleRemainingTime", Kind.Model, r =>
            {
                var schedule = Schedule(Num(r, "scheduleId"));
                if (schedule == null) return M(2);
                return M(1, F("returnId", Math.Max(0, (long)(ScheduleTime(schedule, "endIn") - DateTime.Now).TotalSeconds)));
            });

            #endregion
        }
    }
}
