// Stand-in for the security server of the user-name login (Security.Mode=UserName), which the
// first commit calls as WindowsConnect and does not hold. It answers from the VBS back end's state:
// Logout asks whether the user is known, AcceptToLogin whether it has a profile.
using Minolor.Common.ServiceLocators;
using Minolor.VBS.ServiceContracts;

namespace TaldeRio.Host
{
    /// <summary>
    /// The user-name login's checks of the configured user ("area-mobile") at the VBS back end:
    /// Logout asks whether the user is known, AcceptToLogin whether it has a profile. Both answer
    /// 1 (yes), 2 (no) or 3 (the request was wrong).
    /// </summary>
    public static class WindowsConnect
    {
        public static int Logout(string security)
        {
            return IocContainer.Instance.Resolve<IBaseService>().UserExist(security);
        }

        public static int AcceptToLogin(string security)
        {
            return IocContainer.Instance.Resolve<IBaseService>().ProfileExist(security);
        }
    }
}
