/*
 * A tracker that assigns an EntityState to an IEntityState entity.
 */
using Minolor.Common.Data;

namespace Minolor.Common.Data
{
    public interface IEntityTracker
    {
        void SetEntityState(IEntityState entity, EntityState state);
    }
}
