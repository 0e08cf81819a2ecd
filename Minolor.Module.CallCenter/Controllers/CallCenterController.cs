/*
 * Drives the call-center screen by handing each step to configured strategies. Initialization
 * resets the view model, binds its commands to private actions, builds the strategy list from
 * configuration and then runs the role-selection strategy. Each forward action picks the first
 * strategy that implements a given interface and runs its Do on a task. The back actions first
 * Stop the active caller or operator-list strategy and then rerun call-center selection. Signing
 * out stops every strategy and drops the list.
 */
using System;
using System.Linq;
using Minolor.Common;
using Minolor.Common.Commands;
using Minolor.Common.ServiceLocators;
using Minolor.Core.Controller;
using Minolor.Core.Host;
using Minolor.Core.ViewModel;
using Minolor.Module.CallCenter.Integration;
using Minolor.Module.CallCenter.ViewModels;
using Minolor.Module.CallCenter.Views;
using System.Collections.Generic;
using System.Threading.Tasks;
using Minolor.VBS.DataContracts;
using Minolor.Common.Loggers;

namespace Minolor.Module.CallCenter.Controllers
{
    [Dependency(typeof(ICallCenterController), typeof(CallCenterController), true)]
    public class CallCenterController : UIController, ICallCenterController
    {
        #region Myembers

        /// <summary>
        /// Filled by VerifyStrategies in configuration order; lookups use FirstOrDefault, so when
        /// two entries implement the same interface the earlier one is used.
        /// </summary>
        private List<ICallCenterStrategy> _strategies; 
        #endregion

        #region Constructor

        public CallCenterController(ICallCenterView callCenterView, ICallCenterHeaderView titleView, ICallCenterViewModel callCenterViewModel, IHost host)
            : base(callCenterView, callCenterViewModel, host)
        {
            // The typed properties below hide the base members through 'as' casts, so a view or
            // view model of another type leaves them null rather than throwing.
            ViewCore = base.ViewCore as ICallCenterView;
            ViewModelCore = base.ViewModelCore as ICallCenterViewModel;

            TitleView = titleView;
            // The header view binds to the same view model as the main view.
            if (TitleView != null)
                TitleView.DataContext = ViewModelCore;

            Host = base.Host as IWindowHost;
        }
        #endregion

        #region Impelmentaion of ICallCenterController

        public IWindowHost Host { get; private set; }
        public ICallCenterView ViewCore { get; private set; }
        public ICallCenterViewModel ViewModelCore { get; private set; }


        private void VerifyStrategies()
        {
            // Rebuilds the list from scratch: each strategy is resolved from its configured type
            // name and gets one StrategyCondition per condition element, carrying its key, value
            // and custom value.
            _strategies = new List<ICallCenterStrategy>();
            foreach (Configuration.StrategyElement strategyElement in Configuration.ConfigurationManager.GetCallCenter().Strategies)
            {
                ICallCenterStrategy centerStrategy = IocContainer.Instance.Resolve<ICallCenterStrategy>(Type.GetType(strategyElement.StrategyType));
                foreach (Configuration.ConditionElement item in strategyElement.Conditions)
                {
                    centerStrategy.Parameters.Add(new Integration.StrategyCondition(item.key, item.Value,item.CustomValue));
                }
                _strategies.Add(centerStrategy);
            }
        }

        protected override void Initialized()
        {
            base.Initialized();
            ViewModelCore.QueueLength = 0;
            ViewModelCore.Notification = null;
            ViewModelCore.CanBackToRole = true;
            ViewModelCore.IsInCallMode = false;
            ViewModelCore.IsInCancelMode = true;
            ViewModelCore.OnlineOperatorCount = 0;
            ViewCore.CallCenterContentView = null;
            ViewModelCore.CanBackToCallCenterList = true;
            ViewModelCore.SelectCallCenterRoleCommand = new RelayCommand<UserRole>(SelectCallCenterRoleAction);
            ViewModelCore.BackToCallerCallCentersCommand = new RelayCommand(action =>  BackToCallCentersFromCaller());
            ViewModelCore.BackToOperatorCallCentersCommand = new RelayCommand(action => BackToOperatorCallCentersAction());
            ViewModelCore.BackToUserRoleSelectionPageCommand = new RelayCommand(action => BackToUserRoleSelectionPageAction());
            ViewModelCore.EnterToCallerCallCenterCommand = new RelayCommand(action => EnterToCallerCallCenterAction(),action => CanEnterToCallerCallCenterAction());
            ViewModelCore.EnterToCallCenterByRoleCommand = new RelayCommand(action => EnterToCallCenterByRoleAction(), action => CanEnterToCallCenterByRoleAction());
            // Reuses the caller check, so the operator command is also enabled only while a call
            // center is selected.
            ViewModelCore.EnterToOperatorCallCenterCommand = new RelayCommand(action => EnterToOperatorCallCenterAction(), action => CanEnterToCallerCallCenterAction());

            // Must come before the call below, which looks up the role-selection strategy in the
            // list this builds.
            VerifyStrategies();
            
            BackToUserRoleSelectionPageAction();
        }

        private bool CanEnterToCallerCallCenterAction()
        {
            return ViewModelCore.CurrentCallCenter != null;
        }

        private bool CanEnterToCallCenterByRoleAction()
        {
            return ViewModelCore.SelectedCallCenterRole != null;
        }
        private async void EnterToCallCenterByRoleAction()
        {
            var centerStrategy = _strategies.FirstOrDefault(s => s is ICallCenterSelectionStrategy);
            // Do runs on a thread-pool task and the await resumes on the caller's context; the
            // command returns as soon as the task starts, without waiting for the strategy.
            await Task.Factory.StartNew(() => centerStrategy.Do());
        }

        private async void BackToUserRoleSelectionPageAction()
        {
            var roleStrategy = _strategies.FirstOrDefault(s => s is ICallCenterRoleSelectionStrategy);
            await Task.Factory.StartNew(() => roleStrategy.Do());
        }

        private void SelectCallCenterRoleAction(UserRole selectedRole)
        {
            // Setting the role satisfies CanEnterToCallCenterByRoleAction, which enables the
            // enter-by-role command.
            selectedRole.IsSelected = true;
            ViewModelCore.SelectedCallCenterRole = selectedRole;
        }

        public override void Destroy()
        {
            try
            {
                // Flagged before teardown so the flag stays set even if clearing the view or the
                // base cleanup throws.
                IsDestroyed = true;
                if (ViewCore != null)
                    ViewCore.CallCenterContentView = null;
                base.Destroy();
            }
            catch (Exception ex)
            {
                // A teardown failure is not rethrown: the busy indicator is hidden, and the
                // exception message and stack trace are logged.
                Host.HideBusyIndicator();
                Log.SetException(96209, "CALL_CENTER_DESTROYING_EXCEPTION_CODE", WhoisLog.Developer, CategoryLog.MainCodes, ex.Message, ex.StackTrace);
            }
        }

        #endregion

        #region Private Metopds

        private void BackToCallCentersFromCaller()
        {
            // Stops the caller strategy before returning to call-center selection, which then runs
            // as in EnterToCallCenterByRoleAction.
            _strategies.FirstOrDefault(s => s is ICallCenterCallerStrategy).Stop();
            EnterToCallCenterByRoleAction();
        }

        private void BackToOperatorCallCentersAction()
        {
            // Unlike the caller path, this also hides the busy indicator before it stops the
            // operator-list strategy.
            Host.HideBusyIndicator();
            _strategies.FirstOrDefault(s => s is ICallCenterShowOperatorListStrategy).Stop();
            EnterToCallCenterByRoleAction();
        }

        private async void EnterToCallerCallCenterAction()
        {
            var callerStrategy = _strategies.FirstOrDefault(s => s is ICallCenterCallerStrategy);
            await Task.Factory.StartNew(() => callerStrategy.Do());
        }

        private async void EnterToOperatorCallCenterAction()
        {
            var operatorListStrategy = _strategies.FirstOrDefault(s => s is ICallCenterShowOperatorListStrategy);
            await Task.Factory.StartNew(() => operatorListStrategy.Do());
        }
        protected override void UserSignedOutHandler(bool obj)
        {
            base.UserSignedOutHandler(obj);
            // The null check lets a second sign-out pass once the list has been dropped.
            if (_strategies != null)
            {
                foreach (var s in _strategies)
                {
                    s.Stop();
                }
                _strategies.Clear();
                _strategies = null;
            }
        }
        #endregion


        public override void Pause()
        {
            base.Pause();
        }

        public override void Resume()
        {
            base.Resume();
        }
    }
}
