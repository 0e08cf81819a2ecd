/*
 * Reuses the default operator-list flow unchanged and only swaps in the BriveNo conference hooks.
 * These turn chat and other sharing off before the conference shows and back on after it hides.
 */
using Minolor.Common.ServiceLocators;
using Minolor.Core.Host;
using Minolor.Module.CallCenter.Integration.Behaviors;
using Minolor.Module.CallCenter.ViewModels;
using Minolor.Module.CallCenter.Views;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.VBS.ServiceContracts;

namespace Minolor.Module.CallCenter.Integration
{
    /// <summary>
    /// Operator-list strategy that adds the BriveNo conference hooks to the default flow.
    /// </summary>
    public class BriveNoCallCenterShowOperatorListStrategy : DefaultCallCenterShowOperatorListStrategy, IBriveNoCallCenterShowOperatorListStrategy
    {
        public BriveNoCallCenterShowOperatorListStrategy(ICallCenterViewModel viewModel, ICallCenterView callCenterView, IBaseService vbsService, IConferenceController confereneController, ICallCenterOperatorListView operatorListView, ICallCenterRoomView operatorRoomView, IHost host)
            : base(viewModel, callCenterView, vbsService, confereneController, operatorListView, operatorRoomView, host)
        {
            // Resolved from the IoC container after the base constructor has run, so any hooks the
            // base assigned are overwritten.
            BeforeShowConferenceStrategy = IocContainer.Instance.Resolve<BriveNoBeforeShowConferenceStrategy>();
            AfterHideConferenceStrategy = IocContainer.Instance.Resolve<BriveNoAfterHideConferenceStrategy>();
        }
    }
}
