/*
 * Holds one string key constant, UnHandledErrorCaption, for resource lookups.
 */
using System.Windows;

namespace Minolor.Core.Resource
{
    public static class ResourceKeys
    {
        public const string UNHANDLED_ERROR_RESOURCE_KEY = "UnHandledErrorCaption";
    }
}
