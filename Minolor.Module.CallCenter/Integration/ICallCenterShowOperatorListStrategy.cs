/*
 * Adds access to the operator-list view to the common call-center strategy contract.
 */
using Minolor.Module.CallCenter.Views;

namespace Minolor.Module.CallCenter.Integration
{
    public interface ICallCenterShowOperatorListStrategy : ICallCenterStrategy
    {
        ICallCenterOperatorListView OperatorListView { get; }
    }
}
