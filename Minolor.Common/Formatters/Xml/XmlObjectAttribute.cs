/*
 * Attaches one name string to a class; derived classes inherit it, and applying it twice to one
 * class is a compile error.
 */
using System;

namespace Minolor.Common.Formatters.Xml
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited=true)]
    public class XmlObjectAttribute : Attribute
    {
        public XmlObjectAttribute(String name)
        {
            // Name is set only here, since its setter is private.
            this.Name = name;
        }

        public String Name { get; private set; }
    }
}
