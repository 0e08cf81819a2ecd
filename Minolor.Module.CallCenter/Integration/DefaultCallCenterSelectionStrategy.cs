/*
 * Loads the call centers for the role the user picked and either shows them as a list or enters
 * one directly. DoStrategy resets the view model's refresh command, current selection and list,
 * then takes the operator path for the Callee role and the caller path otherwise. Each path
 * fetches call centers through GetCallCentersAsync and re-selects the previous call center by id.
 * When CanDo returns true, it shows the matching list view. Otherwise it picks a call center from
 * the "find" parameter and runs the view model's enter command. A "skip" parameter feeds
 * CanDoStrategy.
 */
using Minolor.Module.CallCenter.ViewModels;
using Minolor.Module.CallCenter.Views;
using Minolor.Common.Collections;
using Minolor.Common.Commands;
using Minolor.Common.Context;
using Minolor.Core.Host;
using Minolor.Core.View;
using Minolor.UI.WPF.Common;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.VBS.DataContracts;
using Minolor.VBS.ServiceContracts;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Minolor.Module.CallCenter.Integration
{
	public class DefaultCallCenterSelectionStrategy : CallCenterStrategyBase, ICallCenterSelectionStrategy
	{
		public ICallCenterView StrategyView { get; protected set; }
		public ICallCenterViewModel StrategyViewModel { get; private set; }

		public DefaultCallCenterSelectionStrategy(ICallCenterViewModel viewModel, ICallCenterView callCenterView,
			IBaseService vbsService, IConferenceController conferenceController,
			IOperatorCallCenterListView operatorCallCenterListView, ICallerCallCenterListView callerCallCenterListView, IHost host)
			: base(viewModel, callCenterView, vbsService, conferenceController, host)
		{
			// The `as` cast leaves this property null when the base view is not an
			// ICallCenterView.
			this.StrategyView = base.StrategyView as ICallCenterView;
			this.StrategyViewModel = base.StrategyViewModel;

			_callerCallCenterListview = callerCallCenterListView;
			_operatorCallCenterListView = operatorCallCenterListView;
		}

		protected override void DoStrategy()
		{
			// With no role chosen, nothing is reset, loaded or shown.
			if (StrategyViewModel.SelectedCallCenterRole == null)
				return;

			Host.ShowBusyIndicator();

			// The command's string tag picks which list to reload, and empty or null tags disable
			// it.
			StrategyViewModel.RefreshCommand = new RelayCommand<string>(RefreshCallCentersAction, CanRefreshCallCentersAction);
			StrategyViewModel.CurrentCallCenter = null;
			StrategyViewModel.CallCenters = new ObservableCollection<VBS.DataContracts.CallCenter>();

			if (StrategyViewModel.SelectedCallCenterRole.Role == UserCallCenterRole.Callee)
				FillOperatorCallCenterList();
			else
				FillCallerCallCenterList();
		}

		private async void RefreshCallCentersAction(string tag)
		{
			// The tag is matched after lowering case and trimming, so " OprCallCenters " selects
			// the operator reload.
			tag = tag.ToLower().Trim();

			if (tag.Equals("oprcallcenters"))
			{
				await LoadOperatorsCallCenters(true);
				// The reload replaces the collection with new objects, so the selection is
				// re-bound by id.
				CheckLastSelectedCallCenterItem();
			}
			else if (tag.Equals("callcenters"))
			{
				await LoadCallerCallCenters(true);
				CheckLastSelectedCallCenterItem();
			}
		}

		private bool CanRefreshCallCentersAction(string tag)
		{
			return !string.IsNullOrEmpty(tag);
		}

		private IView _callerCallCenterListview;
		private IView _operatorCallCenterListView;

		private void ChooseCallCenter()
		{
			// "find" chooses the call center to enter: "first", or "custom" with the id in
			// CustomValue.
			StrategyCondition findCondition = Parameters.FirstOrDefault(c => c.Key.Equals("find"));

			// The first item is the default, and it stays when "find" is absent or has another
			// value.
			StrategyViewModel.CurrentCallCenter = StrategyViewModel.CallCenters.FirstOrDefault();

			if (findCondition != null)
				switch (findCondition.Value)
				{
					case "first":
						StrategyViewModel.CurrentCallCenter = StrategyViewModel.CallCenters.FirstOrDefault();
						break;
					case "custom":
						// For example, a CustomValue of "42" selects the call center with Id 42,
						// or null if none matches. Text that is not numeric makes long.Parse
						// throw.
						StrategyViewModel.CurrentCallCenter = StrategyViewModel.CallCenters.FirstOrDefault((c) => c.Id.Value.Equals(long.Parse(findCondition.CustomValue)));
						break;
				}
		}

		private async void FillOperatorCallCenterList()
		{
			await LoadOperatorsCallCenters(false);

			// If true, the list view is shown for the user to pick from. If false, the list is
			// bypassed.
			if (CanDo())
			{
				CheckLastSelectedCallCenterItem();

				StrategyViewModel.CanBackToCallCenterList = true;

				// The content view is swapped through the dispatcher so the change runs on the UI
				// thread.
				Dispatcher.InvokeAsync(() =>
				{
					StrategyView.CallCenterContentView = _operatorCallCenterListView;
				});

				Host.HideBusyIndicator();
			}
			else
			{
				ChooseCallCenter();
				StrategyViewModel.CanBackToCallCenterList = false;
				if (StrategyViewModel.EnterToOperatorCallCenterCommand != null)
					StrategyViewModel.EnterToOperatorCallCenterCommand.Execute(null);
			}
		}

		private async Task LoadOperatorsCallCenters(bool refresh)
		{
			// The busy indicator is toggled here only for refreshes, since the initial load runs
			// under the one DoStrategy showed.
			if (refresh) Host.ShowBusyIndicator();

			// Both session values pass through long.Parse, so leading zeros drop: AreaCode "021"
			// and mobile "0912" give "21-912".
			string mobileNumber = string.Format("{0}-{1}", long.Parse(ClientContext.Current.Session["AreaCode"].ToString()),
				long.Parse(ClientContext.Current.Session["mobile"].ToString()));

			var callCenters = await GetCallCentersAsync(mobileNumber, UserCallCenterRole.Callee);

			// A null or empty result keeps the collection already in the view model.
			if (callCenters != null && callCenters.Any())
				StrategyViewModel.CallCenters = new ObservableCollection<VBS.DataContracts.CallCenter>(callCenters);

			if (refresh) Host.HideBusyIndicator();
		}

		private async void FillCallerCallCenterList()
		{
			// The caller path sets the call and cancel flags before loading.
			StrategyViewModel.IsInCallMode = false;
			StrategyViewModel.IsInCancelMode = true;

			await LoadCallerCallCenters(false);


			CheckLastSelectedCallCenterItem();

			if (CanDo())
			{
				Host.HideBusyIndicator();
				StrategyViewModel.CanBackToCallCenterList = true;
				Dispatcher.InvokeAsync(() =>
				{
					StrategyView.CallCenterContentView = _callerCallCenterListview;
				});
			}
			else
			{
				ChooseCallCenter();
				StrategyViewModel.CanBackToCallCenterList = false;
				if (StrategyViewModel.EnterToCallerCallCenterCommand != null)
					StrategyViewModel.EnterToCallerCallCenterCommand.Execute(null);
			}
		}

		private async Task LoadCallerCallCenters(bool refresh)
		{
			if (refresh) Host.ShowBusyIndicator();

			// Caller lookups pass an empty number.
			var callCenters = await GetCallCentersAsync("", UserCallCenterRole.Caller);

			if (callCenters != null && callCenters.Any())
				StrategyViewModel.CallCenters = new ObservableCollection<VBS.DataContracts.CallCenter>(callCenters);

			if (refresh) Host.HideBusyIndicator();
		}

		/// <summary>
		/// The selection is re-pointed to the item with the same Id in the current collection, and
		/// becomes null if that id is gone.
		/// </summary>
		private void CheckLastSelectedCallCenterItem()
		{
			long? currentCallcenterId = null;
			if (StrategyViewModel.CurrentCallCenter != null)
				currentCallcenterId = StrategyViewModel.CurrentCallCenter.Id;

			if (currentCallcenterId.HasValue)
				StrategyViewModel.CurrentCallCenter = StrategyViewModel.CallCenters.FirstOrDefault(c => c.Id == currentCallcenterId);
		}

		protected override bool CanDoStrategy()
		{
			// Without a "skip" parameter the strategy runs. Otherwise its value is inverted, so
			// "true" returns false. SingleOrDefault throws if "skip" appears twice.
			if (!Parameters.Any(c => c.Key.Equals("skip")))
				return true;

			return !bool.Parse(Parameters.SingleOrDefault(c => c.Key.Equals("skip")).Value);
		}

		public override void Stop()
		{
		}
	}


}
