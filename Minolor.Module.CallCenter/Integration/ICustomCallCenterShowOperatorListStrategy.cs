namespace Minolor.Module.CallCenter.Integration
{
    /// <summary>
    /// The operator-list step that dequeues with the operator's area-mobile key.
    /// </summary>
    public interface ICustomCallCenterShowOperatorListStrategy : ICallCenterShowOperatorListStrategy
    {
    }
}
