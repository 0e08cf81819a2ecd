/*
 * Sets an entity's state by assigning the given value to its State property.
 */
namespace Minolor.Common.Data
{
    public class EntityTracker : IEntityTracker
    {
        public void SetEntityState(IEntityState entity, EntityState state)
        {
            entity.State = state;
        }
    }
}
