/*
 * Gives one process-wide service locator that forwards every resolve and register call to an
 * IContainer chosen by configuration. The single instance is built by the static field
 * initializer. The private constructor reads the container configuration and instantiates the
 * configured type only if it implements IContainer. A missing configuration or a wrong type raises
 * an ExceptionBase with a code, which goes to ExceptionManager under "core"; any other error is
 * logged with code 99203. If construction fails, _container stays null.
 */
using Minolor.Configuration;
using Minolor.Core.Exception;

namespace Minolor.Common.ServiceLocators
{
    public sealed class IocContainer : IServiceLocator
    {
        private readonly IContainer _container;

        #region Singleton

        private static IocContainer instance = new IocContainer();

        /// <summary>
        /// An explicit static constructor, even an empty one, keeps C# from marking the type
        /// beforefieldinit, so the instance is created when the type is first used.
        /// </summary>
        static IocContainer()
        {
        }

        private IocContainer()
        {
            try
            {
                Container containerConfig = ConfigurationManager.GetContainer();

                if (containerConfig == null || containerConfig.ContainerType == null)
                {
                    throw new ExceptionBase("CONTAINER_CONFIG_NOT_FOUND_EXCEPTION_CODE");
                }

                if (typeof (IContainer).IsAssignableFrom(containerConfig.ContainerType))
                {
                    _container = (IContainer) System.Activator.CreateInstance(containerConfig.ContainerType);
                }
                else
                {
                    throw new ExceptionBase("CONTAINER_CONFIG_TYPE_EXCPTION_CODE");
                }
            }
            catch (ExceptionBase exception)
            {
                ExceptionManager.HandleException("core", exception);
            }
            catch(System.Exception ex)
            {
                Loggers.Log.SetException(99203,"CONTAINER_UNABLE_TO_CREATE_INSTANCE_EXCEPTION_CODE",WhoisLog.Support,CategoryLog.Exceptions,ex.Message, ex.StackTrace);
            }
        }

        public static IocContainer Instance
        {
            get { return instance; }
        }

        #endregion

        #region ServiceLocator

        /// <summary>
        /// The untyped result is cast to TService, so a mismatch throws InvalidCastException.
        /// </summary>
        public TService Resolve<TService>(System.Type serviceType)
        {
            return (TService) _container.Resolve(serviceType);
        }

        public TService Resolve<TService>() where TService : class
        {
            return _container.Resolve<TService>();
        }

        public object Resolve(System.Type serviceType)
        {
            return _container.Resolve(serviceType);
        }

        #endregion

        #region Register

        public void Register<TService, Timplementation>()
            where TService : class
            where Timplementation : class,TService
        {
            _container.Register< TService, Timplementation>();
        }

        public void Register(System.Type serviceType, System.Type implementation)
        {
            _container.Register(serviceType, implementation);
        }

        public void RegisterInstance<TService>(TService instance)
            where TService : class
        {
            _container.RegisterInstance<TService>(instance);
        }

        /// <summary>
        /// Unlike the generic overload, this takes a type rather than an object; the Unity
        /// implementation registers it with container-controlled lifetime.
        /// </summary>
        public void RegisterInstance(System.Type serviceType, System.Type instanceType)
        {
            _container.RegisterInstance(serviceType, instanceType);
        }

        #endregion

        /// <summary>
        /// Verify only calls Initialize, which does nothing in MicrosoftUnityContainer.
        /// </summary>
        public void Verify()
        {
            _container.Initialize();
        }
    }
}
