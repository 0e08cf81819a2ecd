namespace Minolor.Module.CallCenter.Integration
{
    /// <summary>
    /// The BriveNo operator-list step.
    /// </summary>
    public interface IBriveNoCallCenterShowOperatorListStrategy : ICallCenterShowOperatorListStrategy
    {
    }
}
