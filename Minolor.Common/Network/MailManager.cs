/*
 * EmailSend zips the listed log files into logs.zip in the data directory and mails it as an
 * attachment over SMTP. Built-in defaults for sender, server, port, password and SSL are each
 * replaced by the configured mail setting when one is present. The zip is deleted afterwards
 * whether sending succeeds or fails, and any failure is logged and reported as false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using Minolor.Common.Context;
using Minolor.Common.Loggers;
using Minolor.Configuration;
using SharpCompress.Archives;
using SharpCompress.Archives.Zip;
using SharpCompress.Common;
using SharpCompress.Writers;

namespace Minolor.Common.Network
{
    using Log = Minolor.Common.Loggers.Log;

    public sealed class MailManager
    {
        static public bool EmailSend(string to, List<string> files)
        {
            object dataDirectory = ClientContext.Current.Session["datadirectorykey"];
            try
            {
                string from = "sendtosupport@company.example";
                string mailAddress = "mail.company.example";
                int port = 25;
                string password = "<smtp-password>";
                bool ssl = false;


                NetworkElement network = ConfigurationManager.GetNetworkSetting();
                // Each value replaces its default only when set: strings only when non-empty, and
                // the port only when above zero. The SSL flag is always taken from configuration
                // when the section exists. A configured To address also overrides the caller's to
                // argument.
                if (network != null && network.MailSetting != null)
                {
                    //Mail

                    if (!string.IsNullOrEmpty(network.MailSetting.From))
                    {
                        from = network.MailSetting.From;
                    }

                    if (!string.IsNullOrEmpty(network.MailSetting.To))
                    {
                        to = network.MailSetting.To;
                    }

                    if (!string.IsNullOrEmpty(network.MailSetting.Password))
                    {
                        password = network.MailSetting.Password;
                    }

                    ssl = network.MailSetting.Ssl;

                    if (network.MailSetting.Port > 0)
                    {
                        port = network.MailSetting.Port;
                    }

                    if (!string.IsNullOrEmpty(network.MailSetting.SmptAddress))
                    {
                        mailAddress = network.MailSetting.SmptAddress;
                    }
                }

                using (MailMessage email = new MailMessage(from, to))
                {

                    using (ZipArchive zip = ZipArchive.Create())
                    {
                        foreach (var item in files)
                        {
                            FileInfo fi = new FileInfo(item);
                            // Empty files are skipped. A missing file makes Length throw, so the
                            // whole send fails and returns false.
                            if (fi.Length > 0)
                            {
                                // The entry name drops everything before the first directory
                                // separator, so a drive letter such as "C:" is removed and the
                                // leading separator stays.
                                zip.AddEntry(item.Remove(0, item.IndexOf(Path.DirectorySeparatorChar)),
                                new FileStream(item, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                            }

                        }
                        // The old zip is removed first because FileMode.CreateNew throws if the
                        // file already exists.
                        File.Delete(dataDirectory + "\\logs.zip");
                        // LeaveStreamOpen false closes the file after saving, so the Attachment
                        // can open it.
                        zip.SaveTo(new FileStream(dataDirectory + "\\logs.zip", FileMode.CreateNew), new WriterOptions(CompressionType.Deflate) { LeaveStreamOpen = false });
                    }
                    email.Attachments.Add(new Attachment(dataDirectory + "\\logs.zip"));
                    email.Body = "";
                    email.Subject = string.Format("Log file for {0}", DateTime.Now);

                    using (SmtpClient smtp = new SmtpClient(mailAddress, port))
                    {
                        smtp.UseDefaultCredentials = false;
                        // The sender address doubles as the SMTP user name.
                        smtp.Credentials = new NetworkCredential(from, password);
                        smtp.EnableSsl = ssl;
                        smtp.Send(email);
                    }
                }

                return true;

            }
            catch (Exception ex)
            {
                Log.SetException(96802, "MAIL_MANAGER_SEND_MAIL_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                return false;
            }
            finally
            {
                // By this point the MailMessage using block has disposed the attachment, releasing
                // the zip so it can be deleted. A zip that was never created is ignored.
                File.Delete(dataDirectory + "\\logs.zip");
            }
        }
    }
}
