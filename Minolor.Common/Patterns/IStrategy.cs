/*
 * A strategy with CanDo, which returns a bool, and Do, which performs it.
 */
namespace Minolor.Common.Patterns
{
    public interface IStrategy
    {
        void Do();

        bool CanDo();
    }
}
