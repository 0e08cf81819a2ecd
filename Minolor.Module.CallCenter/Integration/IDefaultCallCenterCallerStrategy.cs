namespace Minolor.Module.CallCenter.Integration
{
    /// <summary>
    /// The default caller step.
    /// </summary>
    public interface IDefaultCallCenterCallerStrategy : ICallCenterCallerStrategy
    {
    }
}
