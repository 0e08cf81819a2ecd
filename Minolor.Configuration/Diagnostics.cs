/*
 * Holds the logging setup: an optional enabled flag, false by default, and a collection of
 * LogElement entries keyed by Name that code can list, add or remove.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace Minolor.Configuration
{
    public class Diagnostics : ConfigurationElementCollection
    {
        [ConfigurationProperty("enabled", DefaultValue = false, IsRequired = false)]
        public bool Enabled
        {
            get { return (bool)this["enabled"]; }
            set { this["enabled"] = value; }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new LogElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((LogElement)element).Name;
        }

        public void Add(LogElement value)
        {
            base.BaseAdd(value);
        }

        public void Remove(LogElement value)
        {
            this.BaseRemove(value.Name);
        }

        public void Remove(string name)
        {
            this.BaseRemove(name);
        }

        /// <summary>
        /// Cast is used rather than OfType. Entries built here by CreateNewElement or passed to Add
        /// are all LogElement, so the cast holds for them.
        /// </summary>
        public IEnumerable<LogElement> GetLogElements()
        { 
            return this.Cast<LogElement>();
        }
    }

}
