/*
 * Plain pair of user ID and display name strings, with no logic.
 */
namespace Minolor.VideoInfra.Models
{
    public class UserEntity
    {
        #region Properties (2)

        public string UserID { get; set; }

        public string DisplayName { get; set; }

        #endregion Properties
    }
}
