/*
 * Resolves a reference-type service by its generic type parameter.
 */
namespace Minolor.Common.ServiceLocators
{
    public interface IServiceLocator
    {
        TService Resolve<TService>() where TService : class;
    }
}
