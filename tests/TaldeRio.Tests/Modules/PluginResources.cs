using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;

namespace TaldeRio.Tests.Modules
{
    /// <summary>
    /// A plug-in's WPF resources (its g.resources: compiled XAML dictionaries and images) by key,
    /// each read as text, so a language dictionary can be searched for the keys the code looks up.
    /// </summary>
    internal static class PluginResources
    {
        public static Dictionary<string, string> Read(Assembly assembly)
        {
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream(assembly.GetName().Name + ".g.resources")))
            {
                return reader.Cast<DictionaryEntry>().ToDictionary(e => (string)e.Key, e => ReadAll((Stream)e.Value));
            }
        }

        private static string ReadAll(Stream stream)
        {
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return Encoding.UTF8.GetString(memory.ToArray());
            }
        }
    }
}
