/*
 * A markup extension that resolves ResourceKey through ResourceManager.Instance.FindResource at
 * load time. It returns null for a null or empty-string key and when running in the designer.
 */
using Minolor.Core.Resource;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;

namespace Minolor.UI.WPF.Common.Resources
{
    public class ResourceManagerExtension : MarkupExtension
    {
        [ConstructorArgument("ResourceKey")]
        public object ResourceKey { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var targetService =
                (IProvideValueTarget)serviceProvider.GetService(typeof(IProvideValueTarget));

            if (ResourceKey == null)
            {
                return null;
            }

            if (ResourceKey is string && string.IsNullOrEmpty(ResourceKey.ToString()))
            {
                return null;
            }

            var obj = new DependencyObject();
            // A throwaway DependencyObject exists only so DesignerProperties.GetIsInDesignMode has
            // something to query. In design mode nothing is looked up.
            if (DesignerProperties.GetIsInDesignMode(obj))
            {
                return null;
            }
            // The result is a one-time value, so a later language or theme change does not update
            // elements already built with it.
            return ResourceManager.Instance.FindResource(ResourceKey);
        }
    }
}
