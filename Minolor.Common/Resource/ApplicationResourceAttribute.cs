/*
 * Assembly attribute, at most one per assembly and not inherited, that records a resource path
 * string exactly as passed.
 */
using System;

namespace Minolor.Common.Resource
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
    public class ApplicationResourceAttribute : Attribute
    {
        public ApplicationResourceAttribute(string resource)
        {
            ResourcePath = resource;
        }

        public string ResourcePath { get; private set; }
    }
}
