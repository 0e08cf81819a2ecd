/*
 * Registers the client app: it creates a random installation code, sends it with the area code and
 * mobile number to the service to get an app id, requests a login with both, and saves the
 * settings only if every step succeeds.
 */
using System;
using System.Threading.Tasks;
using Minolor.Common;
using Minolor.Common.Data.Model;
using Minolor.Common.Helpers;
using Minolor.Common.Loggers;
using Minolor.Common.ServiceLocators;
using Minolor.Core.Controller;
using TaldeRio.ViewModels;
using TaldeRio.Views;

namespace TaldeRio.Host
{
    public partial class MainController : UIController, IMainController
    {
        public async Task<bool> GenerateInstallationCode(Setting appSetting)
        {
            try {
                var startTime = default(DateTime);
                Log.SetInfolog(1019, "MainController_GenerateInstallationCode", WhoisLog.Client, CategoryLog.Setting,
                    "start GenerateInstallationCode");
                var installationCode =
                    await Task.Factory.StartNew(() => ApplicationHelper.GetRandomString(10, true));

                appSetting.InstallationCode = installationCode;
                // Parsing as long drops leading zeros, so area code "0049" and number "0171234"
                // give "49-171234"; non-numeric input throws and ends in the catch, which returns
                // false.
                var mobileNumber =
                    $"{long.Parse(ViewModelCore.GetConfirmationCodeModel.AreaCode)}-{long.Parse(ViewModelCore.GetConfirmationCodeModel.MobileNumber)}";
                var appId =
                    await Task.Factory.StartNew(() => _vbsService.SaveApp((long)ApplicationType.Client, installationCode, mobileNumber));

                // A null id means the app was not registered; the code is already set on
                // appSetting but nothing is saved.
                if (!appId.HasValue) return false;

                appSetting.AppId = appId.ToString();
                if (!RequestLogin(appSetting, installationCode, appId.Value)) return false;
                Log.SetInfolog(1019, startTime, "MainController_GenerateInstallationCode", WhoisLog.Client,
                    CategoryLog.Setting, "End GenerateInstallationCode");
                // Saving comes last, so a failed login leaves the stored settings unchanged.
                return await Task.Factory.StartNew(() => { ApplicationSettingHelper.SaveSetting(appSetting); return true; });
            }
            catch (Exception ex) {
                Log.SetException(99615, "MAIN_CONTROLLER_GENERATE_INSTALLATION_EXCEPTION_CODE",
                    WhoisLog.Client, CategoryLog.Exception, ex.Message, ex.StackTrace);
                return false;
            }
        }
    }
}
