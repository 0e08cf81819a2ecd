/*
 * Attaches one name string to a class; derived classes inherit it, and applying it twice to one
 * class is a compile error.
 */
using System;

namespace Minolor.Common.Formatters.Json
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class JsonObjectAttribute : Attribute
    {
        public JsonObjectAttribute(String name)
        {
            // Name is set only here, since its setter is private.
            this.Name = name;
        }

        public String Name { get; private set; }
    }
}
