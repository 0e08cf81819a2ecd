/*
 * Paired get and save methods for three models: Setting, User and DalmevelUserEntity. Each model
 * is read and written as a single object.
 */
using Minolor.Common.Data.Model;

namespace Minolor.Common.Helpers
{
    public interface IApplicationSettingsHelper
    {
        Setting GetSetting();

        void SaveSetting(Setting entity);

        User GetUser();

        void SaveUser(User user);

        DalmevelUserEntity GetDalmevelUser();

        void SaveDalmevelUserEntity(DalmevelUserEntity dalmevelUserEntity);
    }
}
