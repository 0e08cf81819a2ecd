/*
 * Provides one process-wide resource lookup whose work is handed to an IResourceHelper chosen by
 * configuration. The static constructor builds the single instance, and the private constructor
 * reads the configured type and creates it only if it implements IResourceHelper. Each lookup
 * method forwards to CurrentHelper. If the configuration gives no usable type, CurrentHelper stays
 * null.
 */
using System;
using Minolor.Common;
using Minolor.Common.Loggers;

namespace Minolor.Core.Resource
{
    public class ResourceManager
    {
        static ResourceManager()
        {
            _instance = new ResourceManager();
        }

        private ResourceManager()
        {
            try
            {
                var element = Minolor.Configuration.ConfigurationManager.GetResourceManager();

                // A null element, a null type or a type that does not implement IResourceHelper
                // leaves CurrentHelper unset instead of failing the cast.
                if (element != null && element.ResourceManagerType != null &&
                    typeof (IResourceHelper).IsAssignableFrom(element.ResourceManagerType))
                {
                    CurrentHelper = (IResourceHelper) Activator.CreateInstance(element.ResourceManagerType);
                }
            }
            catch (System.Exception ex)
            {
                // Configuration or activation errors are logged with code 98401 and not rethrown,
                // so Instance is still created.
                Log.SetException(
                    98401, "RESOURCE_CONFIG_LOAD_EXCEPTION_CODE",
                    WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
            }
        }

        public IResourceHelper CurrentHelper { get; private set; }

        private static ResourceManager _instance = null;

        public static ResourceManager Instance
        {
            get { return _instance; }
        }

        public object FindResource(string key)
        {
            // Only the string overload short-circuits null or empty keys to null without asking
            // the helper.
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }

            return CurrentHelper.FindResource(key);
        }

        /// <summary>
        /// The object key is passed to the helper unchecked, including null.
        /// </summary>
        public object FindResource(object key)
        {
            return CurrentHelper.FindResource(key);
        }

        public string FindStringResource(string key)
        {
            return CurrentHelper.FindStringResource(key);
        }
    }
}
