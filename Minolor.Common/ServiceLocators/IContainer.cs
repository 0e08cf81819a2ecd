/*
 * Container contract with Initialize, registration by generic types, Type pairs or instances, and
 * resolution by Type or by generic parameter.
 */
using System;

namespace Minolor.Common.ServiceLocators
{
    public interface IContainer
    {
        void Initialize();

        object Resolve(Type serviceType);

        TService Resolve<TService>() where TService : class;

        void Register<TService, TImplementation>() where TService : class where TImplementation : class, TService;

        void Register(Type serviceType, Type implementation);

        void RegisterInstance<TService>(TService instance) where TService : class;

        /// <summary>
        /// Takes the instance's Type rather than an object, unlike the generic overload above.
        /// </summary>
        void RegisterInstance(Type serviceType, Type instanceType);
    }
}
