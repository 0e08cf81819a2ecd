/*
 * None is 0 and is the default; DoWhenNavigated follows as 1.
 */
namespace Minolor.Common
{
    public enum StrategyNavigationMode
    {
        None = 0,
        DoWhenNavigated,
    }
}
