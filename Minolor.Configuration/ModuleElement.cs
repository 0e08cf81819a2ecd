using System.Configuration;
using System.Xml.Serialization;

namespace Minolor.Configuration
{
    /// <summary>
    /// Module element
    /// </summary>
    public class ModuleElement : ConfigurationElement
    {
        /// <summary>
        /// This property gets or sets the type of the module class.
        /// </summary>
        [ConfigurationProperty("controller")]
        public string ControllerType
        {
            // Returns the controller type name exactly as written in the file, or null when the
            // attribute is absent.
            get
            {
                return this["controller"] as string;
            }
            set
            {
                this["controller"] = value;
            }
        }
    }
}
