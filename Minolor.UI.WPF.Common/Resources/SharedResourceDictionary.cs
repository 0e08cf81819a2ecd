/*
 * A ResourceDictionary tagged with a ResourceType, so its language, theme or image dictionaries
 * can be picked out of the application's merged dictionaries.
 */
using System;
using System.Windows;

namespace Minolor.UI.WPF.Common.Resources
{
    public class SharedResourceDictionary : ResourceDictionary
    {
        public ResourceType ResourceType { get; set; }

        public new Uri Source
        {
            get
            {
                return base.Source;
            }
            set
            {
                base.Source = value;
            }
        }
    }
}
