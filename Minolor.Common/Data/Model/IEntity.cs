/*
 * An entity whose Id has a key type chosen by the implementer.
 */
namespace Minolor.Common.Data.Model
{
    public interface IEntity<TKey>
    {
        TKey Id { get; set; }
    }
}
