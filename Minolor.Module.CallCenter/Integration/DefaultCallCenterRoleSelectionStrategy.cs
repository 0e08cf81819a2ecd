/*
 * Works out which call-center role the signed-in user enters with, using the mobile number stored
 * in the session. DoStrategy loads the user's roles from the call-center service into the shared
 * view model and wires the refresh command. If CanDo is false, it picks a role from the "find"
 * parameter and runs the enter command itself. Otherwise it shows the role-selection view so the
 * user can pick a role.
 */
namespace Minolor.Module.CallCenter.Integration
{
    using Minolor.Common.Collections;
    using Minolor.Common.Commands;
    using Minolor.Common.Log;
    using Minolor.Common.Patterns;
    using Minolor.Core.Host;
    using Minolor.Module.CallCenter.Views;
    using Minolor.VBS.DataContracts;
    using Minolor.VBS.ServiceContracts;
    using Minolor.UI.WPF.Common;
    using Minolor.UI.WPF.Common.Controllers;
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using Minolor.Module.CallCenter.ViewModels;

    /// <summary>
    /// Strategy to select specific role of user to enter caller center
    /// </summary>
    public class DefaultCallCenterRoleSelectionStrategy : CallCenterStrategyBase, ICallCenterRoleSelectionStrategy
    {
        private ICallCenterSelectRoleView _roleSelectionView;

        public DefaultCallCenterRoleSelectionStrategy(ICallCenterViewModel viewModel, ICallCenterSelectRoleView roleSelectionView, IBaseService vbsService, ICallCenterView callCenterView, IConferenceController conferenceController, IHost host)
            : base(viewModel, callCenterView, vbsService, conferenceController, host)
        {
            _roleSelectionView = roleSelectionView;
            // The "as" cast leaves StrategyView null if the base view is not an ICallCenterView.
            this.StrategyView = base.StrategyView as ICallCenterView;
            this.StrategyViewModel = base.StrategyViewModel;
        }
        public ICallCenterView StrategyView { get; protected set; }
        public ICallCenterViewModel StrategyViewModel { get; protected set; }
        protected async override void DoStrategy()
        {
            // On the path where CanDo is false, this indicator is not hidden here, so the enter
            // command or later code has to hide it.
            Host.ShowBusyIndicator();
            StrategyViewModel.SelectedCallCenterRole = null;
            StrategyViewModel.RefreshCommand = new RelayCommand<string>(RefreshRolesAction, CanRefreshRolesAction);
            try
            {
                await LoadUserRoles(false);
            }
            catch (Exception ex)
            {
                Host.HideBusyIndicator();
                LogManager.Instance.LogInfo(new LogData("callcenter", string.Format("DefaultCallCenterRoleSelectionStrategy , DoStrategy - {0}", ex.Message)));
                return;
            }

            if (!CanDo())
            {
                ChooseRole();
                StrategyViewModel.CanBackToRole = false;
                if (StrategyViewModel.EnterToCallCenterByRoleCommand != null)
                    StrategyViewModel.EnterToCallCenterByRoleCommand.Execute(null);
            }
            else
            {
                //User can choose his own role
                StrategyViewModel.CanBackToRole = true;
                Host.HideBusyIndicator();
                // The view swap is queued on the UI dispatcher, so OnCompleted can run before the
                // role-selection view is actually shown.
                Dispatcher.InvokeAsync(() => StrategyView.CallCenterContentView = _roleSelectionView);
                OnCompleted();
            }

        }

        private async Task LoadUserRoles(bool refresh)
        {
            // Only a refresh manages the busy indicator here; on the first load, DoStrategy has
            // already shown it.
            if (refresh) Host.ShowBusyIndicator();
            StrategyViewModel.SelectedCallCenterRole = null;
            string mobileNumber = Minolor.Common.Context.ClientContext.Current.Session["mobile"].ToString();
            // A number is accepted only if it is 8 to 18 characters long, inclusive. Any other
            // length is logged and thrown, which the callers catch.
            if (mobileNumber.Length < 8 || mobileNumber.Length > 18)
            {
                LogManager.Instance.LogInfo(new LogData("callcenter", string.Format("اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.", "DefaultCallCenterRoleSelectionStrategy , LoadUserRoles ", refresh.ToString(), mobileNumber)));
                throw new Exception("شماره موبایل دارای طول مناسب نمی باشد");
            }

            // The service call runs on a worker thread so it does not block the UI thread.
            var response = await Task.Factory.StartNew(() => ((ICallCenterService)VbsService).GetUserRoles(mobileNumber));

            var userRoles = new ObservableCollection<UserRole>();
            if (!response.Success)
            {
                //show default role  -> caller role
                userRoles = new ObservableCollection<UserRole>();
            }
            else
            {
                // Roles that occur more than once keep only their first entry. For example,
                // Operator(Id 5) and Operator(Id 7) become just Operator(Id 5).
                userRoles = new ObservableCollection<UserRole>(response.UserRoles.GroupBy(ur => ur.Role).Select(ur => ur.First()));
            }

            // A Caller entry with Id 0 is always appended, even when the call failed. This means
            // the list is never empty and the default role in ChooseRole can be found.
            userRoles.Add(new UserRole { Id = 0, Role = UserCallCenterRole.Caller, MobileNumber = mobileNumber });
            StrategyViewModel.UserRoles = new ObservableCollection<UserRole>(userRoles);
            if (refresh) Host.HideBusyIndicator();

        }

        private async void RefreshRolesAction(string tag)
        {
            // The command only reloads when the trimmed tag equals "roles", ignoring case. Any
            // other tag does nothing.
            tag = tag.ToLower().Trim();
            if (tag.Equals("roles"))
            {
                try
                {
                    await LoadUserRoles(true);
                }
                catch (Exception ex)
                {
                    Host.HideBusyIndicator();
                    LogManager.Instance.LogInfo(new LogData("callcenter", string.Format("DefaultCallCenterRoleSelectionStrategy , RefreshRolesAction - {0}", ex.Message)));
                }
            }
        }

        private bool CanRefreshRolesAction(string tag)
        {
            tag = tag.ToLower().Trim();
            // The command is enabled only when the tag is not empty once trimmed.
            return !String.IsNullOrEmpty(tag);
        }

        private void ChooseRole()
        {
            int roleId = (int)UserCallCenterRole.Caller;
            // If there is no "find" parameter, or its value is not recognised, the role stays
            // Caller.
            var param = Parameters.FirstOrDefault(c => c.Key.Equals("find"));
            if (param != null)
            {
                switch (param.Value)
                {
                    case "caller":
                        roleId = (int)UserCallCenterRole.Caller;
                        break;
                    case "operator":
                        roleId = (int)UserCallCenterRole.Operator;
                        break;
                    case "custom":
                        // "custom" takes the numeric role from CustomValue. Text that is not a
                        // number makes int.Parse throw a FormatException.
                        roleId = int.Parse(param.CustomValue);
                        break;
                }
            }
            // This picks the first role whose number matches. If none matches,
            // SelectedCallCenterRole ends up null.
            StrategyViewModel.SelectedCallCenterRole = StrategyViewModel.UserRoles.FirstOrDefault(r => ((int)r.Role).Equals(roleId));

        }

        public override void Stop()
        {
            
        }
    }
}
