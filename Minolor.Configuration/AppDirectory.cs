/*
 * Maps a configuration element that holds an enabled flag plus a set of Directory entries, keyed
 * by each entry's Name. Code can list, add and remove those entries.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace Minolor.Configuration
{
    public class AppDirectory : ConfigurationElementCollection
    {
        /// <summary>
        /// IsRequired makes the attribute mandatory in the file; the false default is only what a
        /// freshly built instance holds.
        /// </summary>
        [ConfigurationProperty("enabled", IsRequired = true, DefaultValue = false)]
        public bool Enabled
        {
            get
            {
                return (bool)this["enabled"];
            }
            set
            {
                this["enabled"] = value;
            }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new Directory();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((Directory)element).Name;
        }
        public IEnumerable<Directory> GetDirectories()
        {
            return this.OfType<Directory>();
        }

        public void Add(Directory value)
        {
            this.BaseAdd(value);
        }

        /// <summary>
        /// Removal goes by key, so this removes whichever entry carries the same Name as the given
        /// one.
        /// </summary>
        public void Remove(Directory value)
        {
            this.BaseRemove(value.Name);
        }

        public void Remove(string name)
        {
            this.BaseRemove(name);
        }
    }
}
