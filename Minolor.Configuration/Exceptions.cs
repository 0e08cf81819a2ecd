/*
 * Holds the exception-logging setup: a required enable flag and a collection of
 * ExceptionLogElement entries keyed by Name. Entries can be added, removed by element or by name,
 * and listed.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace Minolor.Configuration
{
    public class Exceptions : ConfigurationElementCollection
    {
        /// <summary>
        /// No default is declared and the attribute is required, so a file that omits enable fails
        /// when the section is loaded.
        /// </summary>
        [ConfigurationProperty("enable", IsRequired = true)]
        public bool Enabled
        {
            get
            {
                return (bool)this["enable"];
            }
            set
            {
                this["enable"] = value;
            }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new ExceptionLogElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ExceptionLogElement)element).Name;
        }

        public void Add(ExceptionLogElement element)
        {
            BaseAdd(element);
        }

        public void Remove(ExceptionLogElement element)
        {
            BaseRemove(element.Name);
        }

        public void Remove(string elementName)
        {
            BaseRemove(elementName);
        }

        public IEnumerable<ExceptionLogElement> GetExceptions()
        {
            return this.Cast<ExceptionLogElement>();
        }
    }
}
