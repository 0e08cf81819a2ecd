/*
 * Declares no attributes or child elements of its own.
 */
using System.Configuration;

namespace Minolor.Configuration
{
    public class MeetingElement : ConfigurationElement
    {
    }
}
