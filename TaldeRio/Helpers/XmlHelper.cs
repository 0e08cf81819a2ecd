using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Minolor.Common.Helpers
{
    /// <summary>
    /// XML form of an object, as the exception handler logs it.
    /// </summary>
    public static class XmlHelper
    {
        public static XElement SerializeToXElement<T>(T value)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, value);
                return XElement.Parse(writer.ToString());
            }
        }
    }
}
