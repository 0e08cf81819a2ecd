/*
 * Extension methods convert an IMessage by handing it to an IMessageFormatter<T>. The target form
 * comes entirely from the formatter passed in, so ConvertToJson and ConvertToXmlString behave the
 * same for the same string formatter. FormatterContext holds one formatter, fixed at construction,
 * and forwards each Convert call to it. FormatterAttribute records a formatter type on a
 * parameter.
 */
using System;
using System.Xml.Linq;
using System.Xml;
using Newtonsoft.Json.Linq;
using Minolor.Common.Formatters.Json;
using Minolor.Common.Formatters.Xml;
using Minolor.Common.Messaging;

namespace Minolor.Common.Formatters
{
    public static class Extensions
    {
        public static TDestination Convert<TDestination>(this IMessage message, IMessageFormatter<TDestination> formatter)
        {
            // A null formatter is rejected before any conversion. The message is not checked here;
            // its handling is left to the formatter.
            if (formatter == null)
                throw new ArgumentNullException("formatter set to null reference value");
            return formatter.Convert(message);
        }

        public static string ConvertToJson(this IMessage message, IMessageFormatter<string> formatter)
        {
            // Differs from ConvertToXmlString only in name: the output format depends on the
            // formatter supplied, not on the method called.
            return message.Convert<string>(formatter);
        }
        public static XDocument ConvertToXDoc(this IMessage message, IMessageFormatter<XDocument> formatter)
        {
            return message.Convert<XDocument>(formatter);
        }
        public static string ConvertToXmlString(this IMessage message, IMessageFormatter<string> formatter)
        {
            return message.Convert<string>(formatter);
        }
        public static XmlDocument ConvertToXmlDocument(this IMessage message, IMessageFormatter<XmlDocument> formatter)
        {
            return message.Convert<XmlDocument>(formatter);
        }

    }

    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
    public class FormatterAttribute : Attribute
    {
        public FormatterAttribute(Type formatterType)
        {
            FormatterType = formatterType;
        }

        public Type FormatterType { get; private set; }
    }

    public class FormatterContext<TDestination>
    {
        public FormatterContext(IMessageFormatter<TDestination> formatter)
        {
            // Rejecting null here lets Convert call Formatter without a check, since the
            // property's setter is private and nothing else assigns it.
            if (formatter == null)
            {
                throw new NullReferenceException("formatter set to null reference");
            }
            Formatter = formatter;
        }

        public IMessageFormatter<TDestination> Formatter { get; private set; }

        public TDestination Convert(IMessage message)
        {
            return Formatter.Convert(message);
        }
    }
}
