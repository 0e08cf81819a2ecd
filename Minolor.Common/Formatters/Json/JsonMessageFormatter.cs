/*
 * These formatters turn an IMessage into JSON. JsonMessageFormatter throws NotSupportedException
 * for every message. SelvotiaJsonMessageFormatter lowercases the message value, strips two marker
 * sequences and parses the result as a JObject. SelvotiaJsontoStringMessageFormatter returns an
 * empty string for anything that is not a NetworkChannelMessage and throws otherwise.
 * JsonPropertyAttribute's constructor leaves its name empty and its ignore flag false.
 */
using System;
using Newtonsoft.Json.Linq;
using Minolor.Common.Context;
using Minolor.Common.Messaging;
using Minolor.Common.Messaging.Actions;

namespace Minolor.Common.Formatters.Json
{
    public class JsonMessageFormatter : IMessageFormatter<string>
    {
        public string Convert(IMessage message)
        {
            throw new NotSupportedException();
        }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class JsonPropertyAttribute : Attribute
    {
        public JsonPropertyAttribute()
        {
            Ignore = false;
            Name = string.Empty;
        }

        public string Name { get; private set; }
        public bool Ignore { get; private set; }
    }

    public class SelvotiaJsonMessageFormatter : IMessageFormatter<JObject>
    {
        public JObject Convert(IMessage message)
        {
            if (message == null)
                throw new ArgumentNullException("message argument is set to null eference");

            // Lowercasing happens before parsing, so keys and string values both come out
            // lowercase; for example {"Name":"A@@@@"} becomes {"name":"a"}. Text that is not valid
            // JSON after stripping makes JObject.Parse throw.
            return JObject.Parse((message.Value.ToLower()).Replace("@@@@", "").Replace("$$$$", ""));
        }

    }
    public class SelvotiaJsontoStringMessageFormatter : IMessageFormatter<string>
    {
        public string Convert(IMessage message)
        {
            if (!(message is NetworkChannelMessage)) return string.Empty;
            throw new NotSupportedException();
        }
    }
}
