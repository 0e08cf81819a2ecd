/*
 * Adds a Resolve overload that takes an endpoint string to IServiceLocator.
 */
namespace Minolor.Common.ServiceLocators
{
    public interface IChannelFactoryServiceLocator : IServiceLocator
    {
        TService Resolve<TService>(string endpoint)
            where TService : class;
    }
}
