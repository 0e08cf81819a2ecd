/*
 * XmlMessageFormatter fills the XmlDocument formatter slot but throws NotSupportedException for
 * every message. XmlPropertyAttribute's name, ignore and collection flags start as empty and
 * false, and their private setters keep those values.
 */
using Minolor.Common.Messaging;
using System.Xml;
using System;

namespace Minolor.Common.Formatters.Xml
{
    public class XmlMessageFormatter : IMessageFormatter<XmlDocument>
    {
        public XmlDocument Convert(IMessage message)
        {
            throw new NotSupportedException();
        }

    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class XmlPropertyAttribute : Attribute
    {
        public XmlPropertyAttribute()
        {
            Ignore = false;
            Name = string.Empty;
            IsCollection = false;
        }

        public string Name { get; private set; }
        public bool Ignore { get; private set; }
        public bool IsCollection { get; private set; }
    }
}
