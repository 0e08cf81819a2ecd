/*
 * Looks up resources by a string or object key and string resources by a string key, and reports
 * the current language and theme names.
 */
using System.Windows;

namespace Minolor.Core.Resource
{
    public interface IResourceHelper
    {
        object FindResource(string key);

        object FindResource(object key);

        string FindStringResource(string key);

        string CurrentLanguage { get; }
        
        string CurrentTheme { get; }
    }
}
