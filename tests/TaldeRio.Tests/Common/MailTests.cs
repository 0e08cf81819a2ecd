using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Minolor.Common.Network;
using SharpCompress.Archives.Zip;
using Xunit;

namespace TaldeRio.Tests.Common
{
    public class MailTests
    {
        /// <summary>
        /// App.config's network/mail points MailManager at 127.0.0.1:18025, where the test plays
        /// the SMTP server.
        /// </summary>
        [Fact]
        public async Task EmailSendZipsTheNonEmptyFilesAndMailsThemToTheConfiguredServer()
        {
            var dir = CommonSetup.Init();
            var log = Path.Combine(dir, "session.log");
            var empty = Path.Combine(dir, "empty.log");
            File.WriteAllText(log, "a log line");
            File.WriteAllText(empty, "");
            var listener = new TcpListener(IPAddress.Loopback, 18025);
            listener.Start();
            try
            {
                var received = Task.Run(() => ReceiveOneMail(listener));
                Assert.True(MailManager.EmailSend("support@127.0.0.1", new List<string> { log, empty }));

                var mail = await received;
                Assert.Contains("RCPT TO:<support@127.0.0.1>", mail);
                var zip = ZipArchive.Open(new MemoryStream(Attachment(mail)));
                var entry = zip.Entries.Single();
                Assert.EndsWith("session.log", entry.Key);
                Assert.Equal("a log line", new StreamReader(entry.OpenEntryStream()).ReadToEnd());
            }
            finally
            {
                listener.Stop();
            }
        }

        /// <summary>Answers one SMTP session and returns its commands and message lines.</summary>
        private static string ReceiveOneMail(TcpListener listener)
        {
            using (var client = listener.AcceptTcpClient())
            {
                var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                var mail = new StringBuilder();
                writer.WriteLine("220 127.0.0.1 SMTP");
                string line;
                while ((line = reader.ReadLine()) != null && !line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase))
                {
                    mail.AppendLine(line);
                    if (line.StartsWith("DATA", StringComparison.OrdinalIgnoreCase))
                    {
                        writer.WriteLine("354 end with .");
                        while ((line = reader.ReadLine()) != ".")
                            mail.AppendLine(line);
                    }
                    writer.WriteLine("250 OK");
                }
                writer.WriteLine("221 bye");
                return mail.ToString();
            }
        }

        /// <summary>The base64 body of the MIME part that names logs.zip.</summary>
        private static byte[] Attachment(string mail)
        {
            var lines = mail.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            var start = Array.FindIndex(lines, Array.FindIndex(lines, l => l.Contains("logs.zip")), l => l.Length == 0) + 1;
            return Convert.FromBase64String(string.Concat(lines.Skip(start).TakeWhile(l => !l.StartsWith("--"))));
        }
    }
}
