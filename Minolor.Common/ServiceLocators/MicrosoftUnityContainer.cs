/*
 * Implements IContainer over a Unity container, with each method passing straight through to
 * Unity's resolve and register calls.
 */
using Unity;
using Unity.Lifetime;

namespace Minolor.Common.ServiceLocators
{
    public class MicrosoftUnityContainer : IContainer
    {
        /// <summary>
        /// Static and created once in the static constructor, so every MicrosoftUnityContainer
        /// instance shares the same registrations.
        /// </summary>
        private static UnityContainer _container;

        static MicrosoftUnityContainer()
        {
            _container = new UnityContainer();
        }

        public System.Object Resolve(System.Type serviceType)
        {
            return _container.Resolve(serviceType);
        }

        public TService Resolve<TService>() where TService : class
        {
            return _container.Resolve<TService>();
        }

        public void Register<TService, TImplementation>()
            where TService : class
            where TImplementation : class,TService
        {
            _container.RegisterType<TService, TImplementation>();
        }

        public void Register(System.Type serviceType, System.Type implementation)
        {
            _container.RegisterType(serviceType, implementation);
        }

        public void RegisterInstance<TService>(TService instance)
            where TService : class
        {
            // Unity keeps the given object and returns that same instance on every resolve of
            // TService.
            _container.RegisterInstance<TService>(instance);
        }

        public void RegisterInstance(System.Type serviceType, System.Type implementationType)
        {
            // With ContainerControlledLifetimeManager, Unity creates one implementation instance
            // on the first resolve and reuses it afterwards.
            _container.RegisterType(serviceType, implementationType,new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Empty: Unity needs no separate initialization step, so this call does nothing.
        /// </summary>
        public void Initialize()
        {
        }
    }
}
