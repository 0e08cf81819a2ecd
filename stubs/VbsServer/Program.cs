// VbsServer: a stand-in for the VBS back end, the SOAP service that Minolor.VBS (BaseService and its
// VBSService proxy) talks to. It is not the real server: it keeps users, SMS codes, apps and
// sessions, MAC addresses, groups, rooms, call-center queues, schedules and the last version in
// memory (loaded from seed.xml), answers every operation from that state, and prints one line per
// request and the SMS codes it makes. It listens on 127.0.0.1 only. Like the back end, it sends the
// clients their messages over RabbitMQ (see VbsService.Publish), and it serves the update package
// that getLastVersion names (a GET of /<package>.zip: the seed's package folder, zipped).
//
//   mono VbsServer.exe <port> [seed.xml]
//
// Each ISoapHandler in this assembly serves one path (the VBS service is
// /admin/services/BaseServiceWebService); a new handler is one more file with such a class.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace VbsServer
{
    /// <summary>
    /// A SOAP service on one path: gets the request element of the SOAP body (and the HTTP request,
    /// for its headers), returns the response element. An exception becomes a SOAP fault (HTTP 401
    /// for an UnauthorizedAccessException, 500 otherwise).
    /// </summary>
    public interface ISoapHandler
    {
        string Path { get; }
        XElement Handle(XElement request, HttpListenerRequest http);
    }

    /// <summary>
    /// What every handler gets when it is made: the state that all handlers share (loaded from the
    /// seed file, changed by the requests), the server's own base address and the output for its
    /// lines. Requests are answered one at a time.
    /// </summary>
    public class ServerContext
    {
        public XElement State;
        public string Folder;
        public string BaseUrl;
        public TextWriter Out;
    }

    public static class Program
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: VbsServer <port> [seed.xml]");
                return 2;
            }
            int port = int.Parse(args[0]);
            string seedFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.xml");
            var context = new ServerContext
            {
                State = XElement.Load(seedFile),
                Folder = Path.GetDirectoryName(Path.GetFullPath(seedFile)),
                BaseUrl = "http://127.0.0.1:" + port,
                Out = Console.Out
            };
            var handlers = typeof(Program).Assembly.GetTypes()
                .Where(t => typeof(ISoapHandler).IsAssignableFrom(t) && !t.IsInterface && !t.IsAbstract)
                .Select(t => (ISoapHandler)Activator.CreateInstance(t, context))
                .ToDictionary(h => h.Path, StringComparer.OrdinalIgnoreCase);

            var listener = new HttpListener();
            listener.Prefixes.Add(context.BaseUrl + "/");
            listener.Start();
            Console.WriteLine("VBS stand-in listening on {0} ({1})", context.BaseUrl, string.Join(", ", handlers.Keys));
            while (true)
            {
                var http = listener.GetContext();
                ISoapHandler handler;
                if (http.Request.HttpMethod == "GET")
                {
                    Download(http, context);
                    continue;
                }
                if (!handlers.TryGetValue(http.Request.Url.AbsolutePath, out handler))
                {
                    http.Response.StatusCode = 404;
                    http.Response.Close();
                    continue;
                }
                Answer(http, handler);
            }
        }

        /// <summary>
        /// The update package of a seed version: its package folder (beside the seed file), zipped
        /// when it is asked for; 404 for anything else.
        /// </summary>
        static void Download(HttpListenerContext http, ServerContext context)
        {
            var version = context.State.Elements("version").FirstOrDefault(v => "/" + (string)v.Attribute("package") + ".zip" == http.Request.Url.AbsolutePath);
            string folder = version == null ? null : Path.Combine(context.Folder, (string)version.Attribute("package"));
            if (folder == null || !Directory.Exists(folder))
            {
                http.Response.StatusCode = 404;
                http.Response.Close();
                return;
            }
            var zip = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            ZipFile.CreateFromDirectory(folder, zip);
            var bytes = File.ReadAllBytes(zip);
            File.Delete(zip);
            Console.WriteLine("download {0} ({1} bytes)", http.Request.Url.AbsolutePath, bytes.Length);
            http.Response.ContentType = "application/zip";
            http.Response.ContentLength64 = bytes.Length;
            http.Response.OutputStream.Write(bytes, 0, bytes.Length);
            http.Response.Close();
        }

        static void Answer(HttpListenerContext http, ISoapHandler handler)
        {
            XElement body;
            try
            {
                var request = XDocument.Load(http.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                body = handler.Handle(request, http.Request);
            }
            catch (Exception e)
            {
                Console.WriteLine("fault: " + e.Message);
                http.Response.StatusCode = e is UnauthorizedAccessException ? 401 : 500;
                body = new XElement(Soap + "Fault",
                    new XElement("faultcode", "soap:Server"),
                    new XElement("faultstring", e.Message));
            }
            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap.NamespaceName),
                new XElement(Soap + "Body", body));
            var bytes = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            http.Response.ContentType = "text/xml; charset=utf-8";
            http.Response.ContentLength64 = bytes.Length;
            http.Response.OutputStream.Write(bytes, 0, bytes.Length);
            http.Response.Close();
        }
    }
}
