/*
 * Class attribute, repeatable on one class and not inherited, that pairs a service type with its
 * implementation plus a singleton flag and a version number. The shorter constructors chain to the
 * full one, defaulting singletone to false and version to 1.
 */
using System;

namespace Minolor.Common.ServiceLocators
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class DependencyAttribute : Attribute
    {
        public DependencyAttribute(Type serviceType, Type implementationType)
            : this(serviceType, implementationType, false)
        {
        }

        public DependencyAttribute(Type serviceType, Type implementationType, bool singletone)
            : this(serviceType, implementationType, singletone, 1)
        {
        }

        /// <summary>
        /// Nothing checks that implementationType implements serviceType; both are stored as given.
        /// </summary>
        public DependencyAttribute(Type serviceType, Type implementationType, bool singletone, int version)
        {
            Version = version;
            Singletone = singletone;
            ServiceType = serviceType;
            ImplementationType = implementationType;
        }

        public int Version { get; private set; }

        public bool Singletone { get; private set; }

        public Type ServiceType { get; private set; }

        public Type ImplementationType { get; private set; }
    }
}
