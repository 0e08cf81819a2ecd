/*
 * Bundles a User, a Setting and a DalmevelUserEntity into one object with settable properties.
 */
namespace Minolor.Common.Data.Model
{
    public class SettingObjectContext
    {
        public User UserModel { get; set; }
        public Setting SettingModel { get; set; }
        public DalmevelUserEntity DalmevelUserEntity { get; set; }
    }
}
