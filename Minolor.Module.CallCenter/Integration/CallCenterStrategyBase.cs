/*
 * Abstract base for call-center strategies, storing the view, view model, service, conference
 * controller and host it is constructed with. Do and CanDo delegate to the DoStrategy and
 * CanDoStrategy template methods, and subclasses call OnCompleted to raise Completed. The
 * constructor subscribes to sign-out, shutdown and network-status events, routing network changes
 * to overridable hooks. Async helpers run blocking service calls on background tasks.
 */
using Minolor.Common.Event;
using Minolor.Common.Events;
using Minolor.Common.Network;
using Minolor.Common.Patterns;
using Minolor.Core.Host;
using Minolor.Core.View;
using Minolor.Module.CallCenter.ViewModels;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.VBS.DataContracts;
using Minolor.VBS.ServiceContracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Minolor.Module.CallCenter.Integration
{
    public abstract class CallCenterStrategyBase : ICallCenterStrategy
    {
        #region Members
        protected IWindowHost Host { get; private set; }

        /// <summary>
        /// No-op by default; subclasses override to react to sign-out.
        /// </summary>
        protected virtual void UserSignedOutHandler(Boolean obj)
        {
            
        }

        protected virtual void ApplicationShutedDownHandler(Boolean obj)
        {
            
        }

        protected IBaseService VbsService { get; private set; }
        public IView StrategyView { get;protected set; }

        /// <summary>
        /// Starts empty; CanDoStrategy looks here for a "skip" entry.
        /// </summary>
        public List<StrategyCondition> Parameters { get; private set; }

        public ICallCenterViewModel StrategyViewModel { get; protected set; }

        protected IConferenceController ConferenceController { get; private set; }

        protected virtual IStrategy BeforeShowConferenceStrategy { get; set; }

        protected virtual IStrategy AfterHideConferenceStrategy { get; set; }
        #endregion

        public void Do()
        {
            DoStrategy();
        }

        protected abstract void DoStrategy();

        public bool CanDo()
        {
            return CanDoStrategy();
        }

        public event EventHandler Completed;
        protected virtual void OnCompleted()
        {
            // Raises the event only when at least one handler is attached.
            if (Completed != null)
            {
                Completed(this, new EventArgs());
            }
        }

        public abstract void Stop();

        public CallCenterStrategyBase(ICallCenterViewModel strategyViewModel, IView strategyView ,IBaseService vbsService, IConferenceController conferenceController, IHost host)
        {
            VbsService = vbsService;
            // The as cast leaves Host null when the supplied host is not an IWindowHost.
            Host = host as IWindowHost;
            StrategyView = strategyView;
            StrategyViewModel = strategyViewModel;
            Parameters = new List<StrategyCondition>();
            ConferenceController = conferenceController;
            // Subscribing here means each instance receives these events from construction on,
            // including calls into overridable handlers.
            EventAggregatorManager.Current.GetEvent<UserSignedOutEvent>().Subscribe(UserSignedOutHandler);
            EventAggregatorManager.Current.GetEvent<ApplicationShutdownEvent>().Subscribe(ApplicationShutedDownHandler);
            EventAggregatorManager.Current.GetEvent<NetworkStatusEvent>().Subscribe(NetworkStatusChangedHandler);
        }

        protected virtual async Task<GetUserRolesResponse> GetRolesAsync(String mobileNumber)
        {
            // GetUserRoles is synchronous, so it runs on a pool task to keep the caller's thread
            // free.
            var response = await Task.Factory.StartNew(() => VbsService.GetUserRoles(mobileNumber));
            return response;
        }

        protected virtual async Task<IEnumerable<VBS.DataContracts.CallCenter>> GetCallCentersAsync(String mobileNumber, UserCallCenterRole role)
        {
            // SystemAdmin receives the full list; any other role receives only the call centers
            // matching the number and role.
            if (role == UserCallCenterRole.SystemAdmin)
            {
                var response = await Task.Factory.StartNew(() => VbsService.GetCallCenterList());
                return response;
            }
            else
            {
                var response = await Task.Factory.StartNew(() => VbsService.GetOperatorCallCenters(mobileNumber, role));
                return response;
            }
        }

        private void NetworkStatusChangedHandler(NetworkStatusBase obj)
        {
            // Statuses of other types, and port statuses for any other URL, are ignored.
            if (obj is PortNetworkStatus)
            {
                var networkStatus = obj as PortNetworkStatus;
                // ToLower makes the comparison case-insensitive, so a URL differing only in letter
                // case still matches.
                if (networkStatus.RequestedUrl.ToLower().Equals("portal.vendor-net.example"))
                {
                    OnNetworkStatusChanged(networkStatus.IsAvailable);
                }

                else if (networkStatus.RequestedUrl.ToLower().Equals("portal.vendor-net.example.rabbitmq"))
                {
                    OnRabbitMQStatusChanged(networkStatus.IsAvailable);
                }
            }
        }

        protected virtual void OnRabbitMQStatusChanged(Boolean isAvalable)
        {
            
        }

        protected virtual void OnNetworkStatusChanged(Boolean isAvalable)
        {
            
        }

        protected virtual Boolean CanDoStrategy()
        {
            // With a "skip" entry of "True", CanDo returns false; with "false" it returns true.
            // SingleOrDefault throws on two "skip" entries, and Boolean.Parse throws on other
            // text.
            if (Parameters.Any(c => c.Key.Equals("skip")))
            {
                return !Boolean.Parse(Parameters.SingleOrDefault(c => c.Key.Equals("skip")).Value);
            }
            return true;
        }
    }
}
