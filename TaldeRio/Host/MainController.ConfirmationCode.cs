/*
 * Runs the phone-confirmation sign-in flow for the host application and, when the server has no
 * profile for the number, saves a new profile before opening the main screen.
 * ValidateConfirmationCodeAction sends the area code, mobile number and typed code to _vbsService,
 * then branches on the integer return codes of CheckEnterCode, UserExist and ProfileExist. When a
 * profile is needed it binds SaveUserProfileCommand to SaveUserProfileAction, which saves the
 * profile with the same number. Both success paths store the settings, call InitializeSession and
 * move to the main control; failure paths clear the number fields and go back to the number
 * screen.
 */
using Minolor.Common;
using Minolor.Common.Commands;
using Minolor.Common.Data.Model;
using Minolor.Common.Date;
using Minolor.Common.Loggers;
using Minolor.Common.ServiceLocators;
using Minolor.Configuration;
using Minolor.Core.Controller;
using Minolor.Core.Resource;
using Minolor.UI.WPF;
using Minolor.UI.WPF.Common;
using Minolor.UI.WPF.Common.Models;
using Minolor.UI.WPF.Controls;
using Minolor.VBS.ServiceContracts;
using System;
using Minolor.Core.Exception;
using Minolor.InfoLog;
using System.CodeDom;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows;

namespace TaldeRio.Host
{
    public partial class MainController : UIController, IMainController
    {
            /// <summary>
            /// Reached through SaveUserProfileCommand, which ValidateConfirmationCodeAction binds
            /// only when the server reports no user or no profile. It reads the number from
            /// GetConfirmationCodeModel, so those fields must still hold the values confirmed
            /// there; the profile branches leave them untouched.
            /// </summary>
            private async void SaveUserProfileAction(UserProfileModel userProfileModel)
            {
                var startTime = new DateTime();
                Log.SetInfolog((int)InfoLogCode.MainController_SaveUserProfileAction,
                    "MainController_SaveUserProfileAction", WhoisLog.HostApplication, CategoryLog.General, "start SaveUserProfileAction");
                
                // Each exit path below sets IsBusy back to false, on the two failure paths
                // directly and on success inside the dispatched block.
                this.ViewModelCore.IsBusy = true;

                // Cleared at the start so the error state from an earlier failed save does not
                // stay on screen when this attempt succeeds.
                this.ViewModelCore.HasErrorProfile = false;

                // long.Parse drops leading zeros and throws on empty or non-digit input; for
                // example area code "021" and mobile "0123456" give "21-123456".
                var mobileNumber = string.Format("{0}-{1}", long.Parse(this.ViewModelCore.GetConfirmationCodeModel.AreaCode), long.Parse(this.ViewModelCore.GetConfirmationCodeModel.MobileNumber));

                // The blocking service call runs on a task and is awaited. IsFemale true is sent
                // as 0 and false as 1, the birth date goes as its ToString text, and the last
                // argument is an empty string.
                var retCode = await Task.Factory.StartNew(() => _vbsService.SaveUSer(mobileNumber, userProfileModel.Email, 
                                                                                userProfileModel.FirstName, userProfileModel.LastName, userProfileModel.BirthDate.ToString(), 
                                                                                userProfileModel.IsFemale? 0:1,string.Empty));

                // Any code other than Ok counts as failure: the busy state ends, the profile error
                // flag is raised and the communication error text is shown, with nothing stored
                // locally.
                if (retCode != (int)EnumConstants.VBSRetCode.Ok)
                {
                    this.ViewModelCore.IsBusy = false;
                    this.ViewModelCore.HasErrorProfile = true;
                    this.ViewModelCore.GetConfirmCodeError = ResourceManager.Instance.FindStringResource("ErrorCommunicating");
                    return;
                }

                var appSetting = this.ApplicationSettingHelper.GetSetting();

                // With no stored setting a new Setting is created, so GenerateInstallationCode
                // always receives an object and the save below has something to write.
                if (appSetting == null)
                {
                    appSetting = new Setting();
                }

                // Unlike the validation path, this path always calls GenerateInstallationCode,
                // even when the stored setting already has an AppId and InstallationCode.
                if (!await this.GenerateInstallationCode(appSetting))
                {
                    this.ViewModelCore.IsBusy = false;
                    this.ViewModelCore.HasErrorProfile = true;
                    this.ViewModelCore.GetConfirmCodeError = ResourceManager.Instance.FindStringResource("ErrorCommunicating");
                    return;
                }

                // Saved only after generation succeeded, so the same appSetting instance that
                // GenerateInstallationCode received is the one persisted.
                this.ApplicationSettingHelper.SaveSetting(appSetting);

                // These session entries carry the app id, profile, session id and installation
                // code from the just-saved setting to the rest of the client.
                Minolor.Common.Context.ClientContext.Current.Session["appId"] = appSetting.AppId;

                Minolor.Common.Context.ClientContext.Current.Session["userprofile"] = userProfileModel;

                Minolor.Common.Context.ClientContext.Current.Session["sessionId"] = appSetting.Session;

                Minolor.Common.Context.ClientContext.Current.Session["installationCode"] = appSetting.InstallationCode;

                // The raw typed strings are stored here, not the normalized "area-mobile" form
                // sent to the service.
                Minolor.Common.Context.ClientContext.Current.Session["mobile"] = this.ViewModelCore.GetConfirmationCodeModel.MobileNumber;
                Minolor.Common.Context.ClientContext.Current.Session["AreaCode"] = this.ViewModelCore.GetConfirmationCodeModel.AreaCode;

                // Reads the User record that ValidateConfirmationCodeAction saved when the code
                // was accepted.
                var user = this.ApplicationSettingHelper.GetUser();

                // The session is set up and awaited before the UI switches to the main control.
                await this.InitializeSession(appSetting, user);


                // Navigation and host status changes go through the Dispatcher; the call is not
                // awaited, so the end log entry below can be written before this block runs.
                Dispatcher.InvokeAsync(() =>
                {
                    this.GotoMainUserControl();
                    this.ViewModelCore.IsBusy = false;
                    this.Host.AppStatus = ApplicationStatus.Login;
                    this.Host.IsServerAvailable = true;
                    this.Host.IsRabbitMQAvailable = true;
                });


                Log.SetInfolog((int)InfoLogCode.MainController_SaveUserProfileAction, startTime, "MainController_SaveUserProfileAction",
                     WhoisLog.HostApplication, CategoryLog.General, "End SaveUserProfileAction");
            }
            /// <summary>
            /// Bound to the confirmation-code screen. The outcome depends on three server checks in
            /// order: the code itself, whether the user exists, and whether a profile exists. Each
            /// branch ends with the busy flag cleared and an end log entry.
            /// </summary>
            private async void ValidateConfirmationCodeAction()
            {

                var startTime = new DateTime();
                Log.SetInfolog((int)InfoLogCode.MainController_ValidateConfirmationCodeAction,
                    "MainController_ValidateConfirmationCodeAction", WhoisLog.HostApplication, CategoryLog.General, "start ValidateConfirmationCodeAction");
                this.ViewModelCore.IsBusy = true;

                // Clears the message from an earlier attempt before the new check.
                this.ViewModelCore.GetConfirmCodeError = string.Empty;
                
                // Same normalization as in SaveUserProfileAction, so both methods send the server
                // the same number string.
                var mobileNumber = string.Format("{0}-{1}", long.Parse(this.ViewModelCore.GetConfirmationCodeModel.AreaCode), long.Parse(this.ViewModelCore.GetConfirmationCodeModel.MobileNumber));

                // Mobile is passed as the channel kind, with the typed code; the call runs on a
                // task and is awaited.
                var retCode = await Task.Factory.StartNew(() => _vbsService.CheckEnterCode(mobileNumber, (long)EnumConstants.MobileCodeValue.Mobile,
                                                                                       this.ViewModelCore.GetConfirmationCodeModel.ConfirmationCode));
                // Debug entries in this method share one log code built from the method's own
                // code, separate from the start and end entries.
                Log.SetInfolog((int)InfoLogCode.MainController_ValidateConfirmationCodeAction + 1111,
                                string.Format("RetCode CheckEnterCode = {0}", retCode),
                                WhoisLog.HostApplication, CategoryLog.Debug, string.Format("RetCode CheckEnterCode  = {0}", retCode));
                // A wrong or failed code keeps the user on this screen: the error text is shown
                // and only the typed code is cleared, so the number stays filled in.
                if (retCode.Equals((int)EnumConstants.VBSRetCode.NotFound) || retCode.Equals((int)EnumConstants.VBSRetCode.Error))
                {
                    this.ViewModelCore.GetConfirmCodeError = ResourceManager.Instance.FindStringResource("InvalidConfirmCodeErrorCaption");

                    this.ViewModelCore.GetConfirmationCodeModel.ConfirmationCode = string.Empty;
                    this.ViewModelCore.IsBusy = false;
                    Log.SetInfolog((int)InfoLogCode.MainController_ValidateConfirmationCodeAction, startTime, "MainController_ValidateConfirmationCodeAction",
                    WhoisLog.HostApplication, CategoryLog.General, "End ValidateConfirmationCodeAction");
                    return;
                }
                // An expired code sends the user back to the number screen, where a new code must
                // be requested.
                if (retCode.Equals((int)EnumConstants.VBSRetCode.Expired))
                {
                    //Show Message
                    this.GotoGetNumberUserControl();
                    this.ViewModelCore.IsBusy = false;

                    var message = ResourceManager.Instance.FindStringResource("ExpiredConfirmCodeErrorCaption");

                    // The callback is empty, so the dialog only informs and whatever the user
                    // answers changes nothing.
                    Host.ShowDialogMessageBox(message, (result) =>
                    {
                    });

                    Log.SetInfolog((int)InfoLogCode.MainController_ValidateConfirmationCodeAction, startTime, "MainController_ValidateConfirmationCodeAction",
                    WhoisLog.HostApplication, CategoryLog.General, "End ValidateConfirmationCodeAction");
                    return;
                }
                // Only Ok continues; a code matching none of the handled values falls through to
                // the reset at the end of the method.
                if (retCode.Equals((int)EnumConstants.VBSRetCode.Ok))//Save AreaCode , Mobile
                {
                    #region Save APpSetting,User

                    // The number is stored locally before the existence checks, so GetUser in the
                    // later success paths and in SaveUserProfileAction can read it.
                    this.ApplicationSettingHelper.SaveUser(new User()
                    {
                        MobileNumber = this.ViewModelCore.GetConfirmationCodeModel.MobileNumber,
                        AreaCode = this.ViewModelCore.GetConfirmationCodeModel.AreaCode
                    });
                    
                    #endregion

                    // Asks the server whether an account exists for the normalized number.
                    var retCodeExistUser = await Task.Factory.StartNew(() => _vbsService.UserExist(mobileNumber));

                    Log.SetInfolog((int)InfoLogCode.MainController_ValidateConfirmationCodeAction + 1111,
                                                        string.Format("retCode exist user = retCode={0}",
                                                            retCodeExistUser),
                                                        WhoisLog.HostApplication, CategoryLog.Debug, string.Format("retCode exist user = retCode={0}",
                                                        retCodeExistUser));


                    //NoUser
                    if (retCodeExistUser.Equals((int)EnumConstants.VBSRetCode.Error))
                    {
                        #region Set ImExist Wrong

                        // A server error here resets all three inputs and returns to the number
                        // screen. The User saved above is not removed.
                        this.ViewModelCore.GetConfirmationCodeModel.MobileNumber = null;
                        this.ViewModelCore.GetConfirmationCodeModel.AreaCode = null;
                        this.ViewModelCore.GetConfirmationCodeModel.ConfirmationCode = string.Empty;
                        this.GotoGetNumberUserControl();
                        this.ViewModelCore.IsBusy = false;

                        #endregion

                        Log.SetInfolog((int)InfoLogCode.MainController_ValidateConfirmationCodeAction, startTime, "MainController_ValidateConfirmationCodeAction",
                                                WhoisLog.HostApplication, CategoryLog.General, "End ValidateConfirmationCodeAction");
                        return;
                    }


                    //HaveUser
                    if (retCodeExistUser.Equals((int)EnumConstants.VBSRetCode.Ok))
                    {


                        // The account exists, so the next check is whether it also has a profile.
                        var retCodeExistProfile = await Task.Factory.StartNew(() => _vbsService.ProfileExist(mobileNumber));

                        Log.SetInfolog((int)InfoLogCode.MainController_ValidateConfirmationCodeAction + 1111,
                            string.Format(" exist profile = retCode={0}", retCodeExistProfile),
                            WhoisLog.HostApplication, CategoryLog.Debug, string.Format(" profile = retCode={0}", retCodeExistProfile));


                        //HaveUser and HaveProfile
                        //GotoMainUserControl
                        if (retCodeExistProfile.Equals((int)EnumConstants.VBSRetCode.Ok))
                        {
                            #region HaveUser and HaveProfile

                            //must doing save appsetting
                            //InstallationCode , appid
                            var appSetting = this.ApplicationSettingHelper.GetSetting();

                            // A missing stored setting becomes a new, empty Setting, which always
                            // has an empty AppId and so takes the generation branch below.
                            if (appSetting == null)
                            {
                                appSetting = new Setting();
                            }

                            // New credentials are generated only when AppId or InstallationCode is
                            // missing; otherwise the stored ones are reused to log in.
                            if (appSetting == null || (string.IsNullOrEmpty(appSetting.AppId) ||
                                string.IsNullOrEmpty(appSetting.InstallationCode)))
                            {
                                if (!await GenerateInstallationCode(appSetting))
                                {
                                    #region Set GotoGetNumberUserControl

                                    this.GotoGetNumberUserControl();
                                    this.ViewModelCore.IsBusy = false;

                                    #endregion

                                    Log.SetInfolog((int)InfoLogCode.MainController_ValidateConfirmationCodeAction, startTime, "MainController_ValidateConfirmationCodeAction",
                                                            WhoisLog.HostApplication, CategoryLog.General, "End ValidateConfirmationCodeAction");
                                    return;
                                }

                            }
                            else
                            {
                                // RequestLogin runs on a task with the stored installation code;
                                // long.Parse throws if the stored AppId is not numeric.
                                bool loggedIn = await Task.Factory.StartNew(() => RequestLogin(appSetting, appSetting.InstallationCode, long.Parse(appSetting.AppId)));
                                if (!loggedIn)
                                {
                                    #region Set GotoGetNumberUserControl

                                    this.GotoGetNumberUserControl();
                                    this.ViewModelCore.IsBusy = false;

                                    #endregion

                                    Log.SetInfolog((int)InfoLogCode.MainController_ValidateConfirmationCodeAction,
                                        startTime, "MainController_ValidateConfirmationCodeAction",
                                        WhoisLog.HostApplication,
                                        CategoryLog.General,
                                        "End ValidateConfirmationCodeAction");
                                    return;
                                }
                            }


                            // Reached after successful generation or login; the setting is saved
                            // before the session is initialized.
                            this.ApplicationSettingHelper.SaveSetting(appSetting);

                            // Clears the code so it is not shown if this screen is opened again.
                            this.ViewModelCore.GetConfirmationCodeModel.ConfirmationCode = string.Empty;

                           
                            var userProfile = this.ApplicationSettingHelper.GetUser();

                            // Awaited so the session exists before the main control and the
                            // startup module check use it.
                            await this.InitializeSession(appSetting, userProfile);


                            // Here navigation and the host status flags are set directly after the
                            // await, not through the Dispatcher as in SaveUserProfileAction.
                            this.GotoMainUserControl();
                            this.ViewModelCore.IsBusy = false;
                            this.Host.AppStatus = ApplicationStatus.Login;
                            this.Host.IsServerAvailable = true;
                            this.Host.IsRabbitMQAvailable = true;

                            // CheckStartupModule is queued on the Dispatcher, so it runs after the
                            // main control has been shown.
                            Dispatcher.InvokeAsync(() => CheckStartupModule());

                            #endregion
                            Log.SetInfolog((int)InfoLogCode.MainController_ValidateConfirmationCodeAction, startTime, "MainController_ValidateConfirmationCodeAction",
                                WhoisLog.HostApplication, CategoryLog.General, "End ValidateConfirmationCodeAction");
                            return;
                        }


                        //GetNumber
                        if (retCodeExistProfile.Equals((int)EnumConstants.VBSRetCode.Error) ||
                            retCodeExistProfile.Equals((int)EnumConstants.VBSRetCode.Expired))
                        {
                            #region HaveUser and NoProfile

                            // An error or expired answer on the profile check is handled like a
                            // failed user check: all inputs are reset and the number screen opens.
                            this.ViewModelCore.GetConfirmationCodeModel.MobileNumber = null;
                            this.ViewModelCore.GetConfirmationCodeModel.AreaCode = null;
                            this.ViewModelCore.GetConfirmationCodeModel.ConfirmationCode = string.Empty;

                            this.GotoGetNumberUserControl();
                            this.ViewModelCore.IsBusy = false;

                            #endregion
                            Log.SetInfolog((int)InfoLogCode.MainController_ValidateConfirmationCodeAction, startTime, "MainController_ValidateConfirmationCodeAction",
                                WhoisLog.HostApplication, CategoryLog.General, "End ValidateConfirmationCodeAction");
                            return;
                        }

                        //GotoProfile
                        if (retCodeExistProfile.Equals((int)EnumConstants.VBSRetCode.NotFound))
                        {
                            //Goto UserProfile
                            this.ViewModelCore.UserProfileModel = new UserProfileModel();

                            // The form starts with today as the birth date, in the Persian
                            // calendar.
                            this.ViewModelCore.UserProfileModel.BirthDate = new PersianDate(DateTime.Today);

                            // Binding the save command here links the profile screen to
                            // SaveUserProfileAction, which keeps using the number still held in
                            // GetConfirmationCodeModel.
                            this.ViewModelCore.SaveUserProfileCommand = new RelayCommand<UserProfileModel>(SaveUserProfileAction);

                            // The view change is queued on the Dispatcher while the busy flag is
                            // cleared at once.
                            Dispatcher.InvokeAsync(() => this.GotoUserProfileUserControl(ViewCore));
                            this.ViewModelCore.IsBusy = false;
                            Log.SetInfolog((int)InfoLogCode.MainController_ValidateConfirmationCodeAction, startTime, "MainController_ValidateConfirmationCodeAction",
                                WhoisLog.HostApplication, CategoryLog.General, "End ValidateConfirmationCodeAction");
                            return;
                        }
                        // A profile-check code matching none of the handled values logs the end
                        // entry and returns without changing the screen.
                        Log.SetInfolog((int)InfoLogCode.MainController_ValidateConfirmationCodeAction, startTime, "MainController_ValidateConfirmationCodeAction",
                            WhoisLog.HostApplication, CategoryLog.General, "End ValidateConfirmationCodeAction");
                        return;
                    }

                    //GotoProfile
                    if (retCodeExistUser.Equals((int)EnumConstants.VBSRetCode.NotFound))
                    {
                        //Goto UserProfile
                        this.ViewModelCore.UserProfileModel = new UserProfileModel();

                        // Same setup as the no-profile branch: an unknown user is sent to create a
                        // profile with the confirmed number.
                        this.ViewModelCore.UserProfileModel.BirthDate = new PersianDate(DateTime.Today);

                        this.ViewModelCore.SaveUserProfileCommand = new RelayCommand<UserProfileModel>(SaveUserProfileAction);

                        Dispatcher.InvokeAsync(() => this.GotoUserProfileUserControl(ViewCore));
                        this.ViewModelCore.IsBusy = false;
                        Log.SetInfolog((int)InfoLogCode.MainController_ValidateConfirmationCodeAction, startTime, "MainController_ValidateConfirmationCodeAction",
                            WhoisLog.HostApplication, CategoryLog.General, "End ValidateConfirmationCodeAction");
                    }
                    // A UserExist code matching none of the three handled values returns here
                    // without changing the screen or writing an end log entry.
                    return;
                }
                // Reached for any CheckEnterCode result other than NotFound, Error, Expired or Ok:
                // all inputs are cleared and the user starts again from the number screen.
                this.ViewModelCore.GetConfirmationCodeModel.MobileNumber = null;
                this.ViewModelCore.GetConfirmationCodeModel.AreaCode = null;
                this.ViewModelCore.GetConfirmationCodeModel.ConfirmationCode = string.Empty;
                this.GotoGetNumberUserControl();
                this.ViewModelCore.IsBusy = false;
                Log.SetInfolog((int)InfoLogCode.MainController_ValidateConfirmationCodeAction, startTime, "MainController_ValidateConfirmationCodeAction",
                    WhoisLog.HostApplication, CategoryLog.General, "End ValidateConfirmationCodeAction");
            }
    }
}
