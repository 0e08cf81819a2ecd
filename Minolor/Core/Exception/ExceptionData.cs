/*
 * Snapshot of one handled error, made for loggers. The constructor stores the caller's code,
 * source, time, exception and formatted inner-exception text, then reads processor, machine, user
 * and OS details from the running process's environment.
 */
using System;
using System.Xml.Serialization;
using System.Security.Authentication;

namespace Minolor.Core.Exception
{
    [Serializable]
    public class ExceptionData
    {
        private ExceptionData() { }
        public ExceptionData(String errorcode, String source, ExceptionBase exception, DateTime date, String innerException)
        {
            this.Date = date;
            this.Source = source;
            this.ErrorCode = errorcode;
            this.Exception = exception;
            this.InnerException = innerException;

            // Example: a 64-bit process on eight cores gives "processor :64bit, count :8"; this is
            // the process bitness, which can differ from the OS bitness.
            this.OSProcessor = String.Format("processor :{0}, count :{1}", Environment.Is64BitProcess ? "64bit" : "32bit", Environment.ProcessorCount);
            this.MachineName = Environment.MachineName;
            this.CurrentOsUserName = Environment.UserName;
            this.OsServicePack = Environment.OSVersion.ServicePack;
            this.OsVersion = Environment.OSVersion.Version.ToString();
            this.OsPlatform = Environment.OSVersion.Platform.ToString();
        }

        public String ErrorCode { get; set; }
        public String Source { get; set; }
        public DateTime Date { get; set; }
        public String OsVersion { get; set; }
        public String OsPlatform { get; set; }
        public String MachineName { get; set; }
        public String OSProcessor { get; set; }
        public String OsServicePack { get; set; }
        public String InnerException { get; set; }
        public String CurrentOsUserName { get; set; }

        /// <summary>
        /// XmlSerializer skips this, so the serialized form holds only the strings and the date;
        /// the InnerException text is the readable record of the chain.
        /// </summary>
        [XmlIgnore]
        public ExceptionBase Exception { get; private set; }
    }
}
