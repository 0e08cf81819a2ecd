/*
 * Holds one log entry's source, message and type; Date is stamped from the local clock when the
 * entry is built.
 */
using System;

namespace Minolor.Common.Log
{
    [Serializable]
    public class LogData
    {
        public LogData(string source, string message)
        {
            this.Source = source;
            this.Message = message;
            this.Date = DateTime.Now;
        }

        /// <summary>
        /// Type is not set by the constructor, so it keeps the enum's default until a caller
        /// assigns it.
        /// </summary>
        public LogType Type { get; set; }

        public DateTime Date { get; private set; }

        public string Source { get; private set; }

        public string Message { get; private set; }
    }
}
