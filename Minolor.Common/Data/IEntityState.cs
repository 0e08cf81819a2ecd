/*
 * Lets an entity carry one EntityState value, read and set through State.
 */
using Minolor.Common.Data;

namespace Minolor.Common.Data
{
    public interface IEntityState
    {
        EntityState State { get; set; }
    }
}

namespace Minolor.Common
{
    public enum EntityState
    {
        UnChanged = 0,
        Added = 1,
        Updated = 2,
        /// <summary>
        /// Deleted is 4 rather than 3, so code that compares raw numbers must use 4.
        /// </summary>
        Deleted = 4
    }
}
