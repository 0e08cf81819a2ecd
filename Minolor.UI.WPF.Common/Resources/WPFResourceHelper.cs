/*
 * Reads resources from the running WPF application and swaps its language, theme and image
 * dictionaries at run time by editing Application.Current.Resources.MergedDictionaries.
 * ChangeLanguage removes every SharedResourceDictionary tagged Language, then adds a string
 * dictionary for the requested culture from the entry assembly and from each loaded assembly that
 * carries the plugin identifier attribute. SetApplicationTheme finds a loaded theme assembly by
 * name, removes the previous theme's Generic.xaml and image.xaml dictionaries and adds the new
 * ones. CurrentLanguage and CurrentTheme record the last names applied, and CurrentTheme is used
 * to find the dictionaries to remove on the next theme switch.
 */
using Minolor.UI.WPF.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace Minolor.UI.WPF.Common.Resources
{
    public class WPFResourceHelper : IWPFResourceHelper, Minolor.Core.Resource.IResourceHelper
    {
        public string CurrentTheme { get; private set; }

        public string CurrentLanguage { get; private set; }

        /// <summary>
        /// Application.FindResource throws when the key is not found, so callers get an exception
        /// rather than null.
        /// </summary>
        public object FindResource(object key)
        {
            return Application.Current.FindResource(key);
        }

        public object FindResource(string key)
        {
            return Application.Current.FindResource(key);
        }

        public void ChangeLanguage(string name)
        {
            // A null or empty name falls back to "fa-IR".
            if (string.IsNullOrEmpty(name))
            {
                name = "fa-IR";//default
            }

            var currentApplicationAsemblyName = Assembly.GetEntryAssembly().GetName().Name;
            // Only dictionaries added as SharedResourceDictionary with ResourceType.Language are
            // removed; a language dictionary merged any other way stays. ToList takes a copy, so
            // removing entries does not alter the collection being enumerated.
            var existingResourceDictionaries = Application.Current.Resources.MergedDictionaries
                .OfType<SharedResourceDictionary>()
                .Where(res => res.ResourceType == ResourceType.Language)
                .ToList();
            if (existingResourceDictionaries != null)
            {
                existingResourceDictionaries.ForEach(lg =>
                {
                    Application.Current.Resources.MergedDictionaries.Remove(lg);
                });
            }
            // For example, name "en-US" gives
            // "/<EntryAssembly>;component/resources/language/en-US/string.xaml". Merged
            // dictionaries added later take precedence in lookups, so a plugin dictionary added
            // below wins over this one for a shared key.
            var currentLanguageResourceDictionaryUri = new Uri(
                    string.Format(
                    @"/{0};component/resources/language/{1}/string.xaml",
                    currentApplicationAsemblyName,
                    name
                    ), UriKind.RelativeOrAbsolute);
            Application.Current.Resources.MergedDictionaries.Add(new SharedResourceDictionary
            {
                Source = currentLanguageResourceDictionaryUri,
                ResourceType = ResourceType.Language
            });

            // all plugin language should change
            AppDomain.CurrentDomain.GetAssemblies()
                .Where(assembly => assembly.GetCustomAttributes(typeof(Minolor.Common.Pluggin.PlugginIdentifierAttribute), false).Any())
                .ToList()
                .ForEach(assembly =>
                {
                    // Only plugin assemblies already loaded at this moment are covered; one loaded
                    // afterwards gets no language dictionary until the next call. If a plugin has
                    // no string.xaml for this name, setting Source throws, ending the method
                    // before CurrentLanguage is updated.
                    var lazyName = assembly.GetName().Name;
                    var lazyLanguageResourceDictionaryUri = new Uri(
                        string.Format(
                        @"pack://application:,,,/{0};component/resources/language/{1}/string.xaml",
                        lazyName,
                        name
                        ), UriKind.RelativeOrAbsolute);
                    var sharedResourceDictionary = new SharedResourceDictionary
                        {
                            Source = lazyLanguageResourceDictionaryUri,
                            ResourceType = ResourceType.Language
                        };
                        
                    if (!Application.Current.Resources.MergedDictionaries.Contains(sharedResourceDictionary))
                    {
                        Application.Current.Resources.MergedDictionaries.Add(sharedResourceDictionary);
                    }
                });
            // CurrentLanguage is set only after every language dictionary has been added.
            CurrentLanguage = name;
        }

        /// <summary>
        /// The cast throws if the resource exists but is not a string.
        /// </summary>
        public string FindStringResource(string key)
        {
            return (string)Application.Current.FindResource(key);
        }

        public void SetApplicationTheme(string name)
        {
            try
            {
                // A null or empty name falls back to "Default".
                if (string.IsNullOrEmpty(name))
                {
                    name = "Default";//default
                }

                // On the first call CurrentTheme is empty, so it takes the requested name, and the
                // "old" URIs built below then point at the requested theme itself.
                if (string.IsNullOrEmpty(this.CurrentTheme))
                {
                    this.CurrentTheme = name;
                }

                // Assembly names are compared lower-cased, e.g. "Dark" matches
                // Minolor.Resources.Theme.dark.
                var currentThemeAssemblyName = string.Format("Minolor.Resources.Theme.{0}", name).ToLower();

                // Only assemblies already loaded in the AppDomain are searched. If none matches,
                // the method returns silently and the current theme stays in place.
                var currentThemeAssembly = AppDomain.CurrentDomain.GetAssemblies()
                   .FirstOrDefault(assembly => assembly.GetName().Name.ToLower().Equals(currentThemeAssemblyName));

                if (currentThemeAssembly == null)
                {
                    return;
                }

                // The theme assembly must carry ApplicationResourceAttribute with a non-empty
                // ResourcePath; otherwise the method returns and nothing changes.
                var customAttribute = currentThemeAssembly.GetCustomAttributes(typeof(Minolor.Common.Resource.ApplicationResourceAttribute), false)
                    .FirstOrDefault();

                if (customAttribute == null || string.IsNullOrEmpty(((Minolor.Common.Resource.ApplicationResourceAttribute)customAttribute).ResourcePath))
                {
                    return;
                }

                // The old dictionary is matched by exact Source URI built from CurrentTheme as
                // stored, not from a loaded assembly's name. For example, CurrentTheme "Dark"
                // gives ".Theme.Dark;component/themes/Generic.xaml" after the prefix.
                Uri oldThemeUri = new Uri(
                    string.Format(
                    @"/{0};component/themes/Generic.xaml",
                    string.Format("Minolor.Resources.Theme.{0}", this.CurrentTheme)
                    ), UriKind.RelativeOrAbsolute);
                var oldThemeResourse = Application.Current.Resources.MergedDictionaries
                    .FirstOrDefault(t =>
                        t.Source != null && t.Source.Equals(oldThemeUri)
                        );
                if (oldThemeResourse != null)
                {
                    Application.Current.Resources.MergedDictionaries.Remove(oldThemeResourse);
                }
                Uri newThemeUri = new Uri(
                    string.Format(
                    @"/{0};component/themes/Generic.xaml",
                    currentThemeAssembly.GetName().Name), UriKind.RelativeOrAbsolute);
                // The new Generic.xaml is added only after the old one, if found, has been
                // removed, so at most one theme dictionary of this kind is added per switch.
                Application.Current.Resources.MergedDictionaries.Add(new SharedResourceDictionary
                {
                    Source = newThemeUri,
                    ResourceType = ResourceType.Theme
                });

                // Images are swapped the same way from images/image.xaml, and the new dictionary
                // is tagged ResourceType.Image.
                Uri oldThemeImageUri = new Uri(
                    string.Format(
                    @"/{0};component/images/image.xaml",
                    string.Format("Minolor.Resources.Theme.{0}", this.CurrentTheme)
                    ), UriKind.RelativeOrAbsolute);

                var oldThemeImageResourse = Application.Current.Resources.MergedDictionaries
                    .FirstOrDefault(t =>
                        t.Source != null && t.Source.Equals(oldThemeImageUri)
                        );
                if (oldThemeImageResourse != null)
                {
                    Application.Current.Resources.MergedDictionaries.Remove(oldThemeImageResourse);
                }
                Uri newThemeImageUri = new Uri(
                    string.Format(
                    @"/{0};component/images/image.xaml",
                    currentThemeAssembly.GetName().Name), UriKind.RelativeOrAbsolute);
                Application.Current.Resources.MergedDictionaries.Add(new SharedResourceDictionary
                {
                    Source = newThemeImageUri,
                    ResourceType = ResourceType.Image
                });

                // CurrentTheme is updated only after both new dictionaries have been added; an
                // exception above skips this step.
                this.CurrentTheme = name;
            }
            catch (Exception ex)
            {
                // The exception is logged with a fixed code and not rethrown, so callers cannot
                // tell a failed switch from a successful one.
                Minolor.Common.Loggers.Log.SetException(98402, "RESOURCE_CHANGE_APPLICATION_THEME_EXCEPTION_CODE", Minolor.Common.WhoisLog.Application, Minolor.Common.CategoryLog.UI, ex.Message, ex);
            }
        }

        /// <summary>
        /// Adds the dictionary as given, without checking for duplicates or removing earlier ones
        /// of the same ResourceType.
        /// </summary>
        public void AddResource(SharedResourceDictionary resource)
        {
            Application.Current.Resources.MergedDictionaries.Add(resource);
        }
    }

}
