using Minolor.Common.Data.Model;
using Minolor.Common.ServiceLocators;
using Minolor.VBS.ServiceContracts;

namespace TaldeRio.Host
{
    /// <summary>
    /// Checks of a saved installation at the VBS back end, as the user-name login asks them:
    /// whether the application and then its session are still accepted (1).
    /// </summary>
    public static class SettingExtensions
    {
        public static int CheckExitApplication(this Setting setting)
        {
            return IocContainer.Instance.Resolve<IBaseService>().CheckApp(setting.InstallationCode, long.Parse(setting.AppId), (long)ApplicationType.Client);
        }

        public static int ChangeStatusSession(this Setting setting, string mobileNumber)
        {
            return IocContainer.Instance.Resolve<IBaseService>().CheckSession(mobileNumber, setting.InstallationCode, long.Parse(setting.AppId),
                (long)ApplicationType.Client, long.Parse(setting.Session));
        }
    }
}
